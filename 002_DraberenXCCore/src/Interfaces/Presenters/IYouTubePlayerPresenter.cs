/*
 * Contract for playing a video URL for a requesting view model, with a settable Parent object.
 */
using MvvmCross.Core.ViewModels;

namespace Draberen.XC.Core.Interfaces.Presenters
{
    public interface IYouTubePlayerPresenter
    {
        object Parent { get; set; }

        void PlayVideo(string url, IMvxViewModel requestingViewModel);
    }
}

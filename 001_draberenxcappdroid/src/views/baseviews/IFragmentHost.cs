using MvvmCross.Core.ViewModels;

namespace draberen.xc.app.droid.views.baseviews
{
    /// <summary>
    /// An activity that can show some view models as fragments inside itself.
    /// </summary>
    public interface IFragmentHost
    {
        /// <summary>
        /// Returns false when the request is not shown as a fragment, so the presenter starts an
        /// activity instead.
        /// </summary>
        bool ShowFragment(MvxViewModelRequest request);
    }
}

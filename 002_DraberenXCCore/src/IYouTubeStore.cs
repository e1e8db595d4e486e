/*
 * Contract for a store that exposes a list of YouTube video models and an asynchronous LoadAsync.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Draberen.XC.Core.Models.Video;

namespace Draberen.XC.Core
{
    public interface IYouTubeStore
    {
        List<YouTubeVideoModel> YouTubeVideos { get; }
        Task LoadAsync();
    }
}

/*
 * Holds one video's descriptive fields, with duration and statistics kept as strings; every member
 * is a plain settable auto-property with no change notification.
 */
namespace Draberen.XC.Core.Models.Video
{
    public class YouTubeVideoModel
    {
        public string Title { get; set; }
        public string Id { get; set; }
        public string Description { get; set; }
        public string VideoImageUrl { get; set; }
        public string Author { get; set; }
        public string Duration { get; set; }
        public string Statistics { get; set; }
        public string PlayerUrl { get; set; }
    }
}

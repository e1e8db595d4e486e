// Replacement for the outside services the app calls: the two YouTube Data API v3 list calls the app
// makes (youtube/v3/playlistItems and youtube/v3/videos), answered from the videos in seed.json with
// the parts and ids asked for.
using System.Linq;
using System.Text.Json.Nodes;
using System.Xml;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace DraberenXC.Server
{
    public static class YouTube
    {
        public static void Map(WebApplication app, VideoList videos)
        {
            app.MapGet("/youtube/v3/playlistItems", (HttpRequest request) =>
            {
                if (Refused(request, out var error))
                    return error;
                if ((string)request.Query["playlistId"] != videos.PlaylistId)
                    return Error(404, "playlistNotFound", "The playlist identified with the request's playlistId parameter cannot be found.");
                var parts = ((string)request.Query["part"]).Split(',');
                // Only the first maxResults videos are returned, with no nextPageToken, and any
                // pageToken is ignored; the real API lets a client page through the rest.
                var items = videos.Items.Take(MaxResults(request)).Select((video, index) =>
                {
                    var item = new JsonObject { ["kind"] = "youtube#playlistItem", ["id"] = videos.PlaylistId + "." + index };
                    if (parts.Contains("snippet"))
                        item["snippet"] = new JsonObject { ["title"] = video.Title, ["position"] = index, ["channelTitle"] = videos.ChannelTitle };
                    if (parts.Contains("contentDetails"))
                        item["contentDetails"] = new JsonObject { ["videoId"] = video.Id };
                    return item;
                });
                return List("youtube#playlistItemListResponse", items, videos.Items.Count);
            });

            app.MapGet("/youtube/v3/videos", (HttpRequest request) =>
            {
                if (Refused(request, out var error))
                    return error;
                var parts = ((string)request.Query["part"]).Split(',');
                var ids = ((string)request.Query["id"] ?? "").Split(',');
                var found = ids.Select(id => videos.Items.FirstOrDefault(v => v.Id == id)).Where(v => v != null).ToList();
                var items = found.Take(MaxResults(request)).Select(video =>
                {
                    var item = new JsonObject { ["kind"] = "youtube#video", ["id"] = video.Id };
                    if (parts.Contains("snippet"))
                        item["snippet"] = new JsonObject
                        {
                            ["title"] = video.Title, ["description"] = video.Description, ["channelTitle"] = videos.ChannelTitle,
                            ["thumbnails"] = new JsonObject { ["default"] = new JsonObject { ["url"] = Feed.Root(request) + "/images/yt-" + video.Id + ".png", ["width"] = 120, ["height"] = 90 } }
                        };
                    if (parts.Contains("contentDetails"))
                        item["contentDetails"] = new JsonObject { ["duration"] = XmlConvert.ToString(System.TimeSpan.FromSeconds(video.Seconds)) };
                    // viewCount is sent here as a JSON number, while the real API sends it as a
                    // string.
                    if (parts.Contains("statistics"))
                        item["statistics"] = new JsonObject { ["viewCount"] = video.Views };
                    return item;
                });
                return List("youtube#videoListResponse", items, found.Count);
            });
        }

        // The API wants a key and the parts to return.
        static bool Refused(HttpRequest request, out IResult error)
        {
            // Any non-empty key passes this check, whereas the real API rejects a key it does not
            // recognise.
            error = string.IsNullOrEmpty(request.Query["key"])
                ? Error(403, "forbidden", "The request is missing a valid API key.")
                : string.IsNullOrEmpty(request.Query["part"]) ? Error(400, "required", "Required parameter: part") : null;
            return error != null;
        }

        // 5 when not given, 50 at most, as the API does.
        static int MaxResults(HttpRequest request) =>
            int.TryParse(request.Query["maxResults"], out var max) ? System.Math.Clamp(max, 0, 50) : 5;

        static IResult List(string kind, System.Collections.Generic.IEnumerable<JsonObject> items, int total)
        {
            var array = new JsonArray(items.ToArray<JsonNode>());
            return Results.Text(new JsonObject
            {
                ["kind"] = kind,
                ["pageInfo"] = new JsonObject { ["totalResults"] = total, ["resultsPerPage"] = array.Count },
                ["items"] = array
            }.ToJsonString(), "application/json; charset=utf-8");
        }

        static IResult Error(int code, string reason, string message) =>
            Results.Text(new JsonObject
            {
                ["error"] = new JsonObject { ["code"] = code, ["message"] = message, ["errors"] = new JsonArray(new JsonObject { ["reason"] = reason, ["message"] = message }) }
            }.ToJsonString(), "application/json; charset=utf-8", statusCode: code);
    }
}

// Stand-in for Google.Apis.YouTube.v3 (not served), on the served Google.Apis client library: the
// service and the two list requests the app makes, with the data they return. The API's address comes
// from DRABERENXC_YOUTUBE_URL, else the public one.
using System;
using System.Collections.Generic;
using Google.Apis.Discovery;
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.Util;
using Newtonsoft.Json;

namespace Google.Apis.YouTube.v3
{
    /// <summary>
    /// Unlike the library's service, this one has no PlaylistItems or Videos resource properties
    /// and no parameterless constructor, so the ListRequest classes below are constructed directly
    /// with a service.
    /// </summary>
    public class YouTubeService : BaseClientService
    {
        public YouTubeService(Initializer initializer) : base(initializer)
        {
        }

        public override string Name
        {
            get { return "youtube"; }
        }

        public override string BaseUri
        {
            get { return Environment.GetEnvironmentVariable("DRABERENXC_YOUTUBE_URL") ?? "https://www.googleapis.com/youtube/v3/"; }
        }

        public override string BasePath
        {
            get { return "youtube/v3/"; }
        }

        public override IList<string> Features
        {
            get { return new string[0]; }
        }
    }

    public abstract class YouTubeBaseServiceRequest<TResponse> : ClientServiceRequest<TResponse>
    {
        protected YouTubeBaseServiceRequest(IClientService service) : base(service)
        {
        }

        [RequestParameter("key", RequestParameterType.Query)]
        public virtual string Key { get; set; }

        public override string HttpMethod
        {
            get { return "GET"; }
        }

        /// <summary>
        /// Only the key query parameter is registered here; the library's base request also
        /// registers its standard parameters, such as alt, fields and prettyPrint.
        /// </summary>
        protected override void InitParameters()
        {
            base.InitParameters();
            AddQuery("key", false);
        }

        protected void AddQuery(string name, bool required)
        {
            RequestParameters.Add(name, new Parameter { Name = name, IsRequired = required, ParameterType = "query" });
        }
    }

    public class PlaylistItemsResource
    {
        public class ListRequest : YouTubeBaseServiceRequest<Data.PlaylistItemListResponse>
        {
            public ListRequest(IClientService service, string part) : base(service)
            {
                Part = part;
                InitParameters();
            }

            [RequestParameter("part", RequestParameterType.Query)]
            public virtual string Part { get; private set; }

            [RequestParameter("maxResults", RequestParameterType.Query)]
            public virtual long? MaxResults { get; set; }

            [RequestParameter("playlistId", RequestParameterType.Query)]
            public virtual string PlaylistId { get; set; }

            public override string MethodName
            {
                get { return "list"; }
            }

            public override string RestPath
            {
                get { return "playlistItems"; }
            }

            protected override void InitParameters()
            {
                base.InitParameters();
                AddQuery("part", true);
                AddQuery("maxResults", false);
                AddQuery("playlistId", false);
            }
        }
    }

    public class VideosResource
    {
        public class ListRequest : YouTubeBaseServiceRequest<Data.VideoListResponse>
        {
            public ListRequest(IClientService service, string part) : base(service)
            {
                Part = part;
                InitParameters();
            }

            [RequestParameter("part", RequestParameterType.Query)]
            public virtual string Part { get; private set; }

            [RequestParameter("maxResults", RequestParameterType.Query)]
            public virtual long? MaxResults { get; set; }

            [RequestParameter("id", RequestParameterType.Query)]
            public virtual string Id { get; set; }

            public override string MethodName
            {
                get { return "list"; }
            }

            public override string RestPath
            {
                get { return "videos"; }
            }

            protected override void InitParameters()
            {
                base.InitParameters();
                AddQuery("part", true);
                AddQuery("maxResults", false);
                AddQuery("id", false);
            }
        }
    }
}

namespace Google.Apis.YouTube.v3.Data
{
    /// <summary>
    /// Only items and the ETag are declared; the library's response also carries nextPageToken and
    /// pageInfo, which this stub does not read from the reply.
    /// </summary>
    public class PlaylistItemListResponse : IDirectResponseSchema
    {
        [JsonProperty("items")]
        public virtual IList<PlaylistItem> Items { get; set; }

        public virtual string ETag { get; set; }
    }

    public class PlaylistItem
    {
        [JsonProperty("contentDetails")]
        public virtual PlaylistItemContentDetails ContentDetails { get; set; }
    }

    public class PlaylistItemContentDetails
    {
        [JsonProperty("videoId")]
        public virtual string VideoId { get; set; }
    }

    public class VideoListResponse : IDirectResponseSchema
    {
        [JsonProperty("items")]
        public virtual IList<Video> Items { get; set; }

        public virtual string ETag { get; set; }
    }

    public class Video
    {
        [JsonProperty("id")]
        public virtual string Id { get; set; }

        [JsonProperty("snippet")]
        public virtual VideoSnippet Snippet { get; set; }

        [JsonProperty("contentDetails")]
        public virtual VideoContentDetails ContentDetails { get; set; }

        [JsonProperty("statistics")]
        public virtual VideoStatistics Statistics { get; set; }
    }

    public class VideoSnippet
    {
        [JsonProperty("channelTitle")]
        public virtual string ChannelTitle { get; set; }

        [JsonProperty("description")]
        public virtual string Description { get; set; }

        [JsonProperty("title")]
        public virtual string Title { get; set; }

        [JsonProperty("thumbnails")]
        public virtual ThumbnailDetails Thumbnails { get; set; }
    }

    /// <summary>
    /// Only the default thumbnail size is mapped; the library's class also has the medium, high,
    /// standard and maxres sizes.
    /// </summary>
    public class ThumbnailDetails
    {
        [JsonProperty("default")]
        public virtual Thumbnail Default__ { get; set; }
    }

    public class Thumbnail
    {
        [JsonProperty("url")]
        public virtual string Url { get; set; }
    }

    public class VideoContentDetails
    {
        [JsonProperty("duration")]
        public virtual string Duration { get; set; }
    }

    public class VideoStatistics
    {
        [JsonProperty("viewCount")]
        public virtual ulong? ViewCount { get; set; }
    }
}

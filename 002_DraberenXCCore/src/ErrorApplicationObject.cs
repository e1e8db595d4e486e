/*
 * Wires up the app's IoC container at startup and supplies the pieces that run on it: an error
 * reporter that raises its event on the main thread, static calls to an activity web API, binding
 * converters for ski and weather icons, and a YouTube loader that feeds a store. The App
 * constructor registers the start view model, the persister, the network status provider, the
 * error object under two interfaces, the stores, and every creatable type ending in "Service" as a
 * lazy singleton. The ski converter resolves SkiStore from that container, so it relies on that
 * registration. YouTubeStore.LoadAsync calls YouTubeService, which first lists playlist items and
 * then fetches details for those video ids, and publishes the result through a change-notifying
 * property.
 */
using System;
using MvvmCross.Platform.Core;
using System.Windows.Input;
using System.Linq;
using System.Threading.Tasks;
using Mvx = MvvmCross.Platform.Mvx;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.IoC;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Messenger;
using SolteVan.Common.Models;
using SolteVan.Common.Models.DTO;
using Draberen.XC.Core.Models;
using System.Collections.Generic;
using System.ComponentModel;
using Draberen.XC.Core.Interfaces.Services;
using Draberen.XC.Core.Helpers;
using Draberen.XC.Core.Interfaces.Models;
using Draberen.XC.Core.Services;
using Draberen.XC.Core.Stores;
using Draberen.XC.Core.Messages;

namespace Draberen.XC.Core
{
    /// <summary>
    /// Error reporter suitable for running as an AppSingleton
    /// </summary>
    public class ErrorApplicationObject : MvxMainThreadDispatchingObject, IErrorReporter, IErrorSource
    {
        /// <summary>
        /// Event which occurs when an error has been reported
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorReported;

        /// <summary>
        /// Used to report an error
        /// </summary>
        /// <param name="error"></param>
        public void ReportError (string error)
        {
            // With no subscribers there is nothing to raise, so this skips queueing a no-op onto
            // the main thread.
            if (ErrorReported == null)
                return;

            // The raise is marshalled to the main thread whatever thread called ReportError; the
            // null-conditional inside the lambda covers handlers removed before the queued call
            // runs.
            this.InvokeOnMainThread (() => ErrorReported?.Invoke (this, new ErrorEventArgs (error)));
        }
    }
}

namespace Draberen.XC.Core
{
    public class App : MvvmCross.Core.ViewModels.MvxApplication
    {
        /// <summary>
        /// Tag passed to trace calls, such as the one in YouTubeStore.LoadAsync, so their log lines
        /// can be filtered together.
        /// </summary>
        public const string DraberenXC = "DRABERENXC";

        public App()
        {
            Mvx.TaggedTrace(MvxTraceLevel.Diagnostic, "draberen.xc.app.droid", "App created");

            // LoadSettingsViewModel is the first view model shown when the app starts.
            RegisterAppStart<ViewModels.LoadSettingsViewModel>();

            // RegisterType rather than a singleton, so each resolve of IPersist yields a new
            // FilePersister.
            Mvx.RegisterType<Interfaces.IPersist, Persistence.FilePersister>();

            //// Network Status
            Mvx.RegisterSingleton<Network.INetworkStatusProvider>(new Network.NetworkStatusProvider());

            // Setup Error Reporting
            ErrorApplicationObject errorApplicationObject = new ErrorApplicationObject();
            // The same instance goes under both interfaces, so errors passed to IErrorReporter
            // reach handlers attached through IErrorSource; two separate objects would break that
            // link.
            Mvx.RegisterSingleton<IErrorReporter>(errorApplicationObject);
            Mvx.RegisterSingleton<IErrorSource>(errorApplicationObject);

            // stores
            Mvx.LazyConstructAndRegisterSingleton(() => new TypesStore());
            Mvx.RegisterSingleton(() => new UserStore());
            Mvx.LazyConstructAndRegisterSingleton(() => new SkiStore());
            Mvx.LazyConstructAndRegisterSingleton(() => new ActivityStore());
            // These stores are resolved by interface, while the ones above are resolved by class,
            // as the ski converter does with SkiStore.
            Mvx.LazyConstructAndRegisterSingleton<Interfaces.Models.IWeatherDataStore>(() => new WeatherStore());
            Mvx.LazyConstructAndRegisterSingleton<IYouTubeStore>(() => new YouTubeStore());

            // all "Service" classes are registered as lazy singletons
            this.CreatableTypes()
                .EndingWith("Service")
                .AsInterfaces()
                .RegisterAsLazySingleton();
        }
    }

    /// <summary>
    /// Carries only the sender; subscribers tell start from stop by the message type alone.
    /// </summary>
    public class TrackingStartedMessage : MvxMessage
    {
        public TrackingStartedMessage(object sender) : base(sender)
        {
        }
    }

    public class TrackingStoppedMessage : MvxMessage
    {
        public TrackingStoppedMessage(object sender) : base(sender)
        {
        }
    }

    /// <summary>
    /// Static wrappers that build a relative API path and hand it, with the user, to
    /// NetworkUtils.ExecuteServiceCall.
    /// </summary>
    public class ActivityService
    {

        public async static Task<Services.ServiceResponseResult<IEnumerable<BindableActivityModel>>> GetActivitiesForUserAsync(object caller, UserModelDTO user)
        {
            // The user id goes into the query string, so a null user throws here before any call
            // is made.
            string service = $"api/activity/GetActivitiesForUser?userId={user.Id}";

            var result = await Services.NetworkUtils.ExecuteServiceCall<BindableActivityModel, IEnumerable<BindableActivityModel>>(caller, service, user);
            // Dates are converted only on success with a non-null result; any other result is
            // returned unchanged.
            if (result.IsSuccessful && result.Result != null)
            {
                // convert dates from Oslo time to local dates
                foreach (var item in result.Result)
                {
                    // Server dates are treated as Europe/Oslo time and rewritten in place as
                    // device-local time; for example 12:00 in Oslo in winter (UTC+1) becomes 11:00
                    // on a device at UTC. ConvertTime throws if a date's Kind is Local or Utc,
                    // since the source zone here is neither.
                    item.StartDate = TimeZoneInfo.ConvertTime(item.StartDate, TimeZoneInfo.FindSystemTimeZoneById("Europe/Oslo"), TimeZoneInfo.Local);
                    item.EndDate = TimeZoneInfo.ConvertTime(item.EndDate, TimeZoneInfo.FindSystemTimeZoneById("Europe/Oslo"), TimeZoneInfo.Local);
                } 
            }

            return result;
        }

        public async static Task<Services.ServiceResponseResult<BindableActivityModel>> CreateActivityAsync(object caller, BindableActivityModel activity, UserModelDTO user)
        {
            string service = $"api/activity/CreateActivity";

            // The activity is sent as the request payload; the model returned is the server's
            // response.
            return await Services.NetworkUtils.ExecuteServiceCall<BindableActivityModel, BindableActivityModel>(caller, service, user, activity);
        }

        public async static Task<Services.ServiceResponseResult<BindableActivityModel>> UpdateActivityAsync(object caller, BindableActivityModel activity, UserModelDTO user)
        {
            string service = $"api/activity/UpdateActivity";

            return await Services.NetworkUtils.ExecuteServiceCall<BindableActivityModel, BindableActivityModel>(caller, service, user, activity);
        }

    }
}


namespace Draberen.XC.Core
{
    public class SkiIconFromSkiPairIdValueConverter : MvvmCross.Platform.Converters.MvxValueConverter<int, string>
    {
        SkiStore _skiStore;

        public SkiIconFromSkiPairIdValueConverter()
        {
            _skiStore = Mvx.Resolve<SkiStore>();
        }

        protected override string Convert(int value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Resolves again if the field is still null, so Convert does not depend on the
            // constructor having succeeded.
            _skiStore = _skiStore ?? Mvx.Resolve<SkiStore>();

            // A null Skis list or no matching id yields an empty string, so the binding gets no
            // image path instead of an exception.
            var ski = _skiStore.Skis?.FirstOrDefault(s => s.Id == value);
            if (ski == null)
                return string.Empty;

            // Produces a relative path under "icons", joined with the platform separator; isDroid:
            // true is passed to the name helper.
            return System.IO.Path.Combine("icons", Helpers.ConverterUtils.GetSkiIconImageName(ski.ArticleNumber, isDroid: true));
        }
    }

    public class WeatherIconFromWeatherLogsValueConverter : MvvmCross.Platform.Converters.MvxValueConverter<ICollection<WeatherLogDTO>, string>
    {
        protected override string Convert(ICollection<WeatherLogDTO> value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string weatherType = string.Empty;
            if (value != null)
            {
                // Only the first log in the collection decides the icon.
                var log = value.FirstOrDefault();
                if (log != null)
                {
                    weatherType = log.WeatherSymbolTypeName;
                }
            }
            if (!string.IsNullOrEmpty(weatherType))
            {
                // Upper-cased so that, for example, "cloudy" becomes "weatherIcons/CLOUDY.png".
                return string.Format("weatherIcons/{0}.png", weatherType.ToUpper());
            }
            else
            {
                // A null or empty collection, a null first entry or an empty type name all fall
                // back to the sun icon.
                return "weatherIcons/SUN.png";
            }
        }
    }
}

namespace Draberen.XC.Core
{
    public class SingleCommandAsync : MvxCommandBase
    {

        #region Locals

        readonly object _synch = new object();

        #endregion

        #region Properties

        public bool IsExcecuting { get; protected set; }

        #endregion

        public void Execute()
        {
            lock (_synch)
            {

            }
            
        }
    }

    public class StringToIntegerConverter : MvvmCross.Platform.Converters.MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Parses the value's string form; a null value throws NullReferenceException and
            // non-numeric text throws FormatException.
            return int.Parse(value.ToString());
        }

        public override object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns the number's string form, the inverse of Convert for plain integer text.
            return value.ToString();
        }
    }
}

namespace Draberen.XC.Core
{
    public class YouTubeService : Services.BaseService
    {

        /// <summary>
        /// Part names for the YouTube Data API "part" parameter; only some are used below.
        /// </summary>
        public static class PlaylistItemsParts
        {
            public static string CONTENTDETAILS = "contentDetails";
            public static string ID = "id";
            public static string SNIPPET = "snippet";
            public static string STATUS = "status";
        }

        public static class VideoParts
        {
            public static string CONTENTDETAILS = "contentDetails";
            public static string FILEDETAILS = "fileDetails";
            public static string ID = "id";
            public static string LIVESTREAMINGDETAILS = "liveStreamingDetails";
            public static string PLAYER = "player";
            public static string PROCESSINGDETAILS = "processingDetails";
            public static string RECORDINGDETAILS = "recordingDetails";
            public static string SNIPPET = "snippet";
            public static string STATISTICS = "statistics";
            public static string STATUS = "status";
            public static string SUGGESTIONS = "suggestions";
            public static string TOPICDETAILS = "topicDetails";
        }

        /// <summary>
        /// No page token is sent, so only the first page of at most this many playlist items is
        /// read.
        /// </summary>
        const int MAXRESULTS = 50;
        const string PLAYLISTID = "UUH1NxWY0ttnjZEA_7N_W9bg";
        const string KEY = "YOUR_YOUTUBE_API_KEY";

        static Google.Apis.YouTube.v3.YouTubeService _service;


        /// <summary>
        /// Created on first use and shared by both requests; the initializer sets no key, so each
        /// request sets Key itself.
        /// </summary>
        static Google.Apis.YouTube.v3.YouTubeService Service 
        {
            get  
            {  
                if (_service == null)
                {
                    _service = new Google.Apis.YouTube.v3.YouTubeService(new Google.Apis.Services.BaseClientService.Initializer());
                }
                return _service;
            
            } 
        }

        public async static Task<List<Models.Video.YouTubeVideoModel>> GetYouTubeListForDraberen()
        {
            var playlistItems = await GetPlaylistItemList();
            // Video ids from the playlist are joined with commas, for example "a,b,c", so every
            // video is fetched in a single videos.list call.
            var videos = await GetVideos(string.Join(",", playlistItems.Items.Select(l => l.ContentDetails.VideoId).ToArray()));

            var videoList = new List<Models.Video.YouTubeVideoModel>();
            // A response with no items leaves the empty list in place, so callers get an empty
            // list rather than null.
            if (videos != null && videos.Items != null && videos.Items.Count > 0)
            {
                // Missing snippet, thumbnails, contentDetails or statistics become "<unknown>";
                // the thumbnail URL comes from the default-size image.
                videoList = videos.Items.Select(x => new Models.Video.YouTubeVideoModel
                {
                    Author = x.Snippet != null ? x.Snippet.ChannelTitle : "<unknown>",
                    Description = x.Snippet != null ? x.Snippet.Description : "<unknown>",
                    Title = x.Snippet != null ? x.Snippet.Title : "<unknown>",
                    VideoImageUrl = x.Snippet != null && x.Snippet.Thumbnails != null ? x.Snippet.Thumbnails.Default__.Url : "<unknown>",
                    Duration = x.ContentDetails != null ? YouTubeDuration(x.ContentDetails.Duration) : "<unknown>",
                    Id = x.Id,
                    PlayerUrl = string.Format("https://www.youtube.com/watch?v={0}", x.Id),
                    Statistics = x.Statistics != null ? x.Statistics.ViewCount.ToString() : "<unknown>"
                }).ToList();
            }

            return videoList;
        }

        static async Task<Google.Apis.YouTube.v3.Data.PlaylistItemListResponse> GetPlaylistItemList()
        {
            // Only contentDetails is requested, since it carries the VideoId needed for the second
            // call.
            var listRequest = new Google.Apis.YouTube.v3.PlaylistItemsResource.ListRequest(Service, PlaylistItemsParts.CONTENTDETAILS)
            {
                MaxResults = MAXRESULTS,
                PlaylistId = PLAYLISTID
            };
            listRequest.Key = KEY;

            return await listRequest.ExecuteAsync();
        }

        static async Task<Google.Apis.YouTube.v3.Data.VideoListResponse> GetVideos(string videoIds)
        {
            // Requests exactly the three parts that GetYouTubeListForDraberen reads when building
            // each model.
            var listRequest = new Google.Apis.YouTube.v3.VideosResource.ListRequest(Service, string.Format("{0},{1},{2}", VideoParts.SNIPPET, VideoParts.CONTENTDETAILS, VideoParts.STATISTICS))
            {
                MaxResults = MAXRESULTS,
                Id = videoIds
            };
            listRequest.Key = KEY;

            return await listRequest.ExecuteAsync();
        }

        static string YouTubeDuration (string durationString)
        {
            try
            {
                // Parses ISO 8601 durations: "PT4M13S" gives 4:13 and "PT1H2M3S" gives 1:02:03,
                // with minutes unpadded under an hour; any parse failure returns "<unknown>".
                var timeSpan = System.Xml.XmlConvert.ToTimeSpan(durationString);
                var format = @"m\:ss";
                if (timeSpan.Hours > 0) 
                    format = @"h\:mm\:ss";
                
                return timeSpan.ToString(format);
            }
            catch (Exception)
            {
                return "<unknown>";
            }
        }
    }
}

namespace Draberen.XC.Core
{
    public class YouTubeStore : BaseStore, IYouTubeStore
    {
        private List<Models.Video.YouTubeVideoModel> _youTubeVideos = new List<Models.Video.YouTubeVideoModel>();

        /// <summary>
        /// The started and finished messages bracket the load, and finally sends finished even
        /// after an error. Exceptions become an error message rather than reaching the awaiting
        /// caller, and a failed load keeps the previous list.
        /// </summary>
        public async Task LoadAsync()
        {
            // for logging
            Mvx.TaggedTrace(MvxTraceLevel.Diagnostic, App.DraberenXC, "YouTubeStore - Entering LoadAsync");

            // fire message so views knows operation is started
            FireOperationStartedMessage(OperationType.YouTubeLoading);

            try
            {
                this.YouTubeVideos = await YouTubeService.GetYouTubeListForDraberen();
            }
            catch (Exception ex)
            {
                FireErrorMessage(ex);
            }
            finally
            {
                // fire message so views knows operation is finished
                FireOperationFinishedMessage(OperationType.YouTubeLoading);
            }
        }

        public List<Models.Video.YouTubeVideoModel> YouTubeVideos
        {
            get { return _youTubeVideos; }
            private set
            {
                _youTubeVideos = value;
                // Raising the change lets bound views refresh; the private setter means only
                // LoadAsync replaces the list, which starts empty rather than null.
                RaisePropertyChanged(() => YouTubeVideos);
            }
        }

    }
}

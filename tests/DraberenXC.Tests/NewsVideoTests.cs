/*
 * Checks the news and video screens two ways. Scripted sessions log in through HostSession and
 * search its printed output and request log. Unit tests drive the news view model and the RSS
 * parser directly in the MvvmCross container. Host tests register the user first and put the login
 * commands ahead of their own. They then read the screen dump that follows an echoed command. The
 * unit tests rebuild the container for every test and share a collection, because Mvx, the static
 * main-thread dispatcher and environment variables are process-wide.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Xml.Linq;
using Draberen.XC.Core;
using Draberen.XC.Core.Droid.Bootstrap;
using Draberen.XC.Core.Models.Rss;
using Draberen.XC.Core.ViewModels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using Xunit;

namespace DraberenXC.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, so these scripted sessions cannot
    /// overlap those of other host tests.
    /// </summary>
    [Collection("Host")]
    public class NewsVideoHostTests
    {
        [Fact]
        public void NewsListFillsFromTheFeedAndAnArticleOpensKeepingItsLinks()
        {
            HostSession.RegisterUser("news@example.com", "secret123");

            var (output, requests) = HostSession.Run(HostSession.LogIn("news@example.com", "secret123")
                .Concat(new[] { "tap news", "wait [3]", "pick newslist 1", "link newsitem_body_webview klister", "screen" }).ToArray());

            Assert.DoesNotContain("crash:", output);
            Assert.Contains("GET /feed/ 200", requests);
            // The heading's HTML is stripped in the list.
            Assert.Contains("[3] \"Season opening on the high plateau\" | \"Fri, 28 Nov 2025 16:45:00 GMT\"", output);
            // The tapped link leaves the article where it is.
            var screen = output.Substring(output.LastIndexOf("> screen"));
            Assert.Contains("== NewsItemView", screen);
            // The port is matched with \d+ so the check holds whichever port the local server was
            // given.
            Assert.Matches("WebView #newsitem_body_webview http://127.0.0.1:\\d+/news/camber-explained \"Every pair is measured", screen);
        }

        [Fact]
        public void VideoListShowsTheVideosAndPlaysTheChosenOneAndSocialButtonsOpenTheirPages()
        {
            HostSession.RegisterUser("videos@example.com", "secret123");

            var (output, requests) = HostSession.Run(HostSession.LogIn("videos@example.com", "secret123")
                .Concat(new[] { "tap social", "wait [4] picture", "pick youtubelist 4", "back", "tap social_twitter_button" }).ToArray());

            Assert.DoesNotContain("crash:", output);
            Assert.Contains("GET /youtube/v3/playlistItems 200", requests);
            Assert.Contains("GET /youtube/v3/videos 200", requests);
            Assert.Contains("[0] picture 120x90 | \"Applying glide wax\" | \"XC Ski Team\" | \"5:12\" | \"48210\" | \"views\"", output);
            Assert.Contains("[4] picture 120x90 | \"Skating technique: V2 on the flat\" | \"XC Ski Team\" | \"1:02:05\" | \"9120\" | \"views\"", output);
            Assert.Contains("outside the app: android.intent.action.VIEW https://www.youtube.com/watch?v=Vd1sR8kGf3Q", output);
            Assert.Contains("outside the app: android.intent.action.VIEW https://twitter.com/ExampleTeam", output);
        }
    }

    [Collection("Mvx")]
    public class NewsVideoTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test. The container
        /// is reset first, the messenger plugin and App are set up on it, and the inline dispatcher
        /// goes in last.
        /// </summary>
        public NewsVideoTests()
        {
            Mvx.Reset();
            new MessengerPluginBootstrap().Run();
            new App();
            MvxMainThreadDispatcher.Instance = new InlineViewDispatcher();
        }

        [Fact]
        public async Task UnreachableFeedKeepsTheNewsListsItems()
        {
            var viewModel = new NewsListViewModel();
            var item = new RssItem();
            viewModel.List = new List<RssItem> { item };

            // The feed's setting points at a loopback port nothing listens on.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // Environment variables are process-wide, so the old value is kept and put back in
            // finally even if loading throws.
            var before = Environment.GetEnvironmentVariable("DRABERENXC_NEWS_URL");
            Environment.SetEnvironmentVariable("DRABERENXC_NEWS_URL", "http://127.0.0.1:" + port + "/");
            try
            {
                viewModel.LoadList.Execute();
                // Polls at most 300 times with 100 ms delays, about 30 seconds, and stops as soon
                // as loading ends.
                for (var wait = 0; viewModel.IsLoading && wait < 300; wait++)
                    await Task.Delay(100);
            }
            finally
            {
                Environment.SetEnvironmentVariable("DRABERENXC_NEWS_URL", before);
            }

            Assert.False(viewModel.IsLoading);
            // Assert.Single returns the list's only item, and Assert.Same demands that very
            // instance. A failed load must therefore leave the list untouched rather than replace
            // it.
            Assert.Same(item, Assert.Single(viewModel.List));
        }

        [Fact]
        public void FeedThatSkipsDaysAndHoursIsReadWithThem()
        {
            var channel = RssParser.GetTypedElementValue<RssChannel>(XElement.Parse("<channel><title>News</title><link>http://news.example/</link>"
                + "<skipDays><day>Saturday</day><day>Sunday</day></skipDays><skipHours><hour>0</hour><hour>1</hour></skipHours></channel>"));

            Assert.Equal(new[] { "Saturday", "Sunday" }, channel.SkipDays);
            Assert.Equal(new[] { "0", "1" }, channel.SkipHours);
        }

        /// <summary>Runs main-thread actions inline; the network indicator asks the view dispatcher for them.</summary>
        private class InlineViewDispatcher : IMvxViewDispatcher
        {
            /// <summary>
            /// Runs the action at once on the calling thread and reports it as handled.
            /// maskExceptions is not used, so any exception reaches the test.
            /// </summary>
            public bool RequestMainThreadAction(Action action, bool maskExceptions = true)
            {
                action();
                return true;
            }

            /// <summary>
            /// No navigation is expected here, and false reports that nothing was shown.
            /// </summary>
            public bool ShowViewModel(MvxViewModelRequest request)
            {
                return false;
            }

            public bool ChangePresentation(MvxPresentationHint hint)
            {
                return false;
            }
        }
    }
}

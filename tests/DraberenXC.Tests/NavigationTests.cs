/*
 * Tests navigation between the app's sections by running the host. LoggedInWithAPair seeds a user
 * and a pair and puts the login commands before the test's own. After returns the output of one
 * command, from the first echo of that command up to the next echo, and fails with the whole
 * output if the command never ran. The last test points the video service at a port where nothing
 * listens, to check the error dialog and the network-traffic notification.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace DraberenXC.Tests
{
    [Collection("Host")]
    public class NavigationTests
    {
        /// <summary>The host's output after the command, up to the next command.</summary>
        private static string After(string output, string command)
        {
            // The newline after the command keeps a command from matching a longer one that starts
            // the same way. Where a command repeats, the first use is taken.
            var start = output.IndexOf("> " + command + "\n");
            Assert.True(start >= 0, "no command " + command + " in:\n" + output);
            // Searching from start + 1 finds the next command's echo. With none left, the slice
            // runs to the end.
            var end = output.IndexOf("\n> ", start + 1);
            return end < 0 ? output.Substring(start) : output.Substring(start, end - start);
        }

        private static string[] LoggedInWithAPair(string email, params string[] commands)
        {
            HostSession.RegisterUser(email, "secret123");
            HostSession.AddSkiPair(email, "secret123", "E0147F360C8F6642");
            return HostSession.LogIn(email, "secret123").Concat(commands).ToArray();
        }

        [Fact]
        public void ToolbarOpensTheSectionsMarkingTheCurrentOneAndBackOnASectionGoesHome()
        {
            // "back" on a section leaves the app, and "launch" reopens it.
            var (output, _) = HostSession.Run(LoggedInWithAPair("nav-toolbar@example.com", "tap waxhelper", "tap profile", "tap news", "back", "launch"));

            Assert.DoesNotContain("crash:", output);
            Assert.Contains("ImageButton #waxhelper @selector_ic_nav_waxhelper (selected)", After(output, "tap waxhelper"));
            Assert.Contains("ImageButton #profile @selector_ic_nav_profile (selected)", After(output, "tap profile"));
            // The news screen must be the very first output after its tap.
            Assert.StartsWith("> tap news\n== NewsListView", After(output, "tap news"));
            Assert.Contains("== outside the app: home screen", After(output, "back"));
            Assert.Contains("== NewsListView", After(output, "launch"));
        }

        [Fact]
        public void NewsCarriesTheToolbarThatOpensTheVideos()
        {
            var (output, _) = HostSession.Run(LoggedInWithAPair("nav-news-toolbar@example.com", "tap news", "tap social"));

            Assert.Contains("ImageButton #news @selector_ic_nav_news (selected)", After(output, "tap news"));
            Assert.StartsWith("> tap social\n== VideoListView", After(output, "tap social"));
            Assert.Contains("ImageButton #social @selector_ic_nav_social (selected)", After(output, "tap social"));
        }

        [Fact]
        public void MainMenuListsItsItemsAndOpensTheChosenOneOverMyDraberenAlone()
        {
            // The presenter finishes a section left for the menu, but keeps My Draberen.
            var (output, _) = HostSession.Run(LoggedInWithAPair("nav-menu@example.com", "tap waxhelper", "tap mainmenu", "back", "tap mainmenu", "pick menulist 1"));

            Assert.DoesNotContain("crash:", output);
            // After picks the first "tap mainmenu", the one opened over the Wax Helper section.
            Assert.Contains("[2] \"Wax Helper\"", After(output, "tap mainmenu"));
            // Back from the menu lands on My Draberen, not on the Wax Helper section left for the
            // menu.
            Assert.StartsWith("> back\n== MyDraberenView", After(output, "back"));
            Assert.Contains("== PrepareSkiView", After(output, "pick menulist 1"));
        }

        [Fact]
        public void FailedVideoLoadPopsUpItsErrorAndNetworkTrafficShowsOnlyWhileCallsRun()
        {
            HostSession.RegisterUser("nav-error@example.com", "secret123");
            // Binding to port 0 gets a free loopback port. Stopping the listener leaves nothing
            // there, so the connection is refused.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var settings = new Dictionary<string, string> { ["DRABERENXC_YOUTUBE_URL"] = "http://127.0.0.1:" + port + "/youtube/v3/" };
            var (output, _) = HostSession.Run(settings, HostSession.LogIn("nav-error@example.com", "secret123").Concat(new[] { "tap social", "press OK" }).ToArray());

            // The type lists loaded at start: the notification came, and went with the last call.
            Assert.Contains("notification: Draberen: Network traffic (gone)", output);
            Assert.DoesNotContain("notification: Draberen: Network traffic\n", output);
            // The refused connection is shown in an error dialog with one OK button, and the OK
            // closes it.
            Assert.Contains("== dialog \"Error\"\n  Connection refused (127.0.0.1:" + port + ")\n  buttons: [OK]", After(output, "tap social"));
            Assert.DoesNotContain("== dialog \"Error\"", After(output, "press OK"));
        }
    }
}

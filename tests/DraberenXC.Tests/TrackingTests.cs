/*
 * Builds HostSession scripts from shared pieces. StartTracking registers a user with one pair and
 * leads up to the tracking screen, and Fixes adds GPS fixes stepping north-east in equal steps.
 * Each test slices the output from a command's echo and checks the buttons, texts and map dump
 * that follow. The request log shows the weather lookup and the activity calls. Offsets such as
 * +16 skip the echoed command line itself.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xunit;

namespace DraberenXC.Tests
{
    /// <summary>Prepare the ski, track with GPS fixes, evaluate and save the activity, see its route.</summary>
    [Collection("Host")]
    public class TrackingTests
    {
        /// <summary>A user with the Race Classic pair logs in, prepares warm new snow with a fix and starts tracking.</summary>
        private static List<string> StartTracking(string email)
        {
            HostSession.RegisterUser(email, "secret123");
            HostSession.AddSkiPair(email, "secret123", "E0147F360C8F6642");
            var commands = HostSession.LogIn(email, "secret123").ToList();
            // The first fix comes before the snow choice, and with both in place the Start tap
            // leads on to tracking.
            commands.AddRange(new[] { "tap tracking", "gps 59.91 10.75 100 3", "tap warmbutton", "tap newbutton", "tap starttrackingbutton" });
            return commands;
        }

        /// <summary>Fixes 55 m apart at 3 m/s, going north-east.</summary>
        private static IEnumerable<string> Fixes(int from, int to)
        {
            // Range takes a count, so 1 to 3 yields fixes 1, 2 and 3. Fix i adds i × 0.0005 to
            // both coordinates, so fix 4 prints as 'gps 59.9120 10.7520 100 3'. The invariant
            // culture keeps the decimal point a dot under any system culture.
            return Enumerable.Range(from, to - from + 1).Select(i => string.Format(CultureInfo.InvariantCulture, "gps {0:0.0000} {1:0.0000} 100 3", 59.91 + i * 0.0005, 10.75 + i * 0.0005));
        }

        [Fact]
        public void PreparingFollowsTheGpsGetsTheWeatherAndStartsTracking()
        {
            HostSession.RegisterUser("prepare@example.com", "secret123");
            HostSession.AddSkiPair("prepare@example.com", "secret123", "E0147F360C8F6642");
            var commands = HostSession.LogIn("prepare@example.com", "secret123").ToList();
            // GPS goes off and on before the first fix, so the prompt for each state appears.
            commands.AddRange(new[] { "tap tracking", "gps off", "gps on", "gps 59.91 10.75 100 3", "tap skatingbutton", "tap klisterbutton", "tap coldbutton", "tap oldbutton", "tap starttrackingbutton" });

            var (output, requests) = HostSession.Run(commands.ToArray());

            Assert.DoesNotContain("crash:", output);
            // IndexOf takes the first visit to the tracking screen, and the later slices are cut
            // from it.
            var prepare = output.Substring(output.IndexOf("> tap tracking"));
            // The pair is a classic one; hard wax is the default; the weather is the default until a fix.
            Assert.Contains("Button #classcbutton \"Classic\" (selected)", prepare);
            Assert.Contains("Button #hardwaxbutton \"Hard\" (selected)", prepare);
            Assert.Contains("selected: \"SUN\"\n  CustomFontTextView #txtTemperature \"0°\"", prepare);
            Assert.Contains("\"Missing snow selection and waiting for GPS fix\"\n  Button #starttrackingbutton \"Start\" (disabled)", prepare);
            Assert.Contains("\"Enable your GPS to start tracking\"", prepare.Substring(prepare.IndexOf("> gps off")));
            var fixedGps = prepare.Substring(prepare.IndexOf("> gps 59.91"));
            Assert.Contains("\"Missing snow selection. GPS is fixed\"", fixedGps);
            // Only the screens between the fix and the next tap are searched, so the SUN symbol
            // must be gone as soon as the fix is read.
            Assert.DoesNotContain("selected: \"SUN\"", fixedGps.Substring(0, fixedGps.IndexOf("> tap")));
            Assert.Contains(requests, r => r.StartsWith("GET /weatherapi/locationforecast/1.9") && r.EndsWith(" 200"));
            var chosen = prepare.Substring(prepare.IndexOf("> tap oldbutton"));
            // The newline right after Classic shows that choosing Skating cleared its mark. The
            // same holds for Hard once Klister is chosen.
            Assert.Contains("Button #skatingbutton \"Skating\" (selected)\n  Button #classcbutton \"Classic\"\n", chosen);
            Assert.Contains("Button #coldbutton \"Cold\" (selected)", chosen);
            Assert.Contains("Button #oldbutton \"Old\" (selected)", chosen);
            Assert.Contains("Button #klisterbutton \"Klister\" (selected)\n  Button #hardwaxbutton \"Hard\"\n", chosen);
            // A newline straight after the label means the button is no longer marked disabled.
            Assert.Contains("Button #starttrackingbutton \"Start\"\n", chosen);
            Assert.Contains("== TrackingView \"Tracking\"", output.Substring(output.IndexOf("> tap starttrackingbutton")));
        }

        [Fact]
        public void PreparingAgainFollowsTheGpsBeingSwitchedOffAndOn()
        {
            HostSession.RegisterUser("prepare-again@example.com", "secret123");
            HostSession.AddSkiPair("prepare-again@example.com", "secret123", "E0147F360C8F6642");
            var commands = HostSession.LogIn("prepare-again@example.com", "secret123").ToList();
            // Going to the wax screen and back keeps the warm new snow, so only the GPS state
            // decides the prompts on the second visit.
            commands.AddRange(new[] { "tap tracking", "tap warmbutton", "tap newbutton", "tap waxbutton", "tap tracking", "gps off", "gps on", "gps 59.91 10.75 100 3" });

            var (output, _) = HostSession.Run(commands.ToArray());

            // LastIndexOf picks the second visit to the tracking screen.
            var again = output.Substring(output.LastIndexOf("> tap tracking"));
            Assert.Contains("\"Enable your GPS to start tracking\"", again.Substring(again.IndexOf("> gps off")));
            Assert.Contains("\"Waiting for GPS fix\"", again.Substring(again.IndexOf("> gps on")));
            Assert.Contains("Button #starttrackingbutton \"Start\"\n", again.Substring(again.IndexOf("> gps 59.91")));
        }

        [Fact]
        public void PreparingLeftBeforeAFixGetsTheWeatherWithTheNextFix()
        {
            HostSession.RegisterUser("prepare-left@example.com", "secret123");
            HostSession.AddSkiPair("prepare-left@example.com", "secret123", "E0147F360C8F6642");
            var commands = HostSession.LogIn("prepare-left@example.com", "secret123").ToList();
            // The fix arrives only after the preparing screen was left for the wax helper.
            commands.AddRange(new[] { "tap tracking", "tap waxbutton", "gps 59.91 10.75 100 3" });

            var (_, requests) = HostSession.Run(commands.ToArray());

            Assert.Contains(requests, r => r.StartsWith("GET /weatherapi/locationforecast/1.9") && r.EndsWith(" 200"));
        }

        [Fact]
        public void WithoutAPairPreparingLeadsToMyDraberen()
        {
            HostSession.RegisterUser("prepare-nopair@example.com", "secret123");
            var commands = HostSession.LogIn("prepare-nopair@example.com", "secret123").ToList();
            commands.AddRange(new[] { "tap tracking", "tap button_ok" });

            var (output, _) = HostSession.Run(commands.ToArray());

            Assert.Contains("TextView #content_text \"You must add at least one skipair to use Tracking\"", output);
            // 16 is the length of the echoed '> tap button_ok' line with its newline, so the check
            // starts at the next screen.
            Assert.StartsWith("== MyDraberenView", output.Substring(output.IndexOf("> tap button_ok") + 16));
        }

        [Fact]
        public void TrackingShowsTheRunningFiguresPausesResumesAndStopsToTheEvaluation()
        {
            var commands = StartTracking("track@example.com");
            commands.AddRange(Fixes(1, 3));
            // Sleeping 1.1 s makes the elapsed time show at least one second.
            commands.Add("sleep 1100");
            commands.AddRange(Fixes(4, 4));
            commands.AddRange(new[] { "tap tracking_pausePlayButton", "tap tracking_pausePlayButton", "tap tracking_startStopButton" });

            var (output, _) = HostSession.Run(commands.ToArray());

            Assert.DoesNotContain("crash:", output);
            // The first fix seeds the route; the fourth fills the first pocket, whose median, the third, is stored: 2 steps on, at 3 m/s (10.8 km/h).
            var moved = output.Substring(output.IndexOf("> gps 59.9120"));
            // Only the time, distance and speed have exact values; the last two figures are
            // checked only for their number shape.
            Assert.Matches("TextView \"00:00:0[1-9]\"\n  TextView \"0.12\"\n  TextView \"10.80\"\n  TextView \"[1-9][0-9.]*\"\n  TextView \"0.[0-9]+\"", moved);
            // The first pause tap marks the button selected, and the second tap, the resume,
            // clears the mark.
            Assert.Contains("#tracking_pausePlayButton @tracking_pauseicon (selected)", moved.Substring(moved.IndexOf("> tap tracking_pausePlayButton")));
            Assert.Contains("#tracking_pausePlayButton @tracking_pauseicon\n", moved.Substring(moved.LastIndexOf("> tap tracking_pausePlayButton")));
            var evaluation = output.Substring(output.IndexOf("> tap tracking_startStopButton"));
            Assert.Contains("== PostTrackingView \"Evaluate Tracking\"", evaluation);
            Assert.Contains("EditText #edit_activity_name \"", evaluation);
            // The evaluation carries over the 0.12 distance shown while tracking.
            Assert.Contains("TextView \"0.12\"", evaluation);
        }

        [Fact]
        public void RouteTrackedWithoutAPauseIsDrawnOnTheMap()
        {
            var commands = StartTracking("route@example.com");
            // Fix 3 at (59.9115,10.7515) and fix 10 at (59.915,10.755) become the Start and Stop
            // markers. The camera centre 59.91325 is their midpoint, (59.9115 + 59.915) / 2, and
            // likewise for the longitude.
            commands.AddRange(Fixes(1, 10));
            commands.AddRange(new[] { "tap tracking_startStopButton", "tap mapIcon" });

            var (output, _) = HostSession.Run(commands.ToArray());

            // After the first two fixes each pocket of three gives its smoothed fix: the third, the sixth and the tenth.
            Assert.Contains("MapView #map (1 lines (3 points), marker \"Start\" (59.9115,10.7515), marker \"Stop\" (59.915,10.755), camera (59.91325,10.75325) showing (59.9115,10.7515)-(59.915,10.755))",
                output.Substring(output.IndexOf("> tap mapIcon")));
        }

        [Fact]
        public void EvaluatedActivityIsCreatedOnTheServerAndUpdatedWhenOpenedAgainAndChanged()
        {
            var commands = StartTracking("evaluate@example.com");
            // The seekbar value 4 comes back as 4/5 when the activity is opened again.
            commands.AddRange(new[] { "tap tracking_startStopButton", "type edit_activity_name Morning loop", "type seekbar_evaluation 4", "type notes Good grip", "tap btnSave" });

            var (output, requests) = HostSession.Run(commands.ToArray());

            Assert.Contains("POST /api/activity/CreateActivity 200", requests);
            // 14 skips the echoed '> tap btnSave' line and its newline.
            Assert.StartsWith("== MyActivitiesView", output.Substring(output.IndexOf("> tap btnSave") + 14));

            // A second session opens the saved activity from the pair's details, renames it and
            // leaves with back. The update request is checked below.
            commands = HostSession.LogIn("evaluate@example.com", "secret123").ToList();
            commands.AddRange(new[] { "pick skilist 0", "pick activitieslist 0", "type edit_activity_name Evening loop", "back" });
            (output, requests) = HostSession.Run(commands.ToArray());

            Assert.Contains("[0] \"Morning loop\"", output);
            Assert.Contains("SeekBar #seekbar_evaluation 4/5\n    EditText #notes \"Good grip\"", output);
            Assert.Contains("POST /api/activity/UpdateActivity 200", requests);

            // A fresh phone gets the changed activity from the server.
            commands = HostSession.LogIn("evaluate@example.com", "secret123").ToList();
            commands.Add("pick skilist 0");
            Assert.Contains("[0] \"Evening loop\"", HostSession.Run(commands.ToArray()).Output);
        }

        [Fact]
        public void NewActivityIsDiscarded()
        {
            var commands = StartTracking("discard@example.com");
            commands.AddRange(new[] { "tap tracking_startStopButton", "tap btnDiscard", "press Confirm" });

            var (output, _) = HostSession.Run(commands.ToArray());

            Assert.Contains("Are you sure you want to permanently discard this activity", output);
            // 16 skips the echoed '> press Confirm' line and its newline.
            var activities = output.Substring(output.IndexOf("> press Confirm") + 16);
            Assert.StartsWith("== MyActivitiesView", activities);
            Assert.Contains("MvxListView #activitieslist (0 items)", activities);
        }

        [Fact]
        public void NameOverAHundredCharactersIsNotSaved()
        {
            var commands = StartTracking("longname@example.com");
            // 101 characters is one over the limit the validation message states.
            commands.AddRange(new[] { "tap tracking_startStopButton", "type edit_activity_name " + new string('x', 101), "tap btnSave" });

            var (output, _) = HostSession.Run(commands.ToArray());

            Assert.Contains("Validation error: 'Activity Name' must be between 0 and 100 characters. You entered 101 characters.", output);
            // A rejected name keeps the user on the evaluation screen, and the activities list
            // never appears.
            Assert.DoesNotContain("== MyActivitiesView", output);
        }
    }
}

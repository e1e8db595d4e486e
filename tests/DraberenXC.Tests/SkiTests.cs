/*
 * Runs ski pair scenarios through HostSession. Each test registers a user, may add pairs by RFID,
 * runs the login commands plus its own script, and checks the screen dumps and the request log.
 * SkiRuleTests instead drives view models in-process and acts itself as the MvvmCross view
 * dispatcher, so every navigation request lands in a list the asserts read. Start must run first
 * in each such test. The finally block clears the dispatcher so later tests do not report into a
 * finished instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Draberen.XC.Core;
using Draberen.XC.Core.Droid.Bootstrap;
using Draberen.XC.Core.Interfaces;
using Draberen.XC.Core.Stores;
using Draberen.XC.Core.ViewModels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using SolteVan.Common;
using SolteVan.Common.Models.DTO;
using Xunit;

namespace DraberenXC.Tests
{
    [Collection("Host")]
    public class SkiTests
    {
        /// <summary>
        /// Registers the account with the shared test password and adds one pair per RFID. With no
        /// RFIDs the user starts without skis.
        /// </summary>
        private static void Register(string email, params string[] rfids)
        {
            HostSession.RegisterUser(email, "secret123");
            foreach (var rfid in rfids)
                HostSession.AddSkiPair(email, "secret123", rfid);
        }

        private static (string Output, string[] Requests) Run(string email, params string[] commands)
        {
            return HostSession.Run(HostSession.LogIn(email, "secret123").Concat(commands).ToArray());
        }

        /// <summary>
        /// Returns everything from the last echo of the command to the end, later screens included.
        /// If the command was never echoed, LastIndexOf gives -1 and Substring throws.
        /// </summary>
        private static string After(string output, string command)
        {
            return output.Substring(output.LastIndexOf("> " + command, StringComparison.Ordinal));
        }

        [Fact]
        public void PairAddedBySerialNumberIsListedWithItsNameAndGoesToTheWaxHelperFirst()
        {
            Register("ski-serial@example.com");

            var (output, requests) = Run("ski-serial@example.com", "tap AddSkisLayout", "type serialnumber 4110208", "press OK",
                "type enter_ski_name Blue", "tap button_ok", "back", "pick skilist 0");

            Assert.Contains("\"Your skipair XC Touring Classic(length 202cm) is ready", output);
            // Cuts the details screen off at the next back echo, so the name check cannot match
            // the list shown after it.
            var details = After(output, "tap button_ok").Split("> back")[0];
            Assert.StartsWith("> tap button_ok\n== SkiDetailsView", details);
            Assert.Contains("CustomFontTextView \"Blue - 202cm (flex 65)\"", details);
            Assert.Contains("[0] \"Touring Classic\" | \"Blue - 202cm (flex 65)\"", After(output, "back"));
            // The pair just added opens the wax helper rather than its details.
            Assert.StartsWith("> pick skilist 0\n== WaxHelperView", After(output, "pick skilist 0"));
            Assert.Contains("POST /api/ski/AddSkiPair 200", requests);
            Assert.Contains("PUT /api/ski/UpdateSkiPair 200", requests);
        }

        [Fact]
        public void UnknownSerialAndPairAddedTwiceShowTheirErrors()
        {
            Register("ski-errors@example.com", "E0147F360C8F6642");

            var (output, requests) = Run("ski-errors@example.com", "tap AddSkisLayout", "type serialnumber 9999901", "press OK", "press OK",
                "tap AddSkisLayout", "type serialnumber 4021307", "press OK", "tap button_ok");

            // The typed 9999901 appears as '99999_01', with an underscore before the last two
            // digits.
            Assert.Contains("Serial-number '99999_01' is unknown in the ski database", output);
            Assert.Contains("The ski pair '40213_07' is already registered to you.", After(output, "tap button_ok"));
            // The pair already exists, so the list is loaded again from the server.
            Assert.Equal("GET /api/ski/GetSkiPairsByUserId 200", requests.SkipWhile(r => r != "POST /api/ski/AddSkiPair 400").ElementAt(1));
        }

        [Fact]
        public void TagOfOwnPairSelectsItAndUnknownTagOffersToAddItsPair()
        {
            Register("ski-nfc@example.com", "E0147F360C8F6642");

            // The first tag selects the user's own pair, as the toast shows; the second belongs to
            // none of this user's pairs.
            var (output, requests) = Run("ski-nfc@example.com", "nfc 7F 21 3C 8A 50 01 04 E0", "nfc 30 5E 11 9B 50 01 04 E0",
                "press Add skis", "tap button_ok");

            Assert.Contains("toast: 40213_07 - 207cm (flex 72) is selected", output);
            // The tag's bytes are shown in reverse order, joined by dashes.
            Assert.Contains("TextView #rfidnumber \"E0-04-01-50-9B-11-5E-30\"", After(output, "nfc 30"));
            Assert.Contains("Your skipair XC Race Skate(length 192cm)", After(output, "press Add skis"));
            Assert.Contains("CustomFontTextView \"52044_08 - 192cm (flex 75)\"", After(output, "tap button_ok"));
            // Exactly one successful factory lookup may appear across both tags.
            Assert.Single(requests, "GET /api/ski/FindFactorySkiByRFID 200");
        }

        /// <summary>Registers the user with one pair that has a grind recorded on another device.</summary>
        private static void RegisterWithAGrind(string email)
        {
            HostSession.RegisterUser(email, "secret123");
            // AddSkiPair hands back the new pair's id, which the update body must carry.
            var id = HostSession.AddSkiPair(email, "secret123", "E0147F360C8F6642");
            // A grind recorded on another device.
            var grind = new HttpRequestMessage(HttpMethod.Put, HostSession.ServerUrl + "/api/ski/UpdateSkiPair")
            {
                Content = new StringContent("{\"Id\":" + id + ",\"Grinds\":[{\"Name\":\"Spring\",\"AppliedDate\":\"2024-03-01T10:00:00\",\"GrindType\":\"FineGrind\"}]}", Encoding.UTF8, "application/json")
            };
            // The Basic credentials pair the email with Encryption.HashPassword of the password
            // and email, not the plain password, Base64-encoded from UTF-8.
            grind.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(email + ":" + Encryption.HashPassword("secret123", email))));
            // A failed update stops the setup here instead of letting the later screen checks fail
            // for no clear reason.
            Assert.True(new HttpClient().Send(grind).IsSuccessStatusCode);
        }

        [Fact]
        public void ChosenPairOpensSkiDetailsWithItsStatisticsAndBackReturns()
        {
            const string email = "ski-details@example.com";
            RegisterWithAGrind(email);

            var (output, _) = Run(email, "pick skilist 0", "back");

            var details = After(output, "pick skilist 0");
            Assert.Contains("== SkiDetailsView", details);
            Assert.Contains("[2] \"Number of Grinds\" | \"1\"", details);
            Assert.Contains("[3] \"Number of activities\" | \"0\"", details);
            // The stored date 2024-03-01 shows as 'FRI 1 MAR 2024', and the FineGrind type shows
            // as 'Fine'.
            Assert.Contains("[0] \"Spring\" | \"FRI 1 MAR 2024\" | \"Fine\"", details);
            Assert.Contains("MvxListView #activitieslist (0 items)", details);
            Assert.StartsWith("> back\n== MyDraberenView", After(output, "back"));
        }

        [Fact]
        public void PairTheWaxHelperSelectedShowsItsGrindsInSkiDetails()
        {
            const string email = "ski-first@example.com";
            RegisterWithAGrind(email);

            // Opening the wax helper first makes it select the pair, and the details reached from
            // the profile afterwards must still show the grind.
            var (output, _) = Run(email, "tap waxhelper", "tap profile", "pick skilist 0");

            Assert.Contains("[0] \"Spring\" | \"FRI 1 MAR 2024\" | \"Fine\"", After(output, "pick skilist 0"));
        }

        [Fact]
        public void DeletingAPairAsksFirstAndThenRemovesItHereAndOnTheServer()
        {
            Register("ski-delete@example.com", "E0147F360C8F6642", "E057E04491C3C47E");

            var (output, requests) = Run("ski-delete@example.com", "hold skilist 1", "press Delete", "press Cancel",
                "hold skilist 1", "press Delete", "press OK");

            Assert.Contains("Are you sure you want to remove ski 'Touring Classic'?", output);
            Assert.Contains("MvxListView #skilist (2 items)", After(output, "press Cancel"));
            Assert.Contains("MvxListView #skilist (1 items)", After(output, "press OK"));
            // The path ends with the pair id, so only its start and the status are checked.
            Assert.Single(requests, r => r.StartsWith("GET /api/Ski/SetSkiPairInactive/") && r.EndsWith(" 200"));
            // A new run logs in again and loads the list afresh, so the removal must have been
            // stored beyond the first session.
            var (again, _) = Run("ski-delete@example.com");
            Assert.Contains("MvxListView #skilist (1 items)", again);
        }
    }

    [Collection("Mvx")]
    public class SkiRuleTests : IMvxViewDispatcher
    {
        /// <summary>
        /// Every request the view models pass to ShowViewModel, in call order.
        /// </summary>
        private readonly List<MvxViewModelRequest> _shown = new List<MvxViewModelRequest>();

        public bool ShowViewModel(MvxViewModelRequest request)
        {
            _shown.Add(request);
            return true;
        }

        public bool ChangePresentation(MvxPresentationHint hint)
        {
            return true;
        }

        public bool RequestMainThreadAction(Action action, bool maskExceptions = true)
        {
            action();
            return true;
        }

        private void Start()
        {
            Mvx.Reset();
            new MessengerPluginBootstrap().Run();
            new App();
            Mvx.RegisterSingleton<ILocationProvider>((ILocationProvider)null);
            // Set last, after the container is rebuilt, so navigation from any view model reaches
            // this instance's list.
            MvxMainThreadDispatcher.Instance = this;
        }

        [Fact]
        public void SerialHandedOnToMyDraberenArrivesInItsInit()
        {
            Start();
            try
            {
                new PrepareSkiViewModel().AddSkiAndNavigateCommand.Execute("41102_08");
                new WaxHelperViewModel().AddSkiAndNavigateCommand.Execute("52044_08");

                // Each recorded request is loaded back into a view model to read the serial it
                // carried. The cast throws if a command navigated anywhere other than MyDraberen.
                var serials = _shown.Select(request => ((MyDraberenViewModel)new MvxViewModelLoader().LoadViewModel(request, null)).SerialNumber);
                Assert.Equal(new[] { "41102_08", "52044_08" }, serials);
            }
            finally
            {
                // Clearing the static dispatcher keeps this instance from receiving actions from
                // later tests.
                MvxMainThreadDispatcher.Instance = null;
            }
        }

        [Fact]
        public void JustAddedPairGoesToTheWaxHelperOnlyOnce()
        {
            Start();
            try
            {
                var skiStore = Mvx.Resolve<SkiStore>();
                skiStore.Skis.Add(new SkiPairModelDTO { Id = 7, IsActive = true });
                skiStore.LastAddedSki = 7;
                var command = new MyDraberenViewModel().SkiSelectedCommand;

                command.Execute(skiStore.Skis[0]);
                command.Execute(skiStore.Skis[0]);

                // The first selection uses up the just-added mark and goes to the wax helper; the
                // second goes to the details.
                Assert.Equal(new[] { typeof(WaxHelperViewModel), typeof(SkiDetailsViewModel) }, _shown.Select(request => request.ViewModelType));
            }
            finally
            {
                MvxMainThreadDispatcher.Instance = null;
            }
        }
    }
}

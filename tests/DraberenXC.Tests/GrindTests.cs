/*
 * Tests recording grinds on a ski pair through both the host and the in-process view model.
 * OpenGrind seeds a user with one pair and returns the commands that log in and open that pair's
 * grind screen. ServerGrinds reads the pair's grinds back from the server to check what was
 * stored. GrindChoiceTests shows how the two pairs of choices combine into a grind type id and
 * when Save is enabled.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Draberen.XC.Core;
using Draberen.XC.Core.Droid.Bootstrap;
using Draberen.XC.Core.ViewModels;
using MvvmCross.Platform;
using Newtonsoft.Json;
using SolteVan.Common;
using SolteVan.Common.Models.DTO;
using Xunit;

namespace DraberenXC.Tests
{
    [Collection("Host")]
    public class GrindTests
    {
        private static string[] OpenGrind(string email, out int userId)
        {
            // The user id is returned through out for ServerGrinds' query.
            userId = HostSession.RegisterUser(email, "secret123");
            HostSession.AddSkiPair(email, "secret123", "E0147F360C8F6642");
            return HostSession.LogIn(email, "secret123").Concat(new[] { "pick skilist 0", "tap grind" }).ToArray();
        }

        [Fact]
        public void GrindsRecordedOnTheCurrentPairShowNewestFirstAndAreOnTheServer()
        {
            var email = "grind@example.com";
            // Two grinds are saved, Base as fine and round and Spring as coarse and sharp, and
            // then the dialog is closed.
            var (output, requests) = HostSession.Run(OpenGrind(email, out var userId).Concat(new[]
            {
                "type edit_grind_name Base", "tap finegrindbutton", "tap roundgrindbutton", "tap tbSendBtn",
                "type edit_grind_name Spring", "tap coarsegrindcbutton", "tap sharpgrindbutton", "tap tbSendBtn", "tap close_dialog"
            }).ToArray());

            // Save starts disabled before any choice or name is entered.
            Assert.Contains("Button #tbSendBtn \"Save\" (disabled)", output);
            // The explanation line is directly followed by an enabled Save button.
            Assert.Contains("TextView #grindtext \"Cold snow conditions. Re-frozen cold snow.\"\n    Button #tbSendBtn \"Save\"\n", output);
            // Spring, saved second, is row 0, so the list is newest first. The second column may
            // be any text.
            Assert.Matches("\\[0\\] \"Spring\" \\| \"[^\"]+\" \\| \"Coarse\" \\| \"Warm Wet Snow\"\n +\\[1\\] \"Base\"", output);
            // Each save sends one update of the whole pair, so two saves give two PUTs.
            Assert.Equal(2, requests.Count(r => r == "PUT /api/ski/UpdateSkiPair 200"));
            // The offset 19 is the length of "> tap close_dialog" (18) plus its newline, so the
            // first thing printed after closing is the ski details screen.
            Assert.StartsWith("== SkiDetailsView", output.Substring(output.LastIndexOf("> tap close_dialog") + 19));
            // The stored GrindName values are checked in save order, oldest first.
            Assert.Equal(new[] { "Fine round", "Coarse sharp" }, ServerGrinds(email, userId).Select(g => g.GrindName));
        }

        [Fact]
        public void GrindNameOverFiftyCharactersShowsItsValidationMessageAndIsNotSent()
        {
            var email = "grindlong@example.com";
            var (output, requests) = HostSession.Run(OpenGrind(email, out var userId).Concat(new[]
            {
                "type edit_grind_name " + new string('x', 51), "tap finegrindbutton", "tap sharpgrindbutton", "tap tbSendBtn"
            }).ToArray());

            Assert.Contains("Validation error: 'Name' must be between 0 and 50 characters. You entered 51 characters.", output);
            // Validation stops the save, so no update request is sent and the server holds no
            // grinds.
            Assert.DoesNotContain(requests, r => r.StartsWith("PUT /api/ski/UpdateSkiPair"));
            Assert.Empty(ServerGrinds(email, userId));
        }

        private static GrindDTO[] ServerGrinds(string email, int userId)
        {
            using (var client = new HttpClient())
            {
                // Authenticates with the hashed password, as HostSession does.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(email + ":" + Encryption.HashPassword("secret123", email))));
                var text = client.GetStringAsync(HostSession.ServerUrl + "/api/ski/GetSkiPairsByUserId?userId=" + userId).Result;
                // Reads the grinds of the user's first pair. First throws if the user has no pair.
                return JsonConvert.DeserializeObject<ResponseMessageDTO<SkiPairModelDTO>>(text).Data.First().Grinds.ToArray();
            }
        }
    }

    /// <summary>
    /// Uses the static Mvx container, so it runs in the Mvx collection.
    /// </summary>
    [Collection("Mvx")]
    public class GrindChoiceTests
    {
        [Fact]
        public void OneChoiceOfEachPairAndANameGiveTheGrindTypeAndEnableSave()
        {
            // Reset, bootstrap and App, in that order, so the view model finds its services.
            Mvx.Reset();
            new MessengerPluginBootstrap().Run();
            new App();
            var viewModel = new GrindViewModel();

            // Fine with Sharp gives type id 2. Save stays disabled until a name is set.
            viewModel.FineSelectedCommand.Execute(null);
            viewModel.SharpSelectedCommand.Execute(null);
            Assert.Equal(2, viewModel.TempGrindTypeId);
            Assert.False(viewModel.IsSaveEnabled);
            viewModel.Name = "Race";
            Assert.True(viewModel.IsSaveEnabled);
            // Coarse and Round replace Fine and Sharp, since only one choice of each pair stays
            // selected. The new combination gives type id 6 with its own explanation.
            viewModel.CoarseSelectedCommand.Execute(null);
            viewModel.RoundSelectedCommand.Execute(null);
            Assert.False(viewModel.IsFineSelected || viewModel.IsSharpSelected);
            Assert.Equal(6, viewModel.TempGrindTypeId);
            Assert.Equal("Warm snow conditions. Re-frozen wet snow.", viewModel.GrindExplanationText);
        }
    }
}

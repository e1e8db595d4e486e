/*
 * Tests how activities stored on the phone are synced with the server and listed. Activity builds
 * a model with a fixed distance, type and evaluation. CreateActivity posts one straight to the
 * server, the way another device of the user would. Each host run then starts with its data folder
 * pre-filled through OnThePhone, and the tests assert on the CreateActivity requests and the
 * rendered list. The last test checks the saved-icon converter on its own.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Draberen.XC.Core.Converters;
using Draberen.XC.Core.Models;
using Newtonsoft.Json;
using SolteVan.Common;
using SolteVan.Common.Models.DTO;
using Xunit;

namespace DraberenXC.Tests
{
    [Collection("Host")]
    public class ActivityTests
    {
        /// <summary>
        /// Shared by seeding, the Basic header and login, so all three use the same credentials.
        /// </summary>
        private const string Password = "secret123";

        private static BindableActivityModel Activity(int id, string name, DateTime start, TimeSpan duration, int skiPairId)
        {
            // EndDate is derived from start plus duration so it agrees with Duration. Distance
            // 9000 shows as "9 km" in the list.
            return new BindableActivityModel
            {
                Id = id, ActivityName = name, StartDate = start, EndDate = start + duration, Duration = duration, Distance = 9000,
                SkiPairId = skiPairId, ActivityType = "Classic", ActivityEvaluation = new ActivityEvaluationModelDTO { Overall = 4 }
            };
        }

        /// <summary>Creates the activity on the server as another device of the user does.</summary>
        private static void CreateActivity(string email, BindableActivityModel activity)
        {
            using (var client = new HttpClient())
            {
                // The Basic credentials are email and the salted hash from
                // Encryption.HashPassword, the same form HostSession uses.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic",
                    Convert.ToBase64String(Encoding.UTF8.GetBytes(email + ":" + Encryption.HashPassword(Password, email))));
                // Blocks on .Result, so the activity exists on the server before the host run
                // starts.
                var response = client.PostAsync(HostSession.ServerUrl + "/api/activity/CreateActivity",
                    new StringContent(JsonConvert.SerializeObject(activity), Encoding.UTF8, "application/json")).Result;
                Assert.True(response.IsSuccessStatusCode);
            }
        }

        [Fact]
        public void MyActivitiesSendsThePhonesOwnActivitiesListsNewestFirstAndOpensTheChosenOne()
        {
            const string email = "activities@example.com";
            HostSession.RegisterUser(email, Password);
            var pair = HostSession.AddSkiPair(email, Password, "E0147F360C8F6642");
            var evening = new DateTime(2024, 1, 12, 18, 0, 0, DateTimeKind.Local);
            // This server activity has the same start and duration as the phone's second activity.
            CreateActivity(email, Activity(0, "Evening classic", evening, TimeSpan.FromHours(1), pair));

            // Only the first is new to the server: the second is the server's own again, the third lasted a second.
            var (output, requests) = HostSession.Run(HostSession.OnThePhone(
                    Activity(-1, "Phone only", new DateTime(2024, 1, 15, 10, 0, 0, DateTimeKind.Local), TimeSpan.FromMinutes(30), pair),
                    Activity(-2, "Evening classic", evening, TimeSpan.FromHours(1), pair),
                    Activity(-3, "Too short", new DateTime(2024, 1, 16, 10, 0, 0, DateTimeKind.Local), TimeSpan.FromSeconds(1), pair)),
                HostSession.LogIn(email, Password).Concat(new[] { "tap activities", "pick activitieslist 1" }).ToArray());

            // Exactly one create request: the duplicate of the server's activity and the
            // one-second activity are not sent.
            Assert.Equal(new[] { "POST /api/activity/CreateActivity 200" }, requests.Where(r => r.Contains("CreateActivity")));
            // Two rows, newest first: 15 Jan before 12 Jan. The duplicate appears once and the
            // short activity not at all. Both rows show the saved icon, so the sent activity now
            // counts as saved.
            Assert.Contains("MvxListView #activitieslist (2 items)\n        [0] \"Phone only\" | \"MON 15 JAN 2024\" | \"9 km\" | @icons/ic_menu_save.png\n"
                + "        [1] \"Evening classic\" | \"FRI 12 JAN 2024\" | \"9 km\" | @icons/ic_menu_save.png", output);
            // The output after picking row 1 must be the evaluation screen for the older activity.
            var evaluation = output.Substring(output.LastIndexOf("> pick"));
            Assert.Contains("== PostTrackingView", evaluation);
            Assert.Contains("\"Evening classic\"", evaluation);
        }

        [Fact]
        public void PhonesActivityTheServerDoesNotTakeStaysOnThePhone()
        {
            const string email = "activities-kept@example.com";
            HostSession.RegisterUser(email, Password);
            var pair = HostSession.AddSkiPair(email, Password, "E0147F360C8F6642");
            var morning = new DateTime(2024, 2, 3, 9, 0, 0, DateTimeKind.Local);
            // Another device already sent an activity of the pair with the same start, so the server refuses the phone's.
            CreateActivity(email, Activity(0, "Watch", morning, TimeSpan.FromHours(2), pair));

            var (output, requests) = HostSession.Run(HostSession.OnThePhone(Activity(-1, "Phone", morning, TimeSpan.FromHours(1), pair)),
                HostSession.LogIn(email, Password).Concat(new[] { "tap activities" }).ToArray());

            // The server refuses the phone's activity with 400.
            Assert.Contains("POST /api/activity/CreateActivity 400", requests);
            // Two rows remain after the refusal: the server's activity and the phone's, which was
            // kept.
            Assert.Contains("MvxListView #activitieslist (2 items)", output.Substring(output.LastIndexOf("> tap activities")));
        }

        [Fact]
        public void OnlyActivitiesWithANegativeIdShowTheNotSavedIcon()
        {
            var converter = new IsSavedIconValueConverter();
            // Id -1 gives the not-saved icon and 0 gives the saved one, so zero counts as saved.
            // Path.Combine builds the expected path with the platform's separator.
            Assert.Equal(Path.Combine("icons", "ic_menu_not_saved.png"), converter.Convert(-1, typeof(string), null, null));
            Assert.Equal(Path.Combine("icons", "ic_menu_save.png"), converter.Convert(0, typeof(string), null, null));
        }
    }
}

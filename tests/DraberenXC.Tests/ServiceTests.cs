using System;
using System.Linq;
using System.Threading.Tasks;
using Draberen.XC.Core;
using Draberen.XC.Core.Droid.Bootstrap;
using Draberen.XC.Core.Models;
using Draberen.XC.Core.Models.Rss;
using Draberen.XC.Core.Services;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using SolteVan.Common;
using SolteVan.Common.Models;
using SolteVan.Common.Models.DTO;
using Xunit;

namespace DraberenXC.Tests
{
    /// <summary>The app's own services against the replacement server, which HostSession starts on loopback.</summary>
    [Collection("Mvx")]
    public class ServiceTests
    {
        public ServiceTests()
        {
            Mvx.Reset();
            new MessengerPluginBootstrap().Run();
            new App();
            MvxMainThreadDispatcher.Instance = new InlineViewDispatcher();
        }

        private async Task<UserModelDTO> NewUser(string email)
        {
            var user = new UserModelDTO { FirstName = "Ola", LastName = "Skiløper", Email = email, BirthDate = new DateTime(1985, 3, 2), Height = 180, Weight = 75, Password = Encryption.HashPassword("secret123", email), PasswordIsEncrypted = true };
            var created = await UserService.AddUserAsync(this, user);
            Assert.True(created.IsNotNullAndSuccesful());
            return await UserService.GetUser(this, email, user.Password);
        }

        [Fact]
        public async Task UserIsRegisteredFoundByItsCredentialsAndUpdated()
        {
            var user = await NewUser("service-user@example.com");
            user.Password = Encryption.HashPassword("secret123", user.Email);

            var again = await UserService.AddUserAsync(this, new UserModelDTO { FirstName = "A", LastName = "B", Email = user.Email, BirthDate = new DateTime(1990, 1, 1), Height = 170, Weight = 60, Password = "x", PasswordIsEncrypted = true });
            Assert.Equal(ErrorCodeEnum.UserAlreadyExist, again.ErrorCodes.First());
            Assert.Null(await UserService.GetUser(this, user.Email, Encryption.HashPassword("wrong", user.Email)));

            var changed = new UserModelDTO { Id = user.Id, FirstName = "Kari", LastName = user.LastName, Email = user.Email, BirthDate = user.BirthDate, Height = 170, Weight = 62 };
            Assert.True((await UserService.UpdateUserAsync(this, user, changed)).IsSuccessful);
            Assert.Equal("Kari", (await UserService.GetUser(this, user.Email, user.Password)).FirstName);
            Assert.Equal(ErrorCodeEnum.UserLoginUsernamePasswordError, (await SkiService.GetSkisForUserAsync(this, new UserModelDTO { Id = user.Id, Email = user.Email, Password = "wrong" })).ErrorCodes.First());
        }

        [Fact]
        public async Task FactorySkiIsFoundAddedOnceGroundMeasuredAndSetInactive()
        {
            var user = await NewUser("service-ski@example.com");
            user.Password = Encryption.HashPassword("secret123", user.Email);

            var bySerial = (await SkiService.FindSkiBySerialNumberAsync(this, "40213_07", user)).Result;
            Assert.Equal("XC Race Classic Cold", bySerial.SkiProductName);
            Assert.Equal(bySerial.RFID, (await SkiService.FindSkiByRfidAsync(this, bySerial.RFID, user)).Result.RFID);
            Assert.False((await SkiService.FindSkiBySerialNumberAsync(this, "99999_01", user)).IsSuccessful);

            var pair = (await SkiService.AddSkiAsync(this, bySerial.RFID, user)).Result;
            Assert.Equal(ErrorCodeEnum.SkipairExists, (await SkiService.AddSkiAsync(this, bySerial.RFID, user)).ErrorCodes.First());

            pair.SkiName = "Cold day";
            pair.Grinds.Add(new GrindDTO { Name = "Fine", AppliedDate = DateTime.Now, GrindTypeId = 1, SkiPairId = pair.Id, GrindType = "FineGrind" });
            Assert.Single((await SkiService.UpdateSkiPairAsync(this, pair, user)).Result.Grinds);

            var measures = (await SkiService.GetSkiMeasuresAsync(this, pair.Id, user)).Result;
            Assert.Equal(11, measures.Count(m => m.Weight == 75));

            Assert.True((await SkiService.DeleteSkiPairAsync(this, pair, user)).IsSuccessful);
            var skis = (await SkiService.GetSkisForUserAsync(this, user)).Result.ToList();
            Assert.Equal("Cold day", skis.Single().SkiName);
            Assert.False(skis.Single().IsActive);
        }

        [Fact]
        public async Task ActivityIsCreatedUpdatedAndListedForItsUser()
        {
            var user = await NewUser("service-activity@example.com");
            user.Password = Encryption.HashPassword("secret123", user.Email);
            var pair = (await SkiService.AddSkiAsync(this, "E00401509B1107A4", user)).Result;
            var start = new DateTime(2025, 1, 15, 10, 0, 0, DateTimeKind.Local);
            var activity = new BindableActivityModel { ActivityName = "Morning", StartDate = start, EndDate = start.AddHours(1), Distance = 12000, UserId = user.Id, SkiPairId = pair.Id };

            activity.Id = (await ActivityService.CreateActivityAsync(this, activity, user)).Result.Id;
            activity.ActivityName = "Morning race";
            Assert.True((await ActivityService.UpdateActivityAsync(this, activity, user)).IsSuccessful);

            var listed = (await ActivityService.GetActivitiesForUserAsync(this, user)).Result.Single();
            Assert.Equal("Morning race", listed.ActivityName);
            Assert.Equal(start, listed.StartDate);
        }

        [Fact]
        public async Task TypeListsWeatherNewsAndVideosComeFromTheirServices()
        {
            Assert.Contains((await TypesService.GetTypes<WaxType>(this, "api/type/GetWaxTypes")), t => t.Name == "Klister");
            Assert.Contains((await TypesService.GetTypes<SnowTypeDTO>(this, "api/type/GetSnowTypes")), t => t.ConditionType == "WarmSnowConditions");

            var forecast = await WeatherService.GetLocationForecastAsync(this, 59.9, 10.7, 100);
            var times = forecast.product[0].time;
            Assert.Contains(times, t => t.location[0].temperature != null);
            Assert.Contains(times, t => t.location[0].symbol != null);

            var feed = await RssParser.ParseAsync(Environment.GetEnvironmentVariable("DRABERENXC_NEWS_URL"));
            Assert.NotEmpty(feed.Items);
            Assert.All(feed.Items, item => Assert.False(string.IsNullOrEmpty(item.ImageUrl)));

            var videos = await YouTubeService.GetYouTubeListForDraberen();
            Assert.NotEmpty(videos);
            Assert.All(videos, video => Assert.Matches(@"^\d+:\d", video.Duration));
        }

        /// <summary>Runs main-thread actions inline; the network indicator asks the view dispatcher for them.</summary>
        internal class InlineViewDispatcher : IMvxViewDispatcher
        {
            public bool RequestMainThreadAction(Action action, bool maskExceptions = true)
            {
                action();
                return true;
            }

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

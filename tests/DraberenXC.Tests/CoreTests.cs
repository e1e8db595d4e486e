/*
 * In-process tests of core view models and helpers, with no host process. Tests that need the
 * MvvmCross container first reset it, run the messenger bootstrap and construct App to register
 * services, in that order, then set store state before creating the view model. The stopwatch,
 * response and route tests use their objects directly.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Draberen.XC.Core;
using Draberen.XC.Core.Droid.Bootstrap;
using Draberen.XC.Core.Helpers;
using Draberen.XC.Core.Interfaces;
using Draberen.XC.Core.Models;
using Draberen.XC.Core.Services;
using Draberen.XC.Core.Stores;
using Draberen.XC.Core.ViewModels;
using MvvmCross.Platform;
using SolteVan.Common.Models;
using SolteVan.Common.Models.DTO;
using Xunit;

namespace DraberenXC.Tests
{
    // Mvx is one static container, so every test that registers in it runs in this collection.
    [Collection("Mvx")]
    public class CoreTests
    {
        [Fact]
        public void SerialNumberTypedOnMyDraberenIsValidOnlyInItsForm()
        {
            // Clearing the static container first keeps registrations from an earlier test from
            // leaking in.
            Mvx.Reset();
            new MessengerPluginBootstrap().Run();
            new App();
            var viewModel = new MyDraberenViewModel();

            // Five digits, an underscore and two digits are valid. Four leading digits or a
            // three-digit suffix are not.
            viewModel.SerialNumber = "12345_07";
            Assert.True(viewModel.ValidSerialNumber);
            viewModel.SerialNumber = "1234_07";
            Assert.False(viewModel.ValidSerialNumber);
            viewModel.SerialNumber = "12345_123";
            Assert.False(viewModel.ValidSerialNumber);
        }

        [Fact]
        public void ActivityOfUnderASecondIsEvaluatedWithoutSpeedAndPace()
        {
            Mvx.Reset();
            new MessengerPluginBootstrap().Run();
            new App();
            var start = new DateTime(2026, 1, 10, 9, 0, 0);
            // The current ski's Id 1 matches the activity's SkiPairId.
            Mvx.Resolve<SkiStore>().CurrentSki = new SkiPairModelDTO { Id = 1 };
            Mvx.Resolve<ActivityStore>().CurrentActivity = new BindableActivityModel
            {
                SkiPairId = 1, StartDate = start, EndDate = start.AddMilliseconds(500),
                RouteInfoList = new List<RouteInfoModelDTO> { new RouteInfoModelDTO { Distance = 20 } }
            };

            var viewModel = new PostTrackingViewModel();

            // 20 m shows as "0.02". With a duration under one second, speed and pace both show
            // "0".
            Assert.Equal(new[] { "0.02", "0", "0" }, new[] { viewModel.DistanceText, viewModel.AverageSpeedText, viewModel.AveragePaceText });
        }

        [Fact]
        public async Task OkAnswerWhoseBodyReportsFailureIsAnErrorWithServer()
        {
            // Status 200, but the body reports Success false.
            var response = new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent("{\"Success\":false,\"Message\":\"Refused\"}") };

            var result = await NetworkUtils.DeserializeServerResponse<UserModelDTO, UserModelDTO>(response);

            // The body's failure outranks the HTTP status, so the result is ErrorWithServer.
            Assert.Equal(ServiceResponseStatusCode.ErrorWithServer, result.ServiceStatusCode);
        }

        [Fact]
        public void StopwatchStartedAfterAPauseNotifiesAllThreeStates()
        {
            var stopWatch = new StopWatchViewModel();
            // Paused before subscribing, so only the notifications caused by the start are
            // recorded.
            stopWatch.PauseCommand.Execute(null);
            var changed = new List<string>();
            stopWatch.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            stopWatch.StartCommand.Execute(null);
            // Stops the timer so it does not keep ticking after the test.
            stopWatch.Timer.Stop();

            // All three state properties are notified, in exactly this order.
            Assert.Equal(new[] { "IsStarted", "IsPaused", "IsStopped" }, changed);
        }

        [Fact]
        public void TrackingStartsAndTakesItsFirstFixOnAnActivityWithoutARouteList()
        {
            Mvx.Reset();
            new MessengerPluginBootstrap().Run();
            new App();
            // A null provider is registered, so no real location source is resolved. The test
            // feeds the fix through DoAddCoordinate instead.
            Mvx.RegisterSingleton<ILocationProvider>((ILocationProvider)null);
            // The tracking activity has no RouteInfoList.
            Mvx.Resolve<ActivityStore>().CurrentTrackingActivity = new BindableActivityModel();
            var viewModel = new TrackingViewModel();
            var fix = new Coordinate { Latitude = 59.91, Longitude = 10.75, Speed = 3, TimeStamp = DateTime.Now };

            viewModel.StartCommand.Execute(null);
            viewModel.StopWatchViewModel.Timer.Stop();
            viewModel.DoAddCoordinate(fix);

            // The fix is stored as the same object, not a copy.
            Assert.Same(fix, viewModel.PreviousCoordinate);
        }

        [Fact]
        public void RouteThatIsNotGZippedGivesNoCoordinates()
        {
            // Text that is not gzip yields an empty result rather than an exception.
            Assert.Empty(new RouteInfoModelDTO { CoordinatesJsonGZipped = "not gzip" }.ExtractCoordinates());
        }
    }
}

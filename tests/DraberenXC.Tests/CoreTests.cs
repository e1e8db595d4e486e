using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Draberen.XC.Core;
using Draberen.XC.Core.Droid.Bootstrap;
using Draberen.XC.Core.Helpers;
using Draberen.XC.Core.Models;
using Draberen.XC.Core.Services;
using Draberen.XC.Core.Stores;
using Draberen.XC.Core.ViewModels;
using MvvmCross.Platform;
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
            Mvx.Reset();
            new MessengerPluginBootstrap().Run();
            new App();
            var viewModel = new MyDraberenViewModel();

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
            Mvx.Resolve<SkiStore>().CurrentSki = new SkiPairModelDTO { Id = 1 };
            Mvx.Resolve<ActivityStore>().CurrentActivity = new BindableActivityModel
            {
                SkiPairId = 1, StartDate = start, EndDate = start.AddMilliseconds(500),
                RouteInfoList = new List<RouteInfoModelDTO> { new RouteInfoModelDTO { Distance = 20 } }
            };

            var viewModel = new PostTrackingViewModel();

            Assert.Equal(new[] { "0.02", "0", "0" }, new[] { viewModel.DistanceText, viewModel.AverageSpeedText, viewModel.AveragePaceText });
        }

        [Fact]
        public async Task OkAnswerWhoseBodyReportsFailureIsAnErrorWithServer()
        {
            var response = new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent("{\"Success\":false,\"Message\":\"Refused\"}") };

            var result = await NetworkUtils.DeserializeServerResponse<UserModelDTO, UserModelDTO>(response);

            Assert.Equal(ServiceResponseStatusCode.ErrorWithServer, result.ServiceStatusCode);
        }

        [Fact]
        public void RouteThatIsNotGZippedGivesNoCoordinates()
        {
            Assert.Empty(new RouteInfoModelDTO { CoordinatesJsonGZipped = "not gzip" }.ExtractCoordinates());
        }
    }
}

using System;
using System.Collections.Generic;
using Draberen.XC.Core;
using Draberen.XC.Core.Droid.Bootstrap;
using Draberen.XC.Core.Helpers;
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
        public void RouteCoordinatesSurviveTheGZippedRoundTrip()
        {
            var time = new DateTime(2024, 2, 1, 10, 0, 0);
            var route = new RouteInfoModelDTO();
            route.CompressCoordinates(new List<Coordinate>
            {
                new Coordinate { Latitude = 59.9139, Longitude = 10.7522, Altitude = 23, Speed = 4.5f, TimeStamp = time },
                new Coordinate { Latitude = 59.9141, Longitude = 10.7530, Altitude = 24, Speed = 5f, TimeStamp = time.AddSeconds(5) }
            });

            var points = route.ExtractCoordinates();

            Assert.Equal(2, points.Count);
            Assert.Equal(10.7530, points[1].Longitude);
            Assert.Equal(4.5f, points[0].Speed);
            Assert.Equal(time.AddSeconds(5), points[1].TimeStamp);
            Assert.Empty(new RouteInfoModelDTO { CoordinatesJsonGZipped = "not gzip" }.ExtractCoordinates());
        }
    }
}

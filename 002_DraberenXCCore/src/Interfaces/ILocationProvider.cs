/*
 * Contract for a location source that starts and stops on request and publishes each new
 * Coordinate through LocationChanged, with separate events and flags for GPS fix and GPS enabled
 * status.
 */
using System;
using SolteVan.Common.Models;

namespace Draberen.XC.Core.Interfaces
{
    public interface ILocationProvider
    {
        void StopUpdatingLocation();

        bool StartUpdatingLocation();

        double DesiredAccuracy { get; set; }

        Coordinate LastCoordinate { get; }

        event EventHandler<Coordinate> LocationChanged;

        bool IsUpdatingLocation { get; }

        event EventHandler<bool> GpsFixedStatusChanged;

        bool IsGpsFixed { get; }

        event EventHandler<bool> GpsEnabledStatusChanged;

        bool IsGpsEnabled { get; }
    }
}

/*
 * Contract for weather tied to a latitude, longitude and altitude, giving current weather, weather
 * by date, a synchronous Load and an asynchronous location change with update.
 */
using System;
using System.Threading.Tasks;
using Draberen.XC.Core.Models;

namespace Draberen.XC.Core.Interfaces.Models
{
    public interface IWeatherDataStore
    {
        WeatherModel GetWeather(DateTime weatherDate);

        WeatherModel CurrentWeather { get; }

        double Lat { get; set; }

        double Lon { get; set; }

        double Alt { get; set; }

        void Load();

        Task SetLocationAndUpdateAsync(double lat, double lon, double alt);
    }
}

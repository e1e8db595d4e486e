/*
 * Weather detail screen that reads the current weather from the container-resolved store. Init
 * sets the adjustable temperature to the current temperature plus 50, e.g. −5 becomes 45.
 */
using System;
using Draberen.XC.Core.Interfaces.Models;
using Draberen.XC.Core.Models;
using MvvmCross.Platform;

namespace Draberen.XC.Core.ViewModels
{
	public class WeatherDetailsViewModel : BaseNavigationViewModel
	{
		private IWeatherDataStore WeatherDataStore{ get{ return Mvx.Resolve<IWeatherDataStore> (); }}
        public void Init(DateTime forecastDate)
		{
			WeatherDataStore.CurrentWeather.AdjustableTemperature = 50 + WeatherDataStore.CurrentWeather.Temperature;
		}


		public string WeatherType
		{
			get {
                return WeatherDataStore.CurrentWeather.Symbol;
			}
		}

	}
}

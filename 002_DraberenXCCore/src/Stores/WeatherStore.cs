/*
 * Holds a location forecast (the weatherdata tree) and derives the current WeatherModel from it.
 * SetLocationAndUpdateAsync stores the position and fetches a new forecast through WeatherService
 * when none is held, when the held one was fetched more than three hours ago, or when its first
 * location is too far from the position. A fetched forecast replaces the held one and is saved to
 * local storage, where Load finds it again. Each assignment of WeatherData stamps the refresh time
 * and recalculates CurrentWeather, and GetWeather picks the symbol and temperature for a moment
 * from the forecast periods.
 */
using System;
using MvvmCross.Core.ViewModels;
using System.Timers;
using Draberen.XC.Core.Interfaces.Models;
using Draberen.XC.Core.Models;
using System.Linq;
using System.Threading.Tasks;
using Draberen.XC.Core.Services;
using System.Globalization;
using Draberen.XC.Core.Interfaces;
using Draberen.XC.Core.Persistence;
using MvvmCross.Platform;

namespace Draberen.XC.Core.Stores
{
    public class WeatherStore : BaseStore, IWeatherDataStore
    {
        /// <summary>
        /// These flags allow a fetch only once both coordinates have been assigned, which a zero
        /// check could not express, since 0 is a valid coordinate.
        /// </summary>
        bool _latSet = false;
        double _lat;
        bool _lonSet = false;
        double _lon;
        weatherdata _weatherdata = null;
        DateTime _weatherDataRefreshTime;
        WeatherModel _currentWeather = null;

        public double Lat
        {
            get { return _lat; }
            set
            {
                _latSet = true;
                _lat = value;
            }
        }

        public double Lon
        {
            get { return _lon; }
            set
            {
                _lonSet = true;
                _lon = value;
            }
        }

        public double Alt { get; set; }

        weatherdata WeatherData
        {
            get { return _weatherdata; }
            // The refresh time is stamped before the recalculation. Load relies on this order when
            // it overwrites the stamp afterwards.
            set
            {
                _weatherdata = value;
                _weatherDataRefreshTime = DateTime.Now;
                this.ReCalculateCurrentWeather(true);
            }

        }

        /// <summary>
        /// Only a store holding exactly one forecast is used; zero or several entries leave the
        /// current forecast untouched. The stored forecast keeps the fetch time of the one held
        /// before, and with none held it counts as old, so the next position fetches a fresh one.
        /// </summary>
        public void Load()
        {
            SimpleObservableCollection<weatherdata> weatherDataCollection = LoadFromLocalStore<weatherdata>();
            if (weatherDataCollection.Count == 1)
            {
                DateTime refreshTime = this._weatherdata != null ? this._weatherDataRefreshTime : DateTime.MinValue;
                this.WeatherData = weatherDataCollection.FirstOrDefault();
                this._weatherDataRefreshTime = refreshTime;
            }
        }

        DateTime WeatherDataRefreshTime
        {
            get
            {
                return _weatherDataRefreshTime;
            }
        }

        async Task RefreshWeatherFromYrIfNeededAsync()
        {
            if (_latSet && _lonSet)
            {
                if (this.WeatherData != null)
                {
                    // Example: a forecast fetched at 08:00 is refetched on any call after 11:00,
                    // before the distance is checked.
                    if (this.WeatherDataRefreshTime < DateTime.Now.AddHours(-3))
                    {
                        await RefreshWeatherFromYrAsync();
                        return;
                    }
                    productType product = this._weatherdata.product.FirstOrDefault();
                    timeType timeType = product?.time.FirstOrDefault();
                    locationType weatherDataLocation = timeType?.location.FirstOrDefault();
                    if (weatherDataLocation != null)
                    {
                        // The coordinates are converted with the invariant culture, so text values
                        // are read with a dot as the decimal separator on any device locale.
                        double latitudeDifference = Math.Abs(Convert.ToDouble(weatherDataLocation.latitude, CultureInfo.InvariantCulture) - this.Lat);
                        double longitudeDifference = Math.Abs(Convert.ToDouble(weatherDataLocation.longitude, CultureInfo.InvariantCulture) - this.Lon);

                        // The test adds the absolute differences of latitude and longitude. Held
                        // 59.900/10.700 and new 59.905/10.706 give 0.005 + 0.006 = 0.011, which
                        // triggers a fetch. When the forecast has no first location, only the age
                        // test can cause a fetch.
                        if (latitudeDifference + longitudeDifference > 0.01)
                        {
                            await RefreshWeatherFromYrAsync();
                            return;
                        }
                    }
                }
                else
                    await RefreshWeatherFromYrAsync();


            }
        }

        /// <summary>
        /// A call made while a fetch is running returns at once, without waiting for that fetch.
        /// </summary>
        bool IsWeatherRefreshing { get; set; } = false;

        async Task RefreshWeatherFromYrAsync()
        {
            if (!this.IsWeatherRefreshing)
            {
                this.IsWeatherRefreshing = true;
                try
                {
                    var newWeather = await WeatherService.GetLocationForecastAsync(this, this.Lat, this.Lon, this.Alt);
                    // A null result keeps the held forecast and the saved copy. An exception from
                    // the service propagates to the caller after the finally block has cleared the
                    // flag.
                    if (newWeather != null)
                    {
                        this.WeatherData = newWeather;
                        // The forecast is saved as a one-item collection, which matches Load
                        // accepting only a store with exactly one entry.
                        SimpleObservableCollection<weatherdata> weatherDataCollection = new SimpleObservableCollection<weatherdata>();
                        weatherDataCollection.Add(WeatherData);
                        this.SaveToLocalStore(weatherDataCollection);
                    }
                }
                finally
                {
                    this.IsWeatherRefreshing = false;
                }

            }

        }

        /// <summary>
        /// A new value is computed when none is held. Otherwise it needs both of these: the held
        /// value's Time is more than five minutes old or new data has just arrived, and its
        /// TouchedTime is more than two hours old. Example: new data arrives while the held value
        /// has a TouchedTime 30 minutes old, so it is kept.
        /// </summary>
        void ReCalculateCurrentWeather(bool newWeatherData = false)
        {

            if (this._currentWeather == null)
            {
                this.CurrentWeather = this.GetWeather(DateTime.Now);
            }
            else
            {
                if ((this._currentWeather.Time < DateTime.Now.AddMinutes(-5) || newWeatherData))
                {
                    if (this._currentWeather.TouchedTime < DateTime.Now.AddHours(-2))
                    {
                        this.CurrentWeather = this.GetWeather(DateTime.Now);
                    }

                }

            }

        }

        public WeatherModel CurrentWeather
        {
            get
            {
                // Computed on first read without raising a notification; later reads return the
                // same object until the setter replaces it.
                if (this._currentWeather != null)
                    return this._currentWeather;


                this._currentWeather = this.GetWeather(DateTime.Now);

                return this._currentWeather;
            }
            set
            {
                this._currentWeather = value;
                this.RaisePropertyChanged(() => CurrentWeather);
            }
        }

        public async Task SetLocationAndUpdateAsync(double lat, double lon, double alt)
        {
            this.Lon = lon;
            this.Lat = lat;
            this.Alt = alt;
            
            await RefreshWeatherFromYrIfNeededAsync();

        }

        /// <summary>
        /// Any exception thrown while periods are selected is swallowed, and the defaults below are
        /// used, so the method returns a WeatherModel whenever the TypesStore lookup succeeds.
        /// </summary>
        public WeatherModel GetWeather(DateTime weatherDate)
        {
            WeatherModel weather = new WeatherModel();
            timeType selectedTime = null;

            locationType weatherAtDate = null;
            locationType temperatureAtDate = null;

            try
            {
                if (WeatherData?.product?[0] != null)
                {
                    // hent nærmeste periode som kan gi oss symbol -> hent symbol
                    {
                        var validTimes = WeatherData.product[0].time
                                    .Select(time => new { time, firstLocation = time.location.FirstOrDefault() })
                                    .Where(a => a.firstLocation != null && (a.time?.location != null && a.time?.to > weatherDate && a.firstLocation.symbol != null))
                                    .Select(a => a.time)
                                    .ToList();

                        // The earliest-ending period that ends after weatherDate and has a symbol
                        // is used. Example: periods end at 10:00, 13:00 and 16:00; for 12:00 the
                        // 13:00 period is chosen. For 17:00 none qualifies, so the latest-ending
                        // period with a symbol, 16:00, is used instead.
                        if (validTimes.Count > 0)
                            weatherAtDate = validTimes.OrderBy(p => p.to).First().location.FirstOrDefault();
                        else
                            weatherAtDate = WeatherData.product[0].time
                                            .Select(time => new { time, firstLocation = time.location.FirstOrDefault() })
                                            .Where(a => a.firstLocation?.symbol != null)
                                            .Select(a => a.time)
                                            .OrderBy(p => p.to)
                                            .Last<timeType>().location.FirstOrDefault();

                    }

                    // hent nærmeste periode som kan gi oss temperatur
                    {
                        var validTimes =
                            WeatherData.product[0].time
                                .Select(time => new { time, locationType = time.location.FirstOrDefault() })
                                .Where(a => a.locationType != null && (a.time.to > weatherDate && a.locationType.temperature != null))
                                .Select(a => a.time)
                            .ToList();

                        // Temperature uses the same rule as the symbol, on its own, so the two
                        // values may come from different periods.
                        if (validTimes.Count > 0)
                            temperatureAtDate = validTimes.OrderBy(p => p.to).First().location.FirstOrDefault();
                        else
                            temperatureAtDate = WeatherData.product[0].time
                                                    .Select(time => new { time, firstLocation = time.location.FirstOrDefault() })
                                                    .Where(a => a.firstLocation?.temperature != null)
                                                    .Select(a => a.time)
                                                    .OrderBy(p => p.to)
                                                    .Last<timeType>().location.FirstOrDefault();
                    }
                }
            }
            catch
            {
                // ignore
            }

            if (weatherAtDate != null)
            {
                var symbol = weatherAtDate.symbol.FirstOrDefault();
                if (symbol != null)
                {
                    // The symbol id is upper-cased and matched by name against the weather symbol
                    // types of TypesStore. An unknown name falls back to "SUN" with id 1. A chosen
                    // period with no symbol entry leaves Symbol unset.
                    string symbolFromYr = symbol.id.ToUpperInvariant();
                    var symbolType = Mvx.Resolve<TypesStore>().WeatherSymbolTypes?.FirstOrDefault(st => st.SymbolTypeName == symbolFromYr);
                    if (symbolType != null)
                    {
                        weather.Symbol = symbolType.SymbolTypeName;
                        weather.SymbolId = symbolType.Id;
                    }
                    else
                    {
                        weather.Symbol = "SUN";
                        weather.SymbolId = 1;
                    }

                }

            }
            else
            {
                weather.Symbol = "SUN";
                weather.SymbolId = 1;
            }

            if (temperatureAtDate != null)
            {
                var temperature = temperatureAtDate.temperature.FirstOrDefault();
                if (temperature != null)
                {
                    // The cast truncates toward zero, so -3.7 becomes -3.
                    weather.Temperature = (int)temperature.value;
                }
            }
            else
                weather.Temperature = 0;


            // Time holds the requested moment; ReCalculateCurrentWeather compares it with the
            // clock in its five-minute test.
            weather.Time = weatherDate;

            return weather;
        }
    }
}

/*
 * Holds one weather reading for display: wind, time, temperature, humidity, pressure, fog,
 * precipitation and a symbol, each raising PropertyChanged when set. Computed text helpers derive
 * from Time and Temperature, and only the temperature setters notify for their computed text. A
 * separate touch timestamp records the local time whenever Touch is called.
 */
using System;
using System.Globalization;
using MvvmCross.Core.ViewModels;

namespace Draberen.XC.Core.Models
{
    public class WeatherModel : MvxNotifyPropertyChanged
    {
        /// <summary>
        /// Covers nine conditions, each in a Day and a Night form. Underlying values follow
        /// declaration order, from ClearDay = 0 to ThunderNight = 17.
        /// </summary>
        public enum WeatherTypes
        {
            ClearDay,
            ClearNight,
            CloudyDay,
            CloudyNight,
            DrippleDay,
            DrippleNight,
            HailDay,
            HailNight,
            LightCloudyDay,
            LightCloudyNight,
            PartlyCloudyDay,
            PartlyCloudyNight,
            RainDay,
            RainNight,
            SnowDay,
            SnowNight,
            ThunderDay,
            ThunderNight
        }

        public string WindDirection
        {
            get => _windDirection;
            set
            {
                _windDirection = value;
                RaisePropertyChanged((() => WindDirection));
            }
        }

        public DateTime Time
        {
            get => _time;
            set
            {
                _time = value;
                RaisePropertyChanged(()=>Time);
            }
        }

        /// <summary>
        /// Changes only through Touch. It stays DateTime.MinValue until the first Touch call, so a
        /// MinValue result means Touch has not yet run on this instance.
        /// </summary>
        public DateTime TouchedTime => _touchedTime;

        public void Touch()
        {
            _touchedTime = DateTime.Now;
            RaisePropertyChanged(()=>TouchedTime);
        }

        public int Temperature
        {
            get => _temperature;
            set
            {
                _temperature = value;
                RaisePropertyChanged(() => Temperature);
                // TemperatureText is computed from Temperature, so its binding refreshes only
                // because this extra notification follows.
                RaisePropertyChanged(()=>TemperatureText);
            }
        }

        /// <summary>
        /// Starts at 50 from its field initializer. Setting it also notifies Temperature and
        /// TemperatureText, so bindings to those re-read their values.
        /// </summary>
        public double AdjustableTemperature
        {
            get => _adjustableTemperature;
            set
            {
                _adjustableTemperature = value;
                RaisePropertyChanged(()=>AdjustableTemperature);
                RaisePropertyChanged(()=>Temperature);
                RaisePropertyChanged(()=>TemperatureText);
            }
        }

        public double WindSpeed
        {
            get => _windSpeed;
            set
            {
                _windSpeed = value;
                RaisePropertyChanged(()=>WindSpeed);
            }
        }

        public double Humidity
        {
            get => _humidity;
            set
            {
                _humidity = value;
                RaisePropertyChanged(()=>Humidity);
            }
        }

        public double Preassure
        {
            get => _preassure;
            set
            {
                _preassure = value;
                RaisePropertyChanged(()=>Preassure);
            }
        }

        public double Fog
        {
            get => _fog;
            set
            {
                _fog = value;
                RaisePropertyChanged(()=>Fog);
            }
        }

        public double Precipitation
        {
            get => _precipitation;
            set
            {
                _precipitation = value;
                RaisePropertyChanged(()=>Precipitation);
            }
        }

        public string Symbol
        {
            get => _symbol;
            set
            {
                _symbol = value;
                RaisePropertyChanged(()=>Symbol);
            }
        }

        public int SymbolId
        {
            get => _symbolId;
            set
            {
                _symbolId = value;
                RaisePropertyChanged(() => SymbolId);
            }
        }

        //helpers

        public string DayText => Time.ToString("ddd", CultureInfo.InvariantCulture).ToUpper();

        /// <summary>
        /// Like DayText above, this formats Time with the invariant culture: 5 March yields
        /// "05.03", and DayText yields the upper-cased three-letter English day name, such as
        /// "MON". Neither is notified when Time changes, since the Time setter raises only Time.
        /// </summary>
        public string DateText => Time.ToString("dd.MM", CultureInfo.InvariantCulture).ToUpper();

        /// <summary>
        /// Built from Temperature, not AdjustableTemperature; a Temperature of -3 gives "-3°".
        /// </summary>
        public string TemperatureText => $"{Temperature}°";

        private string _windDirection;
        private DateTime _time;
        private int _temperature;
        private double _windSpeed;
        private double _humidity;
        private double _preassure;
        private double _fog;
        private double _precipitation;
        private string _symbol;
        private int _symbolId;
        private DateTime _touchedTime = DateTime.MinValue;
        private double _adjustableTemperature = 50;
    }
}

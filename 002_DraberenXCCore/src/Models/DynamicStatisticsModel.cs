/*
 * Holds aggregated activity statistics as bindable values. Each setter stores its value and raises
 * a change notification under the raw property's name. Each Text property formats one raw value
 * for display on every read, using the invariant culture so the decimal separator is always a dot.
 * Setting a raw value raises no notification for its matching Text property.
 */
using System;
using System.Globalization;
using MvvmCross.Core.ViewModels;

namespace Draberen.XC.Core.Models
{
    public class DynamicStatisticsModel : MvxNotifyPropertyChanged
    {
        private double _totalDistance;

        public double TotalDistance
        {
            get { return _totalDistance; }
            set
            {
                _totalDistance = value;
                RaisePropertyChanged(() => TotalDistance);
            }
        }

        /// <summary>
        /// Divides TotalDistance by 1000 and rounds to a whole number with halves away from zero,
        /// so the stored value is in thousandths of the shown unit: 12500 becomes 12.5 and then "13
        /// km", while 12499 gives "12 km".
        /// </summary>
        public string TotalDistanceText
        {
            get { return string.Format("{0} km", (Math.Round((TotalDistance / 1000), MidpointRounding.AwayFromZero).ToString("G", CultureInfo.InvariantCulture))); }
        }

        private TimeSpan _totalDuration;

        public TimeSpan TotalDuration
        {
            get { return _totalDuration; }
            set
            {
                _totalDuration = value;
                RaisePropertyChanged(() => TotalDuration);
            }
        }

        /// <summary>
        /// Whole hours come from truncating TotalHours, so days fold into hours: 1 day, 2 hours, 5
        /// minutes and 3 seconds shows as "26h 5m 3s". Fractional seconds are dropped.
        /// </summary>
        public string TotalDurationText
        {
            get { return string.Format("{0}h {1}m {2}s", (int)TotalDuration.TotalHours, TotalDuration.Minutes, TotalDuration.Seconds); }
        }

        private int _numberOfGrinds;

        public int NumberOfGrinds
        {
            get { return _numberOfGrinds; }
            set
            {
                _numberOfGrinds = value;
                RaisePropertyChanged(() => NumberOfGrinds);
            }
        }

        private int _numberOfActivities;

        public int NumberOfActivities
        {
            get { return _numberOfActivities; }
            set
            {
                _numberOfActivities = value;
                RaisePropertyChanged(() => NumberOfActivities);
            }
        }

        private double _averagePace;

        public double AveragePace
        {
            get { return _averagePace; }
            set
            {
                _averagePace = value;
                RaisePropertyChanged(() => AveragePace);
            }
        }

        /// <summary>
        /// Rounds to two decimals with the default to-even rule, and "G" drops trailing zeros, so
        /// 5.678 gives "5.68 min/km" and 5.5 gives "5.5 min/km".
        /// </summary>
        public string AveragePaceText
        {
            get { return string.Format("{0} min/km", Math.Round(AveragePace, 2).ToString("G", CultureInfo.InvariantCulture)); }
        }

        private double _averageSpeed;

        public double AverageSpeed
        {
            get { return _averageSpeed; }
            set
            {
                _averageSpeed = value;
                RaisePropertyChanged(() => AverageSpeed);
            }
        }

        /// <summary>
        /// Uses the same rounding and format as AveragePaceText: 23.456 gives "23.46 km/h".
        /// </summary>
        public string AverageSpeedText
        {
            get { return string.Format("{0} km/h", Math.Round(AverageSpeed, 2).ToString("G", CultureInfo.InvariantCulture)); }
        }

        private double _averageTemperature;

        public double AverageTemperature
        {
            get { return _averageTemperature; }
            set
            {
                _averageTemperature = value;
                RaisePropertyChanged(() => AverageTemperature);
            }
        }

        /// <summary>
        /// Rounds to whole degrees with halves away from zero: -2.5 gives "-3 °C" and 2.4 gives "2
        /// °C".
        /// </summary>
        public string AverageTemperatureText
        {
            get { return string.Format("{0} °C", Math.Round(AverageTemperature, MidpointRounding.AwayFromZero).ToString("G", CultureInfo.InvariantCulture)); }
        }
    }
}

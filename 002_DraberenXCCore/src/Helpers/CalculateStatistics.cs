/*
 * Summarises a ski pair's activities into a DynamicStatisticsModel: distance and duration totals,
 * grind and activity counts, and average speed, pace and temperature. Calculate stores its
 * arguments in static fields, and the private helpers read those fields. The helpers therefore
 * give meaningful results only after Calculate has set them, and each call replaces the previous
 * inputs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Draberen.XC.Core.Interfaces;
using Draberen.XC.Core.Models;
using SolteVan.Common.Models.DTO;

namespace Draberen.XC.Core.Helpers
{
    public static class CalculateStatistics
    {
        static List<BindableActivityModel> _activities;
        static SkiPairModelDTO _skiPair;

        private static double TotalDistance()
        {
            double totalDistance = 0;
            if (_activities != null && _activities.Count > 0) {
                _activities.ForEach((a) => {
                    // Activities without a distance add nothing to the total but are still counted
                    // in NumberOfActivities.
                    if (a.Distance.HasValue) {
                        totalDistance += a.Distance.Value;
                    }
                });
            }

            return totalDistance;
        }

        private static TimeSpan TotalDuration()
        {
            long totalTicks = 0;
            if (_activities != null && _activities.Count > 0) {
                _activities.ForEach((a) => {
                    if (a.Duration.HasValue) {
                        totalTicks += a.Duration.Value.Ticks;
                    }
                });
            }

            return new TimeSpan(totalTicks);
        }

        private static int NumberOfGrinds()
        {
            if (_skiPair != null && _skiPair.Grinds != null) {
                return _skiPair.Grinds.Count();
            }

            return 0;
        }

        private static double AverageSpeed(double distance, TimeSpan duration)
        {
            if (duration.TotalHours != 0) {
                // Distance is in metres, so the result is km/h: 10000 m over 0.5 h gives 20. A
                // zero duration returns 0 rather than dividing by zero.
                return (distance / 1000) / duration.TotalHours;
            }

            return 0;
        }

        private static double AveragePace(double distance, TimeSpan duration)
        {
            if (distance.CompareTo(0) != 0) {
                // The result is minutes per kilometre: 30 minutes over 10000 m gives 3. Zero
                // distance returns 0.
                return duration.TotalMinutes / (distance / 1000);
            }

            return 0;
        }

        private static double AverageTemperature()
        {
            if (_activities == null ||_activities.Count == 0) {
                return 0;
            }

            float totalTemp = 0;
            foreach (var activity in _activities) {
                if (activity.WeatherLogs != null && activity.WeatherLogs.Count > 0) {
                    int totalItems = 0;
                    float totalTempForActivity = 0;
                    foreach (var weatherLog in activity.WeatherLogs) {
                        totalItems++;
                        totalTempForActivity += weatherLog.AirTemperature;
                    }

                    // Each activity contributes one value: the mean of its weather log air
                    // temperatures, or its WeatherTemperature when it has no logs. Logs of −2 and
                    // −4 give −3; with a second activity at −5, the overall average is −4.
                    totalTemp += totalTempForActivity / totalItems;
                } else {
                    totalTemp += activity.WeatherTemperature;
                }
            }

            // The count is non-zero here because null or empty lists returned 0 above.
            return totalTemp / _activities.Count;
        }

        public static DynamicStatisticsModel Calculate(List<BindableActivityModel> activities, SkiPairModelDTO skiPair)
        {
            _activities = activities;
            if (_activities == null) {
                _activities = new List<BindableActivityModel>();
            }

            _skiPair = skiPair;
            // A null ski pair returns an all-default model even when activities are given. A null
            // activity list instead becomes an empty one, so all sums and averages come out as
            // zero.
            if (_skiPair == null) {
                return new DynamicStatisticsModel();
            }

            var totalDuration = TotalDuration();
            var totalDistance = TotalDistance();
            var numberOfGrinds = NumberOfGrinds();
            var numberOfActivies = _activities.Count();
            var averageSpeed = AverageSpeed(totalDistance, totalDuration);
            var averagePace = AveragePace(totalDistance, totalDuration);
            var averageTemperature = AverageTemperature();
            return new DynamicStatisticsModel {
                TotalDuration = totalDuration,
                TotalDistance = totalDistance,
                NumberOfGrinds = numberOfGrinds,
                NumberOfActivities = numberOfActivies,
                AverageSpeed = averageSpeed,
                AveragePace = averagePace,
                AverageTemperature = averageTemperature
            };
        }
    }
}

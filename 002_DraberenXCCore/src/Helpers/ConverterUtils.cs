/*
 * Static helpers that pick a ski icon file name from an article number, with separate file names
 * for the droid build, and compute a whole-year age from a birth date against the local clock.
 */
using System;

namespace Draberen.XC.Core.Helpers
{
    public static class ConverterUtils
    {
        const string RacePerformance = "SkiIcon_RACE_PERFORMANCE.png";
        const string RacePerformanceDroid = "si_race_performance.png";

        const string Racing = "SkiIcon_RACING.png";
        const string RacingDroid = "si_racing.png";


        /// <summary>
        /// The ten listed article numbers get the race-performance icon, and any other value, null
        /// included, falls to the racing icon; isDroid only picks which of the two file-name
        /// spellings is returned.
        /// </summary>
        public static string GetSkiIconImageName(string articleNumber, bool isDroid=false)
        {
            switch (articleNumber)
            {
               case "N14468":
               case "N14378":
               case "N14282":
               case "N14294":
               case "N14292":
               case "N13463":
               case "N14284":
               case "N14373":
               case "N14372":
               case "N14462":
                    if (!isDroid)
                        return RacePerformance;
                    else
                        return RacePerformanceDroid;
                default:
                    if (!isDroid)
                        return Racing;
                    else
                        return RacingDroid;
            }
        }

        public static int CalculateAge(DateTime birthDate)
        {
            DateTime now = DateTime.Now;
            int age = now.Year - birthDate.Year;
            // Takes a year off while this year's birthday is still ahead: a year difference of 24,
            // with the birthday on day 15 of the current month and today on day 14, gives 23.
            if (now.Month < birthDate.Month || (now.Month == birthDate.Month && now.Day < birthDate.Day))
                age--;
            return age;
        }
    }
}

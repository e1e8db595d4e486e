/*
 * Computes the great-circle distance in metres between two latitude/longitude points given in
 * degrees, using the spherical law of cosines. Private helpers convert between degrees and
 * radians.
 */
using System;

namespace Draberen.XC.Core.Helpers
{
    public class CalculateDistance
    {
        public static double DistanceInMetres(double lat1, double lon1, double lat2, double lon2)
        {
            if ((lat1 == lat2) && (lon1 == lon2))
            {
                return 0;
            }

            double theta = lon1 - lon2;
            double dist = Math.Sin(deg2rad(lat1)) * Math.Sin(deg2rad(lat2)) + Math.Cos(deg2rad(lat1)) * Math.Cos(deg2rad(lat2)) * Math.Cos(deg2rad(theta));
            dist = Math.Acos(dist);
            // Rounding can push the cosine just above 1 for nearly identical points, and Acos then
            // returns NaN. Returning zero keeps NaN out of callers' sums.
            if (Double.IsNaN(dist))
            {
                return 0;
            }

            dist = rad2deg(dist);
            // The arc angle in degrees is scaled by 60 × 1.1515 to miles. Points one degree of
            // longitude apart on the equator give about 69.09 miles, which becomes about 111,190 m
            // below.
            dist = dist * 60 * 1.1515;

            // convert miles to meters 
            dist = dist * 1609.344;

            return (dist);
        }

        /// <summary>
        /// Convert decimal degrees to radians
        /// </summary>
        /// <param name="deg"/>
        /// <returns/>
        private static double deg2rad(double deg)
        {
            return (deg * Math.PI / 180.0);
        }

        /// <summary>
        /// Convert radians to decimal degrees
        /// </summary>
        /// <param name="rad"/>
        /// <returns/>
        private static double rad2deg(double rad)
        {
            return (rad / Math.PI * 180.0);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using SolteVan.Common.Models;

namespace Draberen.XC.Core.Helpers {
    /// <summary>
    /// Smooths GPS fixes by gathering a pocket of fixes and keeping the one nearest the median
    /// distance from a position extrapolated from history.
    /// </summary>
    public class CoordinateSmoothingUtility {
        /// <summary>
        /// With a pocket of 3, one smoothed fix comes out for every three fixes received once
        /// history is full.
        /// </summary>
        private const int DEFAULT_POCKET_SIZE = 3;
        /// <summary>
        /// History holds exactly two fixes once filled, enough for a straight-line extrapolation.
        /// </summary>
        private const int HISTORY_LENGTH = 2;
        List<Coordinate> CurrentPocket;
        int PocketSize;
        LinkedList<Coordinate> History;

        public CoordinateSmoothingUtility(int pocketSize=DEFAULT_POCKET_SIZE) {
            this.PocketSize = pocketSize;
            this.History = new LinkedList<Coordinate>();
            this.CurrentPocket = new List<Coordinate>();
        }

        public Coordinate AddNewCoordinateAndReceiveSmoothCoordinate(Coordinate newCoordinate) {

            // until the history is full, coordinates are passed through unchanged
            if (History.Count < HISTORY_LENGTH) {
                History.AddLast(newCoordinate);
                return newCoordinate;
            }

            // otherwise, add the new coordinate to our pocket
            CurrentPocket.Add(newCoordinate);

            // if we have a full pocket, let's work out the respective distances from our estimate,
            // then insert the appropriate one to our history, and return that
            if (CurrentPocket.Count >= PocketSize) {
                // The pocket is swapped for a new list so the next fixes start a fresh batch.
                List<Coordinate> pocket = this.CurrentPocket;
                this.CurrentPocket = new List<Coordinate>();
                var estimatedLocation = this.ExtrapolateFromHistory(History);

                List<KeyValuePair<double, Coordinate>> distances = new List<KeyValuePair<double, Coordinate>>();
                foreach (var coordinate in pocket) {
                    double distance = CalculateDistance.DistanceInMetres(estimatedLocation.Latitude, estimatedLocation.Longitude, coordinate.Latitude, coordinate.Longitude);
                    distances.Add(new KeyValuePair<double, Coordinate>(distance, coordinate));
                }

                // Sorted by distance from the estimate, ascending.
                distances = distances.OrderBy(d => d.Key).ToList();

                // remove the coordinate furthest from our estimate
                // and keep removing from the beginning or end, until only 1 item remains
                bool removeFromEnd = true;
                // Trims alternately from the far end and the near end, so the middle entry by
                // distance remains; with an even count it leans to the nearer side.
                while (distances.Count > 1) {
                    if (removeFromEnd) {
                        distances.RemoveAt(distances.Count - 1);
                        removeFromEnd = false;
                    } else {
                        distances.RemoveAt(0);
                        removeFromEnd = true;
                    }
                }

                // The chosen fix joins history and the oldest leaves, keeping history at two
                // entries.
                this.History.AddLast(distances.FirstOrDefault().Value);
                this.History.RemoveFirst();

                // return the remaining median coordinate
                return distances.FirstOrDefault().Value;
            }

            // Null means the pocket is still filling and there is no smoothed fix yet.
            return null;
        }

        /// <summary>
        /// Linear extrapolation: last plus (last minus first). Example: latitudes 60.000 then
        /// 60.001 estimate 60.002. Reads the field, not the parameter.
        /// </summary>
        Coordinate ExtrapolateFromHistory(LinkedList<Coordinate> history) {
            double diffLat = this.History.Last.Value.Latitude - this.History.First.Value.Latitude;
            double diffLon = this.History.Last.Value.Longitude - this.History.First.Value.Longitude;

            var estimatedCoordinate = new Coordinate() {
                Latitude = this.History.Last.Value.Latitude + diffLat,
                Longitude = this.History.Last.Value.Longitude + diffLon
            };

            return estimatedCoordinate;
        }
    }
}

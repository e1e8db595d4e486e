using System;

namespace SolteVan.Common.Models {
	/// <summary>
	/// One position fix. Speed is in metres per second.
	/// </summary>
	public class Coordinate {
		public double Latitude { get; set; }
		public double Longitude { get; set; }
		public double Altitude { get; set; }
		public float Speed { get; set; }
		public DateTime TimeStamp { get; set; }

		/// <summary>
		/// Age of the fix in seconds, measured from TimeStamp to now.
		/// </summary>
		public double SecondsSinceCreation {
			get { return (DateTime.Now - TimeStamp).TotalSeconds; }
		}
	}
}

using System;

namespace SolteVan.Common.Models.DTO {
	/// <summary>
	/// One tracked segment of an activity. Distance is in metres; the coordinates are packed by
	/// ZipUtils.
	/// </summary>
	public class RouteInfoModelDTO {
		public int ActivityId { get; set; }
		public DateTime StartDateTime { get; set; }
		public DateTime EndDateTime { get; set; }
		public TimeSpan Duration { get; set; }
		public int Distance { get; set; }
		public string CoordinatesJsonGZipped { get; set; }
	}
}

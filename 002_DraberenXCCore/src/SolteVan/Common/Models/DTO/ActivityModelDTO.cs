using System;

namespace SolteVan.Common.Models.DTO {
	/// <summary>
	/// Distance is in metres, null while nothing is recorded.
	/// </summary>
	public class ActivityModelDTO {
		public int Id { get; set; }
		public string ActivityName { get; set; }
		public DateTime StartDate { get; set; }
		public double? Distance { get; set; }
	}
}

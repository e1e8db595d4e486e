using Draberen.XC.Core.Models;

namespace SolteVan.Common.Models.DTO {
	/// <summary>
	/// One reading along the ski under a given weight (kg); Position 0 is the camber point.
	/// </summary>
	public class SkiPairMeasureDTO : IPersistableObject {
		public int Id { get; set; }
		public int SkiPairId { get; set; }
		public int Weight { get; set; }
		public int Position { get; set; }
		public decimal Reading { get; set; }
	}
}

namespace SolteVan.Common.Models {
	/// <summary>
	/// Grind type row; GrindType1 is "FineGrind" or "CoarseGrind".
	/// </summary>
	public class GrindType {
		public int Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public string GrindType1 { get; set; }
	}
}

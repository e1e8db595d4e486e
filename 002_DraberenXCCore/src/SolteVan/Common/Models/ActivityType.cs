namespace SolteVan.Common.Models {
	/// <summary>
	/// Activity type row; ActivityType1 is the technique, "Classic" or "Skating".
	/// </summary>
	public class ActivityType {
		public int Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public string ActivityType1 { get; set; }
	}
}

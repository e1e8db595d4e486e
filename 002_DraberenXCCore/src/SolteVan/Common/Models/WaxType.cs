namespace SolteVan.Common.Models {
	/// <summary>
	/// Wax type row, Name is "Hard" or "Klister".
	/// </summary>
	public class WaxType {
		public int Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
	}
}

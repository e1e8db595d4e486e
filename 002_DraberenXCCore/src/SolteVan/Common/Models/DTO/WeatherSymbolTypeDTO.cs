namespace SolteVan.Common.Models.DTO {
	/// <summary>
	/// SymbolTypeName is the upper-cased yr.no symbol id, e.g. "SUN".
	/// </summary>
	public class WeatherSymbolTypeDTO {
		public int Id { get; set; }
		public string SymbolTypeName { get; set; }
	}
}

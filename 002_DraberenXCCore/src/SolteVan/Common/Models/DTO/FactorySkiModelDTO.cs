namespace SolteVan.Common.Models.DTO {
	/// <summary>
	/// A ski pair as made at the factory, found by RFID or serial number. Lengde is the length in cm.
	/// </summary>
	public class FactorySkiModelDTO {
		public string RFID { get; set; }
		public string SkiProductName { get; set; }
		public int Lengde { get; set; }
	}
}

namespace SolteVan.Common.Models.DTO {
	/// <summary>
	/// ConditionType is "WarmSnowConditions" or "ColdSnowConditions".
	/// </summary>
	public class SnowTypeDTO {
		public int Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public string ConditionType { get; set; }
	}
}

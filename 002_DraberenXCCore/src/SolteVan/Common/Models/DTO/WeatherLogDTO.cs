/*
 * One weather observation: air and snow temperature, its time, and its weather symbol type.
 */
using System;

namespace SolteVan.Common.Models.DTO {
	public class WeatherLogDTO {
		public int AirTemperature { get; set; }
		public int SnowTemperature { get; set; }
		public DateTime ObservationDateTime { get; set; }
		public int WeatherSymbolTypeId { get; set; }
		public string WeatherSymbolTypeName { get; set; }
	}
}

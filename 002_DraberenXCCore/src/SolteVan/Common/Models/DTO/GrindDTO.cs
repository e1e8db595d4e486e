/*
 * One grind applied to a ski pair, with its date, the grind type's id and name, and the pair's id.
 */
using System;

namespace SolteVan.Common.Models.DTO {
	public class GrindDTO {
		public string Name { get; set; }
		public DateTime AppliedDate { get; set; }
		public int GrindTypeId { get; set; }
		public int SkiPairId { get; set; }
		public string GrindDescription { get; set; }
		public string GrindName { get; set; }
		public string GrindType { get; set; }
	}
}

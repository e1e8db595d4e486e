/*
 * Pairs an activity description with its overall rating.
 */
namespace SolteVan.Common.Models.DTO {
	public class ActivityEvaluationModelDTO {
		public string ActivityDescription { get; set; }
		public int Overall { get; set; }
	}
}

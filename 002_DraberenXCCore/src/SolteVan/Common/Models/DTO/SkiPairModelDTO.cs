using System;
using System.Collections.Generic;
using Draberen.XC.Core.Models;

namespace SolteVan.Common.Models.DTO {
	/// <summary>
	/// A user's registered ski pair. RFID1 and RFID2 are the tags of the two skis.
	/// </summary>
	public class SkiPairModelDTO : IPersistableObject {
		public int Id { get; set; }
		public string SkiName { get; set; }
		public string SerialID { get; set; }
		public string ArticleNumber { get; set; }
		public string ProductModel { get; set; }
		public int SkiLength { get; set; }
		public string Flex { get; set; }
		public string RFID1 { get; set; }
		public string RFID2 { get; set; }
		public bool IsActive { get; set; }
		public DateTime RegisteredDate { get; set; }
		public ICollection<GrindDTO> Grinds { get; set; }
		public ICollection<SkiPairMeasureDTO> SkiMeasures { get; set; }
	}
}

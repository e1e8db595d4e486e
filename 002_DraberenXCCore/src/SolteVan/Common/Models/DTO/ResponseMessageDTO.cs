using System.Collections.Generic;

namespace SolteVan.Common.Models.DTO {
	/// <summary>
	/// Envelope of every web service answer; a single object comes as a one-item Data list.
	/// </summary>
	public class ResponseMessageDTO<T> {
		public bool Success { get; set; }
		public string Message { get; set; }
		public IEnumerable<T> Data { get; set; }
		public IEnumerable<ErrorCodeEnum> ErrorCodes { get; set; }
	}
}

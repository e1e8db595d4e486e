/*
 * The user account sent to and received from the web service, including credentials and body
 * measures.
 */
using System;

namespace SolteVan.Common.Models.DTO {
	/// <summary>
	/// Height in cm, weight in kg.
	/// </summary>
	public class UserModelDTO {
		public int Id { get; set; }
		public string Email { get; set; }
		/// <summary>
		/// After Login, UserStore keeps the password hash here.
		/// </summary>
		public string Password { get; set; }
		public bool PasswordIsEncrypted { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public DateTime BirthDate { get; set; }
		public int Height { get; set; }
		public int Weight { get; set; }
	}
}

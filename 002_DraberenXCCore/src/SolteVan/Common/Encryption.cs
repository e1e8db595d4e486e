using System.Text;
using System.Security.Cryptography;

namespace SolteVan.Common {
	/// <summary>
	/// Used for hashing
	/// </summary>
	public static class Encryption {

		/// <summary>
		/// Password salting algoritm
		/// </summary>
		/// <param name="password">Password to hash</param>
		/// <param name="mailAddress">MailAddress to hash</param>
		/// <returns>ps</returns>
		public static string HashPassword(string password, string mailAddress) {
			// Lower-casing first means differently cased spellings of one address give the same
			// hash.
			string lowerCaseMail = mailAddress.ToLower();

			byte[] pass = Encoding.UTF8.GetBytes(password);
			byte[] mail = Encoding.UTF8.GetBytes(lowerCaseMail);

			SHA256Managed sha = new SHA256Managed();

			// The password bytes come first and the address bytes follow. Changing this order
			// changes every stored hash.
			byte[] passNmail = new byte[pass.Length + mail.Length];
			for (int i = 0; i < pass.Length; i++) {
				passNmail[i] = pass[i];
			}
			for (int i = 0; i < mail.Length; i++) {
				passNmail[pass.Length + i] = mail[i];
			}

			byte[] ps = sha.ComputeHash(passNmail);

			return Encoding.ASCII.GetString(ps);
		}
	}
}

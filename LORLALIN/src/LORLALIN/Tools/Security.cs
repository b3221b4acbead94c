using System;
using System.Security.Cryptography;
using System.Text;

namespace LORLALIN.Tools
{
	/// <summary>
	/// Encrypts texts such as passwords for the current user only (ProtectedData), as Base64.
	/// </summary>
	public static class Security
	{
		public static string CurrentUserEncrypt(string text)
		{
			var data = ProtectedData.Protect(Encoding.UTF8.GetBytes(text), null, DataProtectionScope.CurrentUser);
			return Convert.ToBase64String(data);
		}

		/// <summary>
		/// Gives back the text of CurrentUserEncrypt; nothing stored gives an empty text.
		/// </summary>
		public static string CurrentUserDecrypt(string text)
		{
			if (string.IsNullOrEmpty(text))
				return string.Empty;

			var data = ProtectedData.Unprotect(Convert.FromBase64String(text), null, DataProtectionScope.CurrentUser);
			return Encoding.UTF8.GetString(data);
		}
	}
}

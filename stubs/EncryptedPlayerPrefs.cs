// Small working replacement for EncryptedPlayerPrefs: each value is encrypted with the BCL's Aes and
// stored as Base64 in PlayerPrefs under the same key.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace EncryptedPlayerPrefs
{
	public static class Prefs
	{
		static readonly byte[] key = SHA256.HashData (Encoding.UTF8.GetBytes ("EncryptedPlayerPrefs"));

		public static void SetInt (string name, int value)
		{
			SetString (name, value.ToString ());
		}

		/// <summary>
		/// Stores the random IV first, then the cipher text.
		/// </summary>
		public static void SetString (string name, string value)
		{
			using (Aes aes = Aes.Create ()) {
				aes.Key = key;
				byte[] cipher = aes.EncryptCbc (Encoding.UTF8.GetBytes (value), aes.IV);
				PlayerPrefs.SetString (name, Convert.ToBase64String (aes.IV) + Convert.ToBase64String (cipher));
			}
		}

		/// <summary>
		/// False and 0 where the stored text is missing, does not decrypt or is no number.
		/// </summary>
		public static bool GetInt (string name, out int value)
		{
			value = 0;
			try {
				string text = PlayerPrefs.GetString (name);
				using (Aes aes = Aes.Create ()) {
					aes.Key = key;
					byte[] plain = aes.DecryptCbc (Convert.FromBase64String (text.Substring (24)), Convert.FromBase64String (text.Substring (0, 24)));
					return int.TryParse (Encoding.UTF8.GetString (plain), out value);
				}
			} catch (Exception) {
				return false;
			}
		}
	}
}

using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Employment
{
	/// <summary>
	/// Decrypts the proxy credentials the DiscScanner INI keeps encrypted: base64 of DES in CBC
	/// mode with PKCS7 padding, under the fixed key and IV below, of the UTF-8 text. In namespace
	/// Employment so that FormMain's DES.Decrypt finds this class and not
	/// System.Security.Cryptography.DES.
	/// </summary>
	public static class DES
	{
		// ASCII "EmpDSkey" and "EmpDSiv8".
		private static readonly byte[] KEY = { 0x45, 0x6D, 0x70, 0x44, 0x53, 0x6B, 0x65, 0x79 };
		private static readonly byte[] IV = { 0x45, 0x6D, 0x70, 0x44, 0x53, 0x69, 0x76, 0x38 };

		/// <summary>
		/// "" stays "". A value that is not valid base64 or does not decrypt gives "".
		/// </summary>
		public static string Decrypt(string encrypted)
		{
			if (string.IsNullOrEmpty(encrypted))
				return "";
			try
			{
				byte[] data = Convert.FromBase64String(encrypted.Trim());
				using (System.Security.Cryptography.DES des = System.Security.Cryptography.DES.Create())
				{
					des.Mode = CipherMode.CBC;
					des.Padding = PaddingMode.PKCS7;
					using (ICryptoTransform decryptor = des.CreateDecryptor(KEY, IV))
					{
						byte[] plain = decryptor.TransformFinalBlock(data, 0, data.Length);
						return Encoding.UTF8.GetString(plain);
					}
				}
			}
			catch (FormatException)
			{
				return "";
			}
			catch (CryptographicException)
			{
				return "";
			}
		}
	}
}

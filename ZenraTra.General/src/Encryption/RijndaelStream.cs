using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ZenraTra.Encryption
{
	/// <summary>
	/// Password based Rijndael (AES) encryption of a whole buffer in one call.
	/// </summary>
	public static class RijndaelStream
	{
		// Fixed salt: the key depends on the password only, so what one call encrypts another
		// decrypts.
		private static readonly byte[] abSalt = Encoding.ASCII.GetBytes("ZenraTra.Encryption");

		/// <param name="bReserved">reserved; callers pass false</param>
		public static byte[] EncryptOnce(byte[] abData, string sPassword, bool bReserved)
		{
			using (Rijndael alg = CreateAlgorithm(sPassword))
			using (ICryptoTransform ct = alg.CreateEncryptor())
			{
				return ct.TransformFinalBlock(abData, 0, abData.Length);
			}
		}

		/// <summary>
		/// A wrong password gives an empty buffer, or bytes that are not the original.
		/// </summary>
		public static byte[] DecryptOnce(byte[] abData, string sPassword, bool bReserved)
		{
			using (Rijndael alg = CreateAlgorithm(sPassword))
			using (ICryptoTransform ct = alg.CreateDecryptor())
			{
				try
				{
					return ct.TransformFinalBlock(abData, 0, abData.Length);
				}
				catch (CryptographicException)
				{
					return new byte[0];
				}
			}
		}

		private static Rijndael CreateAlgorithm(string sPassword)
		{
			Rijndael alg = Rijndael.Create();
			using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(sPassword, abSalt, 1000))
			{
				alg.Key = kdf.GetBytes(32);
				alg.IV = kdf.GetBytes(16);
			}
			return alg;
		}
	}
}

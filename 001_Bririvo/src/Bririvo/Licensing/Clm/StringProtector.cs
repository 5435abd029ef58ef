/*
 * Encrypts strings with Rijndael in its default mode and returns Base64 text; Decrypt reverses
 * this. The key and IV live in static fields, and each call runs DeriveKey() before it creates its
 * transform. DeriveKey(string) fills those fields from a SHA-384 hash of a passphrase. Text passes
 * through ASCII encoding, so any character outside ASCII comes back as '?'.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Bririvo.Licensing.Clm
{
	internal sealed partial class StringProtector
	{
		/// <summary>
		/// Shared by all calls; ASCIIEncoding turns every non-ASCII character into '?' when
		/// encoding.
		/// </summary>
		private static ASCIIEncoding encoding = new ASCIIEncoding();

		/// <summary>
		/// Static state shared by every call: after DeriveKey(string) runs, key holds 32 bytes and
		/// iv 16; CreateEncryptor and CreateDecryptor read whatever these fields hold at call time.
		/// </summary>
		private static byte[] key = null;
		private static byte[] iv = null;

		private StringProtector()
		{
		}

		internal static string Encrypt(string s)
		{
			CryptoStream cryptoStream = null;
			MemoryStream memoryStream = null;
			string result = null;

			DeriveKey();

			RijndaelManaged rijndael = null;

			try
			{
				byte[] bytes = encoding.GetBytes(s);
				rijndael = new RijndaelManaged();
				ICryptoTransform encryptor = rijndael.CreateEncryptor(key, iv);

				memoryStream = new MemoryStream();
				cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);

				cryptoStream.Write(bytes, 0, bytes.Length);
				// FlushFinalBlock writes the padded last block; without it the output would lack
				// that block and could not be decrypted.
				cryptoStream.FlushFinalBlock();

				result = Convert.ToBase64String(memoryStream.ToArray());
			}
			finally
			{
				if(memoryStream != null)
				{
					memoryStream.Close();
				}

				if(cryptoStream != null)
				{
					cryptoStream.Close();
				}

				if(rijndael != null)
				{
					if(rijndael is IDisposable)
					{
						((IDisposable)rijndael).Dispose();
					}
				}
			}

			return result;
		}

		internal static string Decrypt(string s)
		{
			CryptoStream cryptoStream = null;
			MemoryStream memoryStream = null;
			RijndaelManaged rijndael = null;
			string result = null;

			byte[] decrypted = null;

			DeriveKey();

			// Input that is not valid Base64 throws FormatException here, before any crypto object
			// is created.
			byte[] bytes = Convert.FromBase64String(s);

			ICryptoTransform decryptor = null;

			try
			{
				rijndael = new RijndaelManaged();
				decryptor = rijndael.CreateDecryptor(key, iv);

				memoryStream = new MemoryStream(bytes);
				cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);

				// Padding makes the ciphertext at least as long as the plaintext, so a buffer of
				// the ciphertext's length is large enough; nBytesRead trims it to the bytes
				// actually returned.
				decrypted = new byte[bytes.Length];
				int nBytesRead = cryptoStream.Read(decrypted, 0, decrypted.Length);

				result = encoding.GetString(decrypted, 0, nBytesRead);
			}
			finally
			{
				if(memoryStream != null)
				{
					memoryStream.Close();
				}

				if(cryptoStream != null)
				{
					cryptoStream.Close();
				}

				if (rijndael != null)
				{
					IDisposable disposable = rijndael as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}

			return result;
		}

		private static void DeriveKey(string passphrase)
		{
			SHA384Managed sha384 = null;
			byte[] data = null;

			try
			{
				sha384 = new SHA384Managed();
				// SHA-384 yields 48 bytes: the first 32 become the 256-bit key and the remaining
				// 16 the 128-bit IV, which matches Rijndael's default block size, so the whole
				// hash is used.
				data = sha384.ComputeHash(encoding.GetBytes(passphrase));

				key = new byte[32];
				iv = new byte[16];

				Array.Copy(data, 0, key, 0, 32);
				Array.Copy(data, 32, iv, 0, 16);
			}
			finally
			{
				if(sha384 != null)
				{
					IDisposable disposable = sha384 as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
		}
	}
}

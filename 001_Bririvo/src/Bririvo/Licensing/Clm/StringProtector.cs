using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Bririvo.Licensing.Clm
{
	internal sealed partial class StringProtector
	{
		private static ASCIIEncoding encoding = new ASCIIEncoding();

		private static byte[] key = null;
		private static byte[] iv = null;

		private StringProtector()
		{
		}

		internal static string Encrypt(string s)
		{
			CryptoStream cs_ = null;
			MemoryStream ms_ = null;
			string result = null;

			DeriveKey();

			RijndaelManaged rm = null;
			ms_ = null;
			cs_ = null;
	
			try
			{
				byte[] bytes = encoding.GetBytes(s);
				rm = new RijndaelManaged();
				ICryptoTransform encryptor = rm.CreateEncryptor(key, iv);

				ms_ = new MemoryStream();
				cs_ = new CryptoStream(ms_, encryptor, CryptoStreamMode.Write);

				cs_.Write(bytes, 0, bytes.Length);
				cs_.FlushFinalBlock();

				result = Convert.ToBase64String(ms_.ToArray());
			}
			finally
			{
				if(ms_ != null)
				{
					ms_.Close();
				}

				if(cs_ != null)
				{
					cs_.Close();
				}

				if(rm != null)
				{
					if(rm is IDisposable)
					{
						((IDisposable)rm).Dispose();
					}
				}
			}

			return result;
		}

		internal static string Decrypt(string s)
		{
			CryptoStream cs_ = null;
			MemoryStream ms_ = null;
			RijndaelManaged rm = null;
			string result = null;

			byte[] s2 = null;

			DeriveKey();

			byte[] bytes = Convert.FromBase64String(s);

			rm = null;
			ms_ = null;
			cs_ = null;
			ICryptoTransform _decryptor_ = null;
			s2 = null;

			try
			{
				rm = new RijndaelManaged();
				_decryptor_ = rm.CreateDecryptor(key, iv);

				ms_ = new MemoryStream(bytes);
				cs_ = new CryptoStream(ms_, _decryptor_, CryptoStreamMode.Read);

				s2 = new byte[bytes.Length];
				int nBytesRead = cs_.Read(s2, 0, s2.Length);

				result = encoding.GetString(s2, 0, nBytesRead);
			}
			finally
			{
				if(ms_ != null)
				{
					ms_.Close();
				}

				if(cs_ != null)
				{
					cs_.Close();
				}

				if (rm != null)
				{
					IDisposable disposable = rm as IDisposable;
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

			sha384 = null;
			try
			{
				sha384 = new SHA384Managed();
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

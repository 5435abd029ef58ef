using System;
using System.Diagnostics;
using System.Net;
using System.Net.Configuration;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml.Serialization;
using clm_win32;
using clm_win32.services.flexnet;
using clm_win32.services.sap;
using Bririvo.Licensing.Clm;
using Microsoft.Web.Services3;

internal partial class Module1
{

	internal static string FormatLikePattern(string pattern)
	{
		bool flag = pattern != null;
		string result;
		if (flag)
		{
			result = string.Format("'{0}'", pattern.Replace("_", "\\_").Replace("%", "\\%").Replace("*", "%").Replace("?", "_").Trim());
		}
		else
		{
			result = null;
		}
		return result;
	}

	internal static int RunInstallUtil()
	{
		string[] array = null;
		array = Environment.GetCommandLineArgs();
		string[] array2 = new string[array.Length - 1];
		Assembly assembly = Assembly.GetExecutingAssembly();
		array2[array2.Length - 1] = assembly.Location.StartsWith("/") ? assembly.CodeBase : assembly.Location;
		Array.Copy(array, 2, array2, 0, array2.Length - 1);
		AppDomain appDomain = AppDomain.CreateDomain("execDom");
		Type type = typeof(object);
		string str = type.Assembly.Location;
		StringBuilder stringBuilder = new StringBuilder(str.Substring(0, str.LastIndexOf(System.IO.Path.DirectorySeparatorChar)));
		stringBuilder.Append(System.IO.Path.DirectorySeparatorChar + "installutil.exe");
		return appDomain.ExecuteAssembly(stringBuilder.ToString(), array2);
	}

	internal static unsafe int WriteStringAnsi(string value, a7* target)
	{
		bool flag = value != null;
		int result;
		if (flag)
		{
			IntPtr hglobal = Marshal.StringToHGlobalAnsi(value);
			sbyte* ptr = (sbyte*)hglobal.ToPointer();
			uint num;
			if (*ptr != 0)
			{
				sbyte* ptr2 = ptr;
				while (*ptr2 != 0)
				{
					ptr2++;
				}
				num = (uint)(ptr2 - ptr);
			}
			else
			{
				num = 0U;
			}
			AssignAnsi(target, ptr, num);
			Marshal.FreeHGlobal(hglobal);
			result = 0;
		}
		else
		{
			result = -2147467261;
		}
		return result;
	}

	internal static unsafe string PtrToString(sbyte* text)
	{
		bool flag = text != null;
		string result;
		if (flag)
		{
			result = new string(text);
		}
		else
		{
			result = null;
		}
		return result;
	}

	internal static int GetHResult(Exception exception)
	{
		PropertyInfo property = null;
		try
		{
			property = typeof(Exception).GetProperty("HResult", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty);
			bool flag = property != null;
			if (flag)
			{
				int num2 = (int)property.GetValue(exception, null);
				bool flag2 = num2 < 0;
				if (flag2)
				{
					return num2;
				}
			}
		}
		catch (Exception)
		{
		}
		return -2147418113;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnableUnsafeHeaderParsing()
	{
		Type type = null;
		object obj = null;
		FieldInfo field = null;
		Assembly assembly = null;
		if (!unsafeHeaderParsingEnabled)
		{
			assembly = Assembly.GetAssembly(typeof(SettingsSection));
			bool flag = assembly != null;
			if (flag)
			{
				type = assembly.GetType("System.Net.Configuration.SettingsSectionInternal");
				bool flag2 = type != null;
				if (flag2)
				{
					obj = type.InvokeMember("Section", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetProperty, null, null, new object[0]);
					bool flag3 = obj != null;
					if (flag3)
					{
						field = type.GetField("useUnsafeHeaderParsing", BindingFlags.Instance | BindingFlags.NonPublic);
						bool flag4 = field != null;
						if (flag4)
						{
							field.SetValue(obj, true);
							unsafeHeaderParsingEnabled = true;
						}
					}
				}
			}
		}
		return unsafeHeaderParsingEnabled;
	}

	internal static unsafe WebProxy ParseProxySpec(sbyte* spec)
	{
		string text = null;
		string[] array = null;
		Uri uri = null;
		WebProxy webProxy = null;
		CredentialCache credentialCache = null;
		NetworkCredential networkCredential = null;
		bool flag = spec != null && *spec != 0;
		if (flag)
		{
			text = new string(spec);
			char[] trimChars = new char[]
			{
				';'
			};
			text = text.Trim(trimChars);
			char[] separators = new char[]
			{
				';'
			};
			array = text.Split(separators);
			bool flag2 = array.Length >= 2;
			if (flag2)
			{
				uri = new Uri(string.Format("http://{0}:{1}", array[0], array[1]));
				webProxy = new WebProxy(uri, true);
				bool flag3 = array.Length >= 3;
				if (flag3)
				{
					credentialCache = new CredentialCache();
					string password;
					bool flag4 = array.Length >= 4;
					if (flag4)
					{
						password = array[3];
					}
					else
					{
						password = "";
					}
					networkCredential = new NetworkCredential(array[2], password);
					credentialCache.Add(uri, "Basic", networkCredential);
					credentialCache.Add(uri, "Digest", networkCredential);
					webProxy.UseDefaultCredentials = false;
					webProxy.Credentials = credentialCache;
				}
				else
				{
					webProxy.UseDefaultCredentials = false;
					webProxy.Credentials = CredentialCache.DefaultCredentials;
				}
				EnableUnsafeHeaderParsing();
				return webProxy;
			}
		}
		return null;
	}

	internal static unsafe int ProcessFulfillmentResponse(clm_win32.services.flexnet.LicenseService.getFulfillmentsQueryResponseType response, [MarshalAs(UnmanagedType.U1)] bool append, fp* first, fp* second)
	{
		bool flag = response.responseData != null && response.responseData.Length > 0;
		int result;
		if (flag)
		{
			result = SortFulfillments(response.responseData, append, first, second);
		}
		else
		{
			result = -1878983661;
		}
		return result;
	}

	internal static unsafe int QueryBackOfficeEntitlement(sbyte* url, sbyte* credentials, int timeout, sbyte* proxy, sbyte* query, fp* result, a7* errorText)
	{
		return RunBackOfficeQuery(url, credentials, timeout, proxy, query, fr.a.b, null, result, errorText);
	}

	internal static unsafe int ReadStoredEntitlement(AnswerStore* store, sbyte* text, fp* result, a7* errorText)
	{
		return ReadStoredAnswer(store, entitlementDescriptor, text, true, result, errorText);
	}

	internal static unsafe int StoreBackOfficeEntitlement(sbyte* url, sbyte* credentials, int timeout, sbyte* proxy, sbyte* query, AnswerStore* store, a7* errorText)
	{
		return RunBackOfficeQueryToStore(url, credentials, timeout, proxy, query, fr.a.b, store, entitlementDescriptor, errorText);
	}

	internal static unsafe int QueryBackOfficeActivatables(sbyte* url, sbyte* credentials, int timeout, sbyte* proxy, sbyte* query, fp* result, a7* errorText)
	{
		return RunBackOfficeQuery(url, credentials, timeout, proxy, query, fr.a.a, null, result, errorText);
	}

	internal static unsafe int QueryBackOfficeFulfillments(sbyte* url, sbyte* credentials, int timeout, sbyte* proxy, sbyte* query, fo* records, fp* result, a7* errorText)
	{
		return RunBackOfficeQuery(url, credentials, timeout, proxy, query, fr.a.c, records, result, errorText);
	}

	internal static unsafe int ReadStoredActivatables(AnswerStore* store, sbyte* text, fp* result, a7* errorText)
	{
		return ReadStoredAnswer(store, activatablesDescriptor, text, true, result, errorText);
	}

	internal static unsafe int StoreBackOfficeActivatables(sbyte* url, sbyte* credentials, int timeout, sbyte* proxy, sbyte* query, AnswerStore* store, a7* errorText)
	{
		return RunBackOfficeQueryToStore(url, credentials, timeout, proxy, query, fr.a.a, store, activatablesDescriptor, errorText);
	}

	internal static int HResultFromWin32(uint error)
	{
		uint value;
		if ((int)error <= 0)
		{
			value = error;
		}
		else
		{
			value = error & 65535U | 458752U | 2147483648U;
		}
		return (int)value;
	}

	internal static unsafe int CreateSapService(sbyte* url, sbyte* credentials, int timeout, sbyte* proxy, ref ZFNOCLMService service)
	{
		string credentialText = null;
		string[] parts = null;
		bool flag = url == null || *url == 0;
		int result;
		if (flag)
		{
			result = -2147024809;
		}
		else
		{
			string address;
			if (url != null)
			{
				address = new string(url);
			}
			else
			{
				address = null;
			}
			service = new ZFNOCLMService(address, timeout);
			bool flag3 = service == null;
			if (flag3)
			{
				result = -2147024882;
			}
			else
			{
				string text;
				if (credentials != null)
				{
					text = new string(credentials);
				}
				else
				{
					text = null;
				}
				credentialText = text;
				char[] separator = new char[]
				{
					':'
				};
				parts = credentialText == null ? null : credentialText.Split(separator);
				flag = (parts == null || parts.Length != 2 || string.IsNullOrEmpty(parts[0]) || string.IsNullOrEmpty(parts[1]));
				if (flag)
				{
					result = -2147024809;
				}
				else
				{
					((WebClientProtocol)service).Credentials = new NetworkCredential(parts[0], parts[1]);
					parts[1] = null;
					parts[0] = null;
					parts = null;
					credentialText = null;
					((WebClientProtocol)service).PreAuthenticate = true;
					bool flag5 = proxy != null && *proxy != 0;
					if (flag5)
					{
						((HttpWebClientProtocol)service).Proxy = ParseProxySpec(proxy);
					}
					result = 0;
				}
			}
		}
		return result;
	}

	internal static unsafe int ReadValue(sbyte* name, uint key, a7* target)
	{
		bool flag = name == null || *name == 0;
		int result;
		if (flag)
		{
			result = -2147024809;
		}
		else
		{
			RegistryValueReader reader = new RegistryValueReader(new string(name));
			if (reader == null)
			{
				result = -2147024882;
			}
			else
			{
				result = reader.Read(key, target);
			}
		}
		return result;
	}

	private static bool unsafeHeaderParsingEnabled;
}

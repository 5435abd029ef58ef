/*
 * Helpers that let native callers reach managed services and return HRESULT-style status codes.
 * They convert between C strings and .NET strings, map exceptions and Win32 errors to HRESULTs,
 * and parse a semicolon-separated proxy spec into a WebProxy. They also build the SAP service
 * client and forward back-office query and store calls to shared routines. ParseProxySpec calls
 * EnableUnsafeHeaderParsing, whose result is cached in a static flag.
 */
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

	/// <summary>
	/// Escapes existing LIKE wildcards before turning glob `*` and `?` into `%` and `_`. In the
	/// other order the converted wildcards would be escaped too. For example, "ab_c*" becomes
	/// "ab\_c*", then "ab\_c%", and finally "'ab\_c%'". Trim runs after the replacements, so only
	/// the quoted content is trimmed. A null pattern yields null, not quotes.
	/// </summary>
	internal static string FormatLikePattern(string pattern)
	{
		string result;
		if (pattern != null)
		{
			result = string.Format("'{0}'", pattern.Replace("_", "\\_").Replace("%", "\\%").Replace("*", "%").Replace("?", "_").Trim());
		}
		else
		{
			result = null;
		}
		return result;
	}

	/// <summary>
	/// Drops the first two command-line arguments, passes the rest through in order and appends
	/// this assembly's path as the last argument. For example, ["app.exe","/install","/u"] gives
	/// ["/u", path]. At least two arguments are needed, or the last-slot index becomes -1.
	/// installutil.exe is taken from the directory of the framework's core library and run in a new
	/// AppDomain.
	/// </summary>
	internal static int RunInstallUtil()
	{
		string[] args = Environment.GetCommandLineArgs();
		string[] installArgs = new string[args.Length - 1];
		Assembly assembly = Assembly.GetExecutingAssembly();
		// When Location starts with "/", CodeBase is used instead.
		installArgs[installArgs.Length - 1] = assembly.Location.StartsWith("/") ? assembly.CodeBase : assembly.Location;
		Array.Copy(args, 2, installArgs, 0, installArgs.Length - 1);
		AppDomain appDomain = AppDomain.CreateDomain("execDom");
		Type type = typeof(object);
		string frameworkLibrary = type.Assembly.Location;
		StringBuilder stringBuilder = new StringBuilder(frameworkLibrary.Substring(0, frameworkLibrary.LastIndexOf(System.IO.Path.DirectorySeparatorChar)));
		stringBuilder.Append(System.IO.Path.DirectorySeparatorChar + "installutil.exe");
		return appDomain.ExecuteAssembly(stringBuilder.ToString(), installArgs);
	}

	/// <summary>
	/// Marshals the string to ANSI in unmanaged memory and finds its length by scanning to the
	/// terminator. It hands the pointer and length to AssignAnsi. The buffer is freed right after
	/// AssignAnsi returns, so target must not keep that pointer. A null value returns a failure
	/// code and leaves target untouched.
	/// </summary>
	internal static unsafe int WriteStringAnsi(string value, a7* target)
	{
		int result;
		if (value != null)
		{
			IntPtr hglobal = Marshal.StringToHGlobalAnsi(value);
			sbyte* text = (sbyte*)hglobal.ToPointer();
			uint length;
			if (*text != 0)
			{
				sbyte* end = text;
				while (*end != 0)
				{
					end++;
				}
				length = (uint)(end - text);
			}
			else
			{
				length = 0U;
			}
			AssignAnsi(target, text, length);
			Marshal.FreeHGlobal(hglobal);
			result = 0;
		}
		else
		{
			result = -2147467261;
		}
		return result;
	}

	/// <summary>
	/// A null pointer gives null instead of throwing.
	/// </summary>
	internal static unsafe string PtrToString(sbyte* text)
	{
		string result;
		if (text != null)
		{
			result = new string(text);
		}
		else
		{
			result = null;
		}
		return result;
	}

	/// <summary>
	/// Returns the exception's HResult only when it is negative, that is, a failure code. A zero or
	/// positive value, a missing property or any reflection error falls back to E_UNEXPECTED, so
	/// callers always receive a failure.
	/// </summary>
	internal static int GetHResult(Exception exception)
	{
		PropertyInfo property = null;
		try
		{
			property = typeof(Exception).GetProperty("HResult", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty);
			if (property != null)
			{
				int hr = (int)property.GetValue(exception, null);
				if (hr < 0)
				{
					return hr;
				}
			}
		}
		catch (Exception)
		{
		}
		return E_UNEXPECTED;
	}

	/// <summary>
	/// Sets the private useUnsafeHeaderParsing field on the internal network settings section
	/// through reflection. Success is cached, so later calls skip the reflection. If any lookup
	/// returns null, the method returns false and the next call retries.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnableUnsafeHeaderParsing()
	{
		Type type = null;
		object section = null;
		FieldInfo field = null;
		Assembly assembly = null;
		if (!unsafeHeaderParsingEnabled)
		{
			assembly = Assembly.GetAssembly(typeof(SettingsSection));
			if (assembly != null)
			{
				type = assembly.GetType("System.Net.Configuration.SettingsSectionInternal");
				if (type != null)
				{
					section = type.InvokeMember("Section", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetProperty, null, null, new object[0]);
					if (section != null)
					{
						field = type.GetField("useUnsafeHeaderParsing", BindingFlags.Instance | BindingFlags.NonPublic);
						if (field != null)
						{
							field.SetValue(section, true);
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
		string[] parts = null;
		Uri uri = null;
		WebProxy webProxy = null;
		CredentialCache credentialCache = null;
		NetworkCredential networkCredential = null;
		if (spec != null && *spec != 0)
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
			parts = text.Split(separators);
			// A bad host or port makes the Uri constructor throw; it is not reported as null.
			if (parts.Length >= 2)
			{
				uri = new Uri(string.Format("http://{0}:{1}", parts[0], parts[1]));
				webProxy = new WebProxy(uri, true);
				if (parts.Length >= 3)
				{
					credentialCache = new CredentialCache();
					string password;
					if (parts.Length >= 4)
					{
						password = parts[3];
					}
					else
					{
						password = "";
					}
					networkCredential = new NetworkCredential(parts[2], password);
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

	/// <summary>
	/// A null or empty responseData reports StatusFulfillmentNotFound without calling
	/// SortFulfillments.
	/// </summary>
	internal static unsafe int ProcessFulfillmentResponse(clm_win32.services.flexnet.LicenseService.getFulfillmentsQueryResponseType response, [MarshalAs(UnmanagedType.U1)] bool append, fp* first, fp* second)
	{
		int result;
		if (response.responseData != null && response.responseData.Length > 0)
		{
			result = SortFulfillments(response.responseData, append, first, second);
		}
		else
		{
			result = StatusFulfillmentNotFound;
		}
		return result;
	}

	/// <summary>
	/// The query variants differ only in the fr.a member passed. Only QueryBackOfficeFulfillments
	/// supplies a record buffer; the others pass null.
	/// </summary>
	internal static unsafe int QueryBackOfficeEntitlement(sbyte* url, sbyte* credentials, int timeout, sbyte* proxy, sbyte* query, fp* result, a7* errorText)
	{
		return RunBackOfficeQuery(url, credentials, timeout, proxy, query, fr.a.b, null, result, errorText);
	}

	/// <summary>
	/// Each Read uses the same descriptor as its matching Store call, so answers are read back with
	/// the descriptor they were written with.
	/// </summary>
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

	/// <summary>
	/// Values that are zero or negative as int pass through unchanged. Others keep their low 16
	/// bits and gain the Win32 facility and failure bit. For example, 5 becomes 0x80070005.
	/// </summary>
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

	/// <summary>
	/// The URL is required. Credentials must be exactly "user:password" with both parts non-empty,
	/// so "a:b:c" or "a:" gives E_INVALIDARG. The service is assigned before the credential check,
	/// so on that error the ref already holds a client without credentials.
	/// </summary>
	internal static unsafe int CreateSapService(sbyte* url, sbyte* credentials, int timeout, sbyte* proxy, ref ZFNOCLMService service)
	{
		string credentialText = null;
		string[] parts = null;
		int result;
		if (url == null || *url == 0)
		{
			result = E_INVALIDARG;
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
			if (service == null)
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
				if (parts == null || parts.Length != 2 || string.IsNullOrEmpty(parts[0]) || string.IsNullOrEmpty(parts[1]))
				{
					result = E_INVALIDARG;
				}
				else
				{
					service.Credentials = new NetworkCredential(parts[0], parts[1]);
					// Drops the local references to the split credential text once the
					// NetworkCredential holds it.
					parts[1] = null;
					parts[0] = null;
					parts = null;
					credentialText = null;
					service.PreAuthenticate = true;
					// A proxy is optional; an empty spec leaves the service's default proxy in
					// place.
					if (proxy != null && *proxy != 0)
					{
						service.Proxy = ParseProxySpec(proxy);
					}
					result = 0;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// A null or empty name returns E_INVALIDARG; otherwise the reader's own status is returned.
	/// </summary>
	internal static unsafe int ReadValue(sbyte* name, uint key, a7* target)
	{
		int result;
		if (name == null || *name == 0)
		{
			result = E_INVALIDARG;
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

	/// <summary>
	/// Set only after the reflection write succeeds and never reset.
	/// </summary>
	private static bool unsafeHeaderParsingEnabled;
}

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Bririvo.Licensing.Clm;
using clm_win32.services.sap;
using Microsoft.Win32;

// libclm: entitlement registration and product descriptions through the SAP service at Conf.UrlSAPServices.
internal partial class Module1
{
	// The root key under which Conf.RegKeyProductDescriptions lies: HKEY_CURRENT_USER.
	private const uint ProductDescriptionsRoot = 0x80000001u;

	// clmVerifyEntitlementId: 0 when SAP has the entitlement id registered, 0x9000FC02 when it has not,
	// 0x9000FC03 when the id is empty.
	internal static unsafe int VerifyEntitlementId(sbyte* entitlementId)
	{
		Conf conf = CurrentConf();
		if (conf == null)
		{
			return NotInitialized();
		}
		string id = PtrToString(entitlementId);
		if (string.IsNullOrWhiteSpace(id))
		{
			return Fail(-1878983677, "the entitlement id is empty");
		}
		return CallSap(conf, service => service.Z_FNO_ENTITLMENT_REG(id) == "X" ? 0 : Fail(-1878983678, "entitlement id " + id + " is not registered"));
	}

	// clmQueryCustomerPortal: the customer portal is the web portal of the back office that serves Conf.UrlFNOServices,
	// at the "operations" path beside its "services".
	internal static unsafe int QueryCustomerPortal(a7* portal)
	{
		Conf conf = CurrentConf();
		if (conf == null)
		{
			return NotInitialized();
		}
		Uri services;
		if (!Uri.TryCreate(conf.UrlFNOServices, UriKind.Absolute, out services))
		{
			return Fail(E_INVALIDARG, "Conf.UrlFNOServices is not a URL");
		}
		string path = services.AbsolutePath.TrimEnd('/');
		int last = path.LastIndexOf('/');
		return WriteStringAnsi(services.GetLeftPart(UriPartial.Authority) + path.Substring(0, last + 1) + "operations", portal);
	}

	// clmQueryProductDescriptions: the description (MAKTX) of each of count products in language into descriptions[i].
	// A description SAP gave once is kept in the registry under Conf.RegKeyProductDescriptions\<language>\<product id>
	// and read from there; SAP is asked for the others. A product SAP does not know keeps an empty target (Text null).
	internal static unsafe int QueryProductDescriptions(sbyte* language, sbyte** productIds, uint count, a7* descriptions)
	{
		Conf conf = CurrentConf();
		if (conf == null)
		{
			return NotInitialized();
		}
		string languageText = PtrToString(language);
		string keyName = string.IsNullOrEmpty(conf.RegKeyProductDescriptions) || string.IsNullOrEmpty(languageText) ? null : conf.RegKeyProductDescriptions.TrimEnd('\\') + "\\" + languageText;
		List<MAKT> missing = new List<MAKT>();
		for (uint i = 0; i < count; i++)
		{
			string productId = PtrToString(productIds[i]);
			if (productId != null && (keyName == null || ReadProductDescription(keyName + "\\" + productId, descriptions + i) < 0))
			{
				missing.Add(new MAKT { MATNR = productId, SPRAS = languageText });
			}
		}
		if (missing.Count == 0)
		{
			return 0;
		}
		return CallSap(conf, service =>
		{
			foreach (MAKT text in service.Z_FNO_READ_MATERIAL_TEXTS(missing.ToArray(), languageText) ?? new MAKT[0])
			{
				for (uint i = 0; i < count && text.MAKTX != null; i++)
				{
					if (descriptions[i].Text == null && PtrToString(productIds[i]) == text.MATNR)
					{
						WriteStringAnsi(text.MAKTX, descriptions + i);
						if (keyName != null)
						{
							KeepProductDescription(keyName, text.MATNR, text.MAKTX);
						}
					}
				}
			}
			return 0;
		});
	}

	// Runs call on the SAP service made by CreateSapService from conf's SAP url, "user:password" credential,
	// request timeout and proxy; a failure of the service gives its HRESULT.
	private static unsafe int CallSap(Conf conf, Func<ZFNOCLMService, int> call)
	{
		ZFNOCLMService service = null;
		IntPtr url = Marshal.StringToHGlobalAnsi(conf.UrlSAPServices);
		IntPtr credentials = Marshal.StringToHGlobalAnsi(conf.ServiceCredential);
		IntPtr proxy = Marshal.StringToHGlobalAnsi(conf.Proxy);
		try
		{
			int result = CreateSapService((sbyte*)url, (sbyte*)credentials, conf.RequestTimeout, (sbyte*)proxy, ref service);
			return result < 0 ? Fail(result, "the SAP service url or credential (user:password) is missing") : call(service);
		}
		catch (Exception exception)
		{
			return Fail(GetHResult(exception), exception.Message);
		}
		finally
		{
			service?.Dispose();
			Marshal.FreeHGlobal(url);
			Marshal.FreeHGlobal(credentials);
			Marshal.FreeHGlobal(proxy);
		}
	}

	private static unsafe int ReadProductDescription(string name, a7* target)
	{
		IntPtr text = Marshal.StringToHGlobalAnsi(name);
		try
		{
			return ReadValue((sbyte*)text, ProductDescriptionsRoot, target);
		}
		finally
		{
			Marshal.FreeHGlobal(text);
		}
	}

	// Keeps a description in the registry; the answer stands even where it cannot be kept.
	private static void KeepProductDescription(string keyName, string productId, string description)
	{
		try
		{
			using (RegistryKey root = RegistryKey.OpenBaseKey(unchecked((RegistryHive)ProductDescriptionsRoot), RegistryView.Default))
			using (RegistryKey key = root.CreateSubKey(keyName))
			{
				key.SetValue(productId, description);
			}
		}
		catch (Exception)
		{
		}
	}
}

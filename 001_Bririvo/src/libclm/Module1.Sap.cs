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
		string id = PtrToString(entitlementId);
		if (string.IsNullOrWhiteSpace(id))
		{
			return -1878983677;
		}
		ZFNOCLMService service = null;
		int result = CreateSapService(CurrentConf(), ref service);
		try
		{
			if (result >= 0)
			{
				result = service.Z_FNO_ENTITLMENT_REG(id) == "X" ? 0 : -1878983678;
			}
		}
		catch (Exception exception)
		{
			result = GetHResult(exception);
		}
		finally
		{
			service?.Dispose();
		}
		return result;
	}

	// clmQueryProductDescriptions: the description (MAKTX) of each of count products in language into descriptions[i].
	// A description SAP gave once is kept in the registry under Conf.RegKeyProductDescriptions\<language>\<product id>
	// and read from there; SAP is asked for the others. A product SAP does not know keeps an empty target (Text null).
	internal static unsafe int QueryProductDescriptions(sbyte* language, sbyte** productIds, uint count, a7* descriptions)
	{
		Conf conf = CurrentConf();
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
		ZFNOCLMService service = null;
		int result = CreateSapService(conf, ref service);
		try
		{
			if (result >= 0)
			{
				MAKT[] texts = service.Z_FNO_READ_MATERIAL_TEXTS(missing.ToArray(), languageText) ?? new MAKT[0];
				foreach (MAKT text in texts)
				{
					for (uint i = 0; i < count && text.MAKTX != null; i++)
					{
						if (descriptions[i].Text == null && PtrToString(productIds[i]) == text.MATNR)
						{
							WriteStringAnsi(text.MAKTX, descriptions + i);
						}
					}
					if (keyName != null && text.MATNR != null && text.MAKTX != null)
					{
						KeepProductDescription(keyName, text.MATNR, text.MAKTX);
					}
				}
			}
		}
		catch (Exception exception)
		{
			result = GetHResult(exception);
		}
		finally
		{
			service?.Dispose();
		}
		return result;
	}

	// CreateSapService with the SAP url, "user:password" credential, request timeout and proxy of conf.
	private static unsafe int CreateSapService(Conf conf, ref ZFNOCLMService service)
	{
		IntPtr url = Marshal.StringToHGlobalAnsi(conf.UrlSAPServices);
		IntPtr credentials = Marshal.StringToHGlobalAnsi(conf.ServiceCredential);
		IntPtr proxy = Marshal.StringToHGlobalAnsi(conf.Proxy);
		try
		{
			return CreateSapService((sbyte*)url, (sbyte*)credentials, conf.RequestTimeout, (sbyte*)proxy, ref service);
		}
		finally
		{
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

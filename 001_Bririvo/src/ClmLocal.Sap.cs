/*
 * Wraps three native queries: entitlement-id verification, customer-portal text and product
 * descriptions. Each method first ensures initialization and marshals its inputs to ANSI unmanaged
 * strings. It reads any a7 result into a managed string and frees it. It raises ClmException on a
 * negative status, but only after that cleanup. Both description methods go through
 * ReadProductDescriptions, which returns results in the same order as the ids it was given.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Bririvo.Licensing.Clm;

internal sealed partial class ClmLocal
{
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool VerifyEntitlementId(string entitlementId)
	{
		EnsureInitializedLocked();
		IntPtr text = Marshal.StringToHGlobalAnsi(entitlementId);
		int num = Module1.VerifyEntitlementId((sbyte*)text);
		Marshal.FreeHGlobal(text);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmVerifyEntitlementId");
		}
		// Zero gives true, and a positive status gives false without throwing.
		return num == 0;
	}

	public unsafe string QueryCustomerPortal()
	{
		EnsureInitializedLocked();
		a7 portal = default(a7);
		int num = Module1.QueryCustomerPortal(&portal);
		// The text is read and the buffer freed before num is checked, so the buffer is released
		// on failure too.
		string result = Module1.a7Text(&portal);
		Module1.a7Free(&portal);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmQueryCustomerPortal");
		}
		return result;
	}

	public string QueryProductDescription(string language, string productId)
	{
		if (productId == null)
		{
			throw new ArgumentNullException("productId");
		}
		// Runs a one-element batch; index 0 is the only result and may be null.
		return ReadProductDescriptions(language, new string[] { productId }, "clmQueryProductDescription")[0];
	}

	public StringDictionary QueryProductDescriptions(string language, IEnumerable<string> productIds)
	{
		if (productIds == null)
		{
			throw new ArgumentNullException("productIds");
		}
		List<string> list = new List<string>(productIds);
		// Null ids are dropped so that list and descriptions line up index for index. For example,
		// {"A", null, "B"} becomes two ids, and descriptions[1] belongs to "B".
		list.RemoveAll(productId => productId == null);
		string[] descriptions = ReadProductDescriptions(language, list.ToArray(), "clmQueryProductDescriptions");
		StringDictionary stringDictionary = new StringDictionary();
		for (int i = 0; i < list.Count; i++)
		{
			// Products without a description are left out of the dictionary.
			if (descriptions[i] != null)
			{
				stringDictionary[list[i]] = descriptions[i];
			}
		}
		return stringDictionary;
	}

	// The descriptions of the products in language, null for a product that has none.
	private unsafe string[] ReadProductDescriptions(string language, string[] productIds, string function)
	{
		EnsureInitializedLocked();
		string[] result = new string[productIds.Length];
		IntPtr languageText = Marshal.StringToHGlobalAnsi(language);
		// Two parallel native arrays hold one id pointer and one a7 slot per product.
		IntPtr* ids = (IntPtr*)ClmNative.Allocate((uint)(productIds.Length * sizeof(IntPtr)));
		a7* descriptions = (a7*)ClmNative.Allocate((uint)(productIds.Length * sizeof(a7)));
		for (int i = 0; i < productIds.Length; i++)
		{
			ids[i] = Marshal.StringToHGlobalAnsi(productIds[i]);
		}
		int num = Module1.QueryProductDescriptions((sbyte*)languageText, (sbyte**)ids, (uint)productIds.Length, descriptions);
		// Every slot is converted and freed, and every id released, whatever num is.
		for (int i = 0; i < productIds.Length; i++)
		{
			result[i] = Module1.a7Text(descriptions + i);
			Module1.a7Free(descriptions + i);
			Marshal.FreeHGlobal(ids[i]);
		}
		ClmNative.Free(ids);
		ClmNative.Free(descriptions);
		Marshal.FreeHGlobal(languageText);
		if (num < 0)
		{
			throw ClmException.CreateException(num, function);
		}
		return result;
	}
}

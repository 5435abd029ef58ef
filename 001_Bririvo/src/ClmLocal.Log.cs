/*
 * Runs a native query over a license-server log. Every filter is copied to unmanaged memory and
 * passed with its count, and every buffer is released before the status is checked. A negative
 * status then becomes a ClmException. Any other status returns the filled LicenseServerLogs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Bririvo.Licensing.Clm;

internal sealed partial class ClmLocal
{
	public unsafe LicenseServerLogs QueryLicenseServerLog(string filename, ClmQueryLicenseServerLogContent content, ClmLicenseServerLogKind[] logKinds, string[] featureNames, string[] userNames, string[] userNodes, string[] aids, string[] eids, DateTime? from, DateTime? to)
	{
		EnsureInitializedLocked();
		LicenseServerLogs logs = null;
		sbyte* file = (sbyte*)Marshal.StringToHGlobalAnsi(filename);
		int* kinds = ClmToNative.ConvertLicenseServerLogKinds(logKinds);
		sbyte** features = ClmToNative.ConvertStrings(featureNames);
		sbyte** users = ClmToNative.ConvertStrings(userNames);
		sbyte** nodes = ClmToNative.ConvertStrings(userNodes);
		sbyte** aidArray = ClmToNative.ConvertStrings(aids);
		sbyte** eidArray = ClmToNative.ConvertStrings(eids);
		// Each array goes with its length, and a null array is passed with a count of zero through
		// Count.
		int num = Module1.QueryLicenseServerLog(file, (int)content, kinds, logKinds == null ? 0 : logKinds.Length, features, Count(featureNames), users, Count(userNames), nodes, Count(userNodes), aidArray, Count(aids), eidArray, Count(eids), ClmToNative.ConvertDateTime(from), ClmToNative.ConvertDateTime(to), out logs);
		// Cleanup comes before the status check, so a failing call still releases every buffer.
		ClmNative.Free(file);
		ClmNative.Free(kinds);
		FreeStrings(features, featureNames);
		FreeStrings(users, userNames);
		FreeStrings(nodes, userNodes);
		FreeStrings(aidArray, aids);
		FreeStrings(eidArray, eids);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmQueryLicenseServerLog");
		}
		return logs;
	}

	private static int Count(string[] values)
	{
		return values == null ? 0 : values.Length;
	}

	/// <summary>
	/// Frees each element and then the pointer array. It takes values.Length as the element count,
	/// so values must be the same array that was given to ConvertStrings. It returns early when the
	/// conversion produced null.
	/// </summary>
	private static unsafe void FreeStrings(sbyte** strings, string[] values)
	{
		if (strings == null)
		{
			return;
		}
		for (int i = 0; i < values.Length; i++)
		{
			ClmNative.Free(strings[i]);
		}
		ClmNative.Free(strings);
	}

}

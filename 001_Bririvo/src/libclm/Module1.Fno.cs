using System;
using Bririvo.Licensing.Clm;

// libclm: entitlements and activation through FlexNet Operations.
internal partial class Module1
{
	private const string FnoIssue = "Entitlements and activation through FlexNet Operations (jobs L4, L5, L6, L7, L8 part, L9 part)";

	// back-office queries behind QueryA/B/C
	internal static unsafe int a(sbyte* url, sbyte* credentials, int timeout, sbyte* proxy, sbyte* query, fr.a kind, fo* records, fp* result, a7* errorText) => throw new NotImplementedException(FnoIssue);

	internal static unsafe int a(sbyte* url, sbyte* credentials, int timeout, sbyte* proxy, sbyte* query, fr.a kind, fs* store, fr.a descriptor, a7* errorText) => throw new NotImplementedException(FnoIssue);

	internal static unsafe int a(fs* store, fr.a descriptor, sbyte* text, bool append, fp* result, a7* errorText) => throw new NotImplementedException(FnoIssue);

	internal static unsafe int a(clm_win32.services.flexnet.LicenseService.fulfillmentDataType[] responseData, bool append, fp* first, fp* second) => throw new NotImplementedException(FnoIssue);

	// The heartbeat of Conf.HeartbeatVerifyActivations: called by libclm's timer on each period.
	internal static void TickVerifyActivations() => throw new NotImplementedException(FnoIssue);
}

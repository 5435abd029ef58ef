using System;
using Bririvo.Licensing.Clm;

// libclm: entitlements and activation through FlexNet Operations.
internal partial class Module1
{
	// The heartbeat of Conf.HeartbeatVerifyActivations: called by libclm's timer on each period.
	internal static void TickVerifyActivations() => throw new NotImplementedException(FnoIssue);
}

using System;
using Bririvo.Licensing.Clm;

// libclm: the system-time check against a time server.
internal partial class Module1
{
	private const string TimeIssue = "System time check through NTP (job L10)";

	// clmVerifySystemTime: 0 when the local clock is within maxDifference seconds of the server's, 1 when not, < 0 on failure.
	internal static unsafe int VerifySystemTime(sbyte* timeServer, uint maxDifference) => throw new NotImplementedException(TimeIssue);

	// The heartbeat of Conf.SystemTimeSynchronization: called by libclm's timer on each period.
	internal static void TickSystemTime() => throw new NotImplementedException(TimeIssue);
}

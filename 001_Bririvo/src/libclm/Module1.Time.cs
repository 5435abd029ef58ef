using System;
using System.Runtime.InteropServices;
using Bririvo.Licensing;
using Bririvo.Licensing.Clm;

// libclm: the system-time check against a time server.
internal partial class Module1
{
	// clmVerifySystemTime: 0 when the local clock is within maxDifference seconds of the server's, 1 when not, < 0 on failure.
	// It asks the server (SNTP) and changes no clock; a difference or failure goes to the diagnostic log, a failure's text to the caller.
	internal static unsafe int VerifySystemTime(sbyte* timeServer, uint maxDifference)
	{
		a7 error = default(a7);
		int result = new NtpClient(PtrToString(timeServer)).Synchronize(maxDifference, &error);
		if (result != 0)
		{
			Trace(string.Format("clmVerifySystemTime {0}: 0x{1:X8} {2}", PtrToString(timeServer), result, a7Text(&error)), result < 0 ? Common.DiagnosticLogType.Error : Common.DiagnosticLogType.Warning);
		}
		if (result < 0)
		{
			Fail(result, a7Text(&error));
		}
		a7Free(&error);
		return result;
	}

	// The heartbeat of Conf.SystemTimeSynchronization: called by libclm's timer on each period.
	// Signals SystemTimeVerified when the clock is within MaxDifference of the TimeServer's time.
	internal static unsafe void TickSystemTime()
	{
		Conf conf = CurrentConf();
		ConfSystemTimeSynchronization sync = conf != null ? conf.SystemTimeSynchronization : null;
		if (sync == null || string.IsNullOrEmpty(sync.TimeServer))
		{
			return;
		}
		IntPtr server = Marshal.StringToHGlobalAnsi(sync.TimeServer);
		int result = VerifySystemTime((sbyte*)server, sync.MaxDifference);
		Marshal.FreeHGlobal(server);
		if (result == 0)
		{
			RaiseSignal(ClmSignalKind.SystemTimeVerified);
		}
	}
}

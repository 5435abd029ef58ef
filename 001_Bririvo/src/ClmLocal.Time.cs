/*
 * Checks the local clock against a time server through the native layer. The server name is copied
 * to ANSI for the call and freed before a negative status is turned into an exception.
 */
using System;
using System.Runtime.InteropServices;
using Bririvo.Licensing.Clm;

internal sealed partial class ClmLocal
{
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool VerifySystemTime(string timeServer, uint maxDifference)
	{
		EnsureInitializedLocked();
		IntPtr ptr = Marshal.StringToHGlobalAnsi(timeServer);
		int num = Module1.VerifySystemTime((sbyte*)ptr.ToPointer(), maxDifference);
		Marshal.FreeHGlobal(ptr);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmVerifySystemTime");
		}
		// A positive status returns false rather than throwing.
		return num == 0;
	}
}

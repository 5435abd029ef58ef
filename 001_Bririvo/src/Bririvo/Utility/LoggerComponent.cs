/*
 * Hands a diagnostic message and up to two optional parameters to the native
 * Bririvo.Licensing.Common.DiagnosticLog, copying each string into unmanaged ANSI memory for the
 * call and freeing the copies afterwards; true means the native call returned 0.
 */
using System;
using System.Runtime.InteropServices;

namespace Bririvo.Utility
{
    public sealed class LoggerComponent
    {
        public enum LogType
        {
            DiagnosticInfo = 0,
            DiagnosticWarning = 1,
            DiagnosticError = 2
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static public unsafe bool DiagnosticLog(string message, LogType logType, string param1, string param2)
        {
            IntPtr nativeMessage;
            IntPtr nativeParam1 = IntPtr.Zero;
            IntPtr nativeParam2 = IntPtr.Zero;


            // A null message returns false before anything is allocated; null parameters stay
            // IntPtr.Zero, reach the native side as null pointers, and FreeHGlobal does nothing
            // for them.
            if (message == null)
                return false;

            if (param1 != null)
            {
                nativeParam1 = Marshal.StringToHGlobalAnsi(param1);
            }

            if (param2 != null)
            {
                nativeParam2 = Marshal.StringToHGlobalAnsi(param2);
            }

            nativeMessage = Marshal.StringToHGlobalAnsi(message);


            try
            {
                if (Bririvo.Licensing.Common.DiagnosticLog((sbyte*)nativeMessage.ToPointer(), (Bririvo.Licensing.Common.DiagnosticLogType)logType, (sbyte*)nativeParam1.ToPointer(), (sbyte*)nativeParam2.ToPointer()) == 0)
                    return true;
            }
            finally
            {
                // Freeing in finally releases the copies even when the native call throws.
                Marshal.FreeHGlobal(nativeMessage);
                Marshal.FreeHGlobal(nativeParam1);
                Marshal.FreeHGlobal(nativeParam2);
            }

            return false;
        }
    }
}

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
            IntPtr ptrNative;
            IntPtr ptrNativeParam1 = IntPtr.Zero;
            IntPtr ptrNativeParam2 = IntPtr.Zero;


            if (message == null)
                return false;

            if (param1 != null)
            {
                ptrNativeParam1 = Marshal.StringToHGlobalAnsi(param1);
            }

            if (param2 != null)
            {
                ptrNativeParam2 = Marshal.StringToHGlobalAnsi(param2);
            }

            ptrNative = Marshal.StringToHGlobalAnsi(message);


            try
            {
                if (Bririvo.Licensing.Common.DiagnosticLog((sbyte*)ptrNative.ToPointer(), (Bririvo.Licensing.Common.DiagnosticLogType)logType, (sbyte*)ptrNativeParam1.ToPointer(), (sbyte*)ptrNativeParam2.ToPointer()) == 0)
                    return true;
            }
            finally
            {
                Marshal.FreeHGlobal(ptrNative);
                Marshal.FreeHGlobal(ptrNativeParam1);
                Marshal.FreeHGlobal(ptrNativeParam2);
            }

            return false;
        }
    }
}

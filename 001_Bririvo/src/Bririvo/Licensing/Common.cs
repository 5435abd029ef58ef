using System;

namespace Bririvo.Licensing
{
	// The common helpers of the native licensing layer (libclm).
	public static class Common
	{
		public enum DiagnosticLogType
		{
			Info = 0,
			Warning = 1,
			Error = 2
		}

		public static int LicRoamingMinPort => throw new NotImplementedException("Local CLM: libclm core and the FlexNet Publisher stand-in (jobs L1, L2, L3, L9 part, L12 part, L16)");

		public static int LicRoamingMaxPort => throw new NotImplementedException("Local CLM: libclm core and the FlexNet Publisher stand-in (jobs L1, L2, L3, L9 part, L12 part, L16)");

		public static unsafe int DiagnosticLog(sbyte* message, DiagnosticLogType type, sbyte* param1, sbyte* param2) => throw new NotImplementedException("Local CLM: libclm core and the FlexNet Publisher stand-in (jobs L1, L2, L3, L9 part, L12 part, L16)");
	}
}

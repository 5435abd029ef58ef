using System;
using System.Globalization;
using System.IO;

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

		private static readonly object logLock = new object();

		// The ports a local licence server officially uses (the range the licensing engine's servers default to).
		public static int LicRoamingMinPort => 27000;

		public static int LicRoamingMaxPort => 27009;

		// The folder of the diagnostic log: Conf.LoggingPath of the running libclm; no folder, no log.
		internal static string LoggingPath { get; set; }

		// Writes one line to clm.log under LoggingPath; 0 when it was written.
		public static unsafe int DiagnosticLog(sbyte* message, DiagnosticLogType type, sbyte* param1, sbyte* param2)
		{
			string folder = LoggingPath;
			if (message == null || string.IsNullOrEmpty(folder))
			{
				return 1;
			}
			string line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss} {1} {2}", DateTime.Now, type, new string(message));
			if (param1 != null)
			{
				line += " " + new string(param1);
			}
			if (param2 != null)
			{
				line += " " + new string(param2);
			}
			try
			{
				lock (logLock)
				{
					Directory.CreateDirectory(folder);
					File.AppendAllText(Path.Combine(folder, "clm.log"), line + Environment.NewLine);
				}
				return 0;
			}
			catch (IOException)
			{
				return 2;
			}
			catch (UnauthorizedAccessException)
			{
				return 2;
			}
		}
	}
}

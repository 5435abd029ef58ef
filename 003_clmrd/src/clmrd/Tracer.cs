/*
 * Process-wide tracing. A single Tracer lets four kinds of message through according to flags set
 * from command-line switches, and sends each message that passes, with an optional timestamp, to a
 * writer delegate that can be replaced. It starts by writing to the console, and Main swaps in the
 * event log writer when the process runs as a service. Writes are serialized by locking the
 * instance.
 */
using System;
using System.Diagnostics;

internal sealed class Tracer
{
	private static Tracer instance = new Tracer();
	private bool showTimestamp;
	private bool traceInfo;
	private bool traceWarnings;
	private bool traceErrors;
	private bool traceCalls;
	private clmrd.TracerWriteLine writeLine;

	internal static Tracer Instance
	{
		get { return instance; }
	}

	internal bool ShowTimestamp
	{
		get { return showTimestamp; }
		set { showTimestamp = value; }
	}


	internal clmrd.TracerWriteLine TracerWriteLine
	{
		set { writeLine = value; }
		get { return writeLine; }
	}


	/// <summary>
	/// Each argument is checked on its own. Its first character is dropped as the switch prefix,
	/// and only arguments starting with -logging: or l: (case-insensitive) go on. Within them each
	/// category is matched case-sensitively: a leading minus turns it off, the bare word turns it
	/// on, and leaving it out keeps the current setting. For /l:info,-warn, info turns on and
	/// warnings turn off. The minus form is tested first because it also contains the bare word.
	/// </summary>
	internal void ParseLogOptions(
	  String options
	)
	{
		if (!String.IsNullOrEmpty(options))
		{
			// remove switch prefix
			options = options.Substring(1);
			if (options.StartsWith("-logging:", StringComparison.OrdinalIgnoreCase) ||
				options.StartsWith("l:", StringComparison.OrdinalIgnoreCase))
			{
				if (options.Contains("-info"))
					traceInfo = false;
				else
					if (options.Contains("info"))
						traceInfo = true;

				if (options.Contains("-warn"))
					traceWarnings = false;
				else
					if (options.Contains("warn"))
						traceWarnings = true;

				if (options.Contains("-error"))
					traceErrors = false;
				else
					if (options.Contains("error"))
						traceErrors = true;

				if (options.Contains("-calls"))
					traceCalls = false;
				else
					if (options.Contains("calls"))
						traceCalls = true;
			}
		}
	}

	private Tracer(
	)
	{
		showTimestamp = true;
		traceInfo = false;
		traceWarnings = true;
		traceErrors = true;
		traceCalls = false;
		TracerWriteLine= new clmrd.TracerWriteLine(WriteToConsole);
	}

	private String TimestampPrefix
	{
		get
		{
			String rv;
			if (showTimestamp == true)
			{
				DateTime dt = DateTime.Now;
				// Uses the current culture's short date and long time formats.
				rv = "[" + dt.ToShortDateString() + " " + dt.ToLongTimeString() + "] ";
			}
			else
			{
				rv = "";
			}
			return rv;
		}
	}

	/// <summary>
	/// Ignores entryType; only the event log writer uses it.
	/// </summary>
	private static void WriteToConsole(EventLogEntryType entryType, String message)
	{
		System.Console.WriteLine(message);
	}

	internal void Info(String message)
	{
		if (traceInfo)
			Write(EventLogEntryType.Information, message);
	}

	internal void Error(String message)
	{
		if (traceErrors)
			Write(EventLogEntryType.Error, message);
	}

	internal void Warning(String message)
	{
		if (traceWarnings)
			Write(EventLogEntryType.Warning, message);
	}

	/// <summary>
	/// Call messages use the Information entry type but are gated by their own traceCalls flag.
	/// </summary>
	internal void Call(String message)
	{
		if (traceCalls)
			Write(EventLogEntryType.Information, message);
	}

	private void Write(EventLogEntryType entryType, String message)
	{
		using (new MonitorLock(this))
		{
			writeLine(entryType, TimestampPrefix + message);
		}
	}
}

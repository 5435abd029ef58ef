using System;
using System.Xml.Serialization;
using Bririvo.Licensing.Clm;

internal sealed partial class WorkerService
{
	private const string StartIssue = "Start clmrd: console, service, install, options, and the WSE 3.0 replacement (jobs D1, D2, D4)";

	private static int Main(string[] args) => throw new NotImplementedException(StartIssue);

	private void InitializeComponent() => throw new NotImplementedException(StartIssue);

	private void WorkerMain() => throw new NotImplementedException(StartIssue);
}

// Hidden strings of MonitorLock.LockStatus: placeholders that name only their keys.
internal static class f
{
	internal static readonly string ael = "ael";

	internal static readonly string b = "b";
}

using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;
using Bririvo.Licensing.Clm;
using Microsoft.Web.Services3.Addressing;
using Microsoft.Web.Services3.Messaging;
using clmrd;

internal sealed partial class WorkerService
{
	// How often the worker looks for client sessions idle past their MaxInactiveTime.
	private const int ExpiryInterval = 1000;

	private static int Main(string[] args)
	{
		if (args.Length > 0 && IsInstallSwitch(args[0]))
		{
			return Module1.RunInstallUtil();
		}
		foreach (String argument in args)
		{
			Tracer.Instance.ParseLogOptions(argument);
			Options.Current.ApplyArgument(argument);
		}
		if (IsServiceHost)
		{
			Tracer.Instance.TracerWriteLine = new TracerWriteLine(WriteToEventLog);
			ServiceBase.Run(Instance);
		}
		else
		{
			RunInConsole();
		}
		return Instance.ExitCode;
	}

	// --install or -i: the rest of the command line goes to InstallUtil (/u uninstalls).
	private static bool IsInstallSwitch(String argument)
	{
		if (String.IsNullOrEmpty(argument))
		{
			return false;
		}
		argument = argument.Substring(1);
		return argument.Equals("-install", StringComparison.OrdinalIgnoreCase) || argument.Equals("i", StringComparison.OrdinalIgnoreCase);
	}

	// Windows starts a service in a non-interactive session. Mono reports every process as
	// non-interactive; there a service runs inside its host, mono-service.
	private static bool IsServiceHost
	{
		get
		{
			if (Type.GetType("Mono.Runtime") == null)
			{
				return !Environment.UserInteractive;
			}
			return Path.GetFileName(Environment.GetCommandLineArgs()[0]).Equals("mono-service.exe", StringComparison.OrdinalIgnoreCase);
		}
	}

	// Runs until Enter, Ctrl+C or the end of the worker.
	private static void RunInConsole()
	{
		ManualResetEvent quit = new ManualResetEvent(false);
		Console.CancelKeyPress += (sender, e) => { e.Cancel = true; quit.Set(); };
		Thread input = new Thread(() => { if (Console.ReadLine() != null) quit.Set(); });
		input.IsBackground = true;
		input.Start();
		Console.WriteLine("{0} {1}: press Enter to stop.", DefaultServiceName, VersionString);
		Instance.Start();
		while (!quit.WaitOne(250) && !Instance.WaitForWorker(0))
		{
		}
		Instance.Stop();
		Instance.WaitForWorker(Timeout.Infinite);
	}

	private static void WriteToEventLog(EventLogEntryType entryType, String message)
	{
		Instance.EventLog.WriteEntry(message, entryType);
	}

	protected override void OnStart(string[] args)
	{
		Start();
	}

	protected override void OnStop()
	{
		StopWorker();
	}

	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		ServiceName = DefaultServiceName;
		CanStop = true;
	}

	// Serves the local CLM to remote clients until stopEvent is set.
	private void WorkerMain()
	{
		try
		{
			Options options = Options.Current;
			Tracer.Instance.Info(String.Format("{0} {1} starting", ServiceName, VersionString));
			ClmFactory factory = new ClmFactory();
			factory.InitializeLocal(options.Configuration, false);
			Service.Initialize(factory);
			try
			{
				String host = options.Loopback ? "127.0.0.1" :
					(String.IsNullOrEmpty(options.UrlServiceHostName) ? Environment.MachineName : options.UrlServiceHostName);
				Uri address = new Uri("soap.tcp://" + host + ":" + options.UrlServicePort + options.UrlServicePath);
				SoapReceivers.Add(new EndpointReference(address), typeof(Service));
				Tracer.Instance.Info("listening at " + address);
				while (!stopEvent.WaitOne(ExpiryInterval))
				{
					Service.ExpireSessions(DateTime.Now);
				}
				Tracer.Instance.Info("stopping");
			}
			finally
			{
				Service.Shutdown();
			}
			Tracer.Instance.Info("stopped");
		}
		catch (Exception e)
		{
			ExitCode = unchecked((int)serviceExitCode);
			Tracer.Instance.Error(e.ToString());
			if (IsServiceHost)
			{
				EndService();
			}
		}
	}

	// Ends the service whose worker failed, with its ExitCode: mono-service stops a service on SIGTERM (sent until
	// OnStop sets stopEvent, as a signal before mono-service's handler is in place is lost), the service control
	// manager on ServiceBase.Stop (from another thread: OnStop waits for the worker).
	private void EndService()
	{
		if (Type.GetType("Mono.Runtime") != null)
		{
			do
			{
				kill(Process.GetCurrentProcess().Id, SIGTERM);
			}
			while (!stopEvent.WaitOne(1000));
		}
		else
		{
			ThreadPool.QueueUserWorkItem(service => ((ServiceBase)service).Stop(), this);
		}
	}

	private const int SIGTERM = 15;

	[DllImport("libc")]
	private static extern int kill(int pid, int signal);
}

// Hidden strings of MonitorLock.LockStatus: placeholders that name only their keys.
internal static class f
{
	internal static readonly string ael = "ael";

	internal static readonly string b = "b";
}

/*
 * The Windows service object: a single instance that runs the CLM server on one worker thread and
 * stops it through the shared stopEvent. Start and OnStart start WorkerMain on that thread. Stop,
 * OnStop and the console loop end it through StopWorker, which sets the event, waits up to ten
 * seconds, aborts the thread if it is still running and then resets the event so a later start
 * waits again. The name and version strings feed ServiceName and the console banner.
 */
using System;

internal sealed partial class WorkerService : System.ServiceProcess.ServiceBase
{
	private static WorkerService instance = new WorkerService();
	private System.ComponentModel.Container components;
	private static System.Threading.ManualResetEvent stopEvent = new System.Threading.ManualResetEvent(false);
	private System.Threading.Thread workerThread;
	private static UInt32 serviceExitCode = 0x80000041u;

	internal static WorkerService Instance
	{
		get
		{
			return instance;
		}
	}

	/// <summary>
	/// Built from the assembly name, plus svr when ServerTrustedStorageMode returns 0, then -x64 or
	/// -x86. For example, assembly clmrd in a 64-bit process with mode 0 gives clmrdsvr-x64.
	/// </summary>
	internal static String DefaultServiceName
	{
		get
		{
			String result;
			result = null;
			result = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
			if (Module1.ServerTrustedStorageMode() == 0)
			{
				result = result + "svr";
			}
			result = result + "-";
			if (System.Environment.Is64BitProcess)
			{
				result = result + "x64";
			}
			else
			{
				result = result + "x86";
			}
			return result;
		}
	}

	internal static String VersionString
	{
		get
		{
			System.Reflection.AssemblyName assemblyName = null;
			assemblyName = System.Reflection.Assembly.GetExecutingAssembly().GetName();
			String result = String.Format("{0}.{1}", assemblyName.Version.Major, assemblyName.Version.Minor);
			return result;
		}
	}

	internal void Start(
	)
	{
		StartWorker();
	}

	/// <summary>
	/// Returns true when no worker is alive. A timeout of 0 only polls, and Timeout.Infinite blocks
	/// until the worker ends.
	/// </summary>
	internal bool WaitForWorker(
		 Int32 timeout
	 )
	 {
		 bool rv = true;
		 if (workerThread != null && true == workerThread.IsAlive)
		 {
			 rv = workerThread.Join(timeout);
		 }
		 return rv;
	 }

	 /// <summary>
	 /// Hides ServiceBase.Stop, so calls through a WorkerService reference only stop the worker.
	 /// EndService casts to ServiceBase to reach the base Stop.
	 /// </summary>
	 internal new void Stop(
	 )
	 {
		 StopWorker();
	 }

	 private WorkerService(
	 )
	 {
		 Boolean constructed = false;
		 try
		 {
			 workerThread = null;
			 InitializeComponent();
			 constructed = true;
		 }
		 finally
		 {
			 if (!constructed)
			 {
				 base.Dispose(true);
			 }
		 }
	 }

	 private void DisposeComponents(
	 )
	 {
		 if (components != null)
		 {
			 if (components as IDisposable != null)
			 {
				 (components as IDisposable).Dispose();
			 }
		 }
	 }

	 private void StartWorker(
	 )
	 {
		 // A running worker is left in place, so repeated Start calls don't start a second thread.
		 if (workerThread == null ||
			 ((workerThread.ThreadState & (System.Threading.ThreadState.Unstarted | System.Threading.ThreadState.Stopped)) != 0))
		 {
			 workerThread = new System.Threading.Thread(WorkerMain);
			 workerThread.Start();
		 }
	 }

	 private void StopWorker(
	 )
	 {
		 if (workerThread != null && true == workerThread.IsAlive)
		 {
			 stopEvent.Set();
			 if (!workerThread.Join(10000))
			 {
				 workerThread.Abort();
			 }
			 stopEvent.Reset();
			 workerThread = null;
		 }
	 }
	 private unsafe ServiceHandleStruct* ServiceHandlePointer
	 {
		get
		{
			ServiceHandleStruct* pHandle;
			IntPtr handle;
			handle = ServiceHandle;
			pHandle = ((ServiceHandleStruct*)handle.ToPointer());
			return pHandle;
		}
	 }

	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	protected sealed override void Dispose(
		System.Boolean disposing
	)
	{
		// The components are disposed first, and the finally block makes sure base.Dispose runs
		// even if that throws.
		if (disposing)
		{
			try
			{
				DisposeComponents();
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		else
		{
			base.Dispose(disposing);
		}
	}
}

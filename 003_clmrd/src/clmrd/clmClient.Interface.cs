using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Messaging;
using Bririvo.Licensing.Clm;

namespace clmrd
{
	[WebService(Namespace="urn:com.bririvo:clm/clmrd", Name="clmrdService")]
	[WebServiceBinding(ConformsTo=WsiProfiles.BasicProfile1_1)]
	[SoapActor("*")]
	public sealed partial class Service 
		:WebService, IClm
	{
		private static ClmFactory clmFactory = null;
		private static ClientSessionRegistry sessions = new ClientSessionRegistry();
		private static ClientSession session = null;
		private IClmLocal X;
		private ClientIdentifier clientId;
		private static EventHandler<SignalEventArgs> signalHandler = new EventHandler<SignalEventArgs>(OnClmSignal);

		internal static IClmLocal Clm
		{
			get
			{
				return clmFactory.Clm as IClmLocal;
			}
		}

		internal  static void Shutdown( ) 
		{
			if (clmFactory == null)
			{
				throw new System.InvalidOperationException("service has not been initialized");
			}
			SoapReceivers.Clear();
			(clmFactory.Clm as IClmLocal).Signal -= signalHandler;
			clmFactory.Uninitialize();
			if (clmFactory as IDisposable != null)
			{
				(clmFactory as IDisposable).Dispose();
			}
			clmFactory = null;
		}

		public ClientIdentifier ClientID
		{
			get
			{
				return clientId;
			}
			set
			{
				clientId = value;
			}
		}

		public Service(
		)
		{
			Boolean bDispose = false;
			try
			{
				X = clmFactory.Clm as IClmLocal;
				if (X != null)
				{
					bDispose = true;
				}
				else
				{
					throw new System.InvalidOperationException(((String)Module1.d(303)));
				}
			}
			finally
			{
				if (!bDispose)
				{
					Dispose(true);
				}
			}
		}

		public event System.EventHandler<SignalEventArgs> Signal
		{
			add
			{
				throw new InvalidOperationException();
			}
			remove
			{
				throw new InvalidOperationException();
			}
		}

		public IClmHandle CreateFeature(String name, String version)
		{
			IClmHandle rv = X.CreateFeature(name, version);
			return rv;
		}

		public bool IsFeaturePending(IClmHandle feature, ref int quantity)
		{
			bool rv = (X as IClm).IsFeaturePending(feature, ref quantity);
			return rv;
		}

		public bool IsFeaturePending(IClmHandle feature)
		{
			bool rv = (X as IClm).IsFeaturePending(feature);
			return rv;
		}

		public void FreeFeature(IClmHandle feature)
		{
			X.FreeFeature(feature);
		}

		public FeatureInfos QueryFeatureInfo(IClmHandle feature, bool distinctFeatureVersions)
		{
			FeatureInfos rv = X.QueryFeatureInfo(feature, distinctFeatureVersions);
			return rv;
		}

		public FeatureInfos QueryFeatureInfoWithoutUsers(IClmHandle feature, bool distinctFeatureVersions)
		{
			FeatureInfos rv = X.QueryFeatureInfoWithoutUsers(feature, distinctFeatureVersions);
			return rv;
		}

		public bool Checkout(IClmHandle job, IClmHandle feature, int quantity, String checkOutId, ClmCheckoutDup checkOutDuplication, ref IClmHandle pendingFeature)
		{
			bool rv = (X as IClm).Checkout(job, feature, quantity, checkOutId, checkOutDuplication, ref pendingFeature);
			return rv;
		}

		public bool PeekCheckout(IClmHandle feature, int quantity)
		{
			bool rv = X.PeekCheckout(feature, quantity);
			return rv;
		}

		public String QueryProperty(IClmHandle pendingFeature, String prop)
		{
			String rv = X.QueryProperty(pendingFeature, prop);
			return rv;
		}

		public bool IsNodeLocked(IClmHandle pendingFeature)
		{
			bool rv = X.IsNodeLocked(pendingFeature);
			return rv;
		}

		public bool IsFloat(IClmHandle pendingFeature)
		{
			bool rv = X.IsFloat(pendingFeature);
			return rv;
		}

		public void Checkin(IClmHandle pendingFeature, bool force)
		{
			(X as IClm).Checkin(pendingFeature, force);
		}

		public void Checkin(IClmHandle pendingFeature)
		{
			(X as IClm).Checkin(pendingFeature, false);
		}

        public Entitlements BorrowFeatures(IClmHandle[] features, String localLicenseServerHosts, DateTime? expirationDate)
        {
            Entitlements rv = X.BorrowFeatures(features, localLicenseServerHosts, expirationDate);
            return rv;
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Byte[] PrepareOfflineActivationPacked(String entitlementId)
		{
			Byte[] rv = Pack(PrepareOfflineActivation(entitlementId));
			return rv;
		}

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Byte[] CreateOfflineActivationRequestPacked(String entitlementId, ClmReason reason, Byte[] offlineContent)
        {
            Byte[] rv = Pack(CreateOfflineActivationRequest(entitlementId, reason, offlineContent));
            return rv;
        }

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Byte[] CreateOfflineReturnActivatedRequestPacked(String entitlementId, ClmReason reason, Byte[] offlineContent)
        {
            Byte[] rv = Pack(CreateOfflineReturnActivatedRequest(entitlementId, reason, offlineContent));
            return rv;
        }

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Byte[] QueryOfflineActivationResponsePacked(Byte[] offlineContent)
		{
			Byte[] rv = Pack(QueryOfflineActivationResponse(offlineContent));
			return rv;
		}

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod(EnableSession=false)]
		public Byte[] ProcessOfflineActivationResponsePacked(ref Byte[] offlineContent)
        {
            Byte[] rv = Pack(ProcessOfflineActivationResponse(ref offlineContent));
            return rv;
        }

		public StringDictionary QueryProductDescriptions(String language, System.Collections.Generic.IEnumerable<string> productIds)
		{
			StringDictionary rv = X.QueryProductDescriptions(language, productIds);
			return rv;
		}

		public LicenseServerLogs QueryLicenseServerLog(String filename, ClmQueryLicenseServerLogContent content, ClmLicenseServerLogKind[] logKinds, String[] featureNames, String[] userNames, String[] userNodes, String[] aids, String[] eids, DateTime? from, DateTime? to)
        {
            LicenseServerLogs rv = X.QueryLicenseServerLog(filename, content, logKinds, featureNames, userNames, userNodes, aids, eids, from, to);
            return rv;
        }

		private void ValidateClientId(
		)
		{
			if (ClientID == null)
			{
				throw new InvalidOperationException(((String)Module1.d(306)));
			}
			else
			{
				if (ClientID.Id == null)
				{
					throw new InvalidOperationException(((String)Module1.d(307)));
				}
				else
				{
					if (ClientID.SecurityToken == 0)
					{
						throw new System.InvalidOperationException(((String)Module1.d(307)));
					}
				}
			}
		}

		private void ResetClientId(
		)
		{
			ClientID = null;
		}

		private static bool IsUnexpected(ClmException exception)
        {
            if (exception == null)
            {
                throw new ArgumentNullException("exception");
            }
            if ((exception.GetType() == typeof(ClmLicenseServerNotFoundException)) || 
				(exception.GetType() == typeof(ClmActivationIdNotFoundException)) || 
				(exception.GetType() == typeof(ClmFulfillmentNotFoundException)) || 
				(exception.GetType() == typeof(ClmActivatableNotFoundException)) || 
				(exception.GetType() == typeof(ClmMaximumNumberOfUsersReachedException)) || 
				(exception.GetType() == typeof(ClmNoSuchFeatureExistsException)) || 
				(exception.GetType() == typeof(ClmStartDateForFeatureNotReachedException)) ||
				(exception.GetType() == typeof(ClmOldFeatureVersionException)) || 
				(exception.GetType() == typeof(ClmExpired)) || 
				(exception.GetType() == typeof(ClmInvalidEntitlementId)) ||
                (exception.GetType() == typeof(ClmEntitlementIdNotRegistered)))
            {
                return false;
            }
            return true;
        }

		private static Byte[] Pack(
			object o
		)
		{
			Byte[] result;
			XmlSerializer xmlSerializer = default(XmlSerializer);
			System.IO.MemoryStream memoryStream = default(System.IO.MemoryStream);
			System.IO.Compression.GZipStream gzipStream = default(System.IO.Compression.GZipStream);
			if (o == null)
			{
				result = null;
			}
			else
			{
				xmlSerializer = new XmlSerializer(o.GetType());
				memoryStream = new System.IO.MemoryStream(2048);
				gzipStream = new System.IO.Compression.GZipStream(memoryStream, System.IO.Compression.CompressionMode.Compress);
				try
				{
					xmlSerializer.Serialize(gzipStream, o);
					gzipStream.Close();
					gzipStream = null;
					result = memoryStream.ToArray();
				}
				finally
				{
					if (gzipStream != null)
					{
						gzipStream.Close();
					}
					if (memoryStream != null)
					{
						memoryStream.Close();
					}
				}
			}
			return result;
		}
	}
}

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
				rv = "[" + dt.ToShortDateString() + " " + dt.ToLongTimeString() + "] ";
			}
			else
			{
				rv = "";
			}
			return rv;
		}
	}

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

	internal static String DefaultServiceName
	{
		get
		{
			String result;
			bool tempVar = true;
			result = null;
			result = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
			if (Module1.o() == 0)
			{
				result = result + "svr";
			}
			result = result + "-";
			if (System.Environment.Is64BitProcess == tempVar)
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

	 internal new void Stop(
	 )
	 {
		 StopWorker();
	 }

	 private WorkerService(
	 )
	 {
		 Boolean bDispose = false;
		 try
		 {
			 workerThread = null;
			 InitializeComponent();
			 bDispose = true;
		 }
		 finally
		 {
			 if (!bDispose)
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
			IntPtr temporary0;
			temporary0 = ServiceHandle;
			pHandle = ((ServiceHandleStruct*)temporary0.ToPointer());
			return pHandle;
		}
	 }

	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	protected sealed override void Dispose(
		System.Boolean disposing
	)
	{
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

namespace CLM.CustomizationManager
{
	public class ClmCustomerDetect
	: System.IDisposable
	{
		public enum CLM_CUSTOMER_MODE: int
		{
			CLM_CUSTOMER_MODE_ALRINOR = 0,
			CLM_CUSTOMER_MODE_HEXAGON_METROLOGY = 1,
			CLM_CUSTOMER_MODE_ZALNOLIX = 2
		}

		private CLM_CUSTOMER_MODE m_mode;

		public ClmCustomerDetect()
		{
			m_mode = (CLM_CUSTOMER_MODE)Module1.bx();
		}

		private void EnsureCleanup()
		{
		}

		public bool IsDefault()
        {
            bool rv = IsAlrinor();
            return rv;
        }

		public bool IsAlrinor()
		{
			return ((m_mode != CLM_CUSTOMER_MODE.CLM_CUSTOMER_MODE_HEXAGON_METROLOGY)
				&& (m_mode != CLM_CUSTOMER_MODE.CLM_CUSTOMER_MODE_ZALNOLIX));
		}

		public bool IsHexagon()
		{
			return (m_mode == CLM_CUSTOMER_MODE.CLM_CUSTOMER_MODE_HEXAGON_METROLOGY);
		}

		public bool IsZalnoLix()
		{
			return (m_mode == CLM_CUSTOMER_MODE.CLM_CUSTOMER_MODE_ZALNOLIX);
		}

		public unsafe string GetCompanyFolder()
		{
			string rv = new String(Module1.bw());
			return rv;
		}

		public unsafe string GetCompanyName()
		{
			string rv = new String(Module1.bv());
			return rv;
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

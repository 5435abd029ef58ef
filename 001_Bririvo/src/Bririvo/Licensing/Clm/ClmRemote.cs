using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Security.Policy;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Configuration;
using Microsoft.Web.Services3.Design;
using Microsoft.Web.Services3.Security;
using Microsoft.Web.Services3.Security.Configuration;
using Microsoft.Web.Services3.Security.X509;

namespace Bririvo.Licensing.Clm
{
	[WebServiceBinding(Namespace = "urn:com.bririvo:clm/clmrd")]
	public sealed partial class ClmRemote : WebServicesClientProtocol, IClmRemote
	{
		private bool pooled;
		private bool isInitialized;
		private bool isConnected;
		private bool isClosed;
		private int[] remoteVersion;
		private Thread invokingThread;
		private ManualResetEvent stopEvent;
		private Thread signalThread;

		private static string ResolveHostAddress(Uri uri)
		{
			try
			{
				return IPAddress.Parse(uri.DnsSafeHost).ToString();
			}
			catch (System.FormatException)
			{
				IPHostEntry hostEntry = null;
				try
				{
					hostEntry = Dns.GetHostEntry(string.Equals(uri.DnsSafeHost, "localhost", StringComparison.OrdinalIgnoreCase) ? "" : uri.DnsSafeHost);
				}
				catch (SocketException e)
				{
					ClmException newException = new Bririvo.Licensing.Clm.ClmRemoteCommunicationException(e);
					if (newException != null)
						throw newException;
					throw;
				}
				if (hostEntry == null || hostEntry.AddressList == null)
					throw new System.InvalidOperationException("undefined IP address");
				string hostName = null;
				foreach (IPAddress address in hostEntry.AddressList)
				{
					hostName = address.ToString();
					if (address.AddressFamily == AddressFamily.InterNetwork)
						break;
					hostName = null;
				}
				if (hostName == null)
					throw new System.InvalidOperationException("undefined IP address");
				return hostName;
			}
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
		private ClientIdentifier clientId = null;

		public ClmRemote(bool isPooled)
		{
			bool constructed = false;
			try
			{
				pooled = isPooled;
				this.ClientID = new ClientIdentifier();
				stopEvent = new ManualResetEvent(false);

				try
				{
					TimeSpan ts = TimeSpan.FromHours(24.0);
					int lifetimeValueInSeconds = (int)ts.TotalSeconds;
					SecurityConfiguration cfg = WebServicesConfiguration.SecurityConfiguration;
					Type[] propArgs = new Type[] {typeof(string)};
					System.Reflection.PropertyInfo item = typeof(System.Configuration.ConfigurationElement).GetProperty("Item", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(object), propArgs, null);
					object altt = item.GetGetMethod(true).Invoke(cfg, new object[] {"timeToleranceInSeconds"});
					item.GetSetMethod(true).Invoke(altt, new object[] {"value", lifetimeValueInSeconds});
					object attt = item.GetGetMethod(true).Invoke(cfg, new object[] {"defaultTtlInSeconds"});
					item.GetSetMethod(true).Invoke(attt, new object[] {"value", lifetimeValueInSeconds});
				}
				catch
				{
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
					Dispose(true);
			}
		}

		public bool IsPooled
		{
			get
			{
				return pooled;
			}
		}

		public event EventHandler<SignalEventArgs> Signal
		{
			add
			{
				signal += value;
			}
			remove
			{
				signal -= value;
			}
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public Conf QueryConf()
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("QueryConf", new object[] {}, 18000);
			return ((Conf)(results[0]));
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public void UpdateConf(Conf conf, bool skipSupportFeatureVerificaton)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("UpdateConf", new object[] {conf, skipSupportFeatureVerificaton}, 18000);
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public ConfJob QueryJobConf()
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("QueryJobConf", new object[] {}, 18000);
			return ((ConfJob)(results[0]));
		}

		public IClmHandle CreateFeature(string name, string version)
		{
			return IClmHandle.FromRawValue(CreateFeatureInt64(name, version));
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public long CreateFeatureInt64(string name, string version)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("CreateFeatureInt64", new object[] {name, version}, 18000);
			return ((long)(results[0]));
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public bool IsFeaturePending(long feature, ref int quantity)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("IsFeaturePending", new object[] {feature}, 18000);
			quantity = ((int)(results[1]));
			return ((bool)(results[0]));
		}

		public bool IsFeaturePending(IClmHandle feature, ref int quantity)
		{
			long localFeature = feature != null ? feature.RawValue : 0;

			return IsFeaturePending(localFeature, ref quantity);
		}

		public bool IsFeaturePending(IClmHandle feature)
		{
			int quantity = 0;
			return IsFeaturePending(feature, ref quantity);
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public void FreeFeature(long feature)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("FreeFeature", new object[] {feature}, 18000);
		}

		public void FreeFeature(IClmHandle feature)
		{
			long localFeature = feature != null ? feature.RawValue : 0;

			FreeFeature(localFeature);
			ClmHandle.e(feature);
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public Bririvo.Licensing.Clm.FeatureInfos QueryFeatureInfo(long feature, bool distinctFeatureVersions)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("QueryFeatureInfo", new object[] {feature, distinctFeatureVersions}, 99999);
			return ((Bririvo.Licensing.Clm.FeatureInfos)(results[0]));
		}

		public Bririvo.Licensing.Clm.FeatureInfos QueryFeatureInfo(IClmHandle feature, bool distinctFeatureVersions)
		{
			long localFeature = feature != null ? feature.RawValue : 0;

			return QueryFeatureInfo(localFeature, distinctFeatureVersions);
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public Bririvo.Licensing.Clm.FeatureInfos QueryFeatureInfoWithoutUsers(long feature, bool distinctFeatureVersions)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("QueryFeatureInfoWithoutUsers", new object[] {feature, distinctFeatureVersions}, 99999);
			return ((Bririvo.Licensing.Clm.FeatureInfos)(results[0]));
		}

		public Bririvo.Licensing.Clm.FeatureInfos QueryFeatureInfoWithoutUsers(IClmHandle feature, bool distinctFeatureVersions)
		{
			long localFeature = feature != null ? feature.RawValue : 0;

			return QueryFeatureInfoWithoutUsers(localFeature, distinctFeatureVersions);
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public bool Checkout(long job, long feature, int quantity, string checkOutId, ClmCheckoutDup checkOutDuplication, ref long pendingFeature)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("Checkout", new object[] {job, feature, quantity, checkOutId, checkOutDuplication}, 18000);
			pendingFeature = ((long)(results[1]));
			return ((bool)(results[0]));
		}

		public bool Checkout(IClmHandle job, IClmHandle feature, int quantity, string checkOutId, ClmCheckoutDup checkOutDuplication, ref IClmHandle pendingFeature)
		{
			long localFeature = feature != null ? feature.RawValue : 0;
			long localJob = job != null ? job.RawValue : 0;

			long rawpendingFeature = 0;
			bool results = Checkout(localJob, localFeature, quantity, checkOutId, checkOutDuplication, ref rawpendingFeature);
			pendingFeature = IClmHandle.FromRawValue(rawpendingFeature);
			return results;
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public bool PeekCheckout(long feature, int quantity)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("PeekCheckout", new object[] {feature, quantity}, 18000);
			return ((bool)(results[0]));
		}

		public bool PeekCheckout(IClmHandle feature, int quantity)
		{
			long localFeature = feature != null ? feature.RawValue : 0;

			bool results;
			bool retVal = PeekCheckout(localFeature, quantity);
			results = retVal;
			return results;
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public string QueryProperty(long pendingFeature, string prop)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("QueryProperty", new object[] {pendingFeature, prop}, 18000);
			return ((string)(results[0]));
		}

		public string QueryProperty(IClmHandle pendingFeature, string prop)
		{
			long localPendingFeature = pendingFeature != null ? pendingFeature.RawValue : 0;

			return QueryProperty(localPendingFeature, prop);
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public bool IsNodeLocked(long pendingFeature)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("IsNodeLocked", new object[] {pendingFeature}, 18000);
			return ((bool)(results[0]));
		}

		public bool IsNodeLocked(IClmHandle pendingFeature)
		{
			long localPendingFeature = pendingFeature != null ? pendingFeature.RawValue : 0;

			return IsNodeLocked(localPendingFeature);
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public bool IsFloat(long pendingFeature)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("IsFloat", new object[] {pendingFeature}, 18000);
			return ((bool)(results[0]));
		}

		public bool IsFloat(IClmHandle pendingFeature)
		{
			long localPendingFeature = pendingFeature != null ? pendingFeature.RawValue : 0;

			return IsFloat(localPendingFeature);
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public void Checkin(long pendingFeature, bool force)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("Checkin", new object[] {pendingFeature, force}, 18000);
		}

		public void Checkin(IClmHandle pendingFeature, bool force)
		{
			long localPendingFeature = pendingFeature != null ? pendingFeature.RawValue : 0;

			Checkin(localPendingFeature, force);
			ClmHandle.e(pendingFeature);
		}

		public void Checkin(IClmHandle pendingFeature)
		{
			Checkin(pendingFeature, false);
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public void VerifyPendingFeatures(string product, string entitlementId)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("VerifyPendingFeatures", new object[] {product, entitlementId}, 18000);
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public Bririvo.Licensing.Clm.Entitlements Activate(string entitlementId, string activationId, ClmReason reason)
		{
			object[] results = null;
			Bririvo.Licensing.Clm.Entitlements retVal;
			EnsureUsable();

			if (!this.UsePacked)
			{
				results = InvokeRemote("Activate", new object[] {entitlementId, activationId, reason}, 99999);
				retVal = ((Bririvo.Licensing.Clm.Entitlements)(results[0]));
			}
			else
				retVal = (Bririvo.Licensing.Clm.Entitlements)(Unpack(typeof(Bririvo.Licensing.Clm.Entitlements), this.ActivatePacked(entitlementId, activationId, reason)));
			return retVal;
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public byte[] ActivatePacked(string entitlementId, string activationId, ClmReason reason)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("ActivatePacked", new object[] {entitlementId, activationId, reason}, 99999);
			return ((byte[])(results[0]));
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public Bririvo.Licensing.Clm.Entitlements Upgrade(string entitlementId, string activationId)
		{
			object[] results = null;
			Bririvo.Licensing.Clm.Entitlements retVal;
			EnsureUsable();

			if (!this.UsePacked)
			{
				results = InvokeRemote("Upgrade", new object[] {entitlementId, activationId}, 99999);
				retVal = ((Bririvo.Licensing.Clm.Entitlements)(results[0]));
			}
			else
				retVal = (Bririvo.Licensing.Clm.Entitlements)(Unpack(typeof(Bririvo.Licensing.Clm.Entitlements), this.UpgradePacked(entitlementId, activationId)));
			return retVal;
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public byte[] UpgradePacked(string entitlementId, string activationId)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("UpgradePacked", new object[] {entitlementId, activationId}, 99999);
			return ((byte[])(results[0]));
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public Bririvo.Licensing.Clm.Entitlements Renew(string entitlementId, string activationId)
		{
			object[] results = null;
			Bririvo.Licensing.Clm.Entitlements retVal;
			EnsureUsable();

			if (!this.UsePacked)
			{
				results = InvokeRemote("Renew", new object[] {entitlementId, activationId}, 99999);
				retVal = ((Bririvo.Licensing.Clm.Entitlements)(results[0]));
			}
			else
				retVal = (Bririvo.Licensing.Clm.Entitlements)(Unpack(typeof(Bririvo.Licensing.Clm.Entitlements), this.RenewPacked(entitlementId, activationId)));
			return retVal;
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public byte[] RenewPacked(string entitlementId, string activationId)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("RenewPacked", new object[] {entitlementId, activationId}, 99999);
			return ((byte[])(results[0]));
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public Bririvo.Licensing.Clm.Entitlements Upsell(string entitlementId, string activationId)
		{
			object[] results = null;
			Bririvo.Licensing.Clm.Entitlements retVal;
			EnsureUsable();

			if (!this.UsePacked)
			{
				results = InvokeRemote("Upsell", new object[] {entitlementId, activationId}, 99999);
				retVal = ((Bririvo.Licensing.Clm.Entitlements)(results[0]));
			}
			else
				retVal = (Bririvo.Licensing.Clm.Entitlements)(Unpack(typeof(Bririvo.Licensing.Clm.Entitlements), this.UpsellPacked(entitlementId, activationId)));
			return retVal;
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public byte[] UpsellPacked(string entitlementId, string activationId)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("UpsellPacked", new object[] {entitlementId, activationId}, 99999);
			return ((byte[])(results[0]));
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public void ReturnActivated(string product, string entitlementId, string fulfillmentId, ClmReason reason)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("ReturnActivated", new object[] {product, entitlementId, fulfillmentId, reason}, 99999);
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public Bririvo.Licensing.Clm.Entitlements Borrow(string entitlementId, string activationId, string localLicenseServerHosts, System.Nullable<System.DateTime> expirationDate)
		{
			object[] results = null;
			Bririvo.Licensing.Clm.Entitlements retVal;
			EnsureUsable();

			if (!this.UsePacked)
			{
				results = InvokeRemote("Borrow", new object[] {entitlementId, activationId, localLicenseServerHosts, expirationDate}, 99999);
				retVal = ((Bririvo.Licensing.Clm.Entitlements)(results[0]));
			}
			else
				retVal = (Bririvo.Licensing.Clm.Entitlements)(Unpack(typeof(Bririvo.Licensing.Clm.Entitlements), this.BorrowPacked(entitlementId, activationId, localLicenseServerHosts, expirationDate)));
			return retVal;
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public byte[] BorrowPacked(string entitlementId, string activationId, string localLicenseServerHosts, System.Nullable<System.DateTime> expirationDate)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("BorrowPacked", new object[] {entitlementId, activationId, localLicenseServerHosts, expirationDate}, 99999);
			return ((byte[])(results[0]));
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public Bririvo.Licensing.Clm.Entitlements BorrowFeatures(long[] features, string localLicenseServerHosts, System.Nullable<System.DateTime> expirationDate)
		{
			object[] results = null;
			Bririvo.Licensing.Clm.Entitlements retVal;
			EnsureUsable();

			if (!this.UsePacked)
			{
				results = InvokeRemote("BorrowFeatures", new object[] {features, localLicenseServerHosts, expirationDate}, 99999);
				retVal = ((Bririvo.Licensing.Clm.Entitlements)(results[0]));
			}
			else
				retVal = (Bririvo.Licensing.Clm.Entitlements)(Unpack(typeof(Bririvo.Licensing.Clm.Entitlements), this.BorrowFeaturesPacked(features, localLicenseServerHosts, expirationDate)));
			return retVal;
		}
		public Bririvo.Licensing.Clm.Entitlements BorrowFeatures(IClmHandle[] features, string localLicenseServerHosts, System.Nullable<System.DateTime> expirationDate)
		{
			if (features == null)
				throw new ArgumentNullException("features", "features must not be null");
			long[] rawFeatures = new long[features.Length];
			for (int i = 0; i < features.Length; ++i)
				rawFeatures[i] = features[i] != null ? features[i].RawValue : 0;
			return BorrowFeatures(rawFeatures, localLicenseServerHosts, expirationDate);
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public byte[] BorrowFeaturesPacked(long[] features, string localLicenseServerHosts, System.Nullable<System.DateTime> expirationDate)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("BorrowFeaturesPacked", new object[] {features, localLicenseServerHosts, expirationDate}, 99999);
			return ((byte[])(results[0]));
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public void ReturnBorrowed(string product, string entitlementId, string fulfillmentId, string localLicenseServerHosts)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("ReturnBorrowed", new object[] {product, entitlementId, fulfillmentId, localLicenseServerHosts}, 99999);
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public byte[] PrepareOfflineActivation(string entitlementId)
		{
			object[] results = null;
			byte[] retVal;
			EnsureUsable();

			if (!this.UsePacked)
			{
				results = InvokeRemote("PrepareOfflineActivation", new object[] {entitlementId}, 99999);
				retVal = ((byte[])(results[0]));
			}
			else
				retVal = (byte[])(Unpack(typeof(byte[]), this.PrepareOfflineActivationPacked(entitlementId)));
			return retVal;
		}

		public void PrepareOfflineActivation(string entitlementId, string offlineFilename)
		{
			FileStream outStream = null;
			EnsureUsable();
			byte[] content = PrepareOfflineActivation(entitlementId);
			outStream = null;
			try
			{
				outStream = File.Create(offlineFilename);
				outStream.Write(content, 0, content.Length);
			}
			finally
			{
				if (outStream != null)
					outStream.Close();
			}
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public byte[] PrepareOfflineActivationPacked(string entitlementId)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("PrepareOfflineActivationPacked", new object[] {entitlementId}, 99999);
			return ((byte[])(results[0]));
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public byte[] CreateOfflineActivationRequest(string entitlementId, ClmReason reason, byte[] offlineContent)
		{
			object[] results = null;
			byte[] retVal;
			EnsureUsable();

			if (!this.UsePacked)
			{
				results = InvokeRemote("CreateOfflineActivationRequest", new object[] {entitlementId, reason, offlineContent}, 99999);
				retVal = ((byte[]) (results[0]));
			}
			else
				retVal = (byte[])(Unpack(typeof(byte[]), this.CreateOfflineActivationRequestPacked(entitlementId, reason, offlineContent)));
			return retVal;
		}

		public void CreateOfflineActivationRequest(string entitlementId, ClmReason reason, string offlineFilename)
		{
			FileStream inStream = null;
			byte[] content = null;
			inStream = null;
			if (string.IsNullOrEmpty(offlineFilename))
				throw new ArgumentNullException("offlineFilename");
			EnsureUsable();
			content = null;
			inStream = null;
			try
			{
				inStream = File.OpenRead(offlineFilename);
				content = new byte[inStream.Length];
				inStream.Read(content, 0, content.Length);
			}
			finally
			{
				if (inStream != null)
					inStream.Close();
			}
			content = CreateOfflineActivationRequest(entitlementId, reason, content);
			FileStream outStream = null;
			try
			{
				outStream = File.Create(offlineFilename);
				outStream.Write(content, 0, content.Length);
			}
			finally
			{
				if (outStream != null)
					outStream.Close();
			}
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public byte[] CreateOfflineActivationRequestPacked(string entitlementId, ClmReason reason, byte[] offlineContent)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("CreateOfflineActivationRequestPacked", new object[] {entitlementId, reason, offlineContent}, 99999);
			return ((byte[])(results[0]));
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public byte[] CreateOfflineReturnActivatedRequest(string entitlementId, ClmReason reason, byte[] offlineContent)
		{
			object[] results = null;
			byte[] retVal;
			EnsureUsable();

			if (!this.UsePacked)
			{
				results = InvokeRemote("CreateOfflineReturnActivatedRequest", new object[] {entitlementId, reason, offlineContent}, 99999);
				retVal = ((byte[])(results[0]));
			}
			else
				retVal = (byte[])(Unpack(typeof(byte[]), this.CreateOfflineReturnActivatedRequestPacked(entitlementId, reason, offlineContent)));
			return retVal;
		}

		public void CreateOfflineReturnActivatedRequest(string entitlementId, ClmReason reason, string offlineFilename)
		{
			FileStream inStream = null;
			byte[] content = null;
			inStream = null;
			if (string.IsNullOrEmpty(offlineFilename))
				throw new ArgumentNullException("offlineFilename");
			EnsureUsable();
			content = null;
			inStream = null;
			try
			{
				inStream = File.OpenRead(offlineFilename);
				content = new byte[inStream.Length];
				inStream.Read(content, 0, content.Length);
			}
			finally
			{
				if (inStream != null)
					inStream.Close();
			}
			content = CreateOfflineReturnActivatedRequest(entitlementId, reason, content);
			FileStream outStream = null;
			try
			{
				outStream = File.Create(offlineFilename);
				outStream.Write(content, 0, content.Length);
			}
			finally
			{
				if (outStream != null)
					outStream.Close();
			}
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public byte[] CreateOfflineReturnActivatedRequestPacked(string entitlementId, ClmReason reason, byte[] offlineContent)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("CreateOfflineReturnActivatedRequestPacked", new object[] {entitlementId, reason, offlineContent}, 99999);
			return ((byte[])(results[0]));
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public byte[] QueryOfflineActivationResponse(byte[] offlineContent)
		{
			object[] results = null;
			byte[] retVal;
			EnsureUsable();

			if (!this.UsePacked)
			{
				results = InvokeRemote("QueryOfflineActivationResponse", new object[] {offlineContent}, 99999);
				retVal = ((byte[])(results[0]));
			}
			else
				retVal = (byte[])(Unpack(typeof(byte[]), this.QueryOfflineActivationResponsePacked(offlineContent)));
			return retVal;
		}

		public void QueryOfflineActivationResponse(string offlineFilename)
		{
			FileStream inStream = null;
			byte[] content = null;
			inStream = null;
			if (string.IsNullOrEmpty(offlineFilename))
				throw new ArgumentNullException("offlineFilename");
			EnsureUsable();
			content = null;
			inStream = null;
			try
			{
				inStream = File.OpenRead(offlineFilename);
				content = new byte[inStream.Length];
				inStream.Read(content, 0, content.Length);
			}
			finally
			{
				if (inStream != null)
					inStream.Close();
			}
			content = QueryOfflineActivationResponse(content);
			FileStream outStream = null;
			try
			{
				outStream = File.Create(offlineFilename);
				outStream.Write(content, 0, content.Length);
			}
			finally
			{
				if (outStream != null)
					outStream.Close();
			}
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public byte[] QueryOfflineActivationResponsePacked(byte[] offlineContent)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("QueryOfflineActivationResponsePacked", new object[] {offlineContent}, 99999);
			return ((byte[])(results[0]));
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public Bririvo.Licensing.Clm.Entitlements ProcessOfflineActivationResponse(ref byte[] offlineContent)
		{
			object[] results = null;
			EnsureUsable();

			Bririvo.Licensing.Clm.Entitlements retVal;
			if (!this.UsePacked)
			{
				results = InvokeRemote("ProcessOfflineActivationResponse", new object[] {offlineContent}, 99999);
				offlineContent = ((byte[])(results[1]));
				retVal = ((Bririvo.Licensing.Clm.Entitlements)(results[0]));
			}
			else
				retVal = (Bririvo.Licensing.Clm.Entitlements)(Unpack(typeof(Bririvo.Licensing.Clm.Entitlements), this.ProcessOfflineActivationResponsePacked(ref offlineContent)));
			return retVal;
		}

		public Bririvo.Licensing.Clm.Entitlements ProcessOfflineActivationResponse(string offlineFilename)
		{
			FileStream file = null;
			byte[] content = null;
			file = null;
			if (string.IsNullOrEmpty(offlineFilename))
				throw new ArgumentNullException("offlineFilename");
			EnsureUsable();
			content = null;
			file = null;
			try
			{
				file = File.OpenRead(offlineFilename);
				content = new byte[file.Length];
				file.Read(content, 0, content.Length);
			}
			finally
			{
				if (file != null)
					file.Close();
			}
			Entitlements result = ProcessOfflineActivationResponse(ref content);
			try
			{
				file = File.Create(offlineFilename);
				file.Write(content, 0, content.Length);
			}
			finally
			{
				if (file != null)
					file.Close();
			}
			return result;
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public byte[] ProcessOfflineActivationResponsePacked(ref byte[] offlineContent)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("ProcessOfflineActivationResponsePacked", new object[] {offlineContent}, 99999);
			offlineContent = ((byte[])(results[1]));
			return ((byte[])(results[0]));
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public Bririvo.Licensing.Clm.Activatables QueryActivatables(string entitlementId, string activationId)
		{
			object[] results = null;
			Bririvo.Licensing.Clm.Activatables retVal;
			EnsureUsable();

			if (!this.UsePacked)
			{
				results = InvokeRemote("QueryActivatables", new object[] {entitlementId, activationId}, 99999);
				retVal = ((Bririvo.Licensing.Clm.Activatables)(results[0]));
			}
			else
				retVal = (Bririvo.Licensing.Clm.Activatables)(Unpack(typeof(Bririvo.Licensing.Clm.Activatables), this.QueryActivatablesPacked(entitlementId, activationId)));
			return retVal;
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public byte[] QueryActivatablesPacked(string entitlementId, string activationId)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("QueryActivatablesPacked", new object[] {entitlementId, activationId}, 99999);
			return ((byte[])(results[0]));
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public Bririvo.Licensing.Clm.Activatables QueryEntitlement(string entitlementId)
		{
			object[] results = null;
			Bririvo.Licensing.Clm.Activatables retVal;
			EnsureUsable();

			if (!this.UsePacked)
			{
				results = InvokeRemote("QueryEntitlement", new object[] {entitlementId}, 99999);
				retVal = (Bririvo.Licensing.Clm.Activatables)(results[0]);
			}
			else
				retVal = (Bririvo.Licensing.Clm.Activatables) (Unpack(typeof(Bririvo.Licensing.Clm.Activatables), this.QueryEntitlementPacked(entitlementId)));
			return retVal;
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public byte[] QueryEntitlementPacked(string entitlementId)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("QueryEntitlementPacked", new object[] {entitlementId}, 99999);
			return ((byte[])(results[0]));
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public Bririvo.Licensing.Clm.Entitlements QueryEntitlements(string product, string entitlementId, string activationId, string fulfillmentId, ClmFulfillmentKind[] types, bool validOnly)
		{
			object[] results = null;
			Bririvo.Licensing.Clm.Entitlements retVal;
			EnsureUsable();

			if (!this.UsePacked)
			{
				results = InvokeRemote("QueryEntitlements", new object[] {product, entitlementId, activationId, fulfillmentId, types, validOnly}, 99999);
				retVal = ((Bririvo.Licensing.Clm.Entitlements)(results[0]));
			}
			else
				retVal = (Bririvo.Licensing.Clm.Entitlements)(Unpack(typeof(Bririvo.Licensing.Clm.Entitlements), this.QueryEntitlementsPacked(product, entitlementId, activationId, fulfillmentId, types, validOnly)));
			return retVal;
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public byte[] QueryEntitlementsPacked(string product, string entitlementId, string activationId, string fulfillmentId, ClmFulfillmentKind[] types, bool validOnly)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("QueryEntitlementsPacked", new object[] {product, entitlementId, activationId, fulfillmentId, types, validOnly}, 99999);
			return ((byte[])(results[0]));
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public Bririvo.Licensing.Clm.FeatureInfos QueryFeatureInfos(bool distinctFeatureVersions)
		{
			object[] results = null;
			Bririvo.Licensing.Clm.FeatureInfos retVal;
			EnsureUsable();

			if (!this.UsePacked)
			{
				results = InvokeRemote("QueryFeatureInfos", new object[] {distinctFeatureVersions}, 99999);
				retVal = ((Bririvo.Licensing.Clm.FeatureInfos)(results[0]));
			}
			else
				retVal = (Bririvo.Licensing.Clm.FeatureInfos)(Unpack(typeof(Bririvo.Licensing.Clm.FeatureInfos), this.QueryFeatureInfosPacked(distinctFeatureVersions)));
			return retVal;
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public byte[] QueryFeatureInfosPacked(bool distinctFeatureVersions)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("QueryFeatureInfosPacked", new object[] {distinctFeatureVersions}, 99999);
			return ((byte[])(results[0]));
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public Bririvo.Licensing.Clm.FeatureInfos QueryFeatureInfosWithoutUsers(bool distinctFeatureVersions)
		{
			object[] results = null;
			Bririvo.Licensing.Clm.FeatureInfos retVal;
			EnsureUsable();

			if (!this.UsePacked)
			{
				results = InvokeRemote("QueryFeatureInfosWithoutUsers", new object[] {distinctFeatureVersions}, 99999);
				retVal = ((Bririvo.Licensing.Clm.FeatureInfos)(results[0]));
			}
			else
				retVal = (Bririvo.Licensing.Clm.FeatureInfos)(Unpack(typeof(Bririvo.Licensing.Clm.FeatureInfos), this.QueryFeatureInfosWithoutUsersPacked(distinctFeatureVersions)));
			return retVal;
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public byte[] QueryFeatureInfosWithoutUsersPacked(bool distinctFeatureVersions)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("QueryFeatureInfosWithoutUsersPacked", new object[] {distinctFeatureVersions}, 99999);
			return ((byte[])(results[0]));
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public void VerifyActivations(string product, string entitlementId, ref Bririvo.Licensing.Clm.Activatables newActivatables, ref Bririvo.Licensing.Clm.Entitlements destroyedEntitlements)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("VerifyActivations", new object[] {product, entitlementId}, 99999);
			newActivatables = ((Bririvo.Licensing.Clm.Activatables)(results[0]));
			destroyedEntitlements = ((Bririvo.Licensing.Clm.Entitlements)(results[1]));
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public void PeekVerifyActivations(ref Bririvo.Licensing.Clm.Activatables newActivatables, ref Bririvo.Licensing.Clm.Entitlements destroyedEntitlements)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("PeekVerifyActivations", new object[] {}, 18000);
			newActivatables = ((Bririvo.Licensing.Clm.Activatables)(results[0]));
			destroyedEntitlements = ((Bririvo.Licensing.Clm.Entitlements)(results[1]));
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public void PopVerifyActivations(ref Bririvo.Licensing.Clm.Activatables newActivatables, ref Bririvo.Licensing.Clm.Entitlements destroyedEntitlements)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("PopVerifyActivations", new object[] {}, 18000);
			newActivatables = ((Bririvo.Licensing.Clm.Activatables)(results[0]));
			destroyedEntitlements = ((Bririvo.Licensing.Clm.Entitlements)(results[1]));
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public System.Nullable<System.DateTime> RecentVerifyActivations()
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("RecentVerifyActivations", new object[] {}, 18000);
			return ((System.Nullable<System.DateTime>)(results[0]));
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public void VerifySupportFeature()
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("VerifySupportFeature", new object[] {}, 99999);
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public bool VerifySystemTime(string timeServer, uint maxDifference)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("VerifySystemTime", new object[] {timeServer, maxDifference}, 99999);
			return ((bool)(results[0]));
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public bool IsServerTrustedStorage()
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("IsServerTrustedStorage", new object[] {}, 18000);
			return ((bool)(results[0]));
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public bool IsVirtualMachine()
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("IsVirtualMachine", new object[] {}, 18000);
			return ((bool)(results[0]));
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public Bririvo.Licensing.Clm.ClmFnpVersion[] GetLicensingComponentsVersion(out Bririvo.Licensing.Clm.ClmFnpVersion pClient, out Bririvo.Licensing.Clm.ClmFnpVersion pServer)
		{
			Bririvo.Licensing.Clm.ClmFnpVersion[] results = null;
			pClient = default(Bririvo.Licensing.Clm.ClmFnpVersion);
			pServer = default(Bririvo.Licensing.Clm.ClmFnpVersion);
			results = null;
			EnsureUsable();

			object[] obRes = InvokeRemote("GetLicensingComponentsVersion", new object[] { }, 99999);
			results = ((Bririvo.Licensing.Clm.ClmFnpVersion[])(obRes[0]));
			if (results != null && results.Length == 2)
			{
				pClient = results[0];
				pServer = results[1];
			}
			return results;
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public bool VerifyEntitlementId(string entitlementId)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("VerifyEntitlementId", new object[] {entitlementId}, 18000);
			return ((bool)(results[0]));
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public string QueryCustomerPortal()
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("QueryCustomerPortal", new object[] {}, 99999);
			return ((string)(results[0]));
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public string QueryProductDescription(string language, string productId)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("QueryProductDescription", new object[] {language, productId}, 99999);
			return ((string)(results[0]));
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public StringDictionary QueryProductDescriptions(string language, System.Collections.Generic.List<string> productIds)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("QueryProductDescriptions", new object[] {language, productIds}, 99999);
			return ((StringDictionary)(results[0]));
		}
		public StringDictionary QueryProductDescriptions(string language, System.Collections.Generic.IEnumerable<string> productIds)
		{
			if (productIds == null)
				throw new ArgumentNullException("productIds");
			System.Collections.Generic.List<string> products = new System.Collections.Generic.List<string>();
			foreach (string productId in productIds)
				products.Add(productId);
			return QueryProductDescriptions(language, products);
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public int ExecLicenseServer(ClmLicenseServerCommand cmd)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("ExecLicenseServer", new object[] {cmd}, 99999);
			return ((int)(results[0]));
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public int TriggerGracePeriodCheck()
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("TriggerGracePeriodCheck", new object[] {}, 99999);
			return ((int)(results[0]));
		}

		public Bririvo.Licensing.Clm.LicenseServerLogs QueryLicenseServerLog(string filename, ClmQueryLicenseServerLogContent content, ClmLicenseServerLogKind[] logKinds, string[] featureNames, string[] userNames, string[] userNodes, string[] aids, string[] eids, System.Nullable<System.DateTime> from, System.Nullable<System.DateTime> to)
		{
			byte[] packed = QueryLicenseServerLogPacked(filename, content, logKinds, featureNames, userNames, userNodes, aids, eids, from, to);
			return (Bririvo.Licensing.Clm.LicenseServerLogs)(Unpack(typeof(Bririvo.Licensing.Clm.LicenseServerLogs), packed));
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public byte[] QueryLicenseServerLogPacked(string filename, ClmQueryLicenseServerLogContent content, ClmLicenseServerLogKind[] logKinds, string[] featureNames, string[] userNames, string[] userNodes, string[] aids, string[] eids, System.Nullable<System.DateTime> from, System.Nullable<System.DateTime> to)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("QueryLicenseServerLogPacked", new object[] {filename, content, logKinds, featureNames, userNames, userNodes, aids, eids, from, to}, 99999);
			return ((byte[])(results[0]));
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public void VerifyInternetConnection(ClmVerifyInternetConnectionOptions options, Conf conf)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("VerifyInternetConnection", new object[] {options, conf}, 99999);
		}

		[SoapDocumentMethod(), SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true)]
		public void SetMaxInactiveTime(System.TimeSpan maxInactiveTime)
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("SetMaxInactiveTime", new object[] {maxInactiveTime}, 18000);
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public void Close()
		{
			try
			{
				EnsureUsable();

				object[] results = InvokeRemote("Close", new object[] {}, 18000);
			}
			finally
			{
				if (ClientID != null)
					ClientID.Dispose();
				ClientID = null;
				isClosed = true;
				isConnected = false;
			}
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public SignalEventArgs[] PopPendingSignalEvents()
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("PopPendingSignalEvents", new object[] {}, 18000);
			return ((SignalEventArgs[])(results[0]));
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public string GetRemoteDaemonVersion()
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("GetRemoteDaemonVersion", new object[] {}, 18000);
			return ((string)(results[0]));
		}

		[SoapHeader("ClientID", Direction = SoapHeaderDirection.In, Required = true), SoapDocumentMethod()]
		public double QueryGracePeriodRemainingSeconds()
		{
			object[] results = null;
			EnsureUsable();

			results = InvokeRemote("QueryGracePeriodRemainingSeconds", new object[] {}, 18000);
			return ((double)(results[0]));
		}

		internal void Shutdown()
		{
			stopEvent.Set();
			if (!signalThread.Join(this.Timeout))
				signalThread.Abort();
			signalThread = null;
			stopEvent = null;
			if (isConnected && !isClosed)
				Close();
			ClientID = null;
			isInitialized = false;
			isClosed = true;
		}

		private bool UsePacked
		{
			get
			{
				return remoteVersion != null && (remoteVersion[0] > 1 || (remoteVersion[0] == 1 && remoteVersion[1] > 0) || (remoteVersion[0] == 1 && remoteVersion[1] == 0 && remoteVersion[2] > 1064));
			}
		}

		private object[] InvokeRemote(string methodName, object[] parameters, int timeout)
		{
			object[] obj = null;
			try
			{
				using (hq lockScope = new hq(ClientID, this.Timeout))
				{
					ClientID.b();
					obj = Invoke(methodName, parameters, timeout);
					isConnected = true;
					return obj;
				}
			}
			catch (ApplicationException aex)
			{
				if (signalThread != null)
				{
					signalThread.Abort();
					signalThread = null;
					Module1.a(100);
					object[] retVal = InvokeRemote(methodName, parameters, timeout);
					signalThread = new Thread(c)
					{
						IsBackground = true
					};
					signalThread.Start();
					return retVal;
				}
				throw new ClmRemoteCommunicationException(aex);
			}
			catch (System.Exception ex)
			{
				ClmException newException = null;
				SoapException soapException = ex as SoapException;
				if (soapException != null)
					newException = ClmException.CreateException(soapException.Detail);
				if (newException == null)
					newException = ClmException.CreateException(ex);
				if (newException != null)
				{
					if (newException is ClmRemoteCommunicationException)
						isConnected = false;
					throw newException;
				}
				throw;
			}
		}

		private object[] InvokeCatching(string methodName, object[] parameters, ref object error)
		{
			object[] retVal = null;
			error = null;
			invokingThread = Thread.CurrentThread;

			try
			{
				retVal = base.Invoke(methodName, parameters);
			}
			catch (ThreadAbortException)
			{
				retVal = null;
			}
			catch (System.Exception e)
			{
				object o = e is RuntimeWrappedException ? ((RuntimeWrappedException)e).WrappedException : e;
				error = o;
				retVal = null;
			}
			finally
			{
				invokingThread = null;
			}

			return retVal;
		}

		private void EnsureUsable()
		{
			using (hq lockScope = new hq(syncRoot, this.Timeout))
			{
				CheckState();
			}
		}

		private void CheckState()
		{
			if (!isInitialized)
				throw new InvalidOperationException("Some function was called on not initialized object");
			if (isClosed)
				throw new InvalidOperationException("Connection already closed");
			if (ClientID == null)
				throw new InvalidOperationException("Invalid client identifier");
		}

		private static object Unpack(System.Type type, byte[] packed)
		{
			MemoryStream memoryStream = null;
			System.IO.Compression.GZipStream zipStream = null;
			if (packed == null)
				return null;
			XmlSerializer serializer = new XmlSerializer(type);
			memoryStream = new MemoryStream(packed);
			zipStream = new System.IO.Compression.GZipStream(memoryStream, System.IO.Compression.CompressionMode.Decompress);
			try
			{
				return serializer.Deserialize(zipStream);
			}
			finally
			{
				if (zipStream != null)
					zipStream.Close();
				if (memoryStream != null)
					memoryStream.Close();
			}
		}

		private event EventHandler<SignalEventArgs> signal;

		private void OnSignal(object sender, SignalEventArgs e)
		{
			EventHandler<SignalEventArgs> handler = signal;
			if (handler != null)
				handler(sender, e);
		}
		private static object syncRoot = new object();
	}
}

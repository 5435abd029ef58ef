/*
 * Exposes the local CLM as SOAP web methods for remote clients and keeps one session per client
 * identifier. Every web method runs through Serve. Serve checks the ClientIdentifier header and
 * the session's advancing security token, drops expired sessions and stores the caller's session
 * in the instance's session field. It then runs the forwarded call and turns any failure into a
 * SOAP fault that carries a ClmException. UpdateConf must come first to create a session, and
 * Close ends it. In between, the session records created handles and checkouts so they can be
 * released if the client disappears. Signals from the local CLM are queued in every session until
 * the client pops them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Web.Services;
using System.Web.Services.Protocols;
using Bririvo.Licensing.Clm;

[assembly: InternalsVisibleTo("Clm.Tests")]
// The daemon's version: clients of 1.0.1065 and later daemons call its Packed web methods (ClmRemote.UsePacked).
[assembly: System.Reflection.AssemblyVersion("1.0.1065.0")]

// The service status handle that the service control manager hands out (opaque).
internal struct ServiceHandleStruct
{
}

namespace clmrd
{
	/// <summary>
	/// Callback shape for writing one trace line together with its event log entry type.
	/// </summary>
	internal delegate void TracerWriteLine(EventLogEntryType entryType, String message);

	// The rest of the IClm implementation of Service: each call forwards to the local CLM. The calls the client
	// invokes by the same name and shape are web methods; they run for the calling client's session.
	public sealed partial class Service
	{
		/// <summary>
		/// This and the other plain forwards below run through the session-requiring Serve, so the
		/// client must already have called UpdateConf and must send the next token of its session.
		/// </summary>
		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Conf QueryConf() => Serve("QueryConf", () => localClm.QueryConf());

		// The first call of a client: it creates the client's session.
		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public void UpdateConf(Conf conf, bool skipSupportFeatureVerificaton) => Serve("UpdateConf", false, () =>
		{
			// The local CLM is updated before any session exists; if this throws, Serve faults and
			// no session is created or changed.
			localClm.UpdateConf(conf, skipSupportFeatureVerificaton);
			using (new MonitorLock(sessions))
			{
				// This runs with sessionRequired false, so a new client gets here. A new session
				// seeds its token generator from this header's token, while an existing one keeps
				// its generator and only takes the new configuration. Assigning the field lets the
				// rest of this request see the session.
				session = sessions.GetOrCreateSession(ClientID, conf, Options.Current.MaxInactiveTime);
			}
			// Calls without a result return a boxed null so they fit Serve<T> with T as object;
			// the value is discarded.
			return (object)null;
		});

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public ConfJob QueryJobConf() => Serve("QueryJobConf", () => localClm.QueryJobConf());

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public void VerifyPendingFeatures(String product, String entitlementId) => Serve("VerifyPendingFeatures", () => { localClm.VerifyPendingFeatures(product, entitlementId); return (object)null; });

		/// <summary>
		/// Activate, Upgrade, Renew, Upsell and Borrow return Entitlements as plain XML; the Packed
		/// variants further down return the same results gzipped.
		/// </summary>
		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Entitlements Activate(String entitlementId, String activationId, ClmReason reason) => Serve("Activate", () => localClm.Activate(entitlementId, activationId, reason));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Entitlements Upgrade(String entitlementId, String activationId) => Serve("Upgrade", () => localClm.Upgrade(entitlementId, activationId));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Entitlements Renew(String entitlementId, String activationId) => Serve("Renew", () => localClm.Renew(entitlementId, activationId));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Entitlements Upsell(String entitlementId, String activationId) => Serve("Upsell", () => localClm.Upsell(entitlementId, activationId));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public void ReturnActivated(String product, String entitlementId, String fulfillmentId, ClmReason reason) => Serve("ReturnActivated", () => { localClm.ReturnActivated(product, entitlementId, fulfillmentId, reason); return (object)null; });

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Entitlements Borrow(String entitlementId, String activationId, String localLicenseServerHosts, DateTime? expirationDate) => Serve("Borrow", () => localClm.Borrow(entitlementId, activationId, localLicenseServerHosts, expirationDate));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public void ReturnBorrowed(String product, String entitlementId, String fulfillmentId, String localLicenseServerHosts) => Serve("ReturnBorrowed", () => { localClm.ReturnBorrowed(product, entitlementId, fulfillmentId, localLicenseServerHosts); return (object)null; });

		/// <summary>
		/// These five overloads are not web methods. They take server-side file names and call
		/// localClm directly without Serve, so they need no header; the web methods of the same
		/// names below take the file content instead.
		/// </summary>
		public void PrepareOfflineActivation(String entitlementId, String offlineFilename) => localClm.PrepareOfflineActivation(entitlementId, offlineFilename);
		public void CreateOfflineActivationRequest(String entitlementId, ClmReason reason, String offlineFilename) => localClm.CreateOfflineActivationRequest(entitlementId, reason, offlineFilename);
		public void CreateOfflineReturnActivatedRequest(String entitlementId, ClmReason reason, String offlineFilename) => localClm.CreateOfflineReturnActivatedRequest(entitlementId, reason, offlineFilename);
		public void QueryOfflineActivationResponse(String offlineFilename) => localClm.QueryOfflineActivationResponse(offlineFilename);
		public Entitlements ProcessOfflineActivationResponse(String offlineFilename) => localClm.ProcessOfflineActivationResponse(offlineFilename);

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Activatables QueryActivatables(String entitlementId, String activationId) => Serve("QueryActivatables", () => localClm.QueryActivatables(entitlementId, activationId));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Activatables QueryEntitlement(String entitlementId) => Serve("QueryEntitlement", () => localClm.QueryEntitlement(entitlementId));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Entitlements QueryEntitlements(String product, String entitlementId, String activationId, String fulfillmentId, ClmFulfillmentKind[] types, bool validOnly) => Serve("QueryEntitlements", () => localClm.QueryEntitlements(product, entitlementId, activationId, fulfillmentId, types, validOnly));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public FeatureInfos QueryFeatureInfos(bool distinctFeatureVersions) => Serve("QueryFeatureInfos", () => localClm.QueryFeatureInfos(distinctFeatureVersions));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public FeatureInfos QueryFeatureInfosWithoutUsers(bool distinctFeatureVersions) => Serve("QueryFeatureInfosWithoutUsers", () => localClm.QueryFeatureInfosWithoutUsers(distinctFeatureVersions));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public void VerifyActivations(String product, String entitlementId, ref Activatables newActivatables, ref Entitlements destroyedEntitlements)
		{
			// A lambda cannot capture ref parameters, so the values are copied into locals, passed
			// by ref inside the call and copied back afterwards.
			Activatables activatables = newActivatables;
			Entitlements entitlements = destroyedEntitlements;
			Serve("VerifyActivations", () => { localClm.VerifyActivations(product, entitlementId, ref activatables, ref entitlements); return (object)null; });
			// This is reached only when Serve returns; on a fault the exception leaves before the
			// ref parameters are written.
			newActivatables = activatables;
			destroyedEntitlements = entitlements;
		}

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public void PeekVerifyActivations(ref Activatables newActivatables, ref Entitlements destroyedEntitlements)
		{
			Activatables activatables = newActivatables;
			Entitlements entitlements = destroyedEntitlements;
			// Same copy-in, copy-out through locals as VerifyActivations.
			Serve("PeekVerifyActivations", () => { localClm.PeekVerifyActivations(ref activatables, ref entitlements); return (object)null; });
			newActivatables = activatables;
			destroyedEntitlements = entitlements;
		}

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public void PopVerifyActivations(ref Activatables newActivatables, ref Entitlements destroyedEntitlements)
		{
			Activatables activatables = newActivatables;
			Entitlements entitlements = destroyedEntitlements;
			// Same locals pattern as VerifyActivations.
			Serve("PopVerifyActivations", () => { localClm.PopVerifyActivations(ref activatables, ref entitlements); return (object)null; });
			newActivatables = activatables;
			destroyedEntitlements = entitlements;
		}

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public DateTime? RecentVerifyActivations() => Serve("RecentVerifyActivations", () => localClm.RecentVerifyActivations());

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public void VerifySupportFeature() => Serve("VerifySupportFeature", () => { localClm.VerifySupportFeature(); return (object)null; });

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public bool VerifySystemTime(String timeServer, uint maxDifference) => Serve("VerifySystemTime", () => localClm.VerifySystemTime(timeServer, maxDifference));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public bool IsServerTrustedStorage() => Serve("IsServerTrustedStorage", () => localClm.IsServerTrustedStorage());

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public bool IsVirtualMachine() => Serve("IsVirtualMachine", () => localClm.IsVirtualMachine());

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public ClmFnpVersion[] GetLicensingComponentsVersion(out ClmFnpVersion pClient, out ClmFnpVersion pServer)
		{
			// The locals start as null because the compiler cannot see that the lambda assigns
			// them before they are read below; out parameters themselves cannot be captured.
			ClmFnpVersion client = null;
			ClmFnpVersion server = null;
			ClmFnpVersion[] rv = Serve("GetLicensingComponentsVersion", () => localClm.GetLicensingComponentsVersion(out client, out server));
			pClient = client;
			pServer = server;
			return rv;
		}

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public bool VerifyEntitlementId(String entitlementId) => Serve("VerifyEntitlementId", () => localClm.VerifyEntitlementId(entitlementId));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public String QueryCustomerPortal() => Serve("QueryCustomerPortal", () => localClm.QueryCustomerPortal());

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public String QueryProductDescription(String language, String productId) => Serve("QueryProductDescription", () => localClm.QueryProductDescription(language, productId));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public int ExecLicenseServer(ClmLicenseServerCommand cmd) => Serve("ExecLicenseServer", () => localClm.ExecLicenseServer(cmd));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public int TriggerGracePeriodCheck() => Serve("TriggerGracePeriodCheck", () => localClm.TriggerGracePeriodCheck());

		/// <summary>
		/// The conf sent here goes only to the local CLM; the session's stored configuration is not
		/// changed.
		/// </summary>
		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public void VerifyInternetConnection(ClmVerifyInternetConnectionOptions options, Conf conf) => Serve("VerifyInternetConnection", () => { localClm.VerifyInternetConnection(options, conf); return (object)null; });

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public double QueryGracePeriodRemainingSeconds() => Serve("QueryGracePeriodRemainingSeconds", () => localClm.QueryGracePeriodRemainingSeconds());
	}
}

namespace clmrd
{
	// The web methods of Service in the client's shapes: handles travel as long, results of the Packed calls
	// are gzipped XML. Each call checks the ClientIdentifier header and its token against the client's session.
	public sealed partial class Service
	{
		// Starts serving the local CLM of the factory: clmrd's start calls this before SoapReceivers.Add; Shutdown ends it.
		internal static void Initialize(ClmFactory factory)
		{
			// The factory is kept in a static so all requests share it. The Signal subscription
			// needs the factory's Clm to implement IClmLocal; otherwise the as-cast yields null
			// and this line throws.
			clmFactory = factory;
			(clmFactory.Clm as IClmLocal).Signal += signalHandler;
		}

		// Ends the sessions of the clients that stayed inactive longer than their maximum inactive time: before
		// each call, and on each tick of clmrd's worker.
		internal static void ExpireSessions(DateTime now)
		{
			// Every access to the sessions registry in this file takes this lock, because
			// concurrent requests, the worker tick and signal delivery all use the same dictionary
			// and session lists.
			using (new MonitorLock(sessions))
			{
				// A session expires when LastInteraction plus MaxInactiveTime is strictly before
				// now. With 10:00:00 and five minutes, it survives at 10:05:00 and is removed at
				// 10:05:01, after its checkouts are checked in and its handles freed.
				sessions.RemoveExpiredSessions(now);
			}
		}

		private static void OnClmSignal(object sender, SignalEventArgs e)
		{
			using (new MonitorLock(sessions))
			{
				// The same event object is queued in every session present now and waits there
				// until that client calls PopPendingSignalEvents; sessions created later never see
				// it.
				sessions.BroadcastSignal(e);
			}
		}

		private static IClmHandle Handle(long raw)
		{
			// Zero stands for no handle on the wire: it maps to null here, and RawValue maps null
			// back to zero.
			return raw != 0 ? new ClmHandle(raw) : null;
		}

		private static IClmHandle[] Handles(long[] raw)
		{
			// A null array stays null, and each zero element becomes a null handle.
			return raw != null ? Array.ConvertAll(raw, Handle) : null;
		}

		private static long RawValue(IClmHandle handle)
		{
			return handle != null ? handle.RawValue : 0;
		}

		private T Serve<T>(String methodName, Func<T> call)
		{
			// Requires a session; in this file only UpdateConf, GetRemoteDaemonVersion and Close
			// use the form that does not.
			return Serve(methodName, true, call);
		}

		// Runs a call for the client in the ClientIdentifier header: a call without a valid header, with a wrong
		// token or (where a session is required) from an unknown client is refused. Failures go back as SOAP
		// faults whose detail ClmRemote maps to the same ClmException.
		private T Serve<T>(String methodName, bool sessionRequired, Func<T> call)
		{
			try
			{
				// The call is traced before validation so refused calls appear too. The name shown
				// is whatever the header claims, or empty when no header arrived.
				Tracer.Instance.Call(methodName + " (" + (ClientID == null ? null : ClientID.Name) + ")");
				// An invalid header throws here, before any session is touched, and leaves through
				// the catch below as a fault.
				ValidateClientId();
				// Expiring first means a timed-out client is found unknown and refused, instead of
				// having its old session revived by the touch below.
				ExpireSessions(DateTime.Now);
				using (new MonitorLock(sessions))
				{
					// Under the lock, TouchSession checks a nonzero header token against up to 64
					// next values of the session's generator, advancing the generator only on a
					// match. It then refreshes LastInteraction. A wrong token throws, and an
					// unknown client yields null.
					session = sessions.TouchSession(ClientID);
				}
				// A null session passes only for the calls that create or end sessions or ask for
				// the version.
				if (session == null && sessionRequired)
				{
					throw new ClmRemoteSecurityException("Unknown client identifier");
				}
				// The call runs outside the lock; lambdas that touch the session or registry take
				// the lock again themselves.
				return call();
			}
			catch (Exception e)
			{
				// Any other exception is wrapped so that every fault carries a ClmException detail
				// for the client to rebuild.
				ClmException clmException = (e as ClmException) ?? ClmException.CreateException(e);
				// IsUnexpected only chooses the trace level; the fault sent back is the same
				// either way.
				if (IsUnexpected(clmException))
				{
					Tracer.Instance.Error(methodName + ": " + clmException.Message);
				}
				else
				{
					Tracer.Instance.Warning(methodName + ": " + clmException.Message);
				}
				throw new SoapException(clmException.Message, SoapException.ServerFaultCode, "", ClmException.CreateXmlNode(methodName, clmException, "detail", ""));
			}
			finally
			{
				// Runs whether the call returned or threw.
				ResetClientId();
			}
		}

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public long CreateFeatureInt64(String name, String version) => Serve("CreateFeatureInt64", () =>
		{
			// The handle is recorded only after creation succeeds. AddHandle ignores a null
			// result, and RawValue then returns zero to the client.
			IClmHandle rv = localClm.CreateFeature(name, version);
			using (new MonitorLock(sessions))
			{
				// Recording the handle lets the session free the feature itself if the client
				// closes or expires without calling FreeFeature.
				session.AddHandle(rv);
			}
			return RawValue(rv);
		});

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public bool IsFeaturePending(long feature, ref int quantity)
		{
			// The ref int is copied through a local for the lambda, like the other ref parameters.
			int count = quantity;
			bool rv = Serve("IsFeaturePending", () => localClm.IsFeaturePending(Handle(feature), ref count));
			quantity = count;
			return rv;
		}

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public void FreeFeature(long feature) => Serve("FreeFeature", () =>
		{
			// The handle is freed before it is forgotten: if FreeFeature throws, it stays in the
			// session and is freed again when the session is released.
			localClm.FreeFeature(Handle(feature));
			using (new MonitorLock(sessions))
			{
				session.RemoveHandle(feature);
			}
			return (object)null;
		});

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public FeatureInfos QueryFeatureInfo(long feature, bool distinctFeatureVersions) => Serve("QueryFeatureInfo", () => localClm.QueryFeatureInfo(Handle(feature), distinctFeatureVersions));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public FeatureInfos QueryFeatureInfoWithoutUsers(long feature, bool distinctFeatureVersions) => Serve("QueryFeatureInfoWithoutUsers", () => localClm.QueryFeatureInfoWithoutUsers(Handle(feature), distinctFeatureVersions));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public bool Checkout(long job, long feature, int quantity, String checkOutId, ClmCheckoutDup checkOutDuplication, ref long pendingFeature)
		{
			// Converted outside Serve; the local, not the ref parameter, is what the lambda can
			// pass by ref.
			IClmHandle pending = Handle(pendingFeature);
			bool rv = Serve("Checkout", () =>
			{
				bool done = (localClm as IClm).Checkout(Handle(job), Handle(feature), quantity, checkOutId, checkOutDuplication, ref pending);
				using (new MonitorLock(sessions))
				{
					// Only a real pending handle is recorded, so Release can force its checkin if
					// the client goes away still holding it.
					if (RawValue(pending) != 0)
					{
						session.AddPendingHandle(pending);
					}
				}
				return done;
			});
			// The possibly new pending handle returns to the client as a long, or zero when there
			// is none.
			pendingFeature = RawValue(pending);
			return rv;
		}

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public bool PeekCheckout(long feature, int quantity) => Serve("PeekCheckout", () => localClm.PeekCheckout(Handle(feature), quantity));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public String QueryProperty(long pendingFeature, String prop) => Serve("QueryProperty", () => localClm.QueryProperty(Handle(pendingFeature), prop));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public bool IsNodeLocked(long pendingFeature) => Serve("IsNodeLocked", () => localClm.IsNodeLocked(Handle(pendingFeature)));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public bool IsFloat(long pendingFeature) => Serve("IsFloat", () => localClm.IsFloat(Handle(pendingFeature)));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public void Checkin(long pendingFeature, bool force) => Serve("Checkin", () =>
		{
			(localClm as IClm).Checkin(Handle(pendingFeature), force);
			using (new MonitorLock(sessions))
			{
				// The handle is forgotten only after the checkin succeeded; a failed checkin
				// leaves it for Release to force.
				session.RemovePendingHandle(pendingFeature);
			}
			return (object)null;
		});

		/// <summary>
		/// Each long becomes a handle, with zero elements as null, before the local CLM sees the
		/// array.
		/// </summary>
		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Entitlements BorrowFeatures(long[] features, String localLicenseServerHosts, DateTime? expirationDate) => Serve("BorrowFeatures", () =>
			localClm.BorrowFeatures(Handles(features), localLicenseServerHosts, expirationDate));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public StringDictionary QueryProductDescriptions(String language, List<string> productIds) => Serve("QueryProductDescriptions", () => localClm.QueryProductDescriptions(language, productIds));

		/// <summary>
		/// The Packed methods return the same results as their plain counterparts, passed through
		/// Pack into a byte array.
		/// </summary>
		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Byte[] QueryLicenseServerLogPacked(String filename, ClmQueryLicenseServerLogContent content, ClmLicenseServerLogKind[] logKinds, String[] featureNames, String[] userNames, String[] userNodes, String[] aids, String[] eids, DateTime? from, DateTime? to) =>
			Serve("QueryLicenseServerLogPacked", () => Pack(localClm.QueryLicenseServerLog(filename, content, logKinds, featureNames, userNames, userNodes, aids, eids, from, to)));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Byte[] ActivatePacked(String entitlementId, String activationId, ClmReason reason) => Serve("ActivatePacked", () => Pack(localClm.Activate(entitlementId, activationId, reason)));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Byte[] UpgradePacked(String entitlementId, String activationId) => Serve("UpgradePacked", () => Pack(localClm.Upgrade(entitlementId, activationId)));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Byte[] RenewPacked(String entitlementId, String activationId) => Serve("RenewPacked", () => Pack(localClm.Renew(entitlementId, activationId)));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Byte[] UpsellPacked(String entitlementId, String activationId) => Serve("UpsellPacked", () => Pack(localClm.Upsell(entitlementId, activationId)));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Byte[] BorrowPacked(String entitlementId, String activationId, String localLicenseServerHosts, DateTime? expirationDate) => Serve("BorrowPacked", () => Pack(localClm.Borrow(entitlementId, activationId, localLicenseServerHosts, expirationDate)));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Byte[] BorrowFeaturesPacked(long[] features, String localLicenseServerHosts, DateTime? expirationDate) => Serve("BorrowFeaturesPacked", () => Pack(localClm.BorrowFeatures(Handles(features), localLicenseServerHosts, expirationDate)));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Byte[] QueryActivatablesPacked(String entitlementId, String activationId) => Serve("QueryActivatablesPacked", () => Pack(localClm.QueryActivatables(entitlementId, activationId)));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Byte[] QueryEntitlementPacked(String entitlementId) => Serve("QueryEntitlementPacked", () => Pack(localClm.QueryEntitlement(entitlementId)));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Byte[] QueryEntitlementsPacked(String product, String entitlementId, String activationId, String fulfillmentId, ClmFulfillmentKind[] types, bool validOnly) => Serve("QueryEntitlementsPacked", () => Pack(localClm.QueryEntitlements(product, entitlementId, activationId, fulfillmentId, types, validOnly)));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Byte[] QueryFeatureInfosPacked(bool distinctFeatureVersions) => Serve("QueryFeatureInfosPacked", () => Pack(localClm.QueryFeatureInfos(distinctFeatureVersions)));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Byte[] QueryFeatureInfosWithoutUsersPacked(bool distinctFeatureVersions) => Serve("QueryFeatureInfosWithoutUsersPacked", () => Pack(localClm.QueryFeatureInfosWithoutUsers(distinctFeatureVersions)));

		// The offline calls with the file's content: IClmLocal works on files, so the content goes through a temporary file.
		private static T WithOfflineFile<T>(Byte[] offlineContent, Func<String, T> call, out Byte[] result)
		{
			// GetTempFileName already creates an empty file, so null content still leaves an
			// existing, empty file for the call.
			String offlineFilename = Path.GetTempFileName();
			try
			{
				File.WriteAllBytes(offlineFilename, offlineContent ?? new Byte[0]);
				// The file is read back after the call, so the result holds whatever the local CLM
				// wrote into it; if the call throws, nothing is read.
				T rv = call(offlineFilename);
				result = File.ReadAllBytes(offlineFilename);
				return rv;
			}
			finally
			{
				// The file is deleted on success and on failure alike.
				File.Delete(offlineFilename);
			}
		}

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Byte[] PrepareOfflineActivation(String entitlementId) => Serve("PrepareOfflineActivation", () =>
		{
			Byte[] result;
			// Starts from an empty file and returns the file the local CLM prepared.
			WithOfflineFile<object>(null, f => { localClm.PrepareOfflineActivation(entitlementId, f); return null; }, out result);
			return result;
		});

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Byte[] CreateOfflineActivationRequest(String entitlementId, ClmReason reason, Byte[] offlineContent) => Serve("CreateOfflineActivationRequest", () =>
		{
			Byte[] result;
			// The client's content goes in as the file, and the file as it stands after the call
			// comes back as the result.
			WithOfflineFile<object>(offlineContent, f => { localClm.CreateOfflineActivationRequest(entitlementId, reason, f); return null; }, out result);
			return result;
		});

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Byte[] CreateOfflineReturnActivatedRequest(String entitlementId, ClmReason reason, Byte[] offlineContent) => Serve("CreateOfflineReturnActivatedRequest", () =>
		{
			Byte[] result;
			WithOfflineFile<object>(offlineContent, f => { localClm.CreateOfflineReturnActivatedRequest(entitlementId, reason, f); return null; }, out result);
			return result;
		});

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Byte[] QueryOfflineActivationResponse(Byte[] offlineContent) => Serve("QueryOfflineActivationResponse", () =>
		{
			Byte[] result;
			WithOfflineFile<object>(offlineContent, f => { localClm.QueryOfflineActivationResponse(f); return null; }, out result);
			return result;
		});

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Entitlements ProcessOfflineActivationResponse(ref Byte[] offlineContent)
		{
			Byte[] content = offlineContent;
			// content is both input and output: the client's bytes go in, and the file as the
			// local CLM left it comes back through the same ref parameter.
			Entitlements rv = Serve("ProcessOfflineActivationResponse", () => WithOfflineFile(content, f => localClm.ProcessOfflineActivationResponse(f), out content));
			offlineContent = content;
			return rv;
		}

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public SignalEventArgs[] PopPendingSignalEvents() => Serve("PopPendingSignalEvents", () =>
		{
			using (new MonitorLock(sessions))
			{
				// DrainSignals returns null when nothing is queued and otherwise empties the
				// queue; returning inside the using still releases the lock.
				return session.DrainSignals();
			}
		});

		// The version has three parts (major.minor.build), which the client compares to choose the Packed calls.
		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public String GetRemoteDaemonVersion() => Serve("GetRemoteDaemonVersion", false, () => typeof(Service).Assembly.GetName().Version.ToString(3));

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public void SetMaxInactiveTime(int maxInactiveTimeSeconds) => Serve("SetMaxInactiveTime", () =>
		{
			using (new MonitorLock(sessions))
			{
				// Applies only to this client's session. A value of 90 gives 1 min 30 s; a
				// negative value makes the session expire at the next check.
				session.MaxInactiveTime = TimeSpan.FromSeconds(maxInactiveTimeSeconds);
			}
			return (object)null;
		});

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public void Close() => Serve("Close", false, () =>
		{
			using (new MonitorLock(sessions))
			{
				// Needs no session, so closing an unknown or already expired client is not an
				// error. A known session has its checkouts checked in, its handles freed and its
				// token slot released before it is removed.
				sessions.RemoveSession(ClientID.Id);
			}
			// Cleared so nothing later in this request uses the disposed session.
			session = null;
			return (object)null;
		});
	}
}

using System;
using System.Diagnostics;
using Bririvo.Licensing.Clm;

// The service status handle that the service control manager hands out (opaque).
internal struct ServiceHandleStruct
{
}

namespace clmrd
{
	internal delegate void TracerWriteLine(EventLogEntryType entryType, String message);

	// The rest of the IClm implementation of Service: each call forwards to the local CLM.
	public sealed partial class Service
	{
		public Conf QueryConf() => X.QueryConf();
		public void UpdateConf(Conf conf, bool skipSupportFeatureVerificaton) => X.UpdateConf(conf, skipSupportFeatureVerificaton);
		public ConfJob QueryJobConf() => X.QueryJobConf();
		public void VerifyPendingFeatures(String product, String entitlementId) => X.VerifyPendingFeatures(product, entitlementId);
		public Entitlements Activate(String entitlementId, String activationId, ClmReason reason) => X.Activate(entitlementId, activationId, reason);
		public Entitlements Upgrade(String entitlementId, String activationId) => X.Upgrade(entitlementId, activationId);
		public Entitlements Renew(String entitlementId, String activationId) => X.Renew(entitlementId, activationId);
		public Entitlements Upsell(String entitlementId, String activationId) => X.Upsell(entitlementId, activationId);
		public void ReturnActivated(String product, String entitlementId, String fulfillmentId, ClmReason reason) => X.ReturnActivated(product, entitlementId, fulfillmentId, reason);
		public Entitlements Borrow(String entitlementId, String activationId, String localLicenseServerHosts, DateTime? expirationDate) => X.Borrow(entitlementId, activationId, localLicenseServerHosts, expirationDate);
		public void ReturnBorrowed(String product, String entitlementId, String fulfillmentId, String localLicenseServerHosts) => X.ReturnBorrowed(product, entitlementId, fulfillmentId, localLicenseServerHosts);
		public void PrepareOfflineActivation(String entitlementId, String offlineFilename) => X.PrepareOfflineActivation(entitlementId, offlineFilename);
		public void CreateOfflineActivationRequest(String entitlementId, ClmReason reason, String offlineFilename) => X.CreateOfflineActivationRequest(entitlementId, reason, offlineFilename);
		public void CreateOfflineReturnActivatedRequest(String entitlementId, ClmReason reason, String offlineFilename) => X.CreateOfflineReturnActivatedRequest(entitlementId, reason, offlineFilename);
		public void QueryOfflineActivationResponse(String offlineFilename) => X.QueryOfflineActivationResponse(offlineFilename);
		public Entitlements ProcessOfflineActivationResponse(String offlineFilename) => X.ProcessOfflineActivationResponse(offlineFilename);
		public Activatables QueryActivatables(String entitlementId, String activationId) => X.QueryActivatables(entitlementId, activationId);
		public Activatables QueryEntitlement(String entitlementId) => X.QueryEntitlement(entitlementId);
		public Entitlements QueryEntitlements(String product, String entitlementId, String activationId, String fulfillmentId, ClmFulfillmentKind[] types, bool validOnly) => X.QueryEntitlements(product, entitlementId, activationId, fulfillmentId, types, validOnly);
		public FeatureInfos QueryFeatureInfos(bool distinctFeatureVersions) => X.QueryFeatureInfos(distinctFeatureVersions);
		public FeatureInfos QueryFeatureInfosWithoutUsers(bool distinctFeatureVersions) => X.QueryFeatureInfosWithoutUsers(distinctFeatureVersions);
		public void VerifyActivations(String product, String entitlementId, ref Activatables newActivatables, ref Entitlements destroyedEntitlements) => X.VerifyActivations(product, entitlementId, ref newActivatables, ref destroyedEntitlements);
		public void PeekVerifyActivations(ref Activatables newActivatables, ref Entitlements destroyedEntitlements) => X.PeekVerifyActivations(ref newActivatables, ref destroyedEntitlements);
		public void PopVerifyActivations(ref Activatables newActivatables, ref Entitlements destroyedEntitlements) => X.PopVerifyActivations(ref newActivatables, ref destroyedEntitlements);
		public DateTime? RecentVerifyActivations() => X.RecentVerifyActivations();
		public void VerifySupportFeature() => X.VerifySupportFeature();
		public bool VerifySystemTime(String timeServer, uint maxDifference) => X.VerifySystemTime(timeServer, maxDifference);
		public bool IsServerTrustedStorage() => X.IsServerTrustedStorage();
		public bool IsVirtualMachine() => X.IsVirtualMachine();
		public ClmFnpVersion[] GetLicensingComponentsVersion(out ClmFnpVersion client, out ClmFnpVersion server) => X.GetLicensingComponentsVersion(out client, out server);
		public bool VerifyEntitlementId(String entitlementId) => X.VerifyEntitlementId(entitlementId);
		public String QueryCustomerPortal() => X.QueryCustomerPortal();
		public String QueryProductDescription(String language, String productId) => X.QueryProductDescription(language, productId);
		public int ExecLicenseServer(ClmLicenseServerCommand cmd) => X.ExecLicenseServer(cmd);
		public int TriggerGracePeriodCheck() => X.TriggerGracePeriodCheck();
		public void VerifyInternetConnection(ClmVerifyInternetConnectionOptions options, Conf conf) => X.VerifyInternetConnection(options, conf);
		public double QueryGracePeriodRemainingSeconds() => X.QueryGracePeriodRemainingSeconds();
	}
}

namespace clmrd
{
	// The web methods of Service that the client invokes.
	public sealed partial class Service
	{
		private const string RemoteIssue = "Remote CLM end to end: clmrd web methods, client sessions, signals, ClmRemote (jobs D3, L15)";

		private static void OnClmSignal(object sender, SignalEventArgs e) => throw new NotImplementedException(RemoteIssue);

		private Byte[] PrepareOfflineActivation(String entitlementId) => throw new NotImplementedException(RemoteIssue);

		private Byte[] CreateOfflineActivationRequest(String entitlementId, ClmReason reason, Byte[] offlineContent) => throw new NotImplementedException(RemoteIssue);

		private Byte[] CreateOfflineReturnActivatedRequest(String entitlementId, ClmReason reason, Byte[] offlineContent) => throw new NotImplementedException(RemoteIssue);

		private Byte[] QueryOfflineActivationResponse(Byte[] offlineContent) => throw new NotImplementedException(RemoteIssue);

		private Entitlements ProcessOfflineActivationResponse(ref Byte[] offlineContent) => throw new NotImplementedException(RemoteIssue);
	}
}

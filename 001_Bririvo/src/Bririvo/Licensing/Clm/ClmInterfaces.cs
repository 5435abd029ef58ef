/*
 * Declares the contract of the licensing client. IClm carries the operations any client offers:
 * configuration, features and checkouts, entitlement activation, borrowing and return, offline
 * transfer files, verification and server queries. IClmLocal extends it with job configuration
 * updates, signed checkouts, ASR files and reading offline transfer files, and IClmRemote adds an
 * inactivity limit and Close. Native objects cross the contract only as IClmHandle values, and
 * ClmLocal follows the order create a feature, check it out into a pending-feature handle, check
 * that handle in, then free the feature. Bool parameters and results carry MarshalAs U1 so they
 * are marshalled as one byte.
 */
namespace Bririvo.Licensing.Clm
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    public interface IClm
    {
        Conf QueryConf();
        void UpdateConf(Conf conf, [MarshalAs(UnmanagedType.U1)] bool skipSupportFeatureVerificaton);
        ConfJob QueryJobConf();
        IClmHandle CreateFeature(string name, string version);
        /// <summary>
        /// The overload with quantity also hands back the count the native layer reports; ClmLocal
        /// answers true only for a native status of exactly 0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsFeaturePending(IClmHandle feature, ref int quantity);
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsFeaturePending(IClmHandle feature);
        void FreeFeature(IClmHandle feature);
        FeatureInfos QueryFeatureInfo(IClmHandle feature, [MarshalAs(UnmanagedType.U1)] bool distinctFeatureVersions);
        FeatureInfos QueryFeatureInfoWithoutUsers(IClmHandle feature, [MarshalAs(UnmanagedType.U1)] bool distinctFeatureVersions);
        /// <summary>
        /// pendingFeature receives the handle that QueryProperty, IsNodeLocked, IsFloat and Checkin
        /// then take; ClmLocal accepts a null job and fills pendingFeature even when it returns
        /// false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool Checkout(IClmHandle job, IClmHandle feature, int quantity, string checkOutId, ClmCheckoutDup checkOutDuplication, ref IClmHandle pendingFeature);
        [return: MarshalAs(UnmanagedType.U1)]
        bool PeekCheckout(IClmHandle feature, int quantity);
        string QueryProperty(IClmHandle pendingFeature, string prop);
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsNodeLocked(IClmHandle pendingFeature);
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsFloat(IClmHandle pendingFeature);
        /// <summary>
        /// Checkin takes the pending-feature handle from Checkout, not the feature handle from
        /// CreateFeature; ClmLocal resets it once the native checkin succeeds.
        /// </summary>
        void Checkin(IClmHandle pendingFeature, [MarshalAs(UnmanagedType.U1)] bool force);
        void Checkin(IClmHandle pendingFeature);
        void VerifyPendingFeatures(string product, string entitlementId);
        Entitlements Activate(string entitlementId, string activationId, ClmReason reason);
        Entitlements Upgrade(string entitlementId, string activationId);
        Entitlements Renew(string entitlementId, string activationId);
        Entitlements Upsell(string entitlementId, string activationId);
        void ReturnActivated(string product, string entitlementId, string fulfillmentId, ClmReason reason);
        Entitlements Borrow(string entitlementId, string activationId, string localLicenseServerHosts, DateTime? expirationDate);
        Entitlements BorrowFeatures(IClmHandle[] features, string localLicenseServerHosts, DateTime? expirationDate);
        void ReturnBorrowed(string product, string entitlementId, string fulfillmentId, string localLicenseServerHosts);
        void PrepareOfflineActivation(string entitlementId, string offlineFilename);
        void CreateOfflineActivationRequest(string entitlementId, ClmReason reason, string offlineFilename);
        void CreateOfflineReturnActivatedRequest(string entitlementId, ClmReason reason, string offlineFilename);
        void QueryOfflineActivationResponse(string offlineFilename);
        Entitlements ProcessOfflineActivationResponse(string offlineFilename);
        Activatables QueryActivatables(string entitlementId, string activationId);
        Activatables QueryEntitlement(string entitlementId);
        Entitlements QueryEntitlements(string product, string entitlementId, string activationId, string fulfillmentId, ClmFulfillmentKind[] types, [MarshalAs(UnmanagedType.U1)] bool validOnly);
        FeatureInfos QueryFeatureInfos([MarshalAs(UnmanagedType.U1)] bool distinctFeatureVersions);
        FeatureInfos QueryFeatureInfosWithoutUsers([MarshalAs(UnmanagedType.U1)] bool distinctFeatureVersions);
        /// <summary>
        /// The three verification calls fill the same pair of results, new activatables and
        /// destroyed entitlements, through ref parameters; only VerifyActivations narrows by
        /// product and entitlement id.
        /// </summary>
        void VerifyActivations(string product, string entitlementId, ref Activatables newActivatables, ref Entitlements destroyedEntitlements);
        void PeekVerifyActivations(ref Activatables newActivatables, ref Entitlements destroyedEntitlements);
        void PopVerifyActivations(ref Activatables newActivatables, ref Entitlements destroyedEntitlements);
        DateTime? RecentVerifyActivations();
        void VerifySupportFeature();
        [return: MarshalAs(UnmanagedType.U1)]
        bool VerifySystemTime(string timeServer, uint maxDifference);
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsServerTrustedStorage();
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsVirtualMachine();
        /// <summary>
        /// ClmLocal fills both out values and returns them again as a two-element array in the
        /// order client, server.
        /// </summary>
        ClmFnpVersion[] GetLicensingComponentsVersion(out ClmFnpVersion client, out ClmFnpVersion server);
        [return: MarshalAs(UnmanagedType.U1)]
        bool VerifyEntitlementId(string entitlementId);
        string QueryCustomerPortal();
        string QueryProductDescription(string language, string productId);
        StringDictionary QueryProductDescriptions(string language, IEnumerable<string> productIds);
        int ExecLicenseServer(ClmLicenseServerCommand cmd);
        int TriggerGracePeriodCheck();
        LicenseServerLogs QueryLicenseServerLog(string filename, ClmQueryLicenseServerLogContent content, ClmLicenseServerLogKind[] logKinds, string[] featureNames, string[] userNames, string[] userNodes, string[] aids, string[] eids, DateTime? from, DateTime? to);
        void VerifyInternetConnection(ClmVerifyInternetConnectionOptions options, Conf conf);
        double QueryGracePeriodRemainingSeconds();
        /// <summary>
        /// ClmLocal forwards subscriptions to its SignalReceived event, and its OnSignal method is
        /// installed as the native signal callback.
        /// </summary>
        event EventHandler<SignalEventArgs> Signal;
    }

    public interface IClmHandle
    {
        long RawValue { get; }
    }

    public interface IClmLocal : IClm
    {
        void UpdateJobConf(ConfJob confJob);
        /// <summary>
        /// This overload also fills signature, which VerifySignature later checks; the IClm
        /// overload without it makes ClmLocal request no signature at all.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool Checkout(IClmHandle job, IClmHandle feature, int quantity, string checkOutId, ClmCheckoutDup checkOutDuplication, ref IClmHandle pendingFeature, ref IClmHandle signature);
        [return: MarshalAs(UnmanagedType.U1)]
        bool VerifySignature(IClmHandle signature);
        Entitlements ActivateASR(string asrFile);
        void ResetASR(string asrFile);
        /// <summary>
        /// Returns one of the license transfer file states for the named offline file, so a caller
        /// can see where that file stands before the next offline call.
        /// </summary>
        ClmLicenseTransferFileState QueryOfflineActivationState(string offlineFilename);
        Activatables ReadOfflineActivatables(string entitlementId, string offlineFilename);
        Activatables ReadOfflineEntitlement(string entitlementId, string offlineFilename);
    }

    public interface IClmRemote : IClm
    {
        void SetMaxInactiveTime(TimeSpan maxInactiveTime);
        void Close();
    }
}

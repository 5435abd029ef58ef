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
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsFeaturePending(IClmHandle feature, ref int quantity);
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsFeaturePending(IClmHandle feature);
        void FreeFeature(IClmHandle feature);
        FeatureInfos QueryFeatureInfo(IClmHandle feature, [MarshalAs(UnmanagedType.U1)] bool distinctFeatureVersions);
        FeatureInfos QueryFeatureInfoWithoutUsers(IClmHandle feature, [MarshalAs(UnmanagedType.U1)] bool distinctFeatureVersions);
        [return: MarshalAs(UnmanagedType.U1)]
        bool Checkout(IClmHandle job, IClmHandle feature, int quantity, string checkOutId, ClmCheckoutDup checkOutDuplication, ref IClmHandle pendingFeature);
        [return: MarshalAs(UnmanagedType.U1)]
        bool PeekCheckout(IClmHandle feature, int quantity);
        string QueryProperty(IClmHandle pendingFeature, string prop);
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsNodeLocked(IClmHandle pendingFeature);
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsFloat(IClmHandle pendingFeature);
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
        event EventHandler<SignalEventArgs> Signal;
    }

    public interface IClmHandle
    {
        long RawValue { get; }
    }

    public interface IClmLocal : IClm
    {
        void UpdateJobConf(ConfJob confJob);
        [return: MarshalAs(UnmanagedType.U1)]
        bool Checkout(IClmHandle job, IClmHandle feature, int quantity, string checkOutId, ClmCheckoutDup checkOutDuplication, ref IClmHandle pendingFeature, ref IClmHandle signature);
        [return: MarshalAs(UnmanagedType.U1)]
        bool VerifySignature(IClmHandle signature);
        Entitlements ActivateASR(string asrFile);
        void ResetASR(string asrFile);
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

namespace clm_win32.services.flexnet.EntitlementOrderService
{
    using System;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum ActivatableItemType {
        
        /// <remarks/>
        WEBREGKEY,
        
        /// <remarks/>
        LINEITEM,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum AttributeDataType {
        
        /// <remarks/>
        TEXT,
        
        /// <remarks/>
        BOOLEAN,
        
        /// <remarks/>
        NUMBER,
        
        /// <remarks/>
        DATE,
        
        /// <remarks/>
        MULTI_VALUED_TEXT,
        
        /// <remarks/>
        LONGTEXT,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum BulkEntitlementType {
        
        /// <remarks/>
        UPGRADE,
        
        /// <remarks/>
        UPSELL,
        
        /// <remarks/>
        RENEWAL,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum DurationUnit {
        
        /// <remarks/>
        DAYS,
        
        /// <remarks/>
        WEEKS,
        
        /// <remarks/>
        MONTHS,
        
        /// <remarks/>
        YEARS,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum LineItemType {
        
        /// <remarks/>
        UPGRADE,
        
        /// <remarks/>
        UPSELL,
        
        /// <remarks/>
        RENEWAL,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum ProductType {
        
        /// <remarks/>
        LICENSED_PRODUCT,
        
        /// <remarks/>
        SUITE,
        
        /// <remarks/>
        MAINTENENACE,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum StateChangeEventType {
        
        /// <remarks/>
        EVENT_CREATED,
        
        /// <remarks/>
        EVENT_PROPERTY_CHANGED,
        
        /// <remarks/>
        EVENT_STATE_CHANGED,
        
        /// <remarks/>
        EVENT_TRANSFERRED,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum StateType {
        
        /// <remarks/>
        DRAFT,
        
        /// <remarks/>
        ACTIVE,
        
        /// <remarks/>
        INACTIVE,
        
        /// <remarks/>
        DEPLOYED,
        
        /// <remarks/>
        OBSOLETE,
        
        /// <remarks/>
        TEST,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum StatusType {
        
        /// <remarks/>
        SUCCESS,
        
        /// <remarks/>
        FAILURE,
        
        /// <remarks/>
        PARTIAL_FAILURE,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum VersionDateOptionType {
        
        /// <remarks/>
        DEFINE_NOW,
        
        /// <remarks/>
        USE_START_DATE,
        
        /// <remarks/>
        USE_ACTIVATION_DATE,
        
        /// <remarks/>
        DEFINE_VERSION_STARTDATE_LATER,
        
        /// <remarks/>
        DEFINE_VERSION_DATE_LATER,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum datedSearchType {
        
        /// <remarks/>
        BEFORE,
        
        /// <remarks/>
        AFTER,
        
        /// <remarks/>
        ON,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum numberSearchType {
        
        /// <remarks/>
        GREATER_THAN,
        
        /// <remarks/>
        GREATER_THAN_EQUALS,
        
        /// <remarks/>
        LESS_THAN,
        
        /// <remarks/>
        LESS_THAN_EQUALS,
        
        /// <remarks/>
        EQUALS,
        
        /// <remarks/>
        NOT_EQUALS,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum simpleSearchType {
        
        /// <remarks/>
        STARTS_WITH,
        
        /// <remarks/>
        CONTAINS,
        
        /// <remarks/>
        ENDS_WITH,
        
        /// <remarks/>
        EQUALS,
    }
}

namespace clm_win32.services.flexnet.LicenseService
{
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum ActivationType {
        
        /// <remarks/>
        PROGRAMMATIC,
        
        /// <remarks/>
        MANUAL,
        
        /// <remarks/>
        SHORT_CODE,
        
        /// <remarks/>
        DEFAULT,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum AttributeDataType {
        
        /// <remarks/>
        TEXT,
        
        /// <remarks/>
        BOOLEAN,
        
        /// <remarks/>
        NUMBER,
        
        /// <remarks/>
        DATE,
        
        /// <remarks/>
        MULTI_VALUED_TEXT,
        
        /// <remarks/>
        LONGTEXT,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum FulfillmentSourceType {
        
        /// <remarks/>
        ONLINE,
        
        /// <remarks/>
        APPLICATION,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum ReturnedShortCodeReturnReason {
        
        /// <remarks/>
        UPGRADE,
        
        /// <remarks/>
        UPSELL,
        
        /// <remarks/>
        RENEW,
        
        /// <remarks/>
        REHOST,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum ShortCodeActivationType {
        
        /// <remarks/>
        REINSTALL,
        
        /// <remarks/>
        REACTIVATE,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum StateType {
        
        /// <remarks/>
        DRAFT,
        
        /// <remarks/>
        ACTIVE,
        
        /// <remarks/>
        INACTIVE,
        
        /// <remarks/>
        DEPLOYED,
        
        /// <remarks/>
        OBSOLETE,
        
        /// <remarks/>
        TEST,
        
        /// <remarks/>
        ON_HOLD,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum StatusType {
        
        /// <remarks/>
        SUCCESS,
        
        /// <remarks/>
        FAILURE,
        
        /// <remarks/>
        PARTIAL_FAILURE,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum SupportLicenseType {
        
        /// <remarks/>
        MASTER,
        
        /// <remarks/>
        REHOST,
        
        /// <remarks/>
        RETURN,
        
        /// <remarks/>
        REPAIR,
        
        /// <remarks/>
        STOPGAP,
        
        /// <remarks/>
        EMERGENCY,
        
        /// <remarks/>
        PUBLISHER_ERROR,
        
        /// <remarks/>
        TRANSFER,
        
        /// <remarks/>
        UPGRADE,
        
        /// <remarks/>
        UPSELL,
        
        /// <remarks/>
        REGENERATE,
        
        /// <remarks/>
        REINSTALL,
        
        /// <remarks/>
        RENEW,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void setLicenseCompletedEventHandler(object sender, setLicenseCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void offlineFNPTrustedStorageActivationCompletedEventHandler(object sender, offlineFNPTrustedStorageActivationCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void manualActivationCompletedEventHandler(object sender, manualActivationCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void manualRepairCompletedEventHandler(object sender, manualRepairCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void manualReturnCompletedEventHandler(object sender, manualReturnCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void repairLicenseCompletedEventHandler(object sender, repairLicenseCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void returnLicenseCompletedEventHandler(object sender, returnLicenseCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void activateShortCodeCompletedEventHandler(object sender, activateShortCodeCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void returnShortCodeCompletedEventHandler(object sender, returnShortCodeCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void repairShortCodeCompletedEventHandler(object sender, repairShortCodeCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void rehostLicenseCompletedEventHandler(object sender, rehostLicenseCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void transferHostCompletedEventHandler(object sender, transferHostCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void verifyCreateLicenseCompletedEventHandler(object sender, verifyCreateLicenseCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void createLicenseCompletedEventHandler(object sender, createLicenseCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void createLicensesAsBatchCompletedEventHandler(object sender, createLicensesAsBatchCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void createLicensesAsBatchAndConsolidateCompletedEventHandler(object sender, createLicensesAsBatchAndConsolidateCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void consolidateFulfillmentsCompletedEventHandler(object sender, consolidateFulfillmentsCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void renewFulfillmentCompletedEventHandler(object sender, renewFulfillmentCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void upsellFulfillmentCompletedEventHandler(object sender, upsellFulfillmentCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void upgradeFulfillmentCompletedEventHandler(object sender, upgradeFulfillmentCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void createChildLineItemFulfillmentCompletedEventHandler(object sender, createChildLineItemFulfillmentCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void deleteOnholdFulfillmentsCompletedEventHandler(object sender, deleteOnholdFulfillmentsCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void emailLicenseCompletedEventHandler(object sender, emailLicenseCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void emailConsolidatedLicensesCompletedEventHandler(object sender, emailConsolidatedLicensesCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void getHostAttributesFromLicenseTechnologyCompletedEventHandler(object sender, getHostAttributesFromLicenseTechnologyCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void getFulfillmentAttributesForBatchActivationCompletedEventHandler(object sender, getFulfillmentAttributesForBatchActivationCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void getFulfillmentAttributesFromModelCompletedEventHandler(object sender, getFulfillmentAttributesFromModelCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void getFulfillmentHistoryCompletedEventHandler(object sender, getFulfillmentHistoryCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void getConsolidatedFulfillmentCountCompletedEventHandler(object sender, getConsolidatedFulfillmentCountCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void getFulfillmentCountCompletedEventHandler(object sender, getFulfillmentCountCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void getFulfillmentPropertiesQueryCompletedEventHandler(object sender, getFulfillmentPropertiesQueryCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void getConsolidatedFulfillmentsQueryCompletedEventHandler(object sender, getConsolidatedFulfillmentsQueryCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void getFulfillmentsQueryCompletedEventHandler(object sender, getFulfillmentsQueryCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum datedSearchType {
        
        /// <remarks/>
        BEFORE,
        
        /// <remarks/>
        AFTER,
        
        /// <remarks/>
        ON,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum numberSearchType {
        
        /// <remarks/>
        GREATER_THAN,
        
        /// <remarks/>
        GREATER_THAN_EQUALS,
        
        /// <remarks/>
        LESS_THAN,
        
        /// <remarks/>
        LESS_THAN_EQUALS,
        
        /// <remarks/>
        EQUALS,
        
        /// <remarks/>
        NOT_EQUALS,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum simpleSearchType {
        
        /// <remarks/>
        STARTS_WITH,
        
        /// <remarks/>
        CONTAINS,
        
        /// <remarks/>
        ENDS_WITH,
        
        /// <remarks/>
        EQUALS,
    }
}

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

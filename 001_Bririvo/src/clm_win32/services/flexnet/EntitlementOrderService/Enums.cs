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

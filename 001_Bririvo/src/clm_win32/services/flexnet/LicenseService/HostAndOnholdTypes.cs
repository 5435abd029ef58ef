using System;
using System.Collections.Generic;

namespace clm_win32.services.flexnet.LicenseService {
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public partial class getFulfillmentCountRequestType {
        
        private fulfillmentsQueryParametersType queryParamsField;
        
        /// <remarks/>
        public fulfillmentsQueryParametersType queryParams {
            get {
                return this.queryParamsField;
            }
            set {
                this.queryParamsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public partial class fulfillmentsQueryParametersType {
        
        private SimpleQueryType entitlementIdField;
        
        private SimpleQueryType activationIdField;
        
        private SimpleQueryType fulfillmentIdField;

        private SimpleQueryType productField;

        private SimpleQueryType hostIdField;

        private SimpleQueryType nodeLockHostIdField;

        private SimpleQueryType soldToField;

        private DateQueryType fulfillDateField;
        
        private DateTimeQueryType fulfillDateTimeField;
        
        private DateQueryType startDateField;
        
        private DateQueryType expirationDateField;
        
        private DateTimeQueryType lastModifiedDateTimeField;
        
        private StateQueryType stateField;
        
        private SimpleQueryType licenseTechnologyField;
        
        private string userIdField;
        
        private FulfillmentSourceType fulfillmentSourceField;
        
        private bool fulfillmentSourceFieldSpecified;
        
        private customAttributeQueryType[] customAttributesField;
        
        private customAttributeQueryType[] customHostAttributesField;
        
        private ActivationType activationTypeField;
        
        private bool activationTypeFieldSpecified;
        
        /// <remarks/>
        public SimpleQueryType entitlementId {
            get {
                return this.entitlementIdField;
            }
            set {
                this.entitlementIdField = value;
            }
        }
        
        /// <remarks/>
        public SimpleQueryType activationId {
            get {
                return this.activationIdField;
            }
            set {
                this.activationIdField = value;
            }
        }
        
        /// <remarks/>
        public SimpleQueryType fulfillmentId {
            get {
                return this.fulfillmentIdField;
            }
            set {
                this.fulfillmentIdField = value;
            }
        }
        
        /// <remarks/>
        public SimpleQueryType product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
            }
        }
        
        /// <remarks/>
        public SimpleQueryType hostId {
            get {
                return this.hostIdField;
            }
            set {
                this.hostIdField = value;
            }
        }
        
        /// <remarks/>
        public SimpleQueryType nodeLockHostId {
            get {
                return this.nodeLockHostIdField;
            }
            set {
                this.nodeLockHostIdField = value;
            }
        }
        
        /// <remarks/>
        public SimpleQueryType soldTo {
            get {
                return this.soldToField;
            }
            set {
                this.soldToField = value;
            }
        }
        
        /// <remarks/>
        public DateQueryType fulfillDate {
            get {
                return this.fulfillDateField;
            }
            set {
                this.fulfillDateField = value;
            }
        }
        
        /// <remarks/>
        public DateTimeQueryType fulfillDateTime {
            get {
                return this.fulfillDateTimeField;
            }
            set {
                this.fulfillDateTimeField = value;
            }
        }
        
        /// <remarks/>
        public DateQueryType startDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }
        
        /// <remarks/>
        public DateQueryType expirationDate {
            get {
                return this.expirationDateField;
            }
            set {
                this.expirationDateField = value;
            }
        }
        
        /// <remarks/>
        public DateTimeQueryType lastModifiedDateTime {
            get {
                return this.lastModifiedDateTimeField;
            }
            set {
                this.lastModifiedDateTimeField = value;
            }
        }
        
        /// <remarks/>
        public StateQueryType state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        public SimpleQueryType licenseTechnology {
            get {
                return this.licenseTechnologyField;
            }
            set {
                this.licenseTechnologyField = value;
            }
        }
        
        /// <remarks/>
        public string userId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
        
        /// <remarks/>
        public FulfillmentSourceType fulfillmentSource {
            get {
                return this.fulfillmentSourceField;
            }
            set {
                this.fulfillmentSourceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fulfillmentSourceSpecified {
            get {
                return this.fulfillmentSourceFieldSpecified;
            }
            set {
                this.fulfillmentSourceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("attribute", IsNullable=false)]
        public customAttributeQueryType[] customAttributes {
            get {
                return this.customAttributesField;
            }
            set {
                this.customAttributesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("attribute", IsNullable=false)]
        public customAttributeQueryType[] customHostAttributes {
            get {
                return this.customHostAttributesField;
            }
            set {
                this.customHostAttributesField = value;
            }
        }
        
        /// <remarks/>
        public ActivationType activationType {
            get {
                return this.activationTypeField;
            }
            set {
                this.activationTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool activationTypeSpecified {
            get {
                return this.activationTypeFieldSpecified;
            }
            set {
                this.activationTypeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class SimpleQueryType {
        
        private string valueField;
        
        private simpleSearchType searchTypeField;
        
        /// <remarks/>
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        /// <remarks/>
        public simpleSearchType searchType {
            get {
                return this.searchTypeField;
            }
            set {
                this.searchTypeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public partial class failedTransferHostDataType {
        
        private transferHostIdDataType hostIdentifierField;
        
        private string reasonField;
        
        /// <remarks/>
        public transferHostIdDataType hostIdentifier {
            get {
                return this.hostIdentifierField;
            }
            set {
                this.hostIdentifierField = value;
            }
        }
        
        /// <remarks/>
        public string reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public partial class transferHostIdDataType {
        
        private string soldToField;
        
        private ServerIDsType serverIdsField;
        
        private string nodeIdField;
        
        private string customHostIdField;
        
        private string customHostTypeField;
        
        private string customLicenseTechnologyField;
        
        /// <remarks/>
        public string soldTo {
            get {
                return this.soldToField;
            }
            set {
                this.soldToField = value;
            }
        }
        
        /// <remarks/>
        public ServerIDsType serverIds {
            get {
                return this.serverIdsField;
            }
            set {
                this.serverIdsField = value;
            }
        }
        
        /// <remarks/>
        public string nodeId {
            get {
                return this.nodeIdField;
            }
            set {
                this.nodeIdField = value;
            }
        }
        
        /// <remarks/>
        public string customHostId {
            get {
                return this.customHostIdField;
            }
            set {
                this.customHostIdField = value;
            }
        }
        
        /// <remarks/>
        public string customHostType {
            get {
                return this.customHostTypeField;
            }
            set {
                this.customHostTypeField = value;
            }
        }
        
        /// <remarks/>
        public string customLicenseTechnology {
            get {
                return this.customLicenseTechnologyField;
            }
            set {
                this.customLicenseTechnologyField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ServerIDsType {
        
        private string server1Field;
        
        private string server2Field;
        
        private string server3Field;
        
        /// <remarks/>
        public string server1 {
            get {
                return this.server1Field;
            }
            set {
                this.server1Field = value;
            }
        }
        
        /// <remarks/>
        public string server2 {
            get {
                return this.server2Field;
            }
            set {
                this.server2Field = value;
            }
        }
        
        /// <remarks/>
        public string server3 {
            get {
                return this.server3Field;
            }
            set {
                this.server3Field = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public partial class transferHostResponseType {
        
        private StatusInfoType statusInfoField;
        
        private failedTransferHostDataType[] failedDataField;
        
        /// <remarks/>
        public StatusInfoType statusInfo {
            get {
                return this.statusInfoField;
            }
            set {
                this.statusInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("failedHost", IsNullable=false)]
        public failedTransferHostDataType[] failedData {
            get {
                return this.failedDataField;
            }
            set {
                this.failedDataField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class StatusInfoType {
        
        private StatusType statusField;
        
        private string reasonField;
        
        /// <remarks/>
        public StatusType status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public string reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public partial class transferHostRequestType {
        
        private transferHostIdDataType[] sourceHostsField;
        
        private string soldToField;
        
        private bool poolEntitlementsField;
        
        private bool poolEntitlementsFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("hostIdentifier", IsNullable=false)]
        public transferHostIdDataType[] sourceHosts {
            get {
                return this.sourceHostsField;
            }
            set {
                this.sourceHostsField = value;
            }
        }
        
        /// <remarks/>
        public string soldTo {
            get {
                return this.soldToField;
            }
            set {
                this.soldToField = value;
            }
        }
        
        /// <remarks/>
        public bool poolEntitlements {
            get {
                return this.poolEntitlementsField;
            }
            set {
                this.poolEntitlementsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool poolEntitlementsSpecified {
            get {
                return this.poolEntitlementsFieldSpecified;
            }
            set {
                this.poolEntitlementsFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class failedLineItem {
        
        private string activationIdField;
        
        /// <remarks/>
        public string activationId {
            get {
                return this.activationIdField;
            }
            set {
                this.activationIdField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public partial class activateLicensesResponseType {
        
        private StatusInfoType statusInfoField;
        
        private failedLineItem failedDataField;
        
        private string resultDataField;
        
        /// <remarks/>
        public StatusInfoType statusInfo {
            get {
                return this.statusInfoField;
            }
            set {
                this.statusInfoField = value;
            }
        }
        
        /// <remarks/>
        public failedLineItem failedData {
            get {
                return this.failedDataField;
            }
            set {
                this.failedDataField = value;
            }
        }
        
        /// <remarks/>
        public string resultData {
            get {
                return this.resultDataField;
            }
            set {
                this.resultDataField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DictionaryEntry {
        
        private string keyField;
        
        private string valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public partial class Dictionary {
        
        private DictionaryEntry[] entriesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Entry")]
        public DictionaryEntry[] Entries {
            get {
                return this.entriesField;
            }
            set {
                this.entriesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class typeLineItem {
        
        private string activationIdField;
        
        private string reasonField;
        
        private string countField;
        
        private Dictionary vendorDictionaryField;
        
        /// <remarks/>
        public string activationId {
            get {
                return this.activationIdField;
            }
            set {
                this.activationIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Dictionary VendorDictionary {
            get {
                return this.vendorDictionaryField;
            }
            set {
                this.vendorDictionaryField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public partial class activateLicensesRequestType {

        private typeLineItem[] lineItemField;

        private string shipToEmailField;

        private string shipToAddressField;

        private string soldToField;
        
        private string ownerField;
        
        private string hostInfoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lineItem")]
        public typeLineItem[] lineItem {
            get {
                return this.lineItemField;
            }
            set {
                this.lineItemField = value;
            }
        }
        
        /// <remarks/>
        public string shipToEmail {
            get {
                return this.shipToEmailField;
            }
            set {
                this.shipToEmailField = value;
            }
        }
        
        /// <remarks/>
        public string shipToAddress {
            get {
                return this.shipToAddressField;
            }
            set {
                this.shipToAddressField = value;
            }
        }
        
        /// <remarks/>
        public string soldTo {
            get {
                return this.soldToField;
            }
            set {
                this.soldToField = value;
            }
        }
        
        /// <remarks/>
        public string owner {
            get {
                return this.ownerField;
            }
            set {
                this.ownerField = value;
            }
        }
        
        /// <remarks/>
        public string hostInfo {
            get {
                return this.hostInfoField;
            }
            set {
                this.hostInfoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public partial class failedOnholdFulfillmentDataType {
        
        private fulfillmentIdentifierType fulfillmentIdentifierField;
        
        private string reasonField;
        
        /// <remarks/>
        public fulfillmentIdentifierType fulfillmentIdentifier {
            get {
                return this.fulfillmentIdentifierField;
            }
            set {
                this.fulfillmentIdentifierField = value;
            }
        }
        
        /// <remarks/>
        public string reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public partial class fulfillmentIdentifierType {
        
        private string uniqueIdField;
        
        private fulfillmentPKType primaryKeysField;
        
        /// <remarks/>
        public string uniqueId {
            get {
                return this.uniqueIdField;
            }
            set {
                this.uniqueIdField = value;
            }
        }
        
        /// <remarks/>
        public fulfillmentPKType primaryKeys {
            get {
                return this.primaryKeysField;
            }
            set {
                this.primaryKeysField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public partial class fulfillmentPKType {
        
        private string fulfillmentIdField;
        
        /// <remarks/>
        public string fulfillmentId {
            get {
                return this.fulfillmentIdField;
            }
            set {
                this.fulfillmentIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public partial class deleteOnholdFulfillmentsResponseType {
        
        private StatusInfoType statusInfoField;
        
        private failedOnholdFulfillmentDataType[] failedDataField;
        
        /// <remarks/>
        public StatusInfoType statusInfo {
            get {
                return this.statusInfoField;
            }
            set {
                this.statusInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("failedFulfillment", IsNullable=false)]
        public failedOnholdFulfillmentDataType[] failedData {
            get {
                return this.failedDataField;
            }
            set {
                this.failedDataField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class deleteOnholdFulfillmentsRequestType {
        
        private fulfillmentIdentifierType[] fulfillmentIdListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("fulfillmentIdentifier", IsNullable=false)]
        public fulfillmentIdentifierType[] fulfillmentIdList {
            get {
                return this.fulfillmentIdListField;
            }
            set {
                this.fulfillmentIdListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class failedSetLicenseOnholdFulfillmentDataType {
        
        private onHoldFmtLicenseDataType onholdFmtLicenseDataField;
        
        private string reasonField;
        
        /// <remarks/>
        public onHoldFmtLicenseDataType onholdFmtLicenseData {
            get {
                return this.onholdFmtLicenseDataField;
            }
            set {
                this.onholdFmtLicenseDataField = value;
            }
        }
        
        /// <remarks/>
        public string reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class onHoldFmtLicenseDataType {
        
        private string fulfillmentIdField;
        
        private string textLicenseField;
        
        private byte[] binaryLicenseField;
        
        private licenseFileDataType[] licenseFilesField;
        
        /// <remarks/>
        public string fulfillmentId {
            get {
                return this.fulfillmentIdField;
            }
            set {
                this.fulfillmentIdField = value;
            }
        }
        
        /// <remarks/>
        public string textLicense {
            get {
                return this.textLicenseField;
            }
            set {
                this.textLicenseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] binaryLicense {
            get {
                return this.binaryLicenseField;
            }
            set {
                this.binaryLicenseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("licenseFile", IsNullable=false)]
        public licenseFileDataType[] licenseFiles {
            get {
                return this.licenseFilesField;
            }
            set {
                this.licenseFilesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public partial class licenseFileDataType {
        
        private string licenseFileDefinitionNameField;
        
        private string licenseTextField;
        
        private byte[] binaryLicenseField;
        
        /// <remarks/>
        public string licenseFileDefinitionName {
            get {
                return this.licenseFileDefinitionNameField;
            }
            set {
                this.licenseFileDefinitionNameField = value;
            }
        }
        
        /// <remarks/>
        public string licenseText {
            get {
                return this.licenseTextField;
            }
            set {
                this.licenseTextField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] binaryLicense {
            get {
                return this.binaryLicenseField;
            }
            set {
                this.binaryLicenseField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class setLicenseResponseType {
        
        private StatusInfoType statusInfoField;
        
        private failedSetLicenseOnholdFulfillmentDataType[] failedDataField;
        
        /// <remarks/>
        public StatusInfoType statusInfo {
            get {
                return this.statusInfoField;
            }
            set {
                this.statusInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("failedFmtData", IsNullable=false)]
        public failedSetLicenseOnholdFulfillmentDataType[] failedData {
            get {
                return this.failedDataField;
            }
            set {
                this.failedDataField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class setLicenseRequestType {
        
        private onHoldFmtLicenseDataType[] onholdFulfillmentListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("onholdFmtLicenseData", IsNullable=false)]
        public onHoldFmtLicenseDataType[] onholdFulfillmentList {
            get {
                return this.onholdFulfillmentListField;
            }
            set {
                this.onholdFulfillmentListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public partial class failedAdvancedFmtLCDataType {
        
        private advancedFulfillmentLCDataType fulfillmentField;
        
        private string reasonField;
        
        /// <remarks/>
        public advancedFulfillmentLCDataType fulfillment {
            get {
                return this.fulfillmentField;
            }
            set {
                this.fulfillmentField = value;
            }
        }
        
        /// <remarks/>
        public string reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
            }
        }
    }
}

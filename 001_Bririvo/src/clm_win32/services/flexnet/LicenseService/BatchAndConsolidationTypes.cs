namespace clm_win32.services.flexnet.LicenseService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class commonBatchDataSetType {
        
        private System.DateTime startDateField;
        
        private bool startDateFieldSpecified;
        
        private System.DateTime versionDateField;
        
        private bool versionDateFieldSpecified;
        
        private System.DateTime versionStartDateField;
        
        private bool versionStartDateFieldSpecified;
        
        private string soldToField;
        
        private string shipToEmailField;
        
        private string shipToAddressField;
        
        private attributeDescriptorType[] licenseModelAttributesField;
        
        private bool overridePolicyField;
        
        private bool overridePolicyFieldSpecified;
        
        private string fNPTimeZoneValueField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime startDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startDateSpecified {
            get {
                return this.startDateFieldSpecified;
            }
            set {
                this.startDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime versionDate {
            get {
                return this.versionDateField;
            }
            set {
                this.versionDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool versionDateSpecified {
            get {
                return this.versionDateFieldSpecified;
            }
            set {
                this.versionDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime versionStartDate {
            get {
                return this.versionStartDateField;
            }
            set {
                this.versionStartDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool versionStartDateSpecified {
            get {
                return this.versionStartDateFieldSpecified;
            }
            set {
                this.versionStartDateFieldSpecified = value;
            }
        }
        
        public string soldTo {
            get {
                return this.soldToField;
            }
            set {
                this.soldToField = value;
            }
        }
        
        public string shipToEmail {
            get {
                return this.shipToEmailField;
            }
            set {
                this.shipToEmailField = value;
            }
        }
        
        public string shipToAddress {
            get {
                return this.shipToAddressField;
            }
            set {
                this.shipToAddressField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("attribute", IsNullable=false)]
        public attributeDescriptorType[] licenseModelAttributes {
            get {
                return this.licenseModelAttributesField;
            }
            set {
                this.licenseModelAttributesField = value;
            }
        }
        
        public bool overridePolicy {
            get {
                return this.overridePolicyField;
            }
            set {
                this.overridePolicyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool overridePolicySpecified {
            get {
                return this.overridePolicyFieldSpecified;
            }
            set {
                this.overridePolicyFieldSpecified = value;
            }
        }
        
        public string FNPTimeZoneValue {
            get {
                return this.fNPTimeZoneValueField;
            }
            set {
                this.fNPTimeZoneValueField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class countForHostsType {
        
        private string hostDataRefIdField;
        
        private string fulfillCountField;
        
        private string overDraftCountField;
        
        public string hostDataRefId {
            get {
                return this.hostDataRefIdField;
            }
            set {
                this.hostDataRefIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string fulfillCount {
            get {
                return this.fulfillCountField;
            }
            set {
                this.fulfillCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string overDraftCount {
            get {
                return this.overDraftCountField;
            }
            set {
                this.overDraftCountField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class countDataType {
        
        private string activationIdField;
        
        private countForHostsType[] countForHostsField;
        
        public string activationId {
            get {
                return this.activationIdField;
            }
            set {
                this.activationIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("countForHosts")]
        public countForHostsType[] countForHosts {
            get {
                return this.countForHostsField;
            }
            set {
                this.countForHostsField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class hostIdDataType {
        
        private ServerIDsType serverIdsField;
        
        private string[] nodeIdsField;
        
        private CustomHostIDType customHostField;
        
        public ServerIDsType serverIds {
            get {
                return this.serverIdsField;
            }
            set {
                this.serverIdsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("nodeId", IsNullable=false)]
        public string[] nodeIds {
            get {
                return this.nodeIdsField;
            }
            set {
                this.nodeIdsField = value;
            }
        }
        
        public CustomHostIDType customHost {
            get {
                return this.customHostField;
            }
            set {
                this.customHostField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class createLicensesAsBatchRequestType {
        
        private string[] activationIdsField;
        
        private hostIdDataType[] hostIdDataSetField;
        
        private countDataType[] countDataSetField;

        private commonBatchDataSetType commonBatchDataSetField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("activationId", IsNullable=false)]
        public string[] activationIds {
            get {
                return this.activationIdsField;
            }
            set {
                this.activationIdsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("hostIdData", IsNullable=false)]
        public hostIdDataType[] hostIdDataSet {
            get {
                return this.hostIdDataSetField;
            }
            set {
                this.hostIdDataSetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("countData", IsNullable=false)]
        public countDataType[] countDataSet {
            get {
                return this.countDataSetField;
            }
            set {
                this.countDataSetField = value;
            }
        }
        
        public commonBatchDataSetType commonBatchDataSet {
            get {
                return this.commonBatchDataSetField;
            }
            set {
                this.commonBatchDataSetField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class activationIdOverDraftMapType {
        
        private string activationIdField;
        
        private bool overDraftAllowedField;
        
        public string activationId {
            get {
                return this.activationIdField;
            }
            set {
                this.activationIdField = value;
            }
        }
        
        public bool overDraftAllowed {
            get {
                return this.overDraftAllowedField;
            }
            set {
                this.overDraftAllowedField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class getFmtAttributesForBatchDataType {
        
        private bool needStartDateField;
        
        private bool needVersionDateField;
        
        private bool needVersionStartDateField;
        
        private bool needServerIdField;
        
        private bool needNodeLockIdField;
        
        private bool needCustomHostField;
        
        private bool needCountField;
        
        private bool needSoldToField;
        
        private activationIdOverDraftMapType[] overDraftDataField;
        
        private string modelTypeField;
        
        private attributeMetaDescriptorType[] modelAttributesField;
        
        private attributeMetaDescriptorType[] hostAttributesField;
        
        private bool needTimeZoneField;
        
        private bool needTimeZoneFieldSpecified;

        public bool needStartDate {
            get {
                return this.needStartDateField;
            }
            set {
                this.needStartDateField = value;
            }
        }
        
        public bool needVersionDate {
            get {
                return this.needVersionDateField;
            }
            set {
                this.needVersionDateField = value;
            }
        }
        
        public bool needVersionStartDate {
            get {
                return this.needVersionStartDateField;
            }
            set {
                this.needVersionStartDateField = value;
            }
        }
        
        public bool needServerId {
            get {
                return this.needServerIdField;
            }
            set {
                this.needServerIdField = value;
            }
        }
        
        public bool needNodeLockId {
            get {
                return this.needNodeLockIdField;
            }
            set {
                this.needNodeLockIdField = value;
            }
        }
        
        public bool needCustomHost {
            get {
                return this.needCustomHostField;
            }
            set {
                this.needCustomHostField = value;
            }
        }
        
        public bool needCount {
            get {
                return this.needCountField;
            }
            set {
                this.needCountField = value;
            }
        }
        
        public bool needSoldTo {
            get {
                return this.needSoldToField;
            }
            set {
                this.needSoldToField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("activationIdMap", IsNullable=false)]
        public activationIdOverDraftMapType[] overDraftData {
            get {
                return this.overDraftDataField;
            }
            set {
                this.overDraftDataField = value;
            }
        }
        
        public string modelType {
            get {
                return this.modelTypeField;
            }
            set {
                this.modelTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("attribute", IsNullable=false)]
        public attributeMetaDescriptorType[] modelAttributes {
            get {
                return this.modelAttributesField;
            }
            set {
                this.modelAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("attribute", IsNullable=false)]
        public attributeMetaDescriptorType[] hostAttributes {
            get {
                return this.hostAttributesField;
            }
            set {
                this.hostAttributesField = value;
            }
        }
        
        public bool needTimeZone {
            get {
                return this.needTimeZoneField;
            }
            set {
                this.needTimeZoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool needTimeZoneSpecified {
            get {
                return this.needTimeZoneFieldSpecified;
            }
            set {
                this.needTimeZoneFieldSpecified = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class attributeMetaDescriptorType {
        
        private string attributeNameField;
        
        private AttributeDataType attributeDataTypeField;
        
        private string namespaceField;
        
        private string[] validValuesField;
        
        public string attributeName {
            get {
                return this.attributeNameField;
            }
            set {
                this.attributeNameField = value;
            }
        }
        
        public AttributeDataType attributeDataType {
            get {
                return this.attributeDataTypeField;
            }
            set {
                this.attributeDataTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("value", IsNullable=false)]
        public string[] validValues {
            get {
                return this.validValuesField;
            }
            set {
                this.validValuesField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class getFmtAttributesForBatchActivationResponseType {
        
        private StatusInfoType statusInfoField;
        
        private getFmtAttributesForBatchDataType responseDataField;
        
        public StatusInfoType statusInfo {
            get {
                return this.statusInfoField;
            }
            set {
                this.statusInfoField = value;
            }
        }
        
        public getFmtAttributesForBatchDataType responseData {
            get {
                return this.responseDataField;
            }
            set {
                this.responseDataField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class getFmtAttributesForBatchActivationRequestType {
        
        private string[] activationIdsField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("activationId", IsNullable=false)]
        public string[] activationIds {
            get {
                return this.activationIdsField;
            }
            set {
                this.activationIdsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class getConsolidatedFulfillmentsQueryResponseType {
        
        private StatusInfoType statusInfoField;
        
        private consolidatedLicenseDataType[] responseDataField;
        
        public StatusInfoType statusInfo {
            get {
                return this.statusInfoField;
            }
            set {
                this.statusInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("consolidatedLicense", IsNullable=false)]
        public consolidatedLicenseDataType[] responseData {
            get {
                return this.responseDataField;
            }
            set {
                this.responseDataField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class consolidatedLicenseDataType {
        
        private string consolidatedLicenseIdField;
        
        private string licenseTextField;
        
        private byte[] binaryLicenseField;
        
        private string soldToField;
        
        private string criteriaField;
        
        private StateType stateField;
        
        private bool stateFieldSpecified;
        
        private fulfillmentIdentifierType[] consolidatedFulfillmentsField;
        
        private licenseFileDataType[] licenseFilesField;
        
        public string consolidatedLicenseId {
            get {
                return this.consolidatedLicenseIdField;
            }
            set {
                this.consolidatedLicenseIdField = value;
            }
        }
        
        public string licenseText {
            get {
                return this.licenseTextField;
            }
            set {
                this.licenseTextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] binaryLicense {
            get {
                return this.binaryLicenseField;
            }
            set {
                this.binaryLicenseField = value;
            }
        }
        
        public string soldTo {
            get {
                return this.soldToField;
            }
            set {
                this.soldToField = value;
            }
        }
        
        public string criteria {
            get {
                return this.criteriaField;
            }
            set {
                this.criteriaField = value;
            }
        }
        
        public StateType state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified {
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("fulfillmentIdentifier", IsNullable=false)]
        public fulfillmentIdentifierType[] consolidatedFulfillments {
            get {
                return this.consolidatedFulfillmentsField;
            }
            set {
                this.consolidatedFulfillmentsField = value;
            }
        }
        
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


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class getConsolidatedFulfillmentsQueryRequestType {
        
        private consolidatedFulfillmentsQPType queryParamsField;
        
        private string pageNumberField;
        
        private string batchSizeField;
        
        private bool includeLicenseTextField;
        
        private bool includeLicenseTextFieldSpecified;

        public consolidatedFulfillmentsQPType queryParams {
            get {
                return this.queryParamsField;
            }
            set {
                this.queryParamsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", IsNullable=true)]
        public string pageNumber {
            get {
                return this.pageNumberField;
            }
            set {
                this.pageNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", IsNullable=true)]
        public string batchSize {
            get {
                return this.batchSizeField;
            }
            set {
                this.batchSizeField = value;
            }
        }
        
        public bool includeLicenseText {
            get {
                return this.includeLicenseTextField;
            }
            set {
                this.includeLicenseTextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeLicenseTextSpecified {
            get {
                return this.includeLicenseTextFieldSpecified;
            }
            set {
                this.includeLicenseTextFieldSpecified = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class consolidatedFulfillmentsQPType {
        
        private SimpleQueryType consolidatedLicenseIdField;
        
        private SimpleQueryType fulfillmentIdField;
        
        private SimpleQueryType activationIdField;
        
        private SimpleQueryType entitlementIdField;
        
        private SimpleQueryType soldToField;
        
        private SimpleQueryType criteriaField;
        
        private StateQueryType stateField;
        
        public SimpleQueryType consolidatedLicenseId {
            get {
                return this.consolidatedLicenseIdField;
            }
            set {
                this.consolidatedLicenseIdField = value;
            }
        }
        
        public SimpleQueryType fulfillmentId {
            get {
                return this.fulfillmentIdField;
            }
            set {
                this.fulfillmentIdField = value;
            }
        }
        
        public SimpleQueryType activationId {
            get {
                return this.activationIdField;
            }
            set {
                this.activationIdField = value;
            }
        }
        
        public SimpleQueryType entitlementId {
            get {
                return this.entitlementIdField;
            }
            set {
                this.entitlementIdField = value;
            }
        }
        
        public SimpleQueryType soldTo {
            get {
                return this.soldToField;
            }
            set {
                this.soldToField = value;
            }
        }
        
        public SimpleQueryType criteria {
            get {
                return this.criteriaField;
            }
            set {
                this.criteriaField = value;
            }
        }
        
        public StateQueryType state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class StateQueryType {
        
        private StateType valueField;
        
        private simpleSearchType searchTypeField;
        
        public StateType value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        public simpleSearchType searchType {
            get {
                return this.searchTypeField;
            }
            set {
                this.searchTypeField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class getConsolidatedFulfillmentCountResponseDataType {
        
        private string countField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class getConsolidatedFulfillmentCountResponseType {
        
        private StatusInfoType statusInfoField;
        
        private getConsolidatedFulfillmentCountResponseDataType responseDataField;
        
        public StatusInfoType statusInfo {
            get {
                return this.statusInfoField;
            }
            set {
                this.statusInfoField = value;
            }
        }
        
        public getConsolidatedFulfillmentCountResponseDataType responseData {
            get {
                return this.responseDataField;
            }
            set {
                this.responseDataField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class getConsolidatedFulfillmentCountRequestType {
        
        private consolidatedFulfillmentsQPType queryParamsField;
        
        public consolidatedFulfillmentsQPType queryParams {
            get {
                return this.queryParamsField;
            }
            set {
                this.queryParamsField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class consolidateFulfillmentsResponseType {
        
        private StatusInfoType statusInfoField;
        
        private consolidatedLicenseDataType[] responseDataField;
        
        public StatusInfoType statusInfo {
            get {
                return this.statusInfoField;
            }
            set {
                this.statusInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("consolidatedLicense", IsNullable=false)]
        public consolidatedLicenseDataType[] responseData {
            get {
                return this.responseDataField;
            }
            set {
                this.responseDataField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class consolidateFulfillmentsRequestType {
        
        private fulfillmentIdentifierType[] fulfillmentsField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("fulfillmentIdentifier", IsNullable=false)]
        public fulfillmentIdentifierType[] fulfillments {
            get {
                return this.fulfillmentsField;
            }
            set {
                this.fulfillmentsField = value;
            }
        }
    }
}

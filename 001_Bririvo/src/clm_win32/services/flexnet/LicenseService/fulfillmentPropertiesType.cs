using System.Xml.Serialization;
using clm_win32.services.flexnet.EntitlementOrderService;

namespace clm_win32.services.flexnet.LicenseService {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public class fulfillmentPropertiesType {
        
        private fulfillmentIdentifierType fulfillmentIdField;
        
        private string fulfillmentTypeField;
        
        private StateType stateField;
        
        private bool stateFieldSpecified;
        
        private entitlementIdentifierType entitlementIdField;
        
        private entitlementLineItemIdentifierType lineitemIdField;
        
        private productIdentifierType productField;
        
        private string productDescriptionField;
        
        private partNumberIdentifierType partNumberField;
        
        private string partNumberDescriptionField;
        
        private licenseTechnologyIdentifierType licenseTechnologyField;
        
        private licenseModelIdentifierType licenseModelField;
        
        private organizationIdentifierType soldToField;
        
        private string soldToDisplayNameField;
        
        private string shipToEmailField;
        
        private string shipToAddressField;
        
        private string licenseHostField;
        
        private string fulfilledCountField;
        
        private string overDraftCountField;
        
        private System.DateTime fulfillDateField;
        
        private bool fulfillDateFieldSpecified;
        
        private System.DateTime fulfillDateTimeField;
        
        private bool fulfillDateTimeFieldSpecified;
        
        private bool isPermanentField;
        
        private bool isPermanentFieldSpecified;
        
        private System.DateTime startDateField;
        
        private bool startDateFieldSpecified;
        
        private System.DateTime expirationDateField;
        
        private bool expirationDateFieldSpecified;
        
        private System.DateTime versionDateField;
        
        private bool versionDateFieldSpecified;
        
        private string licenseFileTypeField;
        
        private string licenseTextField;
        
        private byte[] binaryLicenseField;
        
        private SupportLicenseType supportActionField;
        
        private bool supportActionFieldSpecified;
        
        private System.DateTime lastModifiedDateTimeField;
        
        private bool lastModifiedDateTimeFieldSpecified;
        
        private fulfillmentIdentifierType parentFulfillmentIdField;
        
        private FulfillmentSourceType fulfillmentSourceField;
        
        private bool fulfillmentSourceFieldSpecified;
        
        private string orderIdField;
        
        private string orderLineNumberField;
        
        private string lineitemDescriptionField;
        
        private string totalCopiesField;
        
        private string numberOfRemainingCopiesField;
        
        private bool isTrustedField;
        
        private bool isTrustedFieldSpecified;
        
        private attributeDescriptorType[] customAttributesField;
        
        private attributeDescriptorType[] customHostAttributesField;
        
        private string migrationIdField;
        
        private string vendorDaemonNameField;
        
        private licenseFileDataType[] licenseFilesField;
        
        private entitledProductDataType[] entitledProductsField;
        
        private string fNPTimeZoneValueField;
        
        private ActivationType activationTypeField;
        
        private bool activationTypeFieldSpecified;
        
        /// <remarks/>
        public fulfillmentIdentifierType fulfillmentId {
            get {
                return this.fulfillmentIdField;
            }
            set {
                this.fulfillmentIdField = value;
            }
        }
        
        /// <remarks/>
        public string fulfillmentType {
            get {
                return this.fulfillmentTypeField;
            }
            set {
                this.fulfillmentTypeField = value;
            }
        }
        
        /// <remarks/>
        public StateType state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified {
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public entitlementIdentifierType entitlementId {
            get {
                return this.entitlementIdField;
            }
            set {
                this.entitlementIdField = value;
            }
        }
        
        /// <remarks/>
        public entitlementLineItemIdentifierType lineitemId {
            get {
                return this.lineitemIdField;
            }
            set {
                this.lineitemIdField = value;
            }
        }
        
        /// <remarks/>
        public productIdentifierType product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
            }
        }
        
        /// <remarks/>
        public string productDescription {
            get {
                return this.productDescriptionField;
            }
            set {
                this.productDescriptionField = value;
            }
        }
        
        /// <remarks/>
        public partNumberIdentifierType partNumber {
            get {
                return this.partNumberField;
            }
            set {
                this.partNumberField = value;
            }
        }
        
        /// <remarks/>
        public string partNumberDescription {
            get {
                return this.partNumberDescriptionField;
            }
            set {
                this.partNumberDescriptionField = value;
            }
        }
        
        /// <remarks/>
        public licenseTechnologyIdentifierType licenseTechnology {
            get {
                return this.licenseTechnologyField;
            }
            set {
                this.licenseTechnologyField = value;
            }
        }
        
        /// <remarks/>
        public licenseModelIdentifierType licenseModel {
            get {
                return this.licenseModelField;
            }
            set {
                this.licenseModelField = value;
            }
        }
        
        /// <remarks/>
        public organizationIdentifierType soldTo {
            get {
                return this.soldToField;
            }
            set {
                this.soldToField = value;
            }
        }
        
        /// <remarks/>
        public string soldToDisplayName {
            get {
                return this.soldToDisplayNameField;
            }
            set {
                this.soldToDisplayNameField = value;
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
        public string licenseHost {
            get {
                return this.licenseHostField;
            }
            set {
                this.licenseHostField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string fulfilledCount {
            get {
                return this.fulfilledCountField;
            }
            set {
                this.fulfilledCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string overDraftCount {
            get {
                return this.overDraftCountField;
            }
            set {
                this.overDraftCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime fulfillDate {
            get {
                return this.fulfillDateField;
            }
            set {
                this.fulfillDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fulfillDateSpecified {
            get {
                return this.fulfillDateFieldSpecified;
            }
            set {
                this.fulfillDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime fulfillDateTime {
            get {
                return this.fulfillDateTimeField;
            }
            set {
                this.fulfillDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fulfillDateTimeSpecified {
            get {
                return this.fulfillDateTimeFieldSpecified;
            }
            set {
                this.fulfillDateTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool isPermanent {
            get {
                return this.isPermanentField;
            }
            set {
                this.isPermanentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isPermanentSpecified {
            get {
                return this.isPermanentFieldSpecified;
            }
            set {
                this.isPermanentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime startDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startDateSpecified {
            get {
                return this.startDateFieldSpecified;
            }
            set {
                this.startDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime expirationDate {
            get {
                return this.expirationDateField;
            }
            set {
                this.expirationDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expirationDateSpecified {
            get {
                return this.expirationDateFieldSpecified;
            }
            set {
                this.expirationDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime versionDate {
            get {
                return this.versionDateField;
            }
            set {
                this.versionDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool versionDateSpecified {
            get {
                return this.versionDateFieldSpecified;
            }
            set {
                this.versionDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string licenseFileType {
            get {
                return this.licenseFileTypeField;
            }
            set {
                this.licenseFileTypeField = value;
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
        
        /// <remarks/>
        public SupportLicenseType supportAction {
            get {
                return this.supportActionField;
            }
            set {
                this.supportActionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool supportActionSpecified {
            get {
                return this.supportActionFieldSpecified;
            }
            set {
                this.supportActionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime lastModifiedDateTime {
            get {
                return this.lastModifiedDateTimeField;
            }
            set {
                this.lastModifiedDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastModifiedDateTimeSpecified {
            get {
                return this.lastModifiedDateTimeFieldSpecified;
            }
            set {
                this.lastModifiedDateTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public fulfillmentIdentifierType parentFulfillmentId {
            get {
                return this.parentFulfillmentIdField;
            }
            set {
                this.parentFulfillmentIdField = value;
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
        public string orderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        /// <remarks/>
        public string orderLineNumber {
            get {
                return this.orderLineNumberField;
            }
            set {
                this.orderLineNumberField = value;
            }
        }
        
        /// <remarks/>
        public string lineitemDescription {
            get {
                return this.lineitemDescriptionField;
            }
            set {
                this.lineitemDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string totalCopies {
            get {
                return this.totalCopiesField;
            }
            set {
                this.totalCopiesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string numberOfRemainingCopies {
            get {
                return this.numberOfRemainingCopiesField;
            }
            set {
                this.numberOfRemainingCopiesField = value;
            }
        }
        
        /// <remarks/>
        public bool isTrusted {
            get {
                return this.isTrustedField;
            }
            set {
                this.isTrustedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isTrustedSpecified {
            get {
                return this.isTrustedFieldSpecified;
            }
            set {
                this.isTrustedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("attribute", IsNullable=false)]
        public attributeDescriptorType[] customAttributes {
            get {
                return this.customAttributesField;
            }
            set {
                this.customAttributesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("attribute", IsNullable=false)]
        public attributeDescriptorType[] customHostAttributes {
            get {
                return this.customHostAttributesField;
            }
            set {
                this.customHostAttributesField = value;
            }
        }
        
        /// <remarks/>
        public string migrationId {
            get {
                return this.migrationIdField;
            }
            set {
                this.migrationIdField = value;
            }
        }
        
        /// <remarks/>
        public string vendorDaemonName {
            get {
                return this.vendorDaemonNameField;
            }
            set {
                this.vendorDaemonNameField = value;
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("entitledProduct", IsNullable=false)]
        public entitledProductDataType[] entitledProducts {
            get {
                return this.entitledProductsField;
            }
            set {
                this.entitledProductsField = value;
            }
        }
        
        /// <remarks/>
        public string FNPTimeZoneValue {
            get {
                return this.fNPTimeZoneValueField;
            }
            set {
                this.fNPTimeZoneValueField = value;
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
}

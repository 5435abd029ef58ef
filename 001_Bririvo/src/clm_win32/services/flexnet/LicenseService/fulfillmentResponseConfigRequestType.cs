#pragma warning disable 1591

namespace clm_win32.services.flexnet.LicenseService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public partial class fulfillmentResponseConfigRequestType {
        
        private bool fulfillmentIdField;
        
        private bool fulfillmentIdFieldSpecified;
        
        private bool fulfillmentTypeField;

        private bool fulfillmentTypeFieldSpecified;
        
        private bool stateField;

        private bool stateFieldSpecified;
        
        private bool entitlementIdField;

        private bool entitlementIdFieldSpecified;
        
        private bool lineitemIdField;
        
        private bool lineitemIdFieldSpecified;
        
        private bool productField;
        
        private bool productFieldSpecified;
        
        private bool productDescriptionField;
        
        private bool productDescriptionFieldSpecified;
        
        private bool partNumberField;
        
        private bool partNumberFieldSpecified;
        
        private bool partNumberDescriptionField;
        
        private bool partNumberDescriptionFieldSpecified;
        
        private bool licenseTechnologyField;
        
        private bool licenseTechnologyFieldSpecified;
        
        private bool licenseModelField;
        
        private bool licenseModelFieldSpecified;
        
        private bool soldToField;
        
        private bool soldToFieldSpecified;
        
        private bool soldToDisplayNameField;
        
        private bool soldToDisplayNameFieldSpecified;
        
        private bool shipToEmailField;
        
        private bool shipToEmailFieldSpecified;
        
        private bool shipToAddressField;
        
        private bool shipToAddressFieldSpecified;
        
        private bool licenseHostField;
        
        private bool licenseHostFieldSpecified;
        
        private bool fulfilledCountField;
        
        private bool fulfilledCountFieldSpecified;
        
        private bool overDraftCountField;
        
        private bool overDraftCountFieldSpecified;
        
        private bool fulfillDateField;
        
        private bool fulfillDateFieldSpecified;
        
        private bool fulfillDateTimeField;
        
        private bool fulfillDateTimeFieldSpecified;
        
        private bool isPermanentField;
        
        private bool isPermanentFieldSpecified;
        
        private bool startDateField;
        
        private bool startDateFieldSpecified;
        
        private bool expirationDateField;
        
        private bool expirationDateFieldSpecified;
        
        private bool versionDateField;
        
        private bool versionDateFieldSpecified;
        
        private bool licenseFileTypeField;
        
        private bool licenseFileTypeFieldSpecified;
        
        private bool licenseTextField;
        
        private bool licenseTextFieldSpecified;
        
        private bool binaryLicenseField;
        
        private bool binaryLicenseFieldSpecified;
        
        private bool supportActionField;
        
        private bool supportActionFieldSpecified;
        
        private bool lastModifiedDateTimeField;
        
        private bool lastModifiedDateTimeFieldSpecified;
        
        private bool parentFulfillmentIdField;
        
        private bool parentFulfillmentIdFieldSpecified;
        
        private bool fulfillmentSourceField;
        
        private bool fulfillmentSourceFieldSpecified;
        
        private bool orderIdField;
        
        private bool orderIdFieldSpecified;
        
        private bool orderLineNumberField;
        
        private bool orderLineNumberFieldSpecified;
        
        private bool lineitemDescriptionField;
        
        private bool lineitemDescriptionFieldSpecified;
        
        private bool totalCopiesField;
        
        private bool totalCopiesFieldSpecified;
        
        private bool numberOfRemainingCopiesField;
        
        private bool numberOfRemainingCopiesFieldSpecified;
        
        private bool isTrustedField;
        
        private bool isTrustedFieldSpecified;
        
        private customAttributeDescriptorType[] customAttributesField;
        
        private customAttributeDescriptorType[] customHostAttributesField;
        
        private bool migrationIdField;
        
        private bool migrationIdFieldSpecified;
        
        private bool vendorDaemonNameField;
        
        private bool vendorDaemonNameFieldSpecified;
        
        private bool licenseFilesField;
        
        private bool licenseFilesFieldSpecified;
        
        private bool fNPTimeZoneValueField;
        
        private bool fNPTimeZoneValueFieldSpecified;
        
        private bool activationTypeField;
        
        private bool activationTypeFieldSpecified;
        
        /// <remarks/>
        public bool fulfillmentId {
            get {
                return this.fulfillmentIdField;
            }
            set {
                this.fulfillmentIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fulfillmentIdSpecified {
            get {
                return this.fulfillmentIdFieldSpecified;
            }
            set {
                this.fulfillmentIdFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool fulfillmentType {
            get {
                return this.fulfillmentTypeField;
            }
            set {
                this.fulfillmentTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fulfillmentTypeSpecified {
            get {
                return this.fulfillmentTypeFieldSpecified;
            }
            set {
                this.fulfillmentTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool state {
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
        public bool entitlementId {
            get {
                return this.entitlementIdField;
            }
            set {
                this.entitlementIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool entitlementIdSpecified {
            get {
                return this.entitlementIdFieldSpecified;
            }
            set {
                this.entitlementIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool lineitemId {
            get {
                return this.lineitemIdField;
            }
            set {
                this.lineitemIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lineitemIdSpecified {
            get {
                return this.lineitemIdFieldSpecified;
            }
            set {
                this.lineitemIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool productSpecified {
            get {
                return this.productFieldSpecified;
            }
            set {
                this.productFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool productDescription {
            get {
                return this.productDescriptionField;
            }
            set {
                this.productDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool productDescriptionSpecified {
            get {
                return this.productDescriptionFieldSpecified;
            }
            set {
                this.productDescriptionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool partNumber {
            get {
                return this.partNumberField;
            }
            set {
                this.partNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partNumberSpecified {
            get {
                return this.partNumberFieldSpecified;
            }
            set {
                this.partNumberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool partNumberDescription
        {
            get
            {
                return this.partNumberDescriptionField;
            }
            set
            {
                this.partNumberDescriptionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partNumberDescriptionSpecified {
            get {
                return this.partNumberDescriptionFieldSpecified;
            }
            set {
                this.partNumberDescriptionFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool licenseTechnology {
            get {
                return this.licenseTechnologyField;
            }
            set {
                this.licenseTechnologyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool licenseTechnologySpecified {
            get {
                return this.licenseTechnologyFieldSpecified;
            }
            set {
                this.licenseTechnologyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool licenseModel {
            get {
                return this.licenseModelField;
            }
            set {
                this.licenseModelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool licenseModelSpecified {
            get {
                return this.licenseModelFieldSpecified;
            }
            set {
                this.licenseModelFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool soldTo {
            get {
                return this.soldToField;
            }
            set {
                this.soldToField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool soldToSpecified {
            get {
                return this.soldToFieldSpecified;
            }
            set {
                this.soldToFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool soldToDisplayName {
            get {
                return this.soldToDisplayNameField;
            }
            set {
                this.soldToDisplayNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool soldToDisplayNameSpecified {
            get {
                return this.soldToDisplayNameFieldSpecified;
            }
            set {
                this.soldToDisplayNameFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool shipToEmail {
            get {
                return this.shipToEmailField;
            }
            set {
                this.shipToEmailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool shipToEmailSpecified {
            get {
                return this.shipToEmailFieldSpecified;
            }
            set {
                this.shipToEmailFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool shipToAddress {
            get {
                return this.shipToAddressField;
            }
            set {
                this.shipToAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool shipToAddressSpecified {
            get {
                return this.shipToAddressFieldSpecified;
            }
            set {
                this.shipToAddressFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool licenseHost {
            get {
                return this.licenseHostField;
            }
            set {
                this.licenseHostField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool licenseHostSpecified {
            get {
                return this.licenseHostFieldSpecified;
            }
            set {
                this.licenseHostFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool fulfilledCount {
            get {
                return this.fulfilledCountField;
            }
            set {
                this.fulfilledCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fulfilledCountSpecified {
            get {
                return this.fulfilledCountFieldSpecified;
            }
            set {
                this.fulfilledCountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool overDraftCount {
            get {
                return this.overDraftCountField;
            }
            set {
                this.overDraftCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool overDraftCountSpecified {
            get {
                return this.overDraftCountFieldSpecified;
            }
            set {
                this.overDraftCountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool fulfillDate {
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
        public bool fulfillDateTime {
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
        public bool startDate {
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
        public bool expirationDate {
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
        public bool versionDate {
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
        public bool licenseFileType {
            get {
                return this.licenseFileTypeField;
            }
            set {
                this.licenseFileTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool licenseFileTypeSpecified {
            get {
                return this.licenseFileTypeFieldSpecified;
            }
            set {
                this.licenseFileTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool licenseText {
            get {
                return this.licenseTextField;
            }
            set {
                this.licenseTextField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool licenseTextSpecified {
            get {
                return this.licenseTextFieldSpecified;
            }
            set {
                this.licenseTextFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool binaryLicense {
            get {
                return this.binaryLicenseField;
            }
            set {
                this.binaryLicenseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool binaryLicenseSpecified {
            get {
                return this.binaryLicenseFieldSpecified;
            }
            set {
                this.binaryLicenseFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool supportAction {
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
        public bool lastModifiedDateTime {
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
        public bool parentFulfillmentId {
            get {
                return this.parentFulfillmentIdField;
            }
            set {
                this.parentFulfillmentIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parentFulfillmentIdSpecified {
            get {
                return this.parentFulfillmentIdFieldSpecified;
            }
            set {
                this.parentFulfillmentIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool fulfillmentSource {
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
        public bool orderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderIdSpecified {
            get {
                return this.orderIdFieldSpecified;
            }
            set {
                this.orderIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool orderLineNumber {
            get {
                return this.orderLineNumberField;
            }
            set {
                this.orderLineNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderLineNumberSpecified {
            get {
                return this.orderLineNumberFieldSpecified;
            }
            set {
                this.orderLineNumberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool lineitemDescription {
            get {
                return this.lineitemDescriptionField;
            }
            set {
                this.lineitemDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lineitemDescriptionSpecified {
            get {
                return this.lineitemDescriptionFieldSpecified;
            }
            set {
                this.lineitemDescriptionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool totalCopies {
            get {
                return this.totalCopiesField;
            }
            set {
                this.totalCopiesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalCopiesSpecified {
            get {
                return this.totalCopiesFieldSpecified;
            }
            set {
                this.totalCopiesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool numberOfRemainingCopies {
            get {
                return this.numberOfRemainingCopiesField;
            }
            set {
                this.numberOfRemainingCopiesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfRemainingCopiesSpecified {
            get {
                return this.numberOfRemainingCopiesFieldSpecified;
            }
            set {
                this.numberOfRemainingCopiesFieldSpecified = value;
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
        public customAttributeDescriptorType[] customAttributes {
            get {
                return this.customAttributesField;
            }
            set {
                this.customAttributesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("attribute", IsNullable=false)]
        public customAttributeDescriptorType[] customHostAttributes {
            get {
                return this.customHostAttributesField;
            }
            set {
                this.customHostAttributesField = value;
            }
        }
        
        /// <remarks/>
        public bool migrationId {
            get {
                return this.migrationIdField;
            }
            set {
                this.migrationIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool migrationIdSpecified {
            get {
                return this.migrationIdFieldSpecified;
            }
            set {
                this.migrationIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool vendorDaemonName {
            get {
                return this.vendorDaemonNameField;
            }
            set {
                this.vendorDaemonNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vendorDaemonNameSpecified {
            get {
                return this.vendorDaemonNameFieldSpecified;
            }
            set {
                this.vendorDaemonNameFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool licenseFiles {
            get {
                return this.licenseFilesField;
            }
            set {
                this.licenseFilesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool licenseFilesSpecified {
            get {
                return this.licenseFilesFieldSpecified;
            }
            set {
                this.licenseFilesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool FNPTimeZoneValue {
            get {
                return this.fNPTimeZoneValueField;
            }
            set {
                this.fNPTimeZoneValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FNPTimeZoneValueSpecified {
            get {
                return this.fNPTimeZoneValueFieldSpecified;
            }
            set {
                this.fNPTimeZoneValueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool activationType {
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

#pragma warning restore 1591

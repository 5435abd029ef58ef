/*
 * Defines the request and response shapes that the .NET XmlSerializer maps to and from XML
 * elements in the namespace named by each XmlType attribute. They cover emailing a license,
 * returning, repairing and activating short codes, and describing created, verified and failed
 * fulfillments. Each request type wraps one data type, and each response type pairs a statusInfo
 * with a failedData object and a responseData object; the failedData object holds the same data
 * type the matching request carries, plus a reason string. The classes hold no logic: every
 * property reads or writes one private field with no validation, so null, empty and duplicate
 * values pass straight to the serializer. For value-typed members, a companion bool ending in
 * Specified tells the serializer whether to write the element and records whether the element was
 * present when reading.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace clm_win32.services.flexnet.LicenseService
{
    /// <summary>
    /// Response to an email-license call, carrying only a status element and no result payload; a
    /// null statusInfo is left out of the serialized XML rather than written as an empty element.
    /// </summary>
    [Serializable, GeneratedCode("wsdl", "4.0.30319.33440"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="urn:com.macrovision:flexnet/operations")]
    public class emailLicenseResponseType
    {
        private StatusInfoType statusInfoField;

        public StatusInfoType statusInfo
        {
            get
            {
                StatusInfoType statusInfo = this.statusInfoField;
                return statusInfo;
            }
            set
            {
                this.statusInfoField = value;
            }
        }
    }

    /// <summary>
    /// Request to email a license, naming one fulfillment plus a list of addresses and a locale.
    /// The two bool options only reach the XML when their Specified flags are set. For example,
    /// setting validateEmailAddresses to true while validateEmailAddressesSpecified stays false
    /// writes no validateEmailAddresses element at all, so the receiver sees the option as absent
    /// rather than true.
    /// </summary>
    [Serializable, DesignerCategory("code"), GeneratedCode("wsdl", "4.0.30319.33440"), XmlType(Namespace="urn:com.macrovision:flexnet/operations"), DebuggerStepThrough]
    public class emailLicenseRequestType
    {
        /// <summary>
        /// Reference-typed, so it needs no Specified companion: a null value simply omits the
        /// fulfillmentIdentifier element.
        /// </summary>
        private fulfillmentIdentifierType fulfillmentIdentifierField;
        private bool ignoreExistingEmailListField;
        private bool ignoreExistingEmailListFieldSpecified;
        private bool validateEmailAddressesField;
        private bool validateEmailAddressesFieldSpecified;
        /// <summary>
        /// A null array omits the whole emailIdList element, while an empty array writes an empty
        /// wrapper element; the two cases reach the receiver differently.
        /// </summary>
        private string[] emailIdListField;
        private string localeField;

        public fulfillmentIdentifierType fulfillmentIdentifier
        {
            get
            {
                fulfillmentIdentifierType fulfillmentIdentifier = this.fulfillmentIdentifierField;
                return fulfillmentIdentifier;
            }
            set
            {
                this.fulfillmentIdentifierField = value;
            }
        }

        /// <summary>
        /// The MarshalAs U1 attributes only control how the bool is marshaled as one byte for
        /// interop calls; they have no effect on XML serialization.
        /// </summary>
        public bool ignoreExistingEmailList
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ignoreExistingEmailList = this.ignoreExistingEmailListField;
                return ignoreExistingEmailList;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.ignoreExistingEmailListField = value;
            }
        }

        /// <summary>
        /// XmlIgnore keeps this flag itself out of the XML. On write the serializer emits
        /// ignoreExistingEmailList only when this is true; on read it sets this to true when the
        /// element is present and leaves it false otherwise, with ignoreExistingEmailList then
        /// keeping its default false.
        /// </summary>
        [XmlIgnore]
        public bool ignoreExistingEmailListSpecified
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ignoreExistingEmailListSpecified = this.ignoreExistingEmailListFieldSpecified;
                return ignoreExistingEmailListSpecified;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.ignoreExistingEmailListFieldSpecified = value;
            }
        }

        /// <summary>
        /// Same pattern as ignoreExistingEmailList: the value is sent only when
        /// validateEmailAddressesSpecified is true.
        /// </summary>
        public bool validateEmailAddresses
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool validateEmailAddresses = this.validateEmailAddressesField;
                return validateEmailAddresses;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.validateEmailAddressesField = value;
            }
        }

        /// <summary>
        /// Must be set to true by the caller before serializing, or validateEmailAddresses is
        /// dropped regardless of its value.
        /// </summary>
        [XmlIgnore]
        public bool validateEmailAddressesSpecified
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool validateEmailAddressesSpecified = this.validateEmailAddressesFieldSpecified;
                return validateEmailAddressesSpecified;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.validateEmailAddressesFieldSpecified = value;
            }
        }

        /// <summary>
        /// Serialized as an emailIdList wrapper with one emailId child per string, in array order;
        /// for example, two addresses produce two emailId children. IsNullable false means no
        /// xsi:nil marker is written for a null entry.
        /// </summary>
        [XmlArrayItem("emailId", IsNullable=false)]
        public string[] emailIdList
        {
            get
            {
                string[] emailIdList = this.emailIdListField;
                return emailIdList;
            }
            set
            {
                this.emailIdListField = value;
            }
        }

        /// <summary>
        /// Plain string with no format check here; a null value omits the locale element.
        /// </summary>
        public string locale
        {
            get
            {
                string locale = this.localeField;
                return locale;
            }
            set
            {
                this.localeField = value;
            }
        }
    }

    /// <summary>
    /// Payload of a successful return-short-code response: one shortCode string, omitted from the
    /// XML when null.
    /// </summary>
    [Serializable, DesignerCategory("code"), XmlType(Namespace="urn:com.macrovision:flexnet/operations"), DebuggerStepThrough, GeneratedCode("wsdl", "4.0.30319.33440")]
    public class returnedShortCodeDataType
    {
        private string shortCodeField;

        public string shortCode
        {
            get
            {
                string shortCode = this.shortCodeField;
                return shortCode;
            }
            set
            {
                this.shortCodeField = value;
            }
        }
    }

    /// <summary>
    /// Failure record for a return call, pairing the same returnShortCodeDataType that a
    /// returnShortCodeRequestType carries with a free-text reason. Its layout matches
    /// failedRepairShortCodeDataType, but the two are separate types.
    /// </summary>
    [Serializable, DebuggerStepThrough, XmlType(Namespace="urn:com.macrovision:flexnet/operations"), DesignerCategory("code"), GeneratedCode("wsdl", "4.0.30319.33440")]
    public class failedReturnShortCodeDataType
    {
        private returnShortCodeDataType shortCodeDataField;
        private string reasonField;

        public returnShortCodeDataType shortCodeData
        {
            get
            {
                returnShortCodeDataType shortCodeData = this.shortCodeDataField;
                return shortCodeData;
            }
            set
            {
                this.shortCodeDataField = value;
            }
        }

        public string reason
        {
            get
            {
                string reason = this.reasonField;
                return reason;
            }
            set
            {
                this.reasonField = value;
            }
        }
    }

    /// <summary>
    /// Short-code data for a return call. It has the same members as repairShortCodeDataType, but
    /// the types are distinct and cannot be assigned to each other; moving data between them means
    /// copying each property, including overridePolicySpecified.
    /// </summary>
    [Serializable, DesignerCategory("code"), GeneratedCode("wsdl", "4.0.30319.33440"), XmlType(Namespace="urn:com.macrovision:flexnet/operations"), DebuggerStepThrough]
    public class returnShortCodeDataType
    {
        private string shortCodeField;
        private string webRegKeyField;
        private simpleAttributeDataType[] publisherAttributesField;
        private bool overridePolicyField;
        private bool overridePolicyFieldSpecified;

        public string shortCode
        {
            get
            {
                string shortCode = this.shortCodeField;
                return shortCode;
            }
            set
            {
                this.shortCodeField = value;
            }
        }

        /// <summary>
        /// Spelled with a capital K, so the element is webRegKey, whereas createShortCodeDataType
        /// uses webRegkey; XML element names are case-sensitive.
        /// </summary>
        public string webRegKey
        {
            get
            {
                string webRegKey = this.webRegKeyField;
                return webRegKey;
            }
            set
            {
                this.webRegKeyField = value;
            }
        }

        /// <summary>
        /// Written as a publisherAttributes wrapper with one attribute child per entry, each
        /// holding a name and value pair; a null array leaves out the wrapper.
        /// </summary>
        [XmlArrayItem("attribute", IsNullable=false)]
        public simpleAttributeDataType[] publisherAttributes
        {
            get
            {
                simpleAttributeDataType[] publisherAttributes = this.publisherAttributesField;
                return publisherAttributes;
            }
            set
            {
                this.publisherAttributesField = value;
            }
        }

        /// <summary>
        /// Reaches the XML only when overridePolicySpecified is true; otherwise the element is
        /// absent whatever this holds.
        /// </summary>
        public bool overridePolicy
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool overridePolicy = this.overridePolicyField;
                return overridePolicy;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.overridePolicyField = value;
            }
        }

        /// <summary>
        /// Set by the serializer on read when an overridePolicy element was present; callers
        /// building a request must set it themselves.
        /// </summary>
        [XmlIgnore]
        public bool overridePolicySpecified
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool overridePolicySpecified = this.overridePolicyFieldSpecified;
                return overridePolicySpecified;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.overridePolicyFieldSpecified = value;
            }
        }
    }

    /// <summary>
    /// Name and value pair used for publisher attributes. Nothing here checks uniqueness, so an
    /// array with two entries of the same name serializes both, in order.
    /// </summary>
    [Serializable, DesignerCategory("code"), DebuggerStepThrough, GeneratedCode("wsdl", "4.0.30319.33440"), XmlType(Namespace="urn:com.macrovision:flexnet/operations")]
    public class simpleAttributeDataType
    {
        private string attributeNameField;
        private string attributeValueField;

        public string attributeName
        {
            get
            {
                string attributeName = this.attributeNameField;
                return attributeName;
            }
            set
            {
                this.attributeNameField = value;
            }
        }

        public string attributeValue
        {
            get
            {
                string attributeValue = this.attributeValueField;
                return attributeValue;
            }
            set
            {
                this.attributeValueField = value;
            }
        }
    }

    /// <summary>
    /// Response to a return call. Any of the three members may come back null, since absent
    /// elements are left null on read, so callers must null-check failedData and responseData
    /// before using them.
    /// </summary>
    [Serializable, DesignerCategory("code"), XmlType(Namespace="urn:com.macrovision:flexnet/operations"), DebuggerStepThrough, GeneratedCode("wsdl", "4.0.30319.33440")]
    public class returnShortCodeResponseType
    {
        private StatusInfoType statusInfoField;
        private failedReturnShortCodeDataType failedDataField;
        private returnedShortCodeDataType responseDataField;

        public StatusInfoType statusInfo
        {
            get
            {
                StatusInfoType statusInfo = this.statusInfoField;
                return statusInfo;
            }
            set
            {
                this.statusInfoField = value;
            }
        }

        public failedReturnShortCodeDataType failedData
        {
            get
            {
                failedReturnShortCodeDataType failedData = this.failedDataField;
                return failedData;
            }
            set
            {
                this.failedDataField = value;
            }
        }

        public returnedShortCodeDataType responseData
        {
            get
            {
                returnedShortCodeDataType responseData = this.responseDataField;
                return responseData;
            }
            set
            {
                this.responseDataField = value;
            }
        }
    }

    /// <summary>
    /// Request to return a short code: the data to return plus an optional reason. Unlike
    /// repairShortCodeRequestType, it has a reason member guarded by its own Specified flag.
    /// </summary>
    [Serializable, DebuggerStepThrough, DesignerCategory("code"), GeneratedCode("wsdl", "4.0.30319.33440"), XmlType(Namespace="urn:com.macrovision:flexnet/operations")]
    public class returnShortCodeRequestType
    {
        private returnShortCodeDataType shortCodeDataField;
        private ReturnedShortCodeReturnReason returnReasonField;
        private bool returnReasonFieldSpecified;

        public returnShortCodeDataType shortCodeData
        {
            get
            {
                returnShortCodeDataType shortCodeData = this.shortCodeDataField;
                return shortCodeData;
            }
            set
            {
                this.shortCodeDataField = value;
            }
        }

        /// <summary>
        /// Written only when returnReasonSpecified is true; with the flag false, even a
        /// deliberately chosen reason is not sent.
        /// </summary>
        public ReturnedShortCodeReturnReason returnReason
        {
            get
            {
                ReturnedShortCodeReturnReason returnReason = this.returnReasonField;
                return returnReason;
            }
            set
            {
                this.returnReasonField = value;
            }
        }

        /// <summary>
        /// After a read, false means no returnReason element was present and returnReason holds its
        /// type's default.
        /// </summary>
        [XmlIgnore]
        public bool returnReasonSpecified
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool returnReasonSpecified = this.returnReasonFieldSpecified;
                return returnReasonSpecified;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.returnReasonFieldSpecified = value;
            }
        }
    }

    /// <summary>
    /// Payload of a successful repair response: one shortCode string.
    /// </summary>
    [Serializable, DesignerCategory("code"), XmlType(Namespace="urn:com.macrovision:flexnet/operations"), DebuggerStepThrough, GeneratedCode("wsdl", "4.0.30319.33440")]
    public class repairedShortCodeDataType
    {
        private string shortCodeField;

        public string shortCode
        {
            get
            {
                string shortCode = this.shortCodeField;
                return shortCode;
            }
            set
            {
                this.shortCodeField = value;
            }
        }
    }

    /// <summary>
    /// Failure record for a repair call: the repairShortCodeDataType as carried in a repair
    /// request, paired with a reason string.
    /// </summary>
    [Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="urn:com.macrovision:flexnet/operations"), GeneratedCode("wsdl", "4.0.30319.33440")]
    public class failedRepairShortCodeDataType
    {
        private repairShortCodeDataType shortCodeDataField;
        private string reasonField;

        public repairShortCodeDataType shortCodeData
        {
            get
            {
                repairShortCodeDataType shortCodeData = this.shortCodeDataField;
                return shortCodeData;
            }
            set
            {
                this.shortCodeDataField = value;
            }
        }

        public string reason
        {
            get
            {
                string reason = this.reasonField;
                return reason;
            }
            set
            {
                this.reasonField = value;
            }
        }
    }

    /// <summary>
    /// Short-code data for a repair call, with the same member layout and Specified rule as
    /// returnShortCodeDataType.
    /// </summary>
    [Serializable, XmlType(Namespace="urn:com.macrovision:flexnet/operations"), DebuggerStepThrough, DesignerCategory("code"), GeneratedCode("wsdl", "4.0.30319.33440")]
    public class repairShortCodeDataType
    {
        private string shortCodeField;
        private string webRegKeyField;
        private simpleAttributeDataType[] publisherAttributesField;
        private bool overridePolicyField;
        private bool overridePolicyFieldSpecified;

        public string shortCode
        {
            get
            {
                string shortCode = this.shortCodeField;
                return shortCode;
            }
            set
            {
                this.shortCodeField = value;
            }
        }

        /// <summary>
        /// Element name webRegKey with a capital K, matching the return data type and not the
        /// create data type.
        /// </summary>
        public string webRegKey
        {
            get
            {
                string webRegKey = this.webRegKeyField;
                return webRegKey;
            }
            set
            {
                this.webRegKeyField = value;
            }
        }

        /// <summary>
        /// Same wrapper-and-attribute-child layout as the other publisherAttributes arrays.
        /// </summary>
        [XmlArrayItem("attribute", IsNullable=false)]
        public simpleAttributeDataType[] publisherAttributes
        {
            get
            {
                simpleAttributeDataType[] publisherAttributes = this.publisherAttributesField;
                return publisherAttributes;
            }
            set
            {
                this.publisherAttributesField = value;
            }
        }

        /// <summary>
        /// Sent only when overridePolicySpecified is true.
        /// </summary>
        public bool overridePolicy
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool overridePolicy = this.overridePolicyField;
                return overridePolicy;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.overridePolicyField = value;
            }
        }

        /// <summary>
        /// Needs to be set explicitly when building a repair request, or overridePolicy is omitted.
        /// </summary>
        [XmlIgnore]
        public bool overridePolicySpecified
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool overridePolicySpecified = this.overridePolicyFieldSpecified;
                return overridePolicySpecified;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.overridePolicyFieldSpecified = value;
            }
        }
    }

    /// <summary>
    /// Response to a repair call, pairing status, failure and success payloads; any member may be
    /// null after a read.
    /// </summary>
    [Serializable, DesignerCategory("code"), GeneratedCode("wsdl", "4.0.30319.33440"), XmlType(Namespace="urn:com.macrovision:flexnet/operations"), DebuggerStepThrough]
    public class repairShortCodeResponseType
    {
        private StatusInfoType statusInfoField;
        private failedRepairShortCodeDataType failedDataField;
        private repairedShortCodeDataType responseDataField;

        public StatusInfoType statusInfo
        {
            get
            {
                StatusInfoType statusInfo = this.statusInfoField;
                return statusInfo;
            }
            set
            {
                this.statusInfoField = value;
            }
        }

        public failedRepairShortCodeDataType failedData
        {
            get
            {
                failedRepairShortCodeDataType failedData = this.failedDataField;
                return failedData;
            }
            set
            {
                this.failedDataField = value;
            }
        }

        public repairedShortCodeDataType responseData
        {
            get
            {
                repairedShortCodeDataType responseData = this.responseDataField;
                return responseData;
            }
            set
            {
                this.responseDataField = value;
            }
        }
    }

    /// <summary>
    /// Repair request holding only the short-code data; there is no return-reason member here.
    /// </summary>
    [Serializable, XmlType(Namespace="urn:com.macrovision:flexnet/operations"), DebuggerStepThrough, GeneratedCode("wsdl", "4.0.30319.33440"), DesignerCategory("code")]
    public class repairShortCodeRequestType
    {
        private repairShortCodeDataType shortCodeDataField;

        public repairShortCodeDataType shortCodeData
        {
            get
            {
                repairShortCodeDataType shortCodeData = this.shortCodeDataField;
                return shortCodeData;
            }
            set
            {
                this.shortCodeDataField = value;
            }
        }
    }

    /// <summary>
    /// Payload of a successful activation: the resulting shortCode string.
    /// </summary>
    [Serializable, GeneratedCode("wsdl", "4.0.30319.33440"), DebuggerStepThrough, XmlType(Namespace="urn:com.macrovision:flexnet/operations"), DesignerCategory("code")]
    public class createdShortCodeDataType
    {
        private string shortCodeField;

        public string shortCode
        {
            get
            {
                string shortCode = this.shortCodeField;
                return shortCode;
            }
            set
            {
                this.shortCodeField = value;
            }
        }
    }

    /// <summary>
    /// Failure record for an activation. It holds the submitted createShortCodeDataType, a reason,
    /// and a list of fulfillment identifiers.
    /// </summary>
    [Serializable, DesignerCategory("code"), DebuggerStepThrough, XmlType(Namespace="urn:com.macrovision:flexnet/operations"), GeneratedCode("wsdl", "4.0.30319.33440")]
    public class failedShortCodeDataType
    {
        private createShortCodeDataType shortCodeDataField;
        private string reasonField;
        private fulfillmentIdentifierType[] duplicateFulfillmentRecordsField;

        public createShortCodeDataType shortCodeData
        {
            get
            {
                createShortCodeDataType shortCodeData = this.shortCodeDataField;
                return shortCodeData;
            }
            set
            {
                this.shortCodeDataField = value;
            }
        }

        public string reason
        {
            get
            {
                string reason = this.reasonField;
                return reason;
            }
            set
            {
                this.reasonField = value;
            }
        }

        /// <summary>
        /// Written as a duplicateFulfillmentRecords wrapper with one fulfillment child per
        /// identifier; a null array leaves out the wrapper, and an empty array writes it empty.
        /// </summary>
        [XmlArrayItem("fulfillment", IsNullable=false)]
        public fulfillmentIdentifierType[] duplicateFulfillmentRecords
        {
            get
            {
                fulfillmentIdentifierType[] duplicateFulfillmentRecords = this.duplicateFulfillmentRecordsField;
                return duplicateFulfillmentRecords;
            }
            set
            {
                this.duplicateFulfillmentRecordsField = value;
            }
        }
    }

    /// <summary>
    /// Activation input, the richest of the short-code data types: identifiers, the short code,
    /// publisher attributes, two optional value-typed settings each with its own Specified flag,
    /// and an optional reinstall fulfillment.
    /// </summary>
    [Serializable, XmlType(Namespace="urn:com.macrovision:flexnet/operations"), DebuggerStepThrough, GeneratedCode("wsdl", "4.0.30319.33440"), DesignerCategory("code")]
    public class createShortCodeDataType
    {
        private string bulkEntitlementIdField;
        private string webRegkeyField;
        private string shortCodeField;
        private simpleAttributeDataType[] publisherAttributesField;
        private bool overridePolicyField;
        private bool overridePolicyFieldSpecified;
        private ShortCodeActivationType shortCodeActivationTypeField;
        private bool shortCodeActivationTypeFieldSpecified;
        private fulfillmentIdentifierType reinstallFulfillmentField;

        /// <summary>
        /// Present only on this create data type, not on the return or repair data types.
        /// </summary>
        public string bulkEntitlementId
        {
            get
            {
                string bulkEntitlementId = this.bulkEntitlementIdField;
                return bulkEntitlementId;
            }
            set
            {
                this.bulkEntitlementIdField = value;
            }
        }

        /// <summary>
        /// Lowercase k, so this element is named webRegkey. It will not match a webRegKey element,
        /// and copying from return or repair data must map the property by hand.
        /// </summary>
        public string webRegkey
        {
            get
            {
                string webRegkey = this.webRegkeyField;
                return webRegkey;
            }
            set
            {
                this.webRegkeyField = value;
            }
        }

        public string shortCode
        {
            get
            {
                string shortCode = this.shortCodeField;
                return shortCode;
            }
            set
            {
                this.shortCodeField = value;
            }
        }

        /// <summary>
        /// Same wrapper-and-attribute-child layout as on the return and repair data types.
        /// </summary>
        [XmlArrayItem("attribute", IsNullable=false)]
        public simpleAttributeDataType[] publisherAttributes
        {
            get
            {
                simpleAttributeDataType[] publisherAttributes = this.publisherAttributesField;
                return publisherAttributes;
            }
            set
            {
                this.publisherAttributesField = value;
            }
        }

        /// <summary>
        /// Sent only when overridePolicySpecified is true.
        /// </summary>
        public bool overridePolicy
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool overridePolicy = this.overridePolicyField;
                return overridePolicy;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.overridePolicyField = value;
            }
        }

        /// <summary>
        /// Independent of shortCodeActivationTypeSpecified; each optional setting has its own flag.
        /// </summary>
        [XmlIgnore]
        public bool overridePolicySpecified
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool overridePolicySpecified = this.overridePolicyFieldSpecified;
                return overridePolicySpecified;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.overridePolicyFieldSpecified = value;
            }
        }

        /// <summary>
        /// Written only when shortCodeActivationTypeSpecified is true. Reading a message without
        /// this element leaves the flag false and this property at its type's default.
        /// </summary>
        public ShortCodeActivationType shortCodeActivationType
        {
            get
            {
                ShortCodeActivationType shortCodeActivationType = this.shortCodeActivationTypeField;
                return shortCodeActivationType;
            }
            set
            {
                this.shortCodeActivationTypeField = value;
            }
        }

        /// <summary>
        /// Must be set to true alongside shortCodeActivationType for the activation type to reach
        /// the XML.
        /// </summary>
        [XmlIgnore]
        public bool shortCodeActivationTypeSpecified
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool shortCodeActivationTypeSpecified = this.shortCodeActivationTypeFieldSpecified;
                return shortCodeActivationTypeSpecified;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.shortCodeActivationTypeFieldSpecified = value;
            }
        }

        /// <summary>
        /// Reference-typed, so it needs no Specified flag: null omits the reinstallFulfillment
        /// element, and any non-null value is sent.
        /// </summary>
        public fulfillmentIdentifierType reinstallFulfillment
        {
            get
            {
                fulfillmentIdentifierType reinstallFulfillment = this.reinstallFulfillmentField;
                return reinstallFulfillment;
            }
            set
            {
                this.reinstallFulfillmentField = value;
            }
        }
    }

    /// <summary>
    /// Response to an activation, pairing status with either failure details in
    /// failedShortCodeDataType or a created short code in createdShortCodeDataType; check each for
    /// null after a read.
    /// </summary>
    [Serializable, GeneratedCode("wsdl", "4.0.30319.33440"), XmlType(Namespace="urn:com.macrovision:flexnet/operations"), DebuggerStepThrough, DesignerCategory("code")]
    public class activateShortCodeResponseType
    {
        private StatusInfoType statusInfoField;
        private failedShortCodeDataType failedDataField;
        private createdShortCodeDataType responseDataField;

        public StatusInfoType statusInfo
        {
            get
            {
                StatusInfoType statusInfo = this.statusInfoField;
                return statusInfo;
            }
            set
            {
                this.statusInfoField = value;
            }
        }

        public failedShortCodeDataType failedData
        {
            get
            {
                failedShortCodeDataType failedData = this.failedDataField;
                return failedData;
            }
            set
            {
                this.failedDataField = value;
            }
        }

        public createdShortCodeDataType responseData
        {
            get
            {
                createdShortCodeDataType responseData = this.responseDataField;
                return responseData;
            }
            set
            {
                this.responseDataField = value;
            }
        }
    }

    /// <summary>
    /// Activation request wrapping a single createShortCodeDataType; a null shortCodeData sends a
    /// request with no data element.
    /// </summary>
    [Serializable, GeneratedCode("wsdl", "4.0.30319.33440"), DesignerCategory("code"), XmlType(Namespace="urn:com.macrovision:flexnet/operations"), DebuggerStepThrough]
    public class activateShortCodeRequestType
    {
        private createShortCodeDataType shortCodeDataField;

        public createShortCodeDataType shortCodeData
        {
            get
            {
                createShortCodeDataType shortCodeData = this.shortCodeDataField;
                return shortCodeData;
            }
            set
            {
                this.shortCodeDataField = value;
            }
        }
    }

    /// <summary>
    /// Minimal record for a verified fulfillment, carrying only a record reference number.
    /// </summary>
    [Serializable, XmlType(Namespace="urn:com.macrovision:flexnet/operations"), GeneratedCode("wsdl", "4.0.30319.33440"), DesignerCategory("code"), DebuggerStepThrough]
    public class verifiedFulfillmentDataType
    {
        private string recordRefNoField;

        public string recordRefNo
        {
            get
            {
                string recordRefNo = this.recordRefNoField;
                return recordRefNo;
            }
            set
            {
                this.recordRefNoField = value;
            }
        }
    }

    /// <summary>
    /// Record for a created fulfillment: identifiers plus the license as text, as raw bytes and as
    /// a list of license files. Each is independent, and any may be null.
    /// </summary>
    [Serializable, GeneratedCode("wsdl", "4.0.30319.33440"), DesignerCategory("code"), XmlType(Namespace="urn:com.macrovision:flexnet/operations"), DebuggerStepThrough]
    public class createdFulfillmentDataType
    {
        private string recordRefNoField;
        private string uniqueIdField;
        private string fulfillmentIdField;
        private string licenseTextField;
        /// <summary>
        /// Holds raw license bytes; see binaryLicense for how they are encoded.
        /// </summary>
        private byte[] binaryLicenseField;
        private licenseFileDataType[] licenseFilesField;

        public string recordRefNo
        {
            get
            {
                string recordRefNo = this.recordRefNoField;
                return recordRefNo;
            }
            set
            {
                this.recordRefNoField = value;
            }
        }

        public string uniqueId
        {
            get
            {
                string uniqueId = this.uniqueIdField;
                return uniqueId;
            }
            set
            {
                this.uniqueIdField = value;
            }
        }

        public string fulfillmentId
        {
            get
            {
                string fulfillmentId = this.fulfillmentIdField;
                return fulfillmentId;
            }
            set
            {
                this.fulfillmentIdField = value;
            }
        }

        public string licenseText
        {
            get
            {
                string licenseText = this.licenseTextField;
                return licenseText;
            }
            set
            {
                this.licenseTextField = value;
            }
        }

        /// <summary>
        /// The base64Binary data type makes the serializer write the bytes as base64 text and
        /// decode them back on read; a null array omits the element.
        /// </summary>
        [XmlElement(DataType="base64Binary")]
        public byte[] binaryLicense
        {
            get
            {
                byte[] binaryLicense = this.binaryLicenseField;
                return binaryLicense;
            }
            set
            {
                this.binaryLicenseField = value;
            }
        }

        /// <summary>
        /// Written as a licenseFiles wrapper with one licenseFile child per entry.
        /// </summary>
        [XmlArrayItem("licenseFile", IsNullable=false)]
        public licenseFileDataType[] licenseFiles
        {
            get
            {
                licenseFileDataType[] licenseFiles = this.licenseFilesField;
                return licenseFiles;
            }
            set
            {
                this.licenseFilesField = value;
            }
        }
    }

    /// <summary>
    /// Holds lists of created and verified fulfillments. Because both arrays use XmlElement rather
    /// than array-item attributes, there is no wrapper element: each entry is written as a sibling
    /// directly inside this type's element.
    /// </summary>
    [Serializable, XmlType(Namespace="urn:com.macrovision:flexnet/operations"), DebuggerStepThrough, GeneratedCode("wsdl", "4.0.30319.33440"), DesignerCategory("code")]
    public class createdFulfillmentDataListType
    {
        private createdFulfillmentDataType[] createdFulfillmentField;
        private verifiedFulfillmentDataType[] verifiedFulfillmentField;

        /// <summary>
        /// For example, two created entries and one verified entry write createdFulfillment,
        /// createdFulfillment, verifiedFulfillment as siblings; on read, repeated elements are
        /// gathered back into this array.
        /// </summary>
        [XmlElement("createdFulfillment")]
        public createdFulfillmentDataType[] createdFulfillment
        {
            get
            {
                createdFulfillmentDataType[] createdFulfillment = this.createdFulfillmentField;
                return createdFulfillment;
            }
            set
            {
                this.createdFulfillmentField = value;
            }
        }

        /// <summary>
        /// Like createdFulfillment, unwrapped and repeated directly in the parent; a null array
        /// writes no verifiedFulfillment elements.
        /// </summary>
        [XmlElement("verifiedFulfillment")]
        public verifiedFulfillmentDataType[] verifiedFulfillment
        {
            get
            {
                verifiedFulfillmentDataType[] verifiedFulfillment = this.verifiedFulfillmentField;
                return verifiedFulfillment;
            }
            set
            {
                this.verifiedFulfillmentField = value;
            }
        }
    }

    /// <summary>
    /// Failure record pairing the fulfillment data that was attempted with a reason string; both
    /// may be null after a read if their elements were absent.
    /// </summary>
    [Serializable, DebuggerStepThrough, XmlType(Namespace="urn:com.macrovision:flexnet/operations"), DesignerCategory("code"), GeneratedCode("wsdl", "4.0.30319.33440")]
    public class failedFulfillmentDataType
    {
        private createFulfillmentDataType fulfillmentField;
        private string reasonField;

        public createFulfillmentDataType fulfillment
        {
            get
            {
                createFulfillmentDataType fulfillment = this.fulfillmentField;
                return fulfillment;
            }
            set
            {
                this.fulfillmentField = value;
            }
        }

        public string reason
        {
            get
            {
                string reason = this.reasonField;
                return reason;
            }
            set
            {
                this.reasonField = value;
            }
        }
    }
}

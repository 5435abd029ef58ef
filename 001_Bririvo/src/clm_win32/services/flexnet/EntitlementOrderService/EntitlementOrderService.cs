namespace clm_win32.services.flexnet.EntitlementOrderService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using clm_win32.services.flexnet.LicenseService;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="EntitlementOrderServiceSoapBinding", Namespace="urn:com.macrovision:flexnet/operations")]
	public class EntitlementOrderService : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        private int requestTimeout;
        protected override System.Net.WebRequest GetWebRequest(Uri uri)
        {
            System.Net.HttpWebRequest httpRequest = null;
            System.Net.NetworkCredential credential = null;
            byte[] bytes = null;
            System.Text.UTF8Encoding encoding = null;

            httpRequest = (System.Net.HttpWebRequest)base.GetWebRequest(uri);
            if (httpRequest != null)
            {
                if (this.PreAuthenticate && this.Credentials != null)
                {
                    credential = this.Credentials.GetCredential(uri, "Basic");
                    if (credential != null)
                    {
                        encoding = new System.Text.UTF8Encoding();
                        bytes = encoding.GetBytes(credential.UserName + ":" + credential.Password);

                        httpRequest.Headers["Authorization"] = "Basic " + Convert.ToBase64String(bytes);
                    }
                }
                httpRequest.Timeout = this.requestTimeout;
                // do not wait for a 100-continue reply
                if (httpRequest.ServicePoint != null)
                {
                    httpRequest.ServicePoint.Expect100Continue = false;
                }
            }

            return httpRequest;
        }

        [System.Xml.Serialization.XmlIgnore]
        public int RequestTimeout
        {
            get
            {
                return this.requestTimeout;
            }
            set
            {
                if (value > 1000)
                {
                    this.requestTimeout = value;
                }
                else
                {
                    this.requestTimeout = 1000;
                }
            }
        }

        public EntitlementOrderService(string url, int requestTimeout)
        {
            bool constructed = false;

            try
            {
                this.Url = url;
                this.RequestTimeout = requestTimeout;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    this.Dispose(true);
                }
            }
        }

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("searchEntitlementResponse", Namespace="urn:com.macrovision:flexnet/operations")]
		public searchEntitlementResponseType getEntitlementsQuery([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:com.macrovision:flexnet/operations")] searchEntitlementRequestType searchEntitlementRequest) {
			object[] results = this.Invoke("getEntitlementsQuery", new object[] {
						searchEntitlementRequest});
			return ((searchEntitlementResponseType)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("searchActivatableItemResponse", Namespace="urn:com.macrovision:flexnet/operations")]
		public searchActivatableItemResponseType getActivatableItemsQuery([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:com.macrovision:flexnet/operations")] searchActivatableItemRequestType searchActivatableItemRequest) {
			object[] results = this.Invoke("getActivatableItemsQuery", new object[] {
						searchActivatableItemRequest});
			return ((searchActivatableItemResponseType)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("getEntitlementCountResponse", Namespace="urn:com.macrovision:flexnet/operations")]
		public getEntitlementCountResponseType getEntitlementCount([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:com.macrovision:flexnet/operations")] getEntitlementCountRequestType getEntitlementCountRequest) {
			object[] results = this.Invoke("getEntitlementCount", new object[] {
						getEntitlementCountRequest});
			return ((getEntitlementCountResponseType)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("getActivatableItemCountResponse", Namespace="urn:com.macrovision:flexnet/operations")]
		public getActivatableItemCountResponseType getActivatableItemCount([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:com.macrovision:flexnet/operations")] getActivatableItemCountRequestType getActivatableItemCountRequest) {
			object[] results = this.Invoke("getActivatableItemCount", new object[] {
						getActivatableItemCountRequest});
			return ((getActivatableItemCountResponseType)(results[0]));
		}
	}

	
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(bulkEntitlementDataType))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
	public class createBulkEntitlementDataType {
		
		private idType entitlementIdField;
		
		private string soldToField;
		
		private productIdentifierType productField;
		
		private partNumberIdentifierType partNumberField;
		
		private licenseModelIdentifierType licenseModelField;
		
		private attributeDescriptorType[] licenseModelAttributesField;

		private policyAttributesListType policyAttributesField;

		private string shipToEmailField;
		
		private string shipToAddressField;
		
		private string orderIdField;
		
		private string orderLineNumberField;
		
		private bool isPermanentField;

		private bool isPermanentFieldSpecified;
		
		private DurationType termField;

        private System.DateTime expirationDateField;

        private bool expirationDateFieldSpecified;

        private System.DateTime versionDateField;

        private bool versionDateFieldSpecified;

        private versionDateAttributesType versionDateAttributesField;

        private string descriptionField;
		
		private string numberOfCopiesField;
		
		private BulkEntitlementType bulkEntitlementTypeField;

		private bool bulkEntitlementTypeFieldSpecified;
		
		private bool autoDeployField;

		private bool autoDeployFieldSpecified;
        
        public idType entitlementId {
			get {
				return this.entitlementIdField;
			}
			set {
				this.entitlementIdField = value;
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
		
		public productIdentifierType product {
			get {
				return this.productField;
			}
			set {
				this.productField = value;
			}
		}
		
		public partNumberIdentifierType partNumber {
			get {
				return this.partNumberField;
			}
			set {
				this.partNumberField = value;
			}
		}
		
		public licenseModelIdentifierType licenseModel {
			get {
				return this.licenseModelField;
			}
			set {
				this.licenseModelField = value;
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

        public policyAttributesListType policyAttributes
        {
            get
            {
                return this.policyAttributesField;
            }
            set
            {
                this.policyAttributesField = value;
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
		
		public string orderId {
			get {
				return this.orderIdField;
			}
			set {
				this.orderIdField = value;
			}
		}
		
		public string orderLineNumber {
			get {
				return this.orderLineNumberField;
			}
			set {
				this.orderLineNumberField = value;
			}
		}
		
		public bool isPermanent {
			get {
				return this.isPermanentField;
			}
			set {
				this.isPermanentField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool isPermanentSpecified {
			get {
				return this.isPermanentFieldSpecified;
			}
			set {
				this.isPermanentFieldSpecified = value;
			}
		}
        
        public DurationType term
        {
            get
            {
                return this.termField;
            }
            set
            {
                this.termField = value;
            }
        }

		[System.Xml.Serialization.XmlElementAttribute(DataType="date")]
		public System.DateTime expirationDate {
			get {
				return this.expirationDateField;
			}
			set {
				this.expirationDateField = value;
			}
		}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expirationDateSpecified
        {
            get
            {
                return this.expirationDateFieldSpecified;
            }
            set
            {
                this.expirationDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime versionDate
        {
            get
            {
                return this.versionDateField;
            }
            set
            {
                this.versionDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool versionDateSpecified
        {
            get
            {
                return this.versionDateFieldSpecified;
            }
            set
            {
                this.versionDateFieldSpecified = value;
            }
        }

        public versionDateAttributesType versionDateAttributes {
			get {
				return this.versionDateAttributesField;
			}
			set {
				this.versionDateAttributesField = value;
			}
		}
		
		public string description {
			get {
				return this.descriptionField;
			}
			set {
				this.descriptionField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string numberOfCopies {
			get {
				return this.numberOfCopiesField;
			}
			set {
				this.numberOfCopiesField = value;
			}
		}
		
		public BulkEntitlementType bulkEntitlementType {
			get {
				return this.bulkEntitlementTypeField;
			}
			set {
				this.bulkEntitlementTypeField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool bulkEntitlementTypeSpecified {
			get {
				return this.bulkEntitlementTypeFieldSpecified;
			}
			set {
				this.bulkEntitlementTypeFieldSpecified = value;
			}
		}

		public bool autoDeploy {
			get {
				return this.autoDeployField;
			}
			set { 
				this.autoDeployField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool autoDeploySpecified {
			get {
				return this.autoDeployFieldSpecified;
			}
			set {
				this.autoDeployFieldSpecified = value;
			}
		}
	}
	
	[System.SerializableAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
	public class idType {
		
		private string idField;

		private bool autoGenerateField;

		private bool autoGenerateFieldSpecified;
		
		public string id {
			get {
				return this.idField;
			}
			set {
				this.idField = value;
			}
		}
		
		public bool autoGenerate {
			get {
				return this.autoGenerateField;
			}
			set {
				this.autoGenerateField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool autoGenerateSpecified {
			get {
				return this.autoGenerateFieldSpecified;
			}
			set {
				this.autoGenerateFieldSpecified = value;
			}
		}
	}
	
	[System.SerializableAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
	public class entitlementStateChangeDataType {
		
		private entitlementIdentifierType entitlementIdentifierField;
		
		private stateChangeDataType[] stateChangeRecordField;
		
		public entitlementIdentifierType entitlementIdentifier {
			get {
				return this.entitlementIdentifierField;
			}
			set {
				this.entitlementIdentifierField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("stateChangeRecord")]
		public stateChangeDataType[] stateChangeRecord {
			get {
				return this.stateChangeRecordField;
			}
			set {
				this.stateChangeRecordField = value;
			}
		}
	}
	
	[System.SerializableAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
	public class entitlementIdentifierType {
		
		private string uniqueIdField;

		private entitlementPKType primaryKeysField;
		
		public string uniqueId {
			get {
				return this.uniqueIdField;
			}
			set {
				this.uniqueIdField = value;
			}
		}

		public entitlementPKType primaryKeys {
			get {
				return this.primaryKeysField;
			}
			set {
				this.primaryKeysField = value;
			}
		}
	}
	
	[System.SerializableAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
	public class entitlementPKType {
		
		private string entitlementIdField;
		
		public string entitlementId {
			get {
				return this.entitlementIdField;
			}
			set {
				this.entitlementIdField = value;
			}
		}
	}
	
	[System.SerializableAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
	public class stateChangeDataType {
		
		private StateChangeEventType eventNameField;
		
		private System.DateTime eventDateField;
		
		private string userIdField;
		
		private string descriptionField;
		
		public StateChangeEventType eventName {
			get {
				return this.eventNameField;
			}
			set {
				this.eventNameField = value;
			}
		}
		
		public System.DateTime eventDate {
			get {
				return this.eventDateField;
			}
			set {
				this.eventDateField = value;
			}
		}
		
		public string userId {
			get {
				return this.userIdField;
			}
			set {
				this.userIdField = value;
			}
		}
		
		public string description {
			get {
				return this.descriptionField;
			}
			set {
				this.descriptionField = value;
			}
		}
	}
	
	[System.SerializableAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
	public class licenseModelStateChangeDataType {
		
		private licenseModelIdentifierType licenseModelIdentifierField;
		
		private stateChangeDataType[] stateChangeRecordField;
		
		public licenseModelIdentifierType licenseModelIdentifier {
			get {
				return this.licenseModelIdentifierField;
			}
			set {
				this.licenseModelIdentifierField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("stateChangeRecord")]
		public stateChangeDataType[] stateChangeRecord {
			get {
				return this.stateChangeRecordField;
			}
			set {
				this.stateChangeRecordField = value;
			}
		}
	}
	
	[System.SerializableAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
	public class licenseModelIdentifierType {
		
		private string uniqueIdField;

		private licenseModelPKType primaryKeysField;
		
		public string uniqueId {
			get {
				return this.uniqueIdField;
			}
			set {
				this.uniqueIdField = value;
			}
		}

		public licenseModelPKType primaryKeys {
			get {
				return this.primaryKeysField;
			}
			set {
				this.primaryKeysField = value;
			}
		}
	}
	
	[System.SerializableAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
	public class licenseModelPKType {
		
		private string nameField;
		
		public string name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}
	}
	
	[System.SerializableAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
	public class productStateChangeDataType {
		
		private productIdentifierType productIdentifierField;
		
		private stateChangeDataType[] stateChangeRecordField;
		
		public productIdentifierType productIdentifier {
			get {
				return this.productIdentifierField;
			}
			set {
				this.productIdentifierField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("stateChangeRecord")]
		public stateChangeDataType[] stateChangeRecord {
			get {
				return this.stateChangeRecordField;
			}
			set {
				this.stateChangeRecordField = value;
			}
		}
	}
	
	[System.SerializableAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
	public class productIdentifierType {
		
		private string uniqueIdField;

		private productPKType primaryKeysField;
		
		public string uniqueId {
			get {
				return this.uniqueIdField;
			}
			set {
				this.uniqueIdField = value;
			}
		}

		public productPKType primaryKeys {
			get {
				return this.primaryKeysField;
			}
			set {
				this.primaryKeysField = value;
			}
		}
	}
}

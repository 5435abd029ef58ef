using System.Xml.Serialization;

namespace clm_win32.services.flexnet.LicenseService {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public class rehostFulfillmentResponseType {
        
        private StatusInfoType statusInfoField;
        
        private rehostFulfillmentResponseDataType[] responseDataField;
        
        private failedRehostResponseDataType[] failedDataField;
        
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
        [System.Xml.Serialization.XmlArrayItemAttribute("fulfillmentData", IsNullable=false)]
        public rehostFulfillmentResponseDataType[] responseData {
            get {
                return this.responseDataField;
            }
            set {
                this.responseDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("failedFulfillment", IsNullable=false)]
        public failedRehostResponseDataType[] failedData {
            get {
                return this.failedDataField;
            }
            set {
                this.failedDataField = value;
            }
        }
    }
}

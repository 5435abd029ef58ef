using System.Xml.Serialization;

namespace clm_win32.services.flexnet.LicenseService {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public class partNumberIdentifierType {
        
        private string uniqueIdField;
        
        private partNumberPKType primaryKeysField;
        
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
        public partNumberPKType primaryKeys {
            get {
                return this.primaryKeysField;
            }
            set {
                this.primaryKeysField = value;
            }
        }
    }
}

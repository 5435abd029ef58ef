using System.Xml.Serialization;

namespace clm_win32.services.flexnet.LicenseService {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public class partNumberPKType {
        
        private string partIdField;
        
        /// <remarks/>
        public string partId {
            get {
                return this.partIdField;
            }
            set {
                this.partIdField = value;
            }
        }
    }
}

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace clm_win32.services.sap
{
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "ZFNOCLMSoapBinding", Namespace = "urn:sap-com:document:sap:rfc:functions")]
    [DebuggerStepThrough]
    [GeneratedCode("wsdl", "2.0.50727.42")]
    public class ZFNOCLMService : SoapHttpClientProtocol
    {
        private int requestTimeout;

        public ZFNOCLMService(string url, int requestTimeout)
        {
            bool constructed = false;
            try
            {
                Url = url;
                RequestTimeout = requestTimeout;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Dispose(true);
                }
            }
        }

        [XmlIgnore]
        public int RequestTimeout
        {
            get { return requestTimeout; }
            set { requestTimeout = value > 1000 ? value : 1000; }
        }

        protected override WebRequest GetWebRequest(Uri uri)
        {
            HttpWebRequest request = (HttpWebRequest)base.GetWebRequest(uri);
            if (request != null)
            {
                if (PreAuthenticate && Credentials != null)
                {
                    NetworkCredential credential = Credentials.GetCredential(uri, "Basic");
                    if (credential != null)
                    {
                        byte[] bytes = new UTF8Encoding().GetBytes(credential.UserName + ":" + credential.Password);
                        request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(bytes);
                    }
                }
                request.Timeout = requestTimeout;
                if (request.ServicePoint != null)
                {
                    request.ServicePoint.Expect100Continue = false;
                }
            }
            return request;
        }

        [SoapDocumentMethod("", RequestNamespace = "urn:sap-com:document:sap:rfc:functions", ResponseNamespace = "urn:sap-com:document:sap:rfc:functions", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("RETURN", Form = XmlSchemaForm.Unqualified)]
        public string Z_FNO_ENTITLMENT_REG([XmlElement(Form = XmlSchemaForm.Unqualified)] string ENTITLEMENT_ID)
        {
            object[] results = Invoke("Z_FNO_ENTITLMENT_REG", new object[] { ENTITLEMENT_ID });
            return (string)results[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "urn:sap-com:document:sap:rfc:functions", ResponseNamespace = "urn:sap-com:document:sap:rfc:functions", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray("EX_MATERIALS", Form = XmlSchemaForm.Unqualified)]
        [return: XmlArrayItem("item", Form = XmlSchemaForm.Unqualified, IsNullable = false)]
        public MAKT[] Z_FNO_READ_MATERIAL_TEXTS(
            [XmlArrayItem("item", Form = XmlSchemaForm.Unqualified, IsNullable = false)] [XmlArray(Form = XmlSchemaForm.Unqualified)] MAKT[] IM_MATERIALS,
            [XmlElement(Form = XmlSchemaForm.Unqualified)] string LANGUAGE)
        {
            object[] results = Invoke("Z_FNO_READ_MATERIAL_TEXTS", new object[] { IM_MATERIALS, LANGUAGE });
            return (MAKT[])results[0];
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [XmlType(Namespace = "urn:sap-com:document:sap:rfc:functions")]
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [DesignerCategory("code")]
    public class MAKT
    {
        private string mANDTField;
        private string mATNRField;
        private string sPRASField;
        private string mAKTXField;
        private string mAKTGField;

        public MAKT()
        {
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string MANDT
        {
            get { return mANDTField; }
            set { mANDTField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string MATNR
        {
            get { return mATNRField; }
            set { mATNRField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public string SPRAS
        {
            get { return sPRASField; }
            set { sPRASField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public string MAKTX
        {
            get { return mAKTXField; }
            set { mAKTXField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 4)]
        public string MAKTG
        {
            get { return mAKTGField; }
            set { mAKTGField = value; }
        }
    }
}

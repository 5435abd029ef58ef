using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace clm_win32.services.flexnet.ActivationService
{
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [DebuggerStepThrough]
    [WebServiceBinding(Name = "ActivationServiceSoapBinding", Namespace = "http://www.macrovision.com/fnp/2004/11/activation")]
    public class ActivationService : SoapHttpClientProtocol
    {
        private int requestTimeout;

        public ActivationService(string url, int requestTimeout)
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

        [SoapRpcMethod("urn:#fnpConnect", RequestNamespace = "http://www.macrovision.com/fnp/2004/11/activation", ResponseNamespace = "http://www.macrovision.com/fnp/2004/11/activation")]
        [return: SoapElement("connectionHandle")]
        public uint fnpConnect(int timeout)
        {
            object[] results = Invoke("fnpConnect", new object[] { timeout });
            return (uint)results[0];
        }

        [SoapRpcMethod("urn:#fnpDisconnect", RequestNamespace = "http://www.macrovision.com/fnp/2004/11/activation", ResponseNamespace = "http://www.macrovision.com/fnp/2004/11/activation")]
        public void fnpDisconnect(uint connectionHandle)
        {
            Invoke("fnpDisconnect", new object[] { connectionHandle });
        }

        [SoapRpcMethod("urn:#fnpActivateRequest", RequestNamespace = "http://www.macrovision.com/fnp/2004/11/activation", ResponseNamespace = "http://www.macrovision.com/fnp/2004/11/activation")]
        [return: SoapElement("responseData")]
        public string fnpActivateRequest(uint connectionHandle, string requestData, bool block)
        {
            object[] results = Invoke("fnpActivateRequest", new object[] { connectionHandle, requestData, block });
            return (string)results[0];
        }

        [SoapRpcMethod("urn:#fnpReceiveDataRequest", RequestNamespace = "http://www.macrovision.com/fnp/2004/11/activation", ResponseNamespace = "http://www.macrovision.com/fnp/2004/11/activation")]
        [return: SoapElement("responseData")]
        public string fnpReceiveDataRequest(uint connectionHandle)
        {
            object[] results = Invoke("fnpReceiveDataRequest", new object[] { connectionHandle });
            return (string)results[0];
        }
    }
}

// Stand-in for FlexNet Operations, the back office behind Conf.UrlFNOServices (LicenseService,
// EntitlementOrderService and ActivationService over SOAP). It is a licence server, so it ALWAYS REFUSES:
// every SOAP operation (any POST) is answered with a SOAP 1.1 fault that names the operation (the root
// element of the SOAP body; every operation's SOAPAction is empty). The availability probe answers 200:
// GET <url>?wsdl and GET <url>/EntitlementOrderService. It listens on 127.0.0.1 only.
// Run: FnoServer <port>   (then Conf.UrlFNOServices = http://127.0.0.1:<port>/flexnet/services)
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace FnoServer
{
    public static class FnoServer
    {
        private static HttpListener listener;
        private static Thread worker;

        public static void Main(string[] args)
        {
            int port = 0;
            if (args.Length != 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: FnoServer <port>");
                Environment.Exit(2);
            }
            Start(port);
            Console.WriteLine("FlexNet Operations stand-in on http://127.0.0.1:{0}/ (refuses every operation); Enter stops it.", port);
            Console.ReadLine();
            Stop();
        }

        public static void Start(int port)
        {
            if (listener != null)
            {
                throw new InvalidOperationException("The FlexNet Operations stand-in is already running.");
            }
            listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            HttpListener current = listener;
            worker = new Thread(() => Run(current)) { IsBackground = true, Name = "FnoServer" };
            worker.Start();
        }

        public static void Stop()
        {
            if (listener == null)
            {
                return;
            }
            listener.Close();
            worker.Join(5000);
            listener = null;
            worker = null;
        }

        private static void Run(HttpListener current)
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = current.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Serve(context);
                }
                catch (Exception)
                {
                    context.Response.Abort();
                }
            }
        }

        private static void Serve(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            if (request.HttpMethod == "GET")
            {
                bool probe = request.Url.Query.Equals("?wsdl", StringComparison.OrdinalIgnoreCase)
                    || request.Url.AbsolutePath.TrimEnd('/').EndsWith("/EntitlementOrderService", StringComparison.Ordinal);
                Answer(context.Response, probe ? 200 : 404, "text/plain", probe ? "FlexNet Operations stand-in" : "not found");
                return;
            }
            if (request.HttpMethod != "POST")
            {
                Answer(context.Response, 405, "text/plain", "method not allowed");
                return;
            }
            string operation = "unknown";
            try
            {
                XmlDocument envelope = new XmlDocument();
                envelope.Load(request.InputStream);
                XmlNamespaceManager ns = new XmlNamespaceManager(envelope.NameTable);
                ns.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
                XmlNode body = envelope.SelectSingleNode("/soap:Envelope/soap:Body", ns);
                if (body != null && body.FirstChild != null)
                {
                    operation = body.FirstChild.LocalName;
                }
            }
            catch (XmlException)
            {
            }
            string fault = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault>"
                + "<faultcode>soap:Server</faultcode>"
                + "<faultstring>" + SecurityElement.Escape(operation + " refused by the FlexNet Operations stand-in") + "</faultstring>"
                + "</soap:Fault></soap:Body></soap:Envelope>";
            Answer(context.Response, 500, "text/xml; charset=utf-8", fault);
        }

        private static void Answer(HttpListenerResponse response, int status, string contentType, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }
}

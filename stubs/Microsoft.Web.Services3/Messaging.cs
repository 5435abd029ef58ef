// Stand-in for Microsoft WSE 3.0 (Microsoft.Web.Services3), which no registry serves.
// SoapReceivers hosts a [WebService] class on soap.tcp://host:port/path by listening for plain HTTP on that
// host, port and path (System.Net.HttpListener), the transport WebServicesClientProtocol uses. It answers
// SOAP 1.1 document/literal wrapped calls to the class's [WebMethod]s, with [SoapHeader] input headers,
// ref/out parameters and SOAP faults, in the shape System.Web.Services' client reads.
namespace Microsoft.Web.Services3.Addressing
{
    using System;

    /// <summary>The address a service is hosted on.</summary>
    public class EndpointReference
    {
        public EndpointReference(Uri address)
        {
            if (address == null) throw new ArgumentNullException("address");
            Address = address;
        }

        internal Uri Address { get; }
    }
}

namespace Microsoft.Web.Services3.Messaging
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Reflection;
    using System.Runtime.ExceptionServices;
    using System.Text;
    using System.Threading;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml;
    using System.Xml.Serialization;
    using Microsoft.Web.Services3.Addressing;

    /// <summary>The services hosted by this process.</summary>
    public static class SoapReceivers
    {
        private static readonly List<ServiceListener> listeners = new List<ServiceListener>();

        /// <summary>Starts answering calls to <paramref name="type"/>'s web methods at the endpoint.</summary>
        public static void Add(EndpointReference endpoint, Type type)
        {
            if (endpoint == null) throw new ArgumentNullException("endpoint");
            if (type == null) throw new ArgumentNullException("type");
            var listener = new ServiceListener(endpoint.Address, type);
            lock (listeners)
            {
                listener.Start();
                listeners.Add(listener);
            }
        }

        /// <summary>Stops every hosted service and frees its port.</summary>
        public static void Clear()
        {
            ServiceListener[] all;
            lock (listeners)
            {
                all = listeners.ToArray();
                listeners.Clear();
            }
            foreach (ServiceListener listener in all)
                listener.Stop();
        }
    }

    /// <summary>One hosted service: an HttpListener and the dispatch table of its web methods.</summary>
    internal sealed class ServiceListener
    {
        private const string Soap11 = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly Type type;
        private readonly string ns;
        private readonly Dictionary<string, Operation> operations = new Dictionary<string, Operation>(StringComparer.Ordinal);
        private readonly HttpListener listener = new HttpListener();
        private Thread thread;
        private volatile bool stopping;

        internal ServiceListener(Uri address, Type type)
        {
            string scheme = address.Scheme.ToLowerInvariant();
            if (scheme != WebServicesClientProtocol.TcpScheme && scheme != Uri.UriSchemeHttp)
                throw new ArgumentException("Only soap.tcp:// and http:// addresses can be hosted: " + address, "endpoint");
            if (!typeof(WebService).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) == null)
                throw new ArgumentException(type + " is not a WebService with a public parameterless constructor.", "type");
            this.type = type;
            var service = (WebServiceAttribute)Attribute.GetCustomAttribute(type, typeof(WebServiceAttribute));
            ns = service != null && !string.IsNullOrEmpty(service.Namespace) ? service.Namespace : WebServiceAttribute.DefaultNamespace;
            var headerSerializers = new Dictionary<Type, XmlSerializer>();
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                var web = (WebMethodAttribute)Attribute.GetCustomAttribute(method, typeof(WebMethodAttribute));
                if (web == null) continue;
                string name = string.IsNullOrEmpty(web.MessageName) ? method.Name : web.MessageName;
                if (operations.ContainsKey(name))
                    throw new ArgumentException(type + " has two web methods named " + name + ".", "type");
                operations.Add(name, new Operation(method, name, ns, headerSerializers));
            }
            // An IP address is bound as given (127.0.0.1 stays loopback-only); a host name listens on every
            // interface, because clients address the host by its IP address.
            string host = address.HostNameType == UriHostNameType.IPv4 || address.HostNameType == UriHostNameType.IPv6 ? address.Host : "+";
            string path = address.AbsolutePath.EndsWith("/", StringComparison.Ordinal) ? address.AbsolutePath : address.AbsolutePath + "/";
            listener.Prefixes.Add("http://" + host + ":" + (address.Port > 0 ? address.Port : 80) + path);
        }

        internal void Start()
        {
            listener.Start();
            thread = new Thread(Run) { IsBackground = true, Name = "SoapReceiver " + type.Name };
            thread.Start();
        }

        internal void Stop()
        {
            stopping = true;
            listener.Close();
            if (thread != null && thread != Thread.CurrentThread)
                thread.Join(10000);
        }

        // Requests are served one at a time, in arrival order.
        private void Run()
        {
            while (!stopping)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception) when (stopping || !listener.IsListening)
                {
                    return;
                }
                catch (HttpListenerException)
                {
                    continue;
                }
                try
                {
                    Serve(context);
                }
                catch (Exception)
                {
                    try { context.Response.Abort(); } catch (Exception) { }
                }
            }
        }

        private void Serve(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            if (context.Request.HttpMethod != "POST")
            {
                response.StatusCode = 405;
                response.AddHeader("Allow", "POST");
                response.Close();
                return;
            }
            byte[] reply;
            try
            {
                var document = new XmlDocument();
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (XmlReader reader = XmlReader.Create(context.Request.InputStream, settings))
                    document.Load(reader);
                reply = Dispatch(document, context.Request.Headers["SOAPAction"]);
                response.StatusCode = 200;
            }
            catch (Exception e)
            {
                var fault = e as SoapException ?? new SoapException(e.Message, e is XmlException ? SoapException.ClientFaultCode : SoapException.ServerFaultCode, e);
                reply = WriteEnvelope(writer => WriteFault(writer, fault));
                response.StatusCode = 500;
            }
            response.ContentType = "text/xml; charset=utf-8";
            response.ContentLength64 = reply.Length;
            response.OutputStream.Write(reply, 0, reply.Length);
            response.Close();
        }

        private byte[] Dispatch(XmlDocument document, string soapAction)
        {
            XmlElement envelope = document.DocumentElement;
            if (envelope == null || envelope.LocalName != "Envelope" || envelope.NamespaceURI != Soap11)
                throw new SoapException("The request is not a SOAP 1.1 envelope.", SoapException.VersionMismatchFaultCode);
            XmlElement header = FirstChild(envelope, "Header", Soap11), body = FirstChild(envelope, "Body", Soap11);
            XmlElement call = body == null ? null : FirstChild(body, null, null);
            if (call == null)
                throw new SoapException("The request has no SOAP body element.", SoapException.ClientFaultCode);
            string action = (soapAction ?? "").Trim('"');
            Operation operation;
            if (!operations.TryGetValue(call.LocalName, out operation)
                && !operations.TryGetValue(action.Substring(action.LastIndexOf('/') + 1), out operation))
                throw new SoapException("The service does not recognize the operation " + call.LocalName + " (SOAPAction " + soapAction + ").", SoapException.ClientFaultCode);

            object service = null;
            try
            {
                service = Activator.CreateInstance(type);
                operation.ReadHeaders(service, header);
                object[] arguments = operation.ReadArguments(call);
                object result = operation.Method.Invoke(service, arguments);
                object[] outputs = operation.Outputs(result, arguments);
                return WriteEnvelope(writer => operation.Response.Serialize(writer, outputs));
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                // The service's constructor or method threw: report its own exception.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            finally
            {
                (service as IDisposable)?.Dispose();
            }
        }

        internal static XmlElement FirstChild(XmlElement parent, string localName, string namespaceUri)
        {
            for (XmlNode node = parent.FirstChild; node != null; node = node.NextSibling)
                if (node is XmlElement e && (localName == null || (e.LocalName == localName && e.NamespaceURI == namespaceUri)))
                    return e;
            return null;
        }

        private static byte[] WriteEnvelope(Action<XmlWriter> writeBody)
        {
            var stream = new MemoryStream();
            using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("soap", "Envelope", Soap11);
                writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                writer.WriteStartElement("soap", "Body", Soap11);
                writeBody(writer);
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
            return stream.ToArray();
        }

        // <soap:Fault><faultcode/><faultstring/>[<faultactor/>]<detail/></soap:Fault>. A header fault has no
        // <detail> (the client then raises SoapHeaderException); the detail node is written with its attributes.
        private static void WriteFault(XmlWriter writer, SoapException fault)
        {
            writer.WriteStartElement("soap", "Fault", Soap11);
            writer.WriteStartElement("faultcode", "");
            XmlQualifiedName code = fault.Code == null || fault.Code.IsEmpty ? SoapException.ServerFaultCode : fault.Code;
            if (code.Namespace == Soap11)
                writer.WriteString("soap:" + code.Name);
            else if (string.IsNullOrEmpty(code.Namespace))
                writer.WriteString(code.Name);
            else
            {
                writer.WriteAttributeString("xmlns", "q0", null, code.Namespace);
                writer.WriteString("q0:" + code.Name);
            }
            writer.WriteEndElement();
            writer.WriteElementString("faultstring", "", fault.Message);
            if (!string.IsNullOrEmpty(fault.Actor))
                writer.WriteElementString("faultactor", "", fault.Actor);
            if (fault.Detail is XmlElement detail && detail.LocalName == "detail" && detail.NamespaceURI == "")
                detail.WriteTo(writer);
            else if (!(fault is SoapHeaderException))
            {
                writer.WriteStartElement("detail", "");
                fault.Detail?.WriteTo(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>One web method: its serializers for the wrapped request and response, and its headers.</summary>
        private sealed class Operation
        {
            internal readonly MethodInfo Method;
            internal readonly XmlSerializer Request, Response;
            private readonly ParameterInfo[] parameters;
            private readonly List<Header> headers = new List<Header>();

            internal Operation(MethodInfo method, string name, string ns, Dictionary<Type, XmlSerializer> headerSerializers)
            {
                Method = method;
                parameters = method.GetParameters();
                var inputs = new List<XmlReflectionMember>();
                var outputs = new List<XmlReflectionMember>();
                if (method.ReturnType != typeof(void))
                    outputs.Add(Member(name + "Result", method.ReturnType, method.ReturnTypeCustomAttributes));
                foreach (ParameterInfo p in parameters)
                {
                    Type t = p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType;
                    if (!p.IsOut) inputs.Add(Member(p.Name, t, p));
                    if (p.ParameterType.IsByRef) outputs.Add(Member(p.Name, t, p));
                }
                var importer = new XmlReflectionImporter(ns);
                // One serializer per mapping: Mono keys the methods of a shared serializer assembly by a
                // key that a request and its response can have in common (e.g. byte[] in, byte[] out).
                Request = XmlSerializer.FromMappings(new XmlMapping[] { importer.ImportMembersMapping(name, ns, inputs.ToArray(), true) })[0];
                Response = XmlSerializer.FromMappings(new XmlMapping[] { importer.ImportMembersMapping(name + "Response", ns, outputs.ToArray(), true) })[0];

                foreach (SoapHeaderAttribute a in method.GetCustomAttributes(typeof(SoapHeaderAttribute), true))
                {
                    if (a.Direction == SoapHeaderDirection.Out) continue;
                    MemberInfo member = (MemberInfo)method.DeclaringType.GetField(a.MemberName) ?? method.DeclaringType.GetProperty(a.MemberName);
                    Type headerType = member is FieldInfo f ? f.FieldType : (member as PropertyInfo)?.PropertyType;
                    if (headerType == null)
                        throw new ArgumentException(method + " names the missing header member " + a.MemberName + ".", "type");
                    XmlSerializer serializer;
                    if (!headerSerializers.TryGetValue(headerType, out serializer))
                        headerSerializers.Add(headerType, serializer = new XmlSerializer(headerType, ns));
                    headers.Add(new Header { Member = member, Name = a.MemberName, Required = a.Required, Serializer = serializer });
                }
            }

            private static XmlReflectionMember Member(string name, Type type, ICustomAttributeProvider attributes)
            {
                return new XmlReflectionMember { MemberName = name, MemberType = type, XmlAttributes = new XmlAttributes(attributes) };
            }

            /// <summary>Fills the service's header members; an unknown header marked mustUnderstand or a missing required one is a fault.</summary>
            internal void ReadHeaders(object service, XmlElement header)
            {
                var seen = new List<Header>();
                for (XmlNode node = header?.FirstChild; node != null; node = node.NextSibling)
                {
                    if (!(node is XmlElement element)) continue;
                    Header match = headers.Find(h => h.Serializer.CanDeserialize(new XmlNodeReader(element)));
                    if (match != null)
                    {
                        object value = match.Serializer.Deserialize(new XmlNodeReader(element));
                        if (match.Member is FieldInfo f) f.SetValue(service, value);
                        else ((PropertyInfo)match.Member).SetValue(service, value, null);
                        seen.Add(match);
                    }
                    else
                    {
                        string must = element.GetAttribute("mustUnderstand", Soap11);
                        if (must == "1" || must == "true")
                            throw new SoapHeaderException("The header " + element.LocalName + " was not understood.", SoapException.MustUnderstandFaultCode);
                    }
                }
                Header missing = headers.Find(h => h.Required && !seen.Contains(h));
                if (missing != null)
                    throw new SoapHeaderException("The required SOAP header " + missing.Name + " is missing.", SoapException.ClientFaultCode);
            }

            /// <summary>Reads the parameters from the wrapper element; an absent value type becomes its default.</summary>
            internal object[] ReadArguments(XmlElement call)
            {
                var values = (object[])Request.Deserialize(new XmlNodeReader(call));
                var arguments = new object[parameters.Length];
                int next = 0;
                for (int i = 0; i < parameters.Length; i++)
                {
                    ParameterInfo p = parameters[i];
                    Type t = p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType;
                    object value = null;
                    if (!p.IsOut)
                    {
                        value = values != null && next < values.Length ? values[next] : null;
                        next++;
                    }
                    arguments[i] = value == null && t.IsValueType ? Activator.CreateInstance(t) : value;
                }
                return arguments;
            }

            /// <summary>The result (if any) followed by every ref/out parameter, in declaration order.</summary>
            internal object[] Outputs(object result, object[] arguments)
            {
                var outputs = new List<object>();
                if (Method.ReturnType != typeof(void)) outputs.Add(result);
                for (int i = 0; i < parameters.Length; i++)
                    if (parameters[i].ParameterType.IsByRef) outputs.Add(arguments[i]);
                return outputs.ToArray();
            }
        }

        private sealed class Header
        {
            internal MemberInfo Member;
            internal string Name;
            internal bool Required;
            internal XmlSerializer Serializer;
        }
    }
}

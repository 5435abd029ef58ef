// Stand-in for the SAP service ZFNOCLMService behind Conf.UrlSAPServices (functions Z_FNO_ENTITLMENT_REG and
// Z_FNO_READ_MATERIAL_TEXTS, SOAP 1.1 document/literal, SOAPAction ""). It listens on 127.0.0.1:<port>
// (System.Net.HttpListener), checks the Basic credentials, dispatches on the root element of the SOAP body
// and answers from the data file it is started with. The data file is plain text, one record a line,
// fields separated by tabs, '#' starts a comment:
//   USER         <user> <password>               the credentials callers must send
//   ENTITLEMENT  <entitlement id>                a registered entitlement id
//   MAKT         <MANDT> <MATNR> <SPRAS> <MAKTX>  a material text in one language
// Run: mono SapServer.exe <port> <data file>   (stops on Enter)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

public static class SapServer
{
    private const string Soap11 = "http://schemas.xmlsoap.org/soap/envelope/";
    private const string Rfc = "urn:sap-com:document:sap:rfc:functions";

    private static readonly object sync = new object();
    private static HttpListener listener;
    private static Thread thread;
    private static string credential;
    private static HashSet<string> entitlements;
    private static List<string[]> materials;

    public static int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.Error.WriteLine("usage: SapServer <port> <data file>");
            return 2;
        }
        Start(int.Parse(args[0]), args[1]);
        Console.WriteLine("SAP stand-in on http://127.0.0.1:{0}/ (Enter stops it)", args[0]);
        Console.ReadLine();
        Stop();
        return 0;
    }

    /// <summary>Reads the data file and starts answering on http://127.0.0.1:port/.</summary>
    public static void Start(int port, string dataFile)
    {
        lock (sync)
        {
            if (listener != null) throw new InvalidOperationException("already started");
            Load(dataFile);
            listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            HttpListener current = listener;
            thread = new Thread(() => Run(current)) { IsBackground = true, Name = "SapServer" };
            thread.Start();
        }
    }

    /// <summary>Stops answering and frees the port.</summary>
    public static void Stop()
    {
        lock (sync)
        {
            if (listener == null) return;
            listener.Close();
            thread.Join(5000);
            listener = null;
            thread = null;
        }
    }

    private static void Load(string dataFile)
    {
        credential = null;
        entitlements = new HashSet<string>(StringComparer.Ordinal);
        materials = new List<string[]>();
        foreach (string line in File.ReadAllLines(dataFile, Encoding.UTF8))
        {
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
            string[] f = line.Split('\t');
            if (f[0] == "USER" && f.Length == 3) credential = f[1] + ":" + f[2];
            else if (f[0] == "ENTITLEMENT" && f.Length == 2) entitlements.Add(f[1]);
            else if (f[0] == "MAKT" && f.Length == 5) materials.Add(new[] { f[1], f[2], f[3], f[4] });
            else throw new FormatException("bad line in " + dataFile + ": " + line);
        }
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
        HttpListenerResponse response = context.Response;
        if (!Authorized(context.Request.Headers["Authorization"]))
        {
            response.StatusCode = 401;
            response.AddHeader("WWW-Authenticate", "Basic realm=\"SAP\"");
            response.Close();
            return;
        }
        XmlElement call = null;
        try
        {
            var request = new XmlDocument();
            request.Load(context.Request.InputStream);
            var names = new XmlNamespaceManager(request.NameTable);
            names.AddNamespace("soap", Soap11);
            XmlElement body = (XmlElement)request.SelectSingleNode("/soap:Envelope/soap:Body", names);
            foreach (XmlNode node in body.ChildNodes)
            {
                if (node is XmlElement) { call = (XmlElement)node; break; }
            }
        }
        catch (Exception)
        {
        }
        if (call != null && call.NamespaceURI == Rfc && call.LocalName == "Z_FNO_ENTITLMENT_REG")
            Reply(response, call.LocalName, EntitlementRegistered(Child(call, "ENTITLEMENT_ID")));
        else if (call != null && call.NamespaceURI == Rfc && call.LocalName == "Z_FNO_READ_MATERIAL_TEXTS")
            Reply(response, call.LocalName, MaterialTexts(call));
        else
            Fault(response, call == null ? "no SOAP body" : "unknown function " + call.LocalName);
    }

    private static bool Authorized(string header)
    {
        if (credential == null || header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            return false;
        try
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim())) == credential;
        }
        catch (FormatException)
        {
            return false;
        }
    }

    // Z_FNO_ENTITLMENT_REG: RETURN is "X" when the entitlement id is registered, empty when not.
    private static string EntitlementRegistered(string entitlementId)
    {
        return "<RETURN>" + (entitlementId != null && entitlements.Contains(entitlementId) ? "X" : "") + "</RETURN>";
    }

    // Z_FNO_READ_MATERIAL_TEXTS: the MAKT rows of the materials in IM_MATERIALS in LANGUAGE; unknown ones are left out.
    private static string MaterialTexts(XmlElement call)
    {
        string language = Child(call, "LANGUAGE");
        var sb = new StringBuilder("<EX_MATERIALS>");
        foreach (XmlNode list in call.ChildNodes)
        {
            if (list.LocalName != "IM_MATERIALS") continue;
            foreach (XmlNode item in list.ChildNodes)
            {
                if (!(item is XmlElement)) continue;
                string matnr = Child((XmlElement)item, "MATNR");
                foreach (string[] row in materials)
                {
                    if (row[1] == matnr && row[2] == language)
                    {
                        sb.Append("<item>");
                        Field(sb, "MANDT", row[0]);
                        Field(sb, "MATNR", row[1]);
                        Field(sb, "SPRAS", row[2]);
                        Field(sb, "MAKTX", row[3]);
                        Field(sb, "MAKTG", row[3].ToUpperInvariant());
                        sb.Append("</item>");
                    }
                }
            }
        }
        return sb.Append("</EX_MATERIALS>").ToString();
    }

    private static string Child(XmlElement parent, string name)
    {
        foreach (XmlNode node in parent.ChildNodes)
        {
            if (node is XmlElement && node.LocalName == name) return node.InnerText;
        }
        return null;
    }

    private static void Field(StringBuilder sb, string name, string value)
    {
        sb.Append('<').Append(name).Append('>').Append(SecurityElement.Escape(value)).Append("</").Append(name).Append('>');
    }

    private static void Reply(HttpListenerResponse response, string function, string content)
    {
        Send(response, 200, "<rfc:" + function + "Response xmlns:rfc=\"" + Rfc + "\">" + content + "</rfc:" + function + "Response>");
    }

    private static void Fault(HttpListenerResponse response, string text)
    {
        Send(response, 500, "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>" + SecurityElement.Escape(text) + "</faultstring></soap:Fault>");
    }

    private static void Send(HttpListenerResponse response, int status, string body)
    {
        byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + Soap11 + "\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
        response.StatusCode = status;
        response.ContentType = "text/xml; charset=utf-8";
        response.ContentLength64 = bytes.Length;
        response.OutputStream.Write(bytes, 0, bytes.Length);
        response.Close();
    }
}

// Stand-in for Microsoft WSE 3.0 (Microsoft.Web.Services3), which no registry serves.
// Written from the project's callers: only the members they use. It carries soap.tcp:// addresses over
// plain HTTP to the same host, port and path (SoapReceivers, Messaging.cs, is the matching server end);
// it does not speak the real soap.tcp framing or WS-Security.
namespace Microsoft.Web.Services3
{
    using System;
    using System.Net;
    using System.Threading;
    using System.Web.Services.Protocols;

    /// <summary>A SOAP client proxy base that also accepts soap.tcp://host:port/path URLs.</summary>
    public class WebServicesClientProtocol : SoapHttpClientProtocol
    {
        internal const string TcpScheme = "soap.tcp";

        // Set once the request has gone out, so a later failure is a reply that could not be processed.
        [ThreadStatic] private static bool awaitingReply;

        /// <summary>Maps soap.tcp://host:port/path to http://host:port/path; other schemes pass unchanged.</summary>
        internal static Uri ToTransportUri(Uri uri)
        {
            if (uri == null || !string.Equals(uri.Scheme, TcpScheme, StringComparison.OrdinalIgnoreCase))
                return uri;
            return new UriBuilder(uri) { Scheme = Uri.UriSchemeHttp }.Uri;
        }

        protected override WebRequest GetWebRequest(Uri uri)
        {
            return base.GetWebRequest(ToTransportUri(uri));
        }

        protected override WebResponse GetWebResponse(WebRequest request)
        {
            awaitingReply = true;
            return base.GetWebResponse(request);
        }

        /// <summary>
        /// Calls the SOAP method as SoapHttpClientProtocol does. A SOAP fault comes back as the SoapException;
        /// a transport failure (no connection, timeout, broken stream) or a reply that cannot be read
        /// comes back as a ResponseProcessingException holding the original error.
        /// </summary>
        protected new object[] Invoke(string methodName, object[] parameters)
        {
            awaitingReply = false;
            try
            {
                return base.Invoke(methodName, parameters);
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException e)
            {
                throw new ResponseProcessingException("The call to " + methodName + " at " + Url + " failed: " + e.Message, e);
            }
            catch (Exception e) when (awaitingReply && !(e is ThreadAbortException))
            {
                throw new ResponseProcessingException("The reply to " + methodName + " from " + Url + " could not be processed: " + e.Message, e);
            }
            finally
            {
                awaitingReply = false;
            }
        }
    }

    public class AsynchronousOperationException : Exception
    {
        public AsynchronousOperationException(Exception innerException) : base(innerException?.Message, innerException) { }
    }

    public class ResponseProcessingException : ApplicationException
    {
        public ResponseProcessingException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>Names the SOAP actor a service class answers for ("*": any). The stand-in receiver accepts every actor.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class SoapActorAttribute : Attribute
    {
        public SoapActorAttribute(string actor) { Actor = actor; }

        public string Actor { get; }
    }
}

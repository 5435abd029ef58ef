// Stand-in for Microsoft WSE 3.0 (Microsoft.Web.Services3), which no registry serves.
namespace Microsoft.Web.Services3
{
    using System;
    using System.Web.Services.Protocols;

    public class WebServicesClientProtocol : SoapHttpClientProtocol
    {
    }

    public class AsynchronousOperationException : Exception
    {
        public AsynchronousOperationException(Exception innerException) : base(innerException?.Message, innerException) { }
    }

    public class ResponseProcessingException : ApplicationException
    {
        public ResponseProcessingException(string message, Exception innerException) : base(message, innerException) { }
    }
}

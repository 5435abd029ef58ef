using System;
using System.Globalization;
using System.Net;
using System.Net.Configuration;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;

/// <summary>
/// Retrieves the HTTP status code of a resource within a given timeout.
/// </summary>
internal sealed class HttpStatusChecker
{
    /// <summary>
    /// Indicates whether unsafe header parsing has been enabled.
    /// </summary>
    private static bool unsafeHeaderParsingEnabled;

    /// <summary>
    /// Requests the given address and returns the HTTP status code of the response.
    /// </summary>
    /// <param name="uri">Address to request.</param>
    /// <param name="proxy">Proxy to use, or null.</param>
    /// <param name="timeoutInMilliSeconds">Time after which the request is aborted.</param>
    /// <returns>The HTTP status code.</returns>
    public static HttpStatusCode GetStatusCode(Uri uri, WebProxy proxy, int timeoutInMilliSeconds)
    {
        HttpWebRequest request = null;
        AsyncStatusRequest state = null;
        IAsyncResult result = null;

        if (uri == null)
        {
            throw new ArgumentNullException("uri");
        }
        if (timeoutInMilliSeconds <= 0)
        {
            throw new ArgumentException("Invalid timeout", "timeoutInMilliSeconds");
        }

        request = (HttpWebRequest)WebRequest.Create(uri);
        if (proxy != null)
        {
            request.Proxy = proxy;
        }

        try
        {
            state = new AsyncStatusRequest(request);
            result = request.BeginGetResponse(new AsyncCallback(AsyncStatusRequest.OnGetResponse), state);
            ThreadPool.RegisterWaitForSingleObject(result.AsyncWaitHandle, new WaitOrTimerCallback(OnTimeout), request, timeoutInMilliSeconds, true);
            return state.StatusCode;
        }
        finally
        {
            if (state != null)
            {
                state.Dispose();
            }
        }
    }

    /// <summary>
    /// Requests the given address through a proxy described as "host;port[;user[;password]]".
    /// </summary>
    /// <param name="uri">Address to request.</param>
    /// <param name="proxy">Proxy description, or null.</param>
    /// <param name="timeoutInMilliSeconds">Time after which the request is aborted.</param>
    /// <returns>The HTTP status code.</returns>
    public static HttpStatusCode GetStatusCodeViaProxyString(Uri uri, string proxy, int timeoutInMilliSeconds)
    {
        return GetStatusCode(uri, CreateProxy(proxy), timeoutInMilliSeconds);
    }

    /// <summary>
    /// Builds a proxy object from a description "host;port[;user[;password]]".
    /// </summary>
    /// <param name="proxy">Proxy description.</param>
    /// <returns>A proxy object, or null if the description is incomplete.</returns>
    private static WebProxy CreateProxy(string proxy)
    {
        string[] parts = null;
        Uri address = null;
        WebProxy result = null;
        CredentialCache cache = null;
        NetworkCredential credential = null;

        if (string.IsNullOrEmpty(proxy))
        {
            return null;
        }

        proxy = proxy.Trim(new char[] { ';' });
        parts = proxy.Split(new char[] { ';' });
        if (parts.Length < 2)
        {
            return null;
        }

        address = new Uri(string.Format(CultureInfo.InvariantCulture, "http://{0}:{1}", parts[0], parts[1]));
        result = new WebProxy(address, true);
        if (parts.Length >= 3)
        {
            cache = new CredentialCache();
            credential = new NetworkCredential(parts[2], parts.Length >= 4 ? parts[3] : "");
            cache.Add(address, "Basic", credential);
            cache.Add(address, "Digest", credential);
            result.UseDefaultCredentials = false;
            result.Credentials = cache;
        }
        else
        {
            result.UseDefaultCredentials = false;
            result.Credentials = CredentialCache.DefaultCredentials;
        }
        EnableUnsafeHeaderParsing();
        return result;
    }

    /// <summary>
    /// Aborts the request when the wait has timed out.
    /// </summary>
    /// <param name="state">The pending request.</param>
    /// <param name="timedOut">Whether the wait has timed out.</param>
    private static void OnTimeout(object state, bool timedOut)
    {
        if (timedOut)
        {
            HttpWebRequest request = state as HttpWebRequest;
            if (request != null)
            {
                request.Abort();
            }
        }
    }

    /// <summary>
    /// Allows responses whose headers do not strictly follow the HTTP specification.
    /// </summary>
    /// <returns>True if unsafe header parsing is enabled.</returns>
    private static bool EnableUnsafeHeaderParsing()
    {
        Assembly assembly = null;
        Type sectionType = null;
        object section = null;
        FieldInfo field = null;

        if (!unsafeHeaderParsingEnabled)
        {
            assembly = Assembly.GetAssembly(typeof(SettingsSection));
            if (assembly != null)
            {
                sectionType = assembly.GetType("System.Net.Configuration.SettingsSectionInternal");
                if (sectionType != null)
                {
                    section = sectionType.InvokeMember("Section", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetProperty, null, null, new object[0]);
                    if (section != null)
                    {
                        field = sectionType.GetField("useUnsafeHeaderParsing", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (field != null)
                        {
                            field.SetValue(section, true);
                            unsafeHeaderParsingEnabled = true;
                        }
                    }
                }
            }
        }
        return unsafeHeaderParsingEnabled;
    }

    /// <summary>
    /// Holds the state of an asynchronous request.
    /// </summary>
    private sealed class AsyncStatusRequest : IDisposable
    {
        private HttpWebRequest request;
        private HttpWebResponse response;
        private WebException error;
        private ManualResetEvent completed;

        /// <summary>
        /// Waits for the response and returns its status code.
        /// </summary>
        public HttpStatusCode StatusCode
        {
            get
            {
                // the request is aborted at the caller's timeout, which completes it too
                completed.WaitOne();
                if (error != null)
                {
                    throw error;
                }
                return response.StatusCode;
            }
        }

        public AsyncStatusRequest(HttpWebRequest request)
        {
            this.completed = new ManualResetEvent(false);
            this.request = request;
        }

        private void ReleaseFromFinalizer()
        {
            this.Dispose();
        }

        private void ReleaseResources()
        {
            this.request = null;
            if (response != null)
            {
                response.Close();
                response.Dispose();
                response = null;
            }
            if (completed != null)
            {
                completed.Close();
                completed.Dispose();
                completed = null;
            }
        }

        /// <summary>
        /// Completes the asynchronous request and signals the waiting caller.
        /// </summary>
        /// <param name="result">The asynchronous result.</param>
        public static void OnGetResponse(IAsyncResult result)
        {
            AsyncStatusRequest state = (AsyncStatusRequest)result.AsyncState;
            try
            {
                state.response = (HttpWebResponse)state.request.EndGetResponse(result);
            }
            catch (WebException ex)
            {
                state.error = ex;
                if (ex.Response != null)
                {
                    ex.Response.Close();
                }
            }
            finally
            {
                state.completed.Set();
            }
        }

        [HandleProcessCorruptedStateExceptions]
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ReleaseResources();
            }
            else
            {
                this.ReleaseFromFinalizer();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

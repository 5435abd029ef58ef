/*
 * Gets the HTTP status code of a URI, optionally through a proxy and with a timeout. GetStatusCode
 * starts an asynchronous request, and its callback, RequestState.EndGetResponse, stores either the
 * response or the WebException and then signals an event that the StatusCode getter blocks on. A
 * thread-pool wait aborts the request if it has not finished within the timeout. The string
 * overload parses the proxy settings into a WebProxy, which also turns on unsafe header parsing
 * through reflection.
 */
using System;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Net.Configuration;
using System.Runtime.ExceptionServices;
using System.Security.Principal;
using System.Security;
using System.Web.Services.Protocols;

internal sealed class HttpStatusProbe
{
    /// <summary>
    /// Static and shared by all calls; it is set only when the reflection succeeds, so later calls
    /// skip that work and a failed attempt is retried on the next call.
    /// </summary>
    private static bool unsafeHeaderParsingEnabled;

    public static HttpStatusCode GetStatusCode(
        Uri uri, WebProxy proxy, int timeoutInMilliSeconds)
    {
        HttpWebRequest request = null;
        HttpStatusProbe.RequestState state = null;

        if (uri == null)
        {
            throw new ArgumentNullException("uri");
        }
        // A timeout of zero or less is rejected before any request is created.
        if (timeoutInMilliSeconds <= 0)
        {
            throw new ArgumentException("Invalid timeout", "timeoutInMilliSeconds");
        }
        request = (HttpWebRequest)HttpWebRequest.Create(uri);
        if (proxy != null)
        {
            request.Proxy = proxy;
        }

        state = null;
        IAsyncResult asyncResult = null;
        HttpStatusCode httpStatusCode;
        try
        {
            state = new HttpStatusProbe.RequestState(request);
            asyncResult = request.BeginGetResponse(new AsyncCallback(HttpStatusProbe.RequestState.EndGetResponse), state);
            // The wait fires once, either when the request completes or when the timeout elapses.
            // Only the timeout case aborts the request, and the abort completes it, so
            // EndGetResponse still runs and the getter below is released.
            ThreadPool.RegisterWaitForSingleObject(asyncResult.AsyncWaitHandle, new WaitOrTimerCallback(AbortOnTimeout), request, timeoutInMilliSeconds, true);
            // Blocks until EndGetResponse has set the event. An HTTP error status such as 404
            // comes back as a value rather than an exception.
            httpStatusCode = state.StatusCode;

        }
        finally
        {
            // Disposing closes the response and the event whether the getter returned or threw.
            if (state != null)
            {
                ((IDisposable)state).Dispose();
            }
        }
        return httpStatusCode;
    }
    public static HttpStatusCode GetStatusCode(
        Uri uri, string proxySettings, int timeoutInMilliSeconds)
    {
        HttpStatusCode httpStatusCode = HttpStatusProbe.GetStatusCode(uri, HttpStatusProbe.CreateProxy(proxySettings), timeoutInMilliSeconds);
        return httpStatusCode;
    }
    // converts "host;port[;user[;password]]" to a web proxy
    private static WebProxy CreateProxy(string proxySettings)
    {
        WebProxy webpxy = null;

        if (string.IsNullOrEmpty(proxySettings))
        {
            return null;
        }
        string[] parts = null;

        // Outer semicolons are trimmed first. For example, "proxy;8080;user;" gives host proxy,
        // port 8080, user name user and an empty password.
        proxySettings = proxySettings.Trim(new char[] { ';' });
        parts = proxySettings.Split(new char[] { ';' });
        // A host without a port gives null, so GetStatusCode leaves the request's default proxy in
        // place.
        if (parts.Length < 2)
        {
            // not valid
            return null;
        }
        object[] values = new object[] { parts[0], parts[1] };

        // A malformed host or port makes the Uri constructor throw.
        Uri uri = new Uri(string.Format(System.Globalization.CultureInfo.InvariantCulture, "http://{0}:{1}", values));
        // True bypasses the proxy for local addresses.
        webpxy = new WebProxy(uri, true);
        if (parts.Length >= 3)
        {
            CredentialCache credentialCache = new CredentialCache();
            string password = ((parts.Length >= 4) ? parts[3] : string.Empty);
            NetworkCredential cred_;
            cred_ = new NetworkCredential(parts[2], password);
            // The same credential answers both Basic and Digest challenges from the proxy URI.
            credentialCache.Add(uri, "Basic", cred_);
            credentialCache.Add(uri, "Digest", cred_);
            webpxy.UseDefaultCredentials = false;
            webpxy.Credentials = credentialCache;

        }
        else
        {
            webpxy.UseDefaultCredentials = false;
            // With no user given, the process's default credentials are sent to the proxy.
            webpxy.Credentials = CredentialCache.DefaultCredentials;
        }

        // Reached only when a proxy was built, so calls without proxy settings never enable this.
        EnableUnsafeHeaderParsing();
        return webpxy;
    }

    /// <summary>
    /// state is the request registered with the wait. When the request finished in time, timedOut
    /// is false and nothing is done.
    /// </summary>
    private static void AbortOnTimeout(object state, bool timedOut)
    {
        HttpWebRequest httpWebRequest2 = null;
        if (timedOut)
        {
            httpWebRequest2 = (state as HttpWebRequest);
            if (httpWebRequest2 != null)
            {
                httpWebRequest2.Abort();
            }
        }
    }


    private static bool EnableUnsafeHeaderParsing()
    {
        Type type = null;
        FieldInfo fieldInfo = null;
        Assembly assembly = null;
        object section = null;

        fieldInfo = null;
        section = null;
        fieldInfo = null;
        if (!unsafeHeaderParsingEnabled)
        {
            assembly = Assembly.GetAssembly(typeof(SettingsSection));
            if (assembly != null)
            {
                type = assembly.GetType("System.Net.Configuration.SettingsSectionInternal");
                if (type != null)
                {
                    // Reads the non-public static Section property. If this or any other lookup
                    // finds nothing, the flag stays false and the method returns false.
                    section = type.InvokeMember("Section", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetProperty, null, null, new object[0]);
                    if (section != null)
                    {
                        fieldInfo = type.GetField("useUnsafeHeaderParsing", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (fieldInfo != null)
                        {
                            fieldInfo.SetValue(section, true);
                            unsafeHeaderParsingEnabled = true;
                        }
                    }
                }
            }
        }
        return unsafeHeaderParsingEnabled;
    }
    private sealed class RequestState : IDisposable
    {
        private HttpWebRequest request;
        private HttpWebResponse response;
        private WebException error;
        private ManualResetEvent completed;
        /// <summary>
        /// Returns the status of either a normal response or an error response kept by
        /// EndGetResponse.
        /// </summary>
        public HttpStatusCode StatusCode
        {
            get
            {
                // the request is aborted at the caller's timeout, which completes it too
                this.completed.WaitOne();
                if (this.error != null)
                {
                    throw this.error;
                }
                HttpStatusCode v_130 = this.response.StatusCode;
                return v_130;
            }
        }
        public RequestState(HttpWebRequest webRequest)
        {
            completed = new ManualResetEvent(false);
            request = webRequest;
        }

        private void Release()
        {
            Dispose();
        }
        /// <summary>
        /// Fields are nulled after closing, so a second call does nothing.
        /// </summary>
        private void Cleanup()
        {
            request = null;

            if (response != null)
            {
                // Close HttpResponse
                response.Close();
                ((IDisposable)response).Dispose();

                response = null;
            }
            if (completed != null)
            {
                completed.Close();
                ((IDisposable)completed).Dispose();

                completed = null;
            }
        }
        /// <summary>
        /// Runs as the BeginGetResponse callback. A WebException that carries an HttpWebResponse,
        /// such as a 500 reply, keeps that response so its status is returned. Failures with no
        /// response, including an abort at the timeout, are stored as the error. The finally sets
        /// the event on every path, including both early returns.
        /// </summary>
        public static void EndGetResponse(IAsyncResult asyncResult)
        {
            RequestState state = (RequestState)asyncResult.AsyncState;
            WebException wex;
            try
            {
                HttpWebRequest hwr = state.request;
                state.response = (HttpWebResponse)hwr.EndGetResponse(asyncResult);
            }
            catch (WebException ex)
            {
                if (ex.Response is HttpWebResponse errorResponse)
                {
                    state.response = errorResponse;
                    return;
                }
                wex = ex;
                state.error = wex;
                return;
            }
            finally
            {
                state.completed.Set();
            }
        }
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                Cleanup();

            }
            else
            {
                Release();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

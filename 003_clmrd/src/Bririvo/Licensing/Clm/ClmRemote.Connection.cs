using System;
using System.Threading;

namespace Bririvo.Licensing.Clm
{
    public sealed partial class ClmRemote
    {
        // How often the signal thread asks clmrd for the signals queued for this client.
        private const int SignalPollInterval = 1000;

        // Runs the call on a worker through InvokeCatching; a call that outlasts the timeout is aborted.
        private object[] Invoke(string methodName, object[] parameters, int timeout)
        {
            object error = null;
            InvokeMethodHandler handler = new InvokeMethodHandler(this.InvokeCatching);
            IAsyncResult asyncResult = handler.BeginInvoke(methodName, parameters, ref error, null, null);
            if (!asyncResult.AsyncWaitHandle.WaitOne(timeout))
            {
                Thread thread = this.invokeThread;
                if (thread != null)
                {
                    thread.Abort();
                }
                throw new TimeoutException(string.Format("The call to {0} did not complete within {1} ms", methodName, timeout));
            }
            object[] result = handler.EndInvoke(ref error, asyncResult);
            if (error != null)
            {
                throw (Exception) error;
            }
            return result;
        }

        // Until Shutdown, fetches the signals clmrd queued for this client and raises them as Signal events.
        private void SignalThreadProc()
        {
            ManualResetEvent stop = this.stopEvent;
            while (stop != null && !stop.WaitOne(SignalPollInterval))
            {
                SignalEventArgs[] events = null;
                try
                {
                    events = this.PopPendingSignalEvents();
                }
                catch (ThreadAbortException)
                {
                    throw;
                }
                catch (Exception)
                {
                    // not reachable or not connected now: ask again on the next round
                }
                if (events != null)
                {
                    foreach (SignalEventArgs e in events)
                    {
                        this.RaiseSignal(this, e);
                    }
                }
            }
        }

        // Points the client at clmrd (by IP address), reads the daemon's version and starts the signal thread.
        internal void SetConfRemote(ConfRemote confRemote)
        {
            UriBuilder url = new UriBuilder(confRemote.UrlService);
            url.Host = ResolveHostAddress(url.Uri);
            this.Url = url.Uri.ToString();
            this.isInitialized = true;
            this.daemonVersion = Array.ConvertAll(this.GetRemoteDaemonVersion().Split('.'), int.Parse);
            this.signalThread = new Thread(new ThreadStart(this.SignalThreadProc));
            this.signalThread.IsBackground = true;
            this.signalThread.Start();
        }

        // Stops the signal thread and closes the session (once).
        internal void TeardownConnections()
        {
            if (this.stopEvent != null)
            {
                this.Shutdown();
            }
        }
    }
}

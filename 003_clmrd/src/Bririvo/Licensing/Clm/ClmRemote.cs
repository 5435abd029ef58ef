/*
 * Implements a SOAP client proxy for the licensing daemon on top of WSE's
 * WebServicesClientProtocol. Each public operation first checks the object's state under a static
 * lock, then sends a named SOAP operation through InvokeRemote, which serializes calls per
 * ClientID and maps failures to ClmException types. Many queries have a Packed twin whose byte[]
 * reply is gzip-compressed XML; the plain method switches to that twin through UsePacked when the
 * daemon version allows it, and decodes the reply with Unpack. Overloads taking IClmHandle values
 * or file names convert to raw long handles, or read a file, make the byte[] call and rewrite the
 * file. Shutdown stops the signal thread, closes the session and then clears ClientID and
 * isInitialized, in that order.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Configuration;
using Microsoft.Web.Services3.Security.Configuration;
using Bririvo.Licensing.Clm;
namespace Bririvo.Licensing.Clm
{
    [WebServiceBinding(Namespace="urn:com.bririvo:clm/clmrd")]
    public sealed partial class ClmRemote : WebServicesClientProtocol, IClmRemote
    {
        // Methods
        internal void Shutdown()
        {
            // Setting stopEvent comes first so that the signal thread is asked to stop before it
            // is joined. Close runs VerifyStateLocked, which rejects a null ClientID or an
            // uninitialized object, so ClientID and isInitialized can only be cleared after the
            // remote Close. If the remote Close throws, its own finally has already dropped
            // ClientID and set isClosed, and the exception leaves Shutdown before isInitialized is
            // reset.
            this.stopEvent.Set();
            // Join returns false when the thread is still running after Timeout, and only in that
            // case is the thread aborted.
            if (this.signalThread != null && !this.signalThread.Join(this.Timeout))
            {
                this.signalThread.Abort();
            }
            this.signalThread = null;
            this.stopEvent = null;
            // A session that never completed a remote call (isConnected false), or one already
            // closed, gets no remote Close.
            if (this.isConnected && !this.isClosed)
            {
                this.Close();
            }
            this.ClientID = null;
            this.isInitialized = false;
            this.isClosed = true;
        }

        /// <summary>
        /// Creates the per-instance ClientID header and the stop event used by Shutdown, then
        /// raises two WSE security settings through reflection. isInitialized keeps its default of
        /// false here, so VerifyState rejects every remote call until that field becomes true.
        /// </summary>
        public ClmRemote([MarshalAs(UnmanagedType.U1)] bool isPooled)
        {
                PropertyInfo itemProperty = null;
                object[] defaultTtlValueArgs;
                object[] timeToleranceValueArgs;
                object[] defaultTtlArgs;
                object[] timeToleranceArgs;
                Type[] itemParameterTypes;
                SecurityConfiguration securityConfiguration = null;
                itemParameterTypes = null;
                itemProperty = null;
                timeToleranceArgs = null;
                int daySeconds;
                object defaultTtlElement;
                object timeToleranceElement = null;
                timeToleranceValueArgs = null;
                defaultTtlArgs = null;
                defaultTtlElement = null;
                defaultTtlValueArgs = null;
                // constructed is set to true on both the success path and the catch path of the
                // inner try. Dispose(true) in the finally therefore runs only when an earlier step
                // throws, such as creating the ClientIdentifier or the ManualResetEvent, and that
                // exception still leaves the constructor.
                bool constructed = false;
            try
            {
                this.isPooled = isPooled;
                this.ClientID = new ClientIdentifier();
                this.stopEvent = new ManualResetEvent(false);
                try
                {
                    // 24 hours gives daySeconds = 86400, the value written into both settings
                    // below.
                    TimeSpan day = TimeSpan.FromHours(24.0);
                    daySeconds = (int) day.TotalSeconds;
                    securityConfiguration = WebServicesConfiguration.SecurityConfiguration;
                    itemParameterTypes = new Type[] { typeof(string) };
                    // Asks for an instance, non-public property named Item that has one string
                    // parameter and type object, which is the shape of ConfigurationElement's
                    // string indexer. Its getter reads a configuration property by name, and its
                    // setter writes one.
                    itemProperty = typeof(ConfigurationElement).GetProperty("Item", BindingFlags.Instance | BindingFlags.NonPublic, null, typeof(object), itemParameterTypes, null);
                    timeToleranceArgs = new object[] { "timeToleranceInSeconds" };
                    // Reads the timeToleranceInSeconds element from the security configuration and
                    // sets its value property to daySeconds. The next four lines repeat the same
                    // two steps for defaultTtlInSeconds.
                    timeToleranceElement = itemProperty.GetGetMethod(true).Invoke(securityConfiguration, timeToleranceArgs);
                    timeToleranceValueArgs = new object[] { "value", daySeconds };
                    itemProperty.GetSetMethod(true).Invoke(timeToleranceElement, timeToleranceValueArgs);
                    defaultTtlArgs = new object[] { "defaultTtlInSeconds" };
                    defaultTtlElement = itemProperty.GetGetMethod(true).Invoke(securityConfiguration, defaultTtlArgs);
                    defaultTtlValueArgs = new object[] { "value", daySeconds };
                    itemProperty.GetSetMethod(true).Invoke(defaultTtlElement, defaultTtlValueArgs);
                    constructed = true;
                }
                catch
                {
                    // Any reflection failure is swallowed, for example a missing property or
                    // element. Construction then finishes with the WSE settings left as they were.
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                {
                    this.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Every remote operation goes through here. A MonitorLock on the ClientID object, held for
        /// up to Timeout, keeps two calls that share a ClientID from overlapping. The inner finally
        /// releases that lock before any of the catch handlers below runs. isConnected turns true
        /// only after a reply has arrived.
        /// </summary>
        private object[] InvokeRemote(string methodName, object[] parameters, int timeout)
        {
            ClmException clmError;
            SoapException soapError;
            object[] result;
            try
            {
                MonitorLock locker = new MonitorLock(this.ClientID, this.Timeout);
                try
                {
                    // Touch is called on the header object while the lock is held, just before
                    // each call.
                    this.ClientID.Touch();
                    result = this.Invoke(methodName, parameters, timeout);
                    this.isConnected = true;
                }
                finally
                {
                    locker.Dispose();
                }
                return result;
            }
            catch (ApplicationException communicationError)
            {
                // An ApplicationException while a signal thread exists gets exactly one retry. The
                // thread is aborted and cleared, Module1.Sleep(100u) is called, and the call is
                // repeated; a fresh background thread on SignalThreadProc starts only if the retry
                // returns. During the retry signalThread is null, so a second ApplicationException
                // takes the wrapping path below instead of looping. If the retry throws, no new
                // signal thread is started.
                if (this.signalThread != null)
                {
                    this.signalThread.Abort();
                    this.signalThread = null;
                    Module1.Sleep(100u);
                    result = this.InvokeRemote(methodName, parameters, timeout);
                    this.signalThread = new Thread(new ThreadStart(this.SignalThreadProc));
                    this.signalThread.IsBackground = true;
                    this.signalThread.Start();
                    return result;
                }
                // When there is no signal thread, the error is wrapped as
                // ClmRemoteCommunicationException, and isConnected keeps its current value.
                throw new ClmRemoteCommunicationException(communicationError);
            }
            catch (Exception error)
            {
                // Any other exception is mapped to a ClmException: first from the SOAP fault
                // Detail when the exception is a SoapException, and otherwise from the exception
                // itself. When both lookups yield null, the bare throw rethrows the original
                // exception unchanged.
                clmError = null;
                soapError = error as SoapException;
                if (soapError != null)
                {
                    clmError = ClmException.CreateException(soapError.Detail);
                }
                if (clmError == null)
                {
                    clmError = ClmException.CreateException(error);
                }
                if (clmError != null)
                {
                    if (clmError is ClmRemoteCommunicationException)
                    {
                        // A communication failure marks the session as disconnected, which makes
                        // Shutdown skip the remote Close.
                        this.isConnected = false;
                    }
                    throw clmError;
                }
                throw;
            }
        }

        /// <summary>
        /// Runs the two-argument base Invoke and returns any failure through error instead of
        /// throwing. invokeThread holds the calling thread only while the call runs, and the
        /// finally resets it to null. On a thread abort, both result and error stay null, and the
        /// runtime re-raises the abort at the end of that empty handler. A RuntimeWrappedException
        /// is reported as the object it wraps, which need not be an Exception; this is why error is
        /// typed object.
        /// </summary>
        private object[] InvokeCatching(string methodName, object[] parameters, ref object error)
        {
            object[] result = null;
            error = null;
            this.invokeThread = Thread.CurrentThread;
            try
            {
                result = base.Invoke(methodName, parameters);
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception exception)
            {
                error = (exception is RuntimeWrappedException) ? ((RuntimeWrappedException) exception).WrappedException : exception;
                result = null;
            }
            finally
            {
                this.invokeThread = null;
            }
            return result;
        }

        /// <summary>
        /// SoapHeader("ClientID", Required) makes the current ClientID property value travel as an
        /// inbound SOAP header on this call, and the same attribute pair appears on every remote
        /// operation. The method checks state and then either calls QueryActivatables directly or,
        /// when UsePacked is true, fetches QueryActivatablesPacked and decodes the gzip XML into
        /// Activatables. The same plain-or-packed switch recurs in several methods below.
        /// </summary>
        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public Activatables QueryActivatables(string entitlementId, string activationId)
        {
            object[] args;
            object[] results;
            Activatables activatables;
            this.VerifyStateLocked();
            if (!this.UsePacked)
            {
                args = new object[] { entitlementId, activationId };
                // 0x1869f is the larger of the two timeout constants passed to InvokeRemote in
                // this class. It is used for the query, activation and offline calls.
                results = this.InvokeRemote("QueryActivatables", args, 0x1869f);
                activatables = (Activatables) results[0];
            }
            else
            {
                activatables = (Activatables) Unpack(typeof(Activatables), this.QueryActivatablesPacked(entitlementId, activationId));
            }
            return activatables;
        }

        /// <summary>
        /// Returns the compressed reply without decoding it, and does not consult UsePacked. The
        /// plain method calls this one, so on the packed path the state check runs twice.
        /// </summary>
        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public byte[] QueryActivatablesPacked(string entitlementId, string activationId)
        {
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { entitlementId, activationId };
            args = this.InvokeRemote("QueryActivatablesPacked", args, 0x1869f);
            return (byte[]) args[0];
        }

        /// <summary>
        /// Uses the same switch as QueryActivatables but takes a single entitlement ID; the reply
        /// is still typed Activatables.
        /// </summary>
        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public Activatables QueryEntitlement(string entitlementId)
        {
            object[] args;
            object[] results;
            Activatables activatables;
            this.VerifyStateLocked();
            if (!this.UsePacked)
            {
                args = new object[] { entitlementId };
                results = this.InvokeRemote("QueryEntitlement", args, 0x1869f);
                activatables = (Activatables) results[0];
            }
            else
            {
                activatables = (Activatables) Unpack(typeof(Activatables), this.QueryEntitlementPacked(entitlementId));
            }
            return activatables;
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public byte[] QueryEntitlementPacked(string entitlementId)
        {
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { entitlementId };
            args = this.InvokeRemote("QueryEntitlementPacked", args, 0x1869f);
            return (byte[]) args[0];
        }

        /// <summary>
        /// Both paths send the six filters in the same order, with validOnly boxed as a bool.
        /// </summary>
        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public Entitlements QueryEntitlements(string product, string entitlementId, string activationId, string fulfillmentId, ClmFulfillmentKind[] types, [MarshalAs(UnmanagedType.U1)] bool validOnly)
        {
            object[] args;
            object[] results;
            Entitlements entitlements;
            this.VerifyStateLocked();
            if (!this.UsePacked)
            {
                args = new object[] { product, entitlementId, activationId, fulfillmentId, types, validOnly };
                results = this.InvokeRemote("QueryEntitlements", args, 0x1869f);
                entitlements = (Entitlements) results[0];
            }
            else
            {
                entitlements = (Entitlements) Unpack(typeof(Entitlements), this.QueryEntitlementsPacked(product, entitlementId, activationId, fulfillmentId, types, validOnly));
            }
            return entitlements;
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public byte[] QueryEntitlementsPacked(string product, string entitlementId, string activationId, string fulfillmentId, ClmFulfillmentKind[] types, [MarshalAs(UnmanagedType.U1)] bool validOnly)
        {
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { product, entitlementId, activationId, fulfillmentId, types, validOnly };
            args = this.InvokeRemote("QueryEntitlementsPacked", args, 0x1869f);
            return (byte[]) args[0];
        }

        /// <summary>
        /// Plain-or-packed switch with distinctFeatureVersions as the only argument, decoded into
        /// FeatureInfos.
        /// </summary>
        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public FeatureInfos QueryFeatureInfos([MarshalAs(UnmanagedType.U1)] bool distinctFeatureVersions)
        {
            object[] args;
            object[] results;
            FeatureInfos infos;
            this.VerifyStateLocked();
            if (!this.UsePacked)
            {
                args = new object[] { distinctFeatureVersions };
                results = this.InvokeRemote("QueryFeatureInfos", args, 0x1869f);
                infos = (FeatureInfos) results[0];
            }
            else
            {
                infos = (FeatureInfos) Unpack(typeof(FeatureInfos), this.QueryFeatureInfosPacked(distinctFeatureVersions));
            }
            return infos;
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public byte[] QueryFeatureInfosPacked([MarshalAs(UnmanagedType.U1)] bool distinctFeatureVersions)
        {
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { distinctFeatureVersions };
            args = this.InvokeRemote("QueryFeatureInfosPacked", args, 0x1869f);
            return (byte[]) args[0];
        }

        /// <summary>
        /// Same as QueryFeatureInfos except for the remote operation names it calls.
        /// </summary>
        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public FeatureInfos QueryFeatureInfosWithoutUsers([MarshalAs(UnmanagedType.U1)] bool distinctFeatureVersions)
        {
            object[] args;
            object[] results;
            FeatureInfos infos;
            this.VerifyStateLocked();
            if (!this.UsePacked)
            {
                args = new object[] { distinctFeatureVersions };
                results = this.InvokeRemote("QueryFeatureInfosWithoutUsers", args, 0x1869f);
                infos = (FeatureInfos) results[0];
            }
            else
            {
                infos = (FeatureInfos) Unpack(typeof(FeatureInfos), this.QueryFeatureInfosWithoutUsersPacked(distinctFeatureVersions));
            }
            return infos;
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public byte[] QueryFeatureInfosWithoutUsersPacked([MarshalAs(UnmanagedType.U1)] bool distinctFeatureVersions)
        {
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { distinctFeatureVersions };
            args = this.InvokeRemote("QueryFeatureInfosWithoutUsersPacked", args, 0x1869f);
            return (byte[]) args[0];
        }

        /// <summary>
        /// Only the two inputs are sent. The reply array carries the two results by position,
        /// newActivatables at index 0 and destroyedEntitlements at index 1, and both ref values are
        /// overwritten with whatever the reply holds.
        /// </summary>
        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public void VerifyActivations(string product, string entitlementId, ref Activatables newActivatables, ref Entitlements destroyedEntitlements)
        {
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { product, entitlementId };
            args = this.InvokeRemote("VerifyActivations", args, 0x1869f);
            newActivatables = (Activatables) args[0];
            destroyedEntitlements = (Entitlements) args[1];
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public void PeekVerifyActivations(ref Activatables newActivatables, ref Entitlements destroyedEntitlements)
        {
            this.VerifyStateLocked();
            // 0x4650 is the smaller of the two timeout constants. It is used here and for the
            // session, configuration and feature-handle calls; the results map to the ref
            // parameters as in VerifyActivations.
            object[] args = this.InvokeRemote("PeekVerifyActivations", new object[0], 0x4650);
            newActivatables = (Activatables) args[0];
            destroyedEntitlements = (Entitlements) args[1];
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public void PopVerifyActivations(ref Activatables newActivatables, ref Entitlements destroyedEntitlements)
        {
            this.VerifyStateLocked();
            // Differs from PeekVerifyActivations only in the remote operation name.
            object[] args = this.InvokeRemote("PopVerifyActivations", new object[0], 0x4650);
            newActivatables = (Activatables) args[0];
            destroyedEntitlements = (Entitlements) args[1];
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public DateTime? RecentVerifyActivations()
        {
            this.VerifyStateLocked();
            object[] args = this.InvokeRemote("RecentVerifyActivations", new object[0], 0x4650);
            // The cast to DateTime? means a null first reply element comes back as null instead of
            // throwing.
            return (DateTime?) args[0];
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public void VerifySupportFeature()
        {
            this.VerifyStateLocked();
            // The reply is discarded, so a failure shows up only as an exception from
            // InvokeRemote.
            this.InvokeRemote("VerifySupportFeature", new object[0], 0x1869f);
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool VerifySystemTime(string timeServer, uint maxDifference)
        {
            object[] args = null;
            this.VerifyStateLocked();
            // maxDifference is sent as a uint next to timeServer; the answer is the bool at reply
            // index 0.
            args = new object[] { timeServer, maxDifference };
            args = this.InvokeRemote("VerifySystemTime", args, 0x1869f);
            return (bool) args[0];
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsServerTrustedStorage()
        {
            this.VerifyStateLocked();
            object[] args = this.InvokeRemote("IsServerTrustedStorage", new object[0], 0x4650);
            return (bool) args[0];
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsVirtualMachine()
        {
            this.VerifyStateLocked();
            object[] args = this.InvokeRemote("IsVirtualMachine", new object[0], 0x4650);
            return (bool) args[0];
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public ClmFnpVersion[] GetLicensingComponentsVersion(out ClmFnpVersion pClient, out ClmFnpVersion pServer)
        {
            // Both out values start null and are filled only when the reply array has exactly two
            // entries: the client version at index 0 and the server version at index 1. With any
            // other length, or a null array, the array is returned as received and both out values
            // stay null.
            ClmFnpVersion[] versions = null;
            pClient = null;
            pServer = null;
            this.VerifyStateLocked();
            object[] args = this.InvokeRemote("GetLicensingComponentsVersion", new object[0], 0x1869f);
            versions = (ClmFnpVersion[]) args[0];
            if ((versions != null) && (versions.Length == 2))
            {
                pClient = versions[0];
                pServer = versions[1];
            }
            return versions;
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool VerifyEntitlementId(string entitlementId)
        {
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { entitlementId };
            args = this.InvokeRemote("VerifyEntitlementId", args, 0x4650);
            return (bool) args[0];
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public string QueryCustomerPortal()
        {
            this.VerifyStateLocked();
            object[] args = this.InvokeRemote("QueryCustomerPortal", new object[0], 0x1869f);
            return (string) args[0];
        }

        /// <summary>
        /// Sends the language and product ID and returns the string at reply index 0.
        /// </summary>
        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public string QueryProductDescription(string language, string productId)
        {
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { language, productId };
            args = this.InvokeRemote("QueryProductDescription", args, 0x1869f);
            return (string) args[0];
        }

        /// <summary>
        /// This List&lt;string&gt; overload is the one marked as a SOAP operation; the IEnumerable
        /// overload below funnels into it.
        /// </summary>
        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public StringDictionary QueryProductDescriptions(string language, List<string> productIds)
        {
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { language, productIds };
            args = this.InvokeRemote("QueryProductDescriptions", args, 0x1869f);
            return (StringDictionary) args[0];
        }

        /// <summary>
        /// Copies any sequence into a List&lt;string&gt; before delegating, and rejects a null
        /// sequence before any state check. Because list has the static type List&lt;string&gt;,
        /// overload resolution picks the List overload as the better match. Passing productIds
        /// itself would call this method again.
        /// </summary>
        public StringDictionary QueryProductDescriptions(string language, IEnumerable<string> productIds)
        {
            IEnumerator<string> enumerator;
            List<string> list = null;
            enumerator = null;
            IDisposable disposable;
            string item = null;
            if (productIds == null)
            {
                throw new ArgumentNullException("productIds");
            }
            list = new List<string>();
            try
            {
                enumerator = productIds.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    item = enumerator.Current;
                    list.Add(item);
                }
            }
            finally
            {
                disposable = enumerator;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            return this.QueryProductDescriptions(language, list);
        }

        /// <summary>
        /// True only for a daemon version above 1.0.0x428, read as major, minor and build from
        /// daemonVersion; a null daemonVersion selects the plain calls. For example, {2,0,0},
        /// {1,1,0} and {1,0,0x429} give true, while {1,0,0x428} and {0,9,9999} give false. When the
        /// major number is 1 the array needs a second entry, and when the version is 1.0 it also
        /// needs a third.
        /// </summary>
        private bool UsePacked
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int packed;
                if (this.daemonVersion != null)
                {
                    if ((this.daemonVersion[0] > 1) || (((this.daemonVersion[0] == 1) && (this.daemonVersion[1] > 0)) || (((this.daemonVersion[0] == 1) && (this.daemonVersion[1] == 0)) && (this.daemonVersion[2] > 0x428))))
                    {
                        packed = 1;
                    }
                    else
                    {
                        packed = 0;
                    }
                }
                else
                {
                    packed = 0;
                }
                return (packed != 0);
            }
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public int ExecLicenseServer(ClmLicenseServerCommand cmd)
        {
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { cmd };
            // cmd is the only argument, and the int at reply index 0 is returned unchanged.
            args = this.InvokeRemote("ExecLicenseServer", args, 0x1869f);
            return (int) args[0];
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public int TriggerGracePeriodCheck()
        {
            this.VerifyStateLocked();
            // Takes no arguments and returns the int at reply index 0.
            object[] args = this.InvokeRemote("TriggerGracePeriodCheck", new object[0], 0x1869f);
            return (int) args[0];
        }

        /// <summary>
        /// Unlike the other query pairs, this method always goes through the packed call and Unpack
        /// without checking UsePacked, so a null packed reply yields null. from and to are nullable
        /// and are sent as given.
        /// </summary>
        public LicenseServerLogs QueryLicenseServerLog(string filename, ClmQueryLicenseServerLogContent content, ClmLicenseServerLogKind[] logKinds, string[] featureNames, string[] userNames, string[] userNodes, string[] aids, string[] eids, DateTime? from, DateTime? to)
        {
            byte[] buffer = null;
            buffer = this.QueryLicenseServerLogPacked(filename, content, logKinds, featureNames, userNames, userNodes, aids, eids, from, to);
            return (LicenseServerLogs)Unpack(typeof(LicenseServerLogs), buffer);
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public byte[] QueryLicenseServerLogPacked(string filename, ClmQueryLicenseServerLogContent content, ClmLicenseServerLogKind[] logKinds, string[] featureNames, string[] userNames, string[] userNodes, string[] aids, string[] eids, DateTime? from, DateTime? to)
        {
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { filename, content, logKinds, featureNames, userNames, userNodes, aids, eids, from, to };
            args = this.InvokeRemote("QueryLicenseServerLogPacked", args, 0x1869f);
            return (byte[]) args[0];
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public void VerifyInternetConnection(ClmVerifyInternetConnectionOptions options, Conf conf)
        {
            this.VerifyStateLocked();
            // Sends options and conf; nothing is returned, so only exceptions report a failed
            // check.
            this.InvokeRemote("VerifyInternetConnection", new object[] { options, conf }, 0x1869f);
        }

        /// <summary>
        /// Truncates to whole seconds: 90.7 s becomes 90, and a span shorter than one second
        /// becomes 0.
        /// </summary>
        public void SetMaxInactiveTime(TimeSpan maxInactiveTime)
        {
            this.SetMaxInactiveTime((int) maxInactiveTime.TotalSeconds);
        }

        // in whole seconds: XmlSerializer writes a TimeSpan as an empty element
        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public void SetMaxInactiveTime(int maxInactiveTimeSeconds)
        {
            this.VerifyStateLocked();
            this.InvokeRemote("SetMaxInactiveTime", new object[] { maxInactiveTimeSeconds }, 0x4650);
        }

        /// <summary>
        /// The remote Close sits inside try, so the finally disposes and drops ClientID and marks
        /// the object closed and disconnected whether the call succeeds or throws, including when
        /// the state check itself fails. After that, VerifyState rejects every further call.
        /// </summary>
        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public void Close()
        {
            try
            {
                this.VerifyStateLocked();
                this.InvokeRemote("Close", new object[0], 0x4650);
            }
            finally
            {
                IDisposable clientID = this.ClientID;
                if (clientID != null)
                {
                    clientID.Dispose();
                }
                this.ClientID = null;
                this.isClosed = true;
                this.isConnected = false;
            }
        }

        // Properties
        public ClientIdentifier ClientID
        {
            // This is the member named in every SoapHeader attribute, so its value at call time is
            // the header that is sent. While it is null, VerifyState rejects calls.
            get
            {
                return this.clientId;
            }
            set
            {
                this.clientId = value;
            }
        }

        public bool IsPooled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Fixed by the constructor argument and never changed in this class.
                return this.isPooled;
            }
        }

        // Events
        public event EventHandler<SignalEventArgs> Signal
        {
            // The public event forwards to the private signal event, whose accessors are
            // synchronized.
            add
            {
                this.signal += value;
            }
            remove
            {
                this.signal -= value;
            }
        }

        private event EventHandler<SignalEventArgs> signal
        {
            // MethodImplOptions.Synchronized makes each accessor lock on this instance, so
            // concurrent add and remove calls cannot lose a delegate while combining.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.signalHandler = (EventHandler<SignalEventArgs>) Delegate.Combine(this.signalHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.signalHandler = (EventHandler<SignalEventArgs>) Delegate.Remove(this.signalHandler, value);
            }
        }

        /// <summary>
        /// Copies signalHandler into a local before testing it, so a handler removed on another
        /// thread between the test and the call cannot null the field under the invocation.
        /// Handlers run on the thread that calls RaiseSignal, and an exception from one handler
        /// stops the ones after it.
        /// </summary>
        private void RaiseSignal(object sender, SignalEventArgs e)
        {
            EventHandler<SignalEventArgs> handler = null;
            handler = this.signalHandler;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// QueryConf, UpdateConf and QueryJobConf all use the smaller timeout constant and return
        /// reply index 0, or nothing.
        /// </summary>
        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public Conf QueryConf()
        {
            this.VerifyStateLocked();
            object[] args = this.InvokeRemote("QueryConf", new object[0], 0x4650);
            return (Conf) args[0];
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public void UpdateConf(Conf conf, [MarshalAs(UnmanagedType.U1)] bool skipSupportFeatureVerificaton)
        {
            this.VerifyStateLocked();
            // conf and the skip flag are sent in that order; the reply is discarded.
            this.InvokeRemote("UpdateConf", new object[] { conf, skipSupportFeatureVerificaton }, 0x4650);
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public ConfJob QueryJobConf()
        {
            this.VerifyStateLocked();
            object[] args = this.InvokeRemote("QueryJobConf", new object[0], 0x4650);
            return (ConfJob) args[0];
        }


        // Methods
        public IClmHandle CreateFeature(string name, string version)
        {
            // Wraps the raw long handle from CreateFeatureInt64 in a new ClmHandle. The IClmHandle
            // overloads below send RawValue back and send 0 for a null handle.
            return new ClmHandle(this.CreateFeatureInt64(name, version));
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public long CreateFeatureInt64(string name, string version)
        {
            this.VerifyStateLocked();
            object[] args = this.InvokeRemote("CreateFeatureInt64", new object[] { name, version }, 0x4650);
            return (long) args[0];
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsFeaturePending(long feature, ref int quantity)
        {
            // Only feature is sent. The bool result comes from reply index 0 and quantity from
            // index 1, so quantity is overwritten even when the feature is not pending.
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { feature };
            args = this.InvokeRemote("IsFeaturePending", args, 0x4650);
            quantity = (int) args[1];
            return (bool) args[0];
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsFeaturePending(IClmHandle feature, ref int quantity)
        {
            return this.IsFeaturePending((feature != null) ? feature.RawValue : 0L, ref quantity);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsFeaturePending(IClmHandle feature)
        {
            // The quantity returned by the remote side is discarded.
            int quantity = 0;
            return this.IsFeaturePending(feature, ref quantity);
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public void FreeFeature(long feature)
        {
            this.VerifyStateLocked();
            this.InvokeRemote("FreeFeature", new object[] { feature }, 0x4650);
        }

        /// <summary>
        /// ClmHandle.Reset runs only after the remote free returns; if InvokeRemote throws, the
        /// handle keeps its raw value.
        /// </summary>
        public void FreeFeature(IClmHandle feature)
        {
            this.FreeFeature((feature != null) ? feature.RawValue : 0L);
            ClmHandle.Reset(feature);
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public FeatureInfos QueryFeatureInfo(long feature, [MarshalAs(UnmanagedType.U1)] bool distinctFeatureVersions)
        {
            this.VerifyStateLocked();
            // Not switched to a packed call; the FeatureInfos comes straight from reply index 0.
            object[] args = this.InvokeRemote("QueryFeatureInfo", new object[] { feature, distinctFeatureVersions }, 0x1869f);
            return (FeatureInfos) args[0];
        }

        public FeatureInfos QueryFeatureInfo(IClmHandle feature, [MarshalAs(UnmanagedType.U1)] bool distinctFeatureVersions)
        {
            return this.QueryFeatureInfo((feature != null) ? feature.RawValue : 0L, distinctFeatureVersions);
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public FeatureInfos QueryFeatureInfoWithoutUsers(long feature, [MarshalAs(UnmanagedType.U1)] bool distinctFeatureVersions)
        {
            this.VerifyStateLocked();
            object[] args = this.InvokeRemote("QueryFeatureInfoWithoutUsers", new object[] { feature, distinctFeatureVersions }, 0x1869f);
            return (FeatureInfos) args[0];
        }

        public FeatureInfos QueryFeatureInfoWithoutUsers(IClmHandle feature, [MarshalAs(UnmanagedType.U1)] bool distinctFeatureVersions)
        {
            return this.QueryFeatureInfoWithoutUsers((feature != null) ? feature.RawValue : 0L, distinctFeatureVersions);
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Checkout(long job, long feature, int quantity, string checkOutId, ClmCheckoutDup checkOutDuplication, ref long pendingFeature)
        {
            // Five values are sent. The reply holds the success flag at index 0 and the pending
            // feature handle at index 1, which is written to pendingFeature whether or not the
            // checkout succeeded.
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { job, feature, quantity, checkOutId, checkOutDuplication };
            args = this.InvokeRemote("Checkout", args, 0x4650);
            pendingFeature = (long) args[1];
            return (bool) args[0];
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Checkout(IClmHandle job, IClmHandle feature, int quantity, string checkOutId, ClmCheckoutDup checkOutDuplication, ref IClmHandle pendingFeature)
        {
            // Null job or feature handles are sent as 0. pendingFeature is always replaced by a
            // new ClmHandle around the returned raw value, so the handle object the caller passed
            // in is neither reused nor reset.
            long feature2;
            if (feature != null)
            {
                feature2 = feature.RawValue;
            }
            else
            {
                feature2 = 0;
            }
            long pendingFeature2 = 0;
            bool flag = this.Checkout((job != null) ? job.RawValue : ((long) 0L), feature2, quantity, checkOutId, checkOutDuplication, ref pendingFeature2);
            pendingFeature = new ClmHandle(pendingFeature2);
            return flag;
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool PeekCheckout(long feature, int quantity)
        {
            // Sends the handle and quantity and returns the bool at reply index 0.
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { feature, quantity };
            args = this.InvokeRemote("PeekCheckout", args, 0x4650);
            return (bool) args[0];
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool PeekCheckout(IClmHandle feature, int quantity)
        {
            return this.PeekCheckout((feature != null) ? feature.RawValue : ((long) 0L), quantity);
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public string QueryProperty(long pendingFeature, string prop)
        {
            // Returns the string at reply index 0 for the named property of the pending feature
            // handle.
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { pendingFeature, prop };
            args = this.InvokeRemote("QueryProperty", args, 0x4650);
            return (string) args[0];
        }

        public string QueryProperty(IClmHandle pendingFeature, string prop)
        {
            return this.QueryProperty((pendingFeature != null) ? pendingFeature.RawValue : 0L, prop);
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsNodeLocked(long pendingFeature)
        {
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { pendingFeature };
            args = this.InvokeRemote("IsNodeLocked", args, 0x4650);
            return (bool) args[0];
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsNodeLocked(IClmHandle pendingFeature)
        {
            return this.IsNodeLocked((pendingFeature != null) ? pendingFeature.RawValue : 0L);
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsFloat(long pendingFeature)
        {
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { pendingFeature };
            args = this.InvokeRemote("IsFloat", args, 0x4650);
            return (bool) args[0];
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsFloat(IClmHandle pendingFeature)
        {
            return this.IsFloat((pendingFeature != null) ? pendingFeature.RawValue : 0L);
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public void Checkin(long pendingFeature, [MarshalAs(UnmanagedType.U1)] bool force)
        {
            // force is sent along with the raw handle; nothing is returned.
            this.VerifyStateLocked();
            this.InvokeRemote("Checkin", new object[] { pendingFeature, force }, 0x4650);
        }

        /// <summary>
        /// As in FreeFeature, the handle is reset only after the remote check-in returns.
        /// </summary>
        public void Checkin(IClmHandle pendingFeature, [MarshalAs(UnmanagedType.U1)] bool force)
        {
            this.Checkin((pendingFeature != null) ? pendingFeature.RawValue : 0L, force);
            ClmHandle.Reset(pendingFeature);
        }

        /// <summary>
        /// Calls the two-argument overload with force set to false.
        /// </summary>
        public void Checkin(IClmHandle pendingFeature)
        {
            this.Checkin(pendingFeature, false);
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public void VerifyPendingFeatures(string product, string entitlementId)
        {
            this.VerifyStateLocked();
            // Sends product and entitlementId with the smaller timeout; the reply is discarded.
            this.InvokeRemote("VerifyPendingFeatures", new object[] { product, entitlementId }, 0x4650);
        }

        /// <summary>
        /// reason is sent together with both IDs on the plain path and on the packed path.
        /// </summary>
        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public Entitlements Activate(string entitlementId, string activationId, ClmReason reason)
        {
            object[] args;
            object[] results;
            Entitlements entitlements;
            this.VerifyStateLocked();
            if (!this.UsePacked)
            {
                args = new object[] { entitlementId, activationId, reason };
                results = this.InvokeRemote("Activate", args, 0x1869f);
                entitlements = (Entitlements) results[0];
            }
            else
            {
                entitlements = (Entitlements) Unpack(typeof(Entitlements), this.ActivatePacked(entitlementId, activationId, reason));
            }
            return entitlements;
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public byte[] ActivatePacked(string entitlementId, string activationId, ClmReason reason)
        {
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { entitlementId, activationId, reason };
            args = this.InvokeRemote("ActivatePacked", args, 0x1869f);
            return (byte[]) args[0];
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public Entitlements Upgrade(string entitlementId, string activationId)
        {
            object[] args;
            object[] results;
            Entitlements entitlements;
            this.VerifyStateLocked();
            if (!this.UsePacked)
            {
                args = new object[] { entitlementId, activationId };
                results = this.InvokeRemote("Upgrade", args, 0x1869f);
                entitlements = (Entitlements) results[0];
            }
            else
            {
                entitlements = (Entitlements) Unpack(typeof(Entitlements), this.UpgradePacked(entitlementId, activationId));
            }
            return entitlements;
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public byte[] UpgradePacked(string entitlementId, string activationId)
        {
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { entitlementId, activationId };
            args = this.InvokeRemote("UpgradePacked", args, 0x1869f);
            return (byte[]) args[0];
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public Entitlements Renew(string entitlementId, string activationId)
        {
            object[] args;
            object[] results;
            Entitlements entitlements;
            this.VerifyStateLocked();
            if (!this.UsePacked)
            {
                args = new object[] { entitlementId, activationId };
                results = this.InvokeRemote("Renew", args, 0x1869f);
                entitlements = (Entitlements) results[0];
            }
            else
            {
                entitlements = (Entitlements) Unpack(typeof(Entitlements), this.RenewPacked(entitlementId, activationId));
            }
            return entitlements;
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public byte[] RenewPacked(string entitlementId, string activationId)
        {
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { entitlementId, activationId };
            args = this.InvokeRemote("RenewPacked", args, 0x1869f);
            return (byte[]) args[0];
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public Entitlements Upsell(string entitlementId, string activationId)
        {
            object[] args;
            object[] results;
            Entitlements entitlements;
            this.VerifyStateLocked();
            if (!this.UsePacked)
            {
                args = new object[] { entitlementId, activationId };
                results = this.InvokeRemote("Upsell", args, 0x1869f);
                entitlements = (Entitlements) results[0];
            }
            else
            {
                entitlements = (Entitlements) Unpack(typeof(Entitlements), this.UpsellPacked(entitlementId, activationId));
            }
            return entitlements;
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public byte[] UpsellPacked(string entitlementId, string activationId)
        {
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { entitlementId, activationId };
            args = this.InvokeRemote("UpsellPacked", args, 0x1869f);
            return (byte[]) args[0];
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public void ReturnActivated(string product, string entitlementId, string fulfillmentId, ClmReason reason)
        {
            this.VerifyStateLocked();
            // Four values are sent with the larger timeout; the reply is discarded.
            this.InvokeRemote("ReturnActivated", new object[] { product, entitlementId, fulfillmentId, reason }, 0x1869f);
        }

        /// <summary>
        /// expirationDate is nullable and is sent as given on either path.
        /// </summary>
        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public Entitlements Borrow(string entitlementId, string activationId, string localLicenseServerHosts, DateTime? expirationDate)
        {
            object[] args;
            object[] results;
            Entitlements entitlements;
            this.VerifyStateLocked();
            if (!this.UsePacked)
            {
                args = new object[] { entitlementId, activationId, localLicenseServerHosts, expirationDate };
                results = this.InvokeRemote("Borrow", args, 0x1869f);
                entitlements = (Entitlements) results[0];
            }
            else
            {
                entitlements = (Entitlements) Unpack(typeof(Entitlements), this.BorrowPacked(entitlementId, activationId, localLicenseServerHosts, expirationDate));
            }
            return entitlements;
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public byte[] BorrowPacked(string entitlementId, string activationId, string localLicenseServerHosts, DateTime? expirationDate)
        {
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { entitlementId, activationId, localLicenseServerHosts, expirationDate };
            args = this.InvokeRemote("BorrowPacked", args, 0x1869f);
            return (byte[]) args[0];
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public Entitlements BorrowFeatures(long[] features, string localLicenseServerHosts, DateTime? expirationDate)
        {
            object[] args;
            object[] results;
            Entitlements entitlements;
            this.VerifyStateLocked();
            if (!this.UsePacked)
            {
                args = new object[] { features, localLicenseServerHosts, expirationDate };
                results = this.InvokeRemote("BorrowFeatures", args, 0x1869f);
                entitlements = (Entitlements) results[0];
            }
            else
            {
                entitlements = (Entitlements) Unpack(typeof(Entitlements), this.BorrowFeaturesPacked(features, localLicenseServerHosts, expirationDate));
            }
            return entitlements;
        }

        /// <summary>
        /// A null array is rejected, but null entries inside it become 0 in a raw array of the same
        /// length; for example, {h1, null} becomes {h1.RawValue, 0}.
        /// </summary>
        public Entitlements BorrowFeatures(IClmHandle[] features, string localLicenseServerHosts, DateTime? expirationDate)
        {
            int i;
            long[] rawFeatures = null;
            if (features == null)
            {
                throw new ArgumentNullException("features", "features must not be null");
            }
            rawFeatures = new long[features.Length];
            for (i = 0; i < features.Length; i++)
            {
                rawFeatures[i] = (features[i] != null) ? features[i].RawValue : 0L;
            }
            return this.BorrowFeatures(rawFeatures, localLicenseServerHosts, expirationDate);
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public byte[] BorrowFeaturesPacked(long[] features, string localLicenseServerHosts, DateTime? expirationDate)
        {
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { features, localLicenseServerHosts, expirationDate };
            args = this.InvokeRemote("BorrowFeaturesPacked", args, 0x1869f);
            return (byte[]) args[0];
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public void ReturnBorrowed(string product, string entitlementId, string fulfillmentId, string localLicenseServerHosts)
        {
            this.VerifyStateLocked();
            // Sends the four values with the larger timeout; the reply is discarded.
            this.InvokeRemote("ReturnBorrowed", new object[] { product, entitlementId, fulfillmentId, localLicenseServerHosts }, 0x1869f);
        }

        /// <summary>
        /// On the packed path the reply is unpacked as an XML-serialized byte[], so callers get the
        /// same byte[] shape either way.
        /// </summary>
        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public byte[] PrepareOfflineActivation(string entitlementId)
        {
            object[] args;
            object[] results;
            byte[] buffer;
            this.VerifyStateLocked();
            if (!this.UsePacked)
            {
                args = new object[] { entitlementId };
                results = this.InvokeRemote("PrepareOfflineActivation", args, 0x1869f);
                buffer = (byte[]) results[0];
            }
            else
            {
                buffer = (byte[]) Unpack(typeof(byte[]), this.PrepareOfflineActivationPacked(entitlementId));
            }
            return buffer;
        }

        /// <summary>
        /// Fetches the content first and creates the file afterwards, so a failing remote call
        /// leaves any existing file untouched. File.Create truncates an existing file before the
        /// new bytes are written.
        /// </summary>
        public void PrepareOfflineActivation(string entitlementId, string offlineFilename)
        {
            FileStream stream;
            byte[] buffer = null;
            stream = null;
            this.VerifyStateLocked();
            buffer = this.PrepareOfflineActivation(entitlementId);
            stream = null;
            try
            {
                stream = File.Create(offlineFilename);
                stream.Write(buffer, 0, buffer.Length);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    IDisposable disposable = stream;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public byte[] PrepareOfflineActivationPacked(string entitlementId)
        {
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { entitlementId };
            args = this.InvokeRemote("PrepareOfflineActivationPacked", args, 0x1869f);
            return (byte[]) args[0];
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public byte[] CreateOfflineActivationRequest(string entitlementId, ClmReason reason, byte[] offlineContent)
        {
            object[] args;
            object[] results;
            byte[] buffer;
            this.VerifyStateLocked();
            if (!this.UsePacked)
            {
                args = new object[] { entitlementId, reason, offlineContent };
                results = this.InvokeRemote("CreateOfflineActivationRequest", args, 0x1869f);
                buffer = (byte[]) results[0];
            }
            else
            {
                buffer = (byte[]) Unpack(typeof(byte[]), this.CreateOfflineActivationRequestPacked(entitlementId, reason, offlineContent));
            }
            return buffer;
        }

        /// <summary>
        /// Does a read-send-rewrite round trip on one file. The whole file is read into a buffer
        /// sized to its length, sent with the ID and reason, and the reply replaces the file's
        /// content. The read stream is closed before the remote call, and the file is only
        /// recreated after the reply arrives, so a remote failure leaves the input file as it was.
        /// </summary>
        public void CreateOfflineActivationRequest(string entitlementId, ClmReason reason, string offlineFilename)
        {
            FileStream stream;
            byte[] buffer = null;
            stream = null;
            // An empty name is also reported as ArgumentNullException.
            if (string.IsNullOrEmpty(offlineFilename))
            {
                throw new ArgumentNullException("offlineFilename");
            }
            this.VerifyStateLocked();
            buffer = null;
            stream = null;
            try
            {
                stream = File.OpenRead(offlineFilename);
                buffer = new byte[stream.Length];
                stream.Read(buffer, 0, buffer.Length);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            // The reply replaces buffer, so the original file bytes are no longer held after this
            // line.
            buffer = this.CreateOfflineActivationRequest(entitlementId, reason, buffer);
            try
            {
                stream = File.Create(offlineFilename);
                stream.Write(buffer, 0, buffer.Length);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    IDisposable disposable = stream;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public byte[] CreateOfflineActivationRequestPacked(string entitlementId, ClmReason reason, byte[] offlineContent)
        {
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { entitlementId, reason, offlineContent };
            args = this.InvokeRemote("CreateOfflineActivationRequestPacked", args, 0x1869f);
            return (byte[]) args[0];
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public byte[] CreateOfflineReturnActivatedRequest(string entitlementId, ClmReason reason, byte[] offlineContent)
        {
            object[] args;
            object[] results;
            byte[] buffer;
            this.VerifyStateLocked();
            if (!this.UsePacked)
            {
                args = new object[] { entitlementId, reason, offlineContent };
                results = this.InvokeRemote("CreateOfflineReturnActivatedRequest", args, 0x1869f);
                buffer = (byte[]) results[0];
            }
            else
            {
                buffer = (byte[]) Unpack(typeof(byte[]), this.CreateOfflineReturnActivatedRequestPacked(entitlementId, reason, offlineContent));
            }
            return buffer;
        }

        /// <summary>
        /// Same read-send-rewrite round trip as the file overload of
        /// CreateOfflineActivationRequest, using the return-activated operation.
        /// </summary>
        public void CreateOfflineReturnActivatedRequest(string entitlementId, ClmReason reason, string offlineFilename)
        {
            FileStream stream;
            byte[] buffer = null;
            stream = null;
            if (string.IsNullOrEmpty(offlineFilename))
            {
                throw new ArgumentNullException("offlineFilename");
            }
            this.VerifyStateLocked();
            buffer = null;
            stream = null;
            try
            {
                stream = File.OpenRead(offlineFilename);
                buffer = new byte[stream.Length];
                stream.Read(buffer, 0, buffer.Length);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            buffer = this.CreateOfflineReturnActivatedRequest(entitlementId, reason, buffer);
            try
            {
                stream = File.Create(offlineFilename);
                stream.Write(buffer, 0, buffer.Length);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    IDisposable disposable = stream;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public byte[] CreateOfflineReturnActivatedRequestPacked(string entitlementId, ClmReason reason, byte[] offlineContent)
        {
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { entitlementId, reason, offlineContent };
            args = this.InvokeRemote("CreateOfflineReturnActivatedRequestPacked", args, 0x1869f);
            return (byte[]) args[0];
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public byte[] QueryOfflineActivationResponse(byte[] offlineContent)
        {
            object[] args;
            object[] results;
            byte[] buffer;
            this.VerifyStateLocked();
            if (!this.UsePacked)
            {
                args = new object[] { offlineContent };
                results = this.InvokeRemote("QueryOfflineActivationResponse", args, 0x1869f);
                buffer = (byte[]) results[0];
            }
            else
            {
                buffer = (byte[]) Unpack(typeof(byte[]), this.QueryOfflineActivationResponsePacked(offlineContent));
            }
            return buffer;
        }

        /// <summary>
        /// Same round trip without an ID or reason; the daemon's response overwrites the file that
        /// held the request.
        /// </summary>
        public void QueryOfflineActivationResponse(string offlineFilename)
        {
            FileStream stream;
            byte[] buffer = null;
            stream = null;
            if (string.IsNullOrEmpty(offlineFilename))
            {
                throw new ArgumentNullException("offlineFilename");
            }
            this.VerifyStateLocked();
            buffer = null;
            stream = null;
            try
            {
                stream = File.OpenRead(offlineFilename);
                buffer = new byte[stream.Length];
                stream.Read(buffer, 0, buffer.Length);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            buffer = this.QueryOfflineActivationResponse(buffer);
            try
            {
                stream = File.Create(offlineFilename);
                stream.Write(buffer, 0, buffer.Length);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    IDisposable disposable = stream;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
        }

        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public byte[] QueryOfflineActivationResponsePacked(byte[] offlineContent)
        {
            object[] args = null;
            this.VerifyStateLocked();
            args = new object[] { offlineContent };
            args = this.InvokeRemote("QueryOfflineActivationResponsePacked", args, 0x1869f);
            return (byte[]) args[0];
        }

        /// <summary>
        /// offlineContent is both sent and replaced. The plain reply gives the entitlements at
        /// index 0 and the new content at index 1. On the packed path,
        /// ProcessOfflineActivationResponsePacked updates the ref, and only the returned
        /// entitlements bytes are unpacked.
        /// </summary>
        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true), SoapDocumentMethod]
        public Entitlements ProcessOfflineActivationResponse(ref byte[] offlineContent)
        {
            object[] args = null;
            args = null;
            this.VerifyStateLocked();
            if (!this.UsePacked)
            {
                args = new object[] { offlineContent };
                args = this.InvokeRemote("ProcessOfflineActivationResponse", args, 0x1869f);
                offlineContent = (byte[]) args[1];
                return (Entitlements) args[0];
            }
            return (Entitlements) Unpack(typeof(Entitlements), this.ProcessOfflineActivationResponsePacked(ref offlineContent));
        }

        public Entitlements ProcessOfflineActivationResponse(string offlineFilename)
        {
            FileStream stream;
            byte[] buffer = null;
            stream = null;
            IDisposable disposable;
            Entitlements entitlements = null;
            if (string.IsNullOrEmpty(offlineFilename))
            {
                throw new ArgumentNullException("offlineFilename");
            }
            this.VerifyStateLocked();
            buffer = null;
            stream = null;
            try
            {
                stream = File.OpenRead(offlineFilename);
                buffer = new byte[stream.Length];
                stream.Read(buffer, 0, buffer.Length);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            // buffer is passed by ref, so after the call it holds the updated content that is
            // written back to the file. The entitlements are returned only after that write.
            entitlements = this.ProcessOfflineActivationResponse(ref buffer);
            try
            {
                stream = File.Create(offlineFilename);
                stream.Write(buffer, 0, buffer.Length);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    disposable = stream;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            return entitlements;
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public byte[] ProcessOfflineActivationResponsePacked(ref byte[] offlineContent)
        {
            object[] args = null;
            args = null;
            this.VerifyStateLocked();
            args = new object[] { offlineContent };
            args = this.InvokeRemote("ProcessOfflineActivationResponsePacked", args, 0x1869f);
            // The updated content comes from reply index 1, and the packed entitlements from index
            // 0.
            offlineContent = (byte[]) args[1];
            return (byte[]) args[0];
        }


        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public SignalEventArgs[] PopPendingSignalEvents()
        {
            this.VerifyStateLocked();
            // Returns the array at reply index 0 as sent by the remote side.
            object[] args = this.InvokeRemote("PopPendingSignalEvents", new object[0], 0x4650);
            return (SignalEventArgs[]) args[0];
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public string GetRemoteDaemonVersion()
        {
            this.VerifyStateLocked();
            // Returns the version as a string, whereas UsePacked compares the int array in
            // daemonVersion.
            object[] args = this.InvokeRemote("GetRemoteDaemonVersion", new object[0], 0x4650);
            return (string) args[0];
        }

        [SoapDocumentMethod, SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
        public double QueryGracePeriodRemainingSeconds()
        {
            this.VerifyStateLocked();
            // The reply element is cast straight to double.
            object[] args = this.InvokeRemote("QueryGracePeriodRemainingSeconds", new object[0], 0x4650);
            return (double) args[0];
        }

        /// <summary>
        /// Runs VerifyState while holding a MonitorLock on the static syncRoot, waiting up to
        /// Timeout, so state checks from every ClmRemote instance in the process are serialized.
        /// The lock covers only the check and not the remote call that follows.
        /// </summary>
        private void VerifyStateLocked()
        {
            MonitorLock locker = null;
            MonitorLock acquired = new MonitorLock(syncRoot, this.Timeout);
            bool verified = false;
            try
            {
                locker = acquired;
                this.VerifyState();
                verified = true;
            }
            finally
            {
                // On failure the finally releases the lock before the exception leaves; on success
                // the lock is released right after the try.
                if (!verified)
                {
                    locker.Dispose();
                }
            }
            locker.Dispose();
        }

        /// <summary>
        /// The checks run in a fixed order, so an uninitialized object reports that first even when
        /// it is also closed. Each failure is an InvalidOperationException.
        /// </summary>
        private void VerifyState()
        {
            if (!this.isInitialized)
            {
                throw new InvalidOperationException("Some function was called on not initialized object");
            }
            if (this.isClosed)
            {
                throw new InvalidOperationException("Connection already closed");
            }
            if (this.ClientID == null)
            {
                throw new InvalidOperationException("Invalid client identifier");
            }
        }

        /// <summary>
        /// Reverses the packed reply format: the bytes are gunzipped as they are read and fed
        /// straight to an XmlSerializer for the requested type. A null buffer yields null before
        /// any serializer is built. Malformed data surfaces as the exceptions thrown by GZipStream
        /// or XmlSerializer, and both streams are closed in the finally, the compressed one first.
        /// </summary>
        private static object Unpack(Type type, byte[] packed)
        {
            GZipStream zipStream;
            MemoryStream memoryStream;
            XmlSerializer serializer = null;
            memoryStream = null;
            zipStream = null;
            if (packed == null)
            {
                return null;
            }
            // A new XmlSerializer is constructed for the given type on each call.
            serializer = new XmlSerializer(type);
            memoryStream = new MemoryStream(packed);
            zipStream = new GZipStream(memoryStream, CompressionMode.Decompress);
            try
            {
                return serializer.Deserialize(zipStream);
            }
            finally
            {
                if (zipStream != null)
                {
                    zipStream.Close();
                }
                if (memoryStream != null)
                {
                    memoryStream.Close();
                }
            }
        }

        /// <summary>
        /// Turns the host of uri into an IP address string. A literal address is returned in
        /// IPAddress's normal text form; any other name is resolved through DNS and the first IPv4
        /// address is returned, so a name with only IPv6 addresses fails.
        /// </summary>
        private static string ResolveHostAddress(Uri uri)
        {
            string hostAddress = null;
            IPHostEntry entry = null;
            try
            {
                hostAddress = IPAddress.Parse(uri.DnsSafeHost).ToString();
            }
            catch (FormatException)
            {
                entry = null;
                try
                {
                    // localhost is replaced by an empty string, which Dns.GetHostEntry treats as
                    // the local computer, so the address comes from the machine's own host entry.
                    entry = Dns.GetHostEntry(uri.DnsSafeHost.Equals("localhost", StringComparison.OrdinalIgnoreCase) ? "" : uri.DnsSafeHost);
                }
                catch (SocketException exception)
                {
                    // DNS failures are reported as communication errors, the same exception type
                    // InvokeRemote uses for transport failures.
                    throw new ClmRemoteCommunicationException(exception);
                }
                if ((entry == null) || (entry.AddressList == null))
                {
                    throw new InvalidOperationException("undefined IP address");
                }
                // hostAddress is reset after each non-IPv4 entry, so the loop ends with either the
                // first IPv4 address or null; for example, a list holding one IPv6 entry and then
                // one IPv4 entry returns the IPv4 one.
                foreach (IPAddress address in entry.AddressList)
                {
                    hostAddress = address.ToString();
                    if (address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        break;
                    }
                    hostAddress = null;
                }
            }
            // Covers an empty address list as well as a list without any IPv4 entry.
            if (hostAddress == null)
            {
                throw new InvalidOperationException("undefined IP address");
            }
            return hostAddress;
        }

        // Properties
        private static string HostName { get; }

        // Fields
        private ClientIdentifier clientId;
        private bool isPooled;
        /// <summary>
        /// Must be true for any remote call to pass VerifyState; Shutdown clears it.
        /// </summary>
        private bool isInitialized;
        /// <summary>
        /// Becomes true when a remote call returns, and false after a
        /// ClmRemoteCommunicationException mapped in InvokeRemote or after Close. Shutdown sends a
        /// remote Close only while it is true.
        /// </summary>
        private bool isConnected;
        /// <summary>
        /// Set by Close and Shutdown; once it is true, VerifyState rejects every call.
        /// </summary>
        private bool isClosed;
        /// <summary>
        /// Read by UsePacked as major, minor and build; null selects the plain calls.
        /// </summary>
        private int[] daemonVersion;
        /// <summary>
        /// Non-null only while InvokeCatching is inside base.Invoke.
        /// </summary>
        private Thread invokeThread;
        /// <summary>
        /// Created by the constructor and set by Shutdown before the signal thread is joined;
        /// Shutdown then drops it.
        /// </summary>
        private ManualResetEvent stopEvent;
        /// <summary>
        /// Background thread running SignalThreadProc. InvokeRemote replaces it after a retried
        /// call, and Shutdown stops and clears it.
        /// </summary>
        private Thread signalThread;
        /// <summary>
        /// Multicast delegate behind the Signal event; it is changed only through the synchronized
        /// accessors and read once per RaiseSignal.
        /// </summary>
        private EventHandler<SignalEventArgs> signalHandler;
        /// <summary>
        /// A single lock object shared by all instances, used only by VerifyStateLocked.
        /// </summary>
        private static readonly object syncRoot = new object();
    }
}

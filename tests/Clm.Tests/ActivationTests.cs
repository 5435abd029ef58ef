using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Bririvo.Licensing.Clm;
using Xunit;

namespace Clm.Tests
{
    // Jobs L4, L5, L6, L7, L8 (part), L9 (part): entitlements and activation through the local CLM, with the
    // FlexNet Operations stand-in (refuses every operation) behind Conf.UrlFNOServices and the licensing engine's
    // stand-in (holds no fulfillment, refuses every request) under libclm.
    [Collection("LocalClm")]
    public class ActivationTests : IDisposable
    {
        private readonly int port = LocalClmCollection.FreePort();

        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, so each test instance has a folder
        /// name of its own under the temp path.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "clm-activation-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The folder exists before any test writes offline or ASR files into it.
        /// </summary>
        public ActivationTests()
        {
            Directory.CreateDirectory(folder);
            FnoServer.FnoServer.Start(port);
        }

        public void Dispose()
        {
            // The server is stopped before the folder is deleted. The recursive delete also
            // removes every file a test wrote there.
            FnoServer.FnoServer.Stop();
            Directory.Delete(folder, true);
        }


        /// <summary>
        /// ServiceCredential "user:secret" is the value
        /// BackOfficeRequestsUseProxyCredentialAndTimeout expects to see Base64-encoded in the
        /// Authorization header. Tests copy this Conf and change single fields before applying it.
        /// </summary>
        private Conf NewConf()
        {
            return new Conf
            {
                AppProduct = "PRODUCT",
                AppVersion = "1.0",
                UrlFNOServices = "http://127.0.0.1:" + port + "/flexnet/services",
                ServiceCredential = "user:secret",
                RequestTimeout = 5000,
                DefaultJob = new ConfJob { DefaultFeatureVersion = "1.0", LocalLicenseServerHosts = "27000@127.0.0.1" },
            };
        }

        /// <summary>
        /// The cast throws InvalidCastException if the factory's Clm is not an IClmLocal. The same
        /// Conf is then applied again through UpdateConf, the call the tests later use to change
        /// settings.
        /// </summary>
        private IClmLocal Start(ClmFactory factory, Conf conf)
        {
            factory.InitializeLocal(conf, true);
            IClmLocal clm = (IClmLocal)factory.Clm;
            clm.UpdateConf(conf, true);
            return clm;
        }

        /// <summary>
        /// Record.Exception gives null when the action does not throw, and IsAssignableFrom then
        /// fails. So this helper also asserts that the call throws a ClmException of some kind
        /// before returning its HRESULT.
        /// </summary>
        private static int HResult(Action action)
        {
            return Assert.IsAssignableFrom<ClmException>(Record.Exception(action)).GetHResult();
        }

        private static void AssertRefusedByTheBackOffice(ClmException e, string method)
        {
            Assert.Equal(method, e.MethodeName);
            Assert.Contains("refused by the FlexNet Operations stand-in", e.Description);
        }

        [Fact]
        public void L4_OnlineActivationIsRefused()
        {
            using (ClmFactory factory = new ClmFactory())
            {
                IClmLocal clm = Start(factory, NewConf());
                // Both reasons, Default and Rehost, must reach the back office and be refused
                // there with the clmActivate method name.
                AssertRefusedByTheBackOffice(Assert.Throws<ClmActivatableNotFoundException>(() => clm.Activate("EID-1", "AID-1", ClmReason.Default)), "clmActivate");
                AssertRefusedByTheBackOffice(Assert.Throws<ClmActivatableNotFoundException>(() => clm.Activate("EID-2", "AID-2", ClmReason.Rehost)), "clmActivate");
                AssertRefusedByTheBackOffice(Assert.Throws<ClmActivatableNotFoundException>(() => clm.Upgrade("EID-1", "AID-1")), "clmUpgrade");
                // This one is not checked for the back-office text. With no fulfillment held
                // locally, only ClmFulfillmentNotFoundException is required.
                Assert.Throws<ClmFulfillmentNotFoundException>(() => clm.ReturnActivated("PRODUCT", "EID-1", "FID-1", ClmReason.Default));
            }
        }

        [Fact]
        public void L5_BorrowingIsRefusedByTheLicensingEngine()
        {
            using (ClmFactory factory = new ClmFactory())
            {
                IClmLocal clm = Start(factory, NewConf());
                // Both borrow paths are refused below the back office. Borrow gives an
                // activation-id error, and BorrowFeatures names a feature the engine does not
                // know.
                Assert.Throws<ClmActivationIdNotFoundException>(() => clm.Borrow("EID-1", "AID-1", null, null));
                IClmHandle feature = clm.CreateFeature("featA", "1.0");
                Assert.Throws<ClmNoSuchFeatureExistsException>(() => clm.BorrowFeatures(new[] { feature }, "27001@127.0.0.1", DateTime.Now.AddDays(3)));
                // This line is reached only when the assertion above passes, so the handle is
                // freed only then.
                clm.FreeFeature(feature);
                Assert.Throws<ClmFulfillmentNotFoundException>(() => clm.ReturnBorrowed("PRODUCT", "EID-1", "FID-1", null));
            }
        }

        [Fact]
        public void L6_OfflineActivationFile()
        {
            using (ClmFactory factory = new ClmFactory())
            {
                IClmLocal clm = Start(factory, NewConf());
                string file = Path.Combine(folder, "offline.xml");
                // Before PrepareOfflineActivation the file does not exist yet, and its state reads
                // Unknown.
                Assert.Equal(ClmLicenseTransferFileState.Unknown, clm.QueryOfflineActivationState(file));
                clm.PrepareOfflineActivation("EID-1", file);
                Assert.Equal(ClmLicenseTransferFileState.Prepared, clm.QueryOfflineActivationState(file));
                Assert.Throws<ClmActivationIdNotFoundException>(() => clm.CreateOfflineActivationRequest("EID-1", ClmReason.Default, file));
                // A failed CreateOfflineActivationRequest must leave the file in the Prepared
                // state, so a retry can start from the same step.
                Assert.Equal(ClmLicenseTransferFileState.Prepared, clm.QueryOfflineActivationState(file));
            }
        }

        [Fact]
        public void L7_AsrIsRefusedByTheLicensingEngine()
        {
            using (ClmFactory factory = new ClmFactory())
            {
                IClmLocal clm = Start(factory, NewConf());
                string asr = Path.Combine(folder, "product.asr");
                // The text "ASR" only gives the file content. ActivateASR must then fail while
                // processing it, not with the file-not-found HRESULT that
                // ArgumentsAreCheckedByLibclm expects for a missing path.
                File.WriteAllText(asr, "ASR");
                Assert.Throws<ClmCannotProcessResponseLocalException>(() => clm.ActivateASR(asr));
                Assert.Throws<ClmFulfillmentNotFoundException>(() => clm.ResetASR(asr));
            }
        }

        [Fact]
        public void L8_EntitlementsOfTheTrustedStorageAndOfTheBackOffice()
        {
            using (ClmFactory factory = new ClmFactory())
            {
                IClmLocal clm = Start(factory, NewConf());
                // Local queries of the trusted storage give empty results with no filters and with
                // every filter set. The two calls below go to the back office instead and are
                // refused there.
                Assert.Empty(clm.QueryEntitlements(null, null, null, null, null, false));
                Assert.Empty(clm.QueryEntitlements("PRODUCT", "EID-1", null, null, new[] { ClmFulfillmentKind.PublisherActivation }, true));
                AssertRefusedByTheBackOffice(Assert.Throws<ClmActivatableNotFoundException>(() => clm.QueryActivatables("EID-1", "AID-1")), "clmQueryActivatables");
                AssertRefusedByTheBackOffice(Assert.Throws<ClmActivatableNotFoundException>(() => clm.QueryEntitlement("EID-1")), "clmQueryEntitlement");
            }
        }

        [Fact]
        public void L9_VerifyActivationsAndItsHeartbeat()
        {
            using (ClmFactory factory = new ClmFactory())
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                IClmLocal clm = Start(factory, NewConf());
                Activatables activatables = null;
                Entitlements destroyed = null;
                AssertRefusedByTheBackOffice(Assert.Throws<ClmActivatableNotFoundException>(() => clm.VerifyActivations("PRODUCT", "EID-1", ref activatables, ref destroyed)), "clmVerifyActivations");
                // A refused verification leaves nothing recorded. PopVerifyActivations must still
                // set both ref arguments to empty, non-null collections, because Assert.Empty
                // fails on null.
                Assert.Null(clm.RecentVerifyActivations());
                clm.PopVerifyActivations(ref activatables, ref destroyed);
                Assert.Empty(activatables);
                Assert.Empty(destroyed);

                EventHandler<SignalEventArgs> handler = (sender, e) =>
                {
                    if (e.SignalKind == ClmSignalKind.VerifyActivationsDone)
                        done.Set();
                };
                // The handler is attached before UpdateConf turns on the heartbeat, so a
                // VerifyActivationsDone signal from its first run is not missed.
                clm.Signal += handler;
                try
                {
                    Conf conf = NewConf();
                    conf.HeartbeatVerifyActivations = new ConfHeartbeat { InitialDelay = 1, Period = 1, Product = "PRODUCT", EntitlementId = "EID-1", VerifyActivated = true };
                    clm.UpdateConf(conf, true);
                    // The 10-second wait is the test's limit on getting the first heartbeat run.
                    // After that run, the refused verification still leaves
                    // RecentVerifyActivations null.
                    Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
                    Assert.Null(clm.RecentVerifyActivations());
                }
                finally
                {
                    clm.Signal -= handler;
                    // Puts back a Conf with no HeartbeatVerifyActivations before the factory is
                    // disposed.
                    clm.UpdateConf(NewConf(), true);
                }
            }
        }

        // libclm's own checks come before the engine and the back office are asked.
        [Fact]
        public void ArgumentsAreCheckedByLibclm()
        {
            using (ClmFactory factory = new ClmFactory())
            {
                IClmLocal clm = Start(factory, NewConf());
                // 0x80070057 is the HRESULT E_INVALIDARG. The cast needs unchecked because the
                // value is above int.MaxValue. Each call below passes one empty or null required
                // argument.
                int invalid = unchecked((int)0x80070057);
                Assert.Equal(invalid, HResult(() => clm.Activate("", "AID-1", ClmReason.Default)));
                Assert.Equal(invalid, HResult(() => clm.QueryActivatables(null, "AID-1")));
                Assert.Equal(invalid, HResult(() => clm.Borrow("EID-1", "", null, null)));
                Assert.Equal(invalid, HResult(() => clm.ReturnActivated("PRODUCT", "EID-1", null, ClmReason.Default)));
                Assert.Equal(invalid, HResult(() => clm.PrepareOfflineActivation("", Path.Combine(folder, "x.xml"))));
                // 0x80070002 is the file-not-found HRESULT. Here the ASR path does not exist.
                Assert.Equal(unchecked((int)0x80070002), HResult(() => clm.ActivateASR(Path.Combine(folder, "missing.asr"))));

                Conf conf = NewConf();
                // This credential has no colon, so it has no user:password form. The back-office
                // query must be rejected as an invalid argument.
                conf.ServiceCredential = "no-password";
                clm.UpdateConf(conf, true);
                Assert.Equal(invalid, HResult(() => clm.QueryEntitlement("EID-1")));
            }
        }

        // The offline file's states: each step needs the state the one before leaves.
        [Fact]
        public void OfflineFileStatesAreChecked()
        {
            using (ClmFactory factory = new ClmFactory())
            {
                IClmLocal clm = Start(factory, NewConf());
                string file = Path.Combine(folder, "offline.xml");
                clm.PrepareOfflineActivation("EID-1", file);
                // The file was prepared for EID-1, so a request for EID-2 finds no prepared
                // request.
                Assert.Throws<ClmPreparedRequestNotfoundException>(() => clm.CreateOfflineActivationRequest("EID-2", ClmReason.Default, file));
                Assert.Throws<ClmNoActiveFufillmentException>(() => clm.CreateOfflineReturnActivatedRequest("EID-1", ClmReason.Default, file));
                // No request has been created yet, so no response can be queried, processed or
                // read from the file.
                Assert.Throws<ClmPreparedRequestNotfoundException>(() => clm.QueryOfflineActivationResponse(file));
                Assert.Throws<ClmResponseUnavailableException>(() => clm.ProcessOfflineActivationResponse(file));
                Assert.Throws<ClmResponseUnavailableException>(() => clm.ReadOfflineActivatables("EID-1", file));
                Assert.Throws<ClmResponseUnavailableException>(() => clm.ReadOfflineEntitlement("EID-1", file));

                // a request made on the machine without a connection goes to the back office, which refuses it
                File.WriteAllText(file, File.ReadAllText(file).Replace("State=\"Prepared\"", "State=\"RequestCreated\""));
                // The Replace above only works if the file holds the exact text State="Prepared".
                // Once the state reads RequestCreated, the query goes to the back office. After
                // the refusal the file's state must read ResponseCreating, and processing it must
                // still fail.
                AssertRefusedByTheBackOffice(Assert.Throws<ClmActivatableNotFoundException>(() => clm.QueryOfflineActivationResponse(file)), "clmQueryOfflineActivationResponse");
                Assert.Equal(ClmLicenseTransferFileState.ResponseCreating, clm.QueryOfflineActivationState(file));
                Assert.Throws<ClmResponseUnavailableException>(() => clm.ProcessOfflineActivationResponse(file));

                File.WriteAllText(file, File.ReadAllText(file).Replace("State=\"ResponseCreating\"", "State=\"ResponseProcessed\""));
                // With the state set to ResponseProcessed, querying and processing are refused as
                // already done. Creating a new request fails because the file is no longer in the
                // Prepared state.
                Assert.Throws<ClmOfflineResponseAlreadyProcessedException>(() => clm.QueryOfflineActivationResponse(file));
                Assert.Throws<ClmOfflineResponseAlreadyProcessedException>(() => clm.ProcessOfflineActivationResponse(file));
                Assert.Throws<ClmOfflineFileNotPreparedException>(() => clm.CreateOfflineActivationRequest("EID-1", ClmReason.Default, file));

                File.WriteAllText(file, "no offline file");
                // Text that cannot be read as an offline file fails even the state query.
                Assert.Throws<ClmReadOfflineFileException>(() => clm.QueryOfflineActivationState(file));
            }
        }

        // The back office is reached through Conf.Proxy (here a listener on loopback that never answers; the back
        // office's name is never resolved) with the service credential, and a request that gets no answer within
        // Conf.RequestTimeout is ClmTimeOutException.
        [Fact]
        public void BackOfficeRequestsUseProxyCredentialAndTimeout()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint for
            // Conf.Proxy.
            TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
            proxy.Start();
            string received = null;
            // One Read of up to 8192 bytes keeps whatever first arrives. The assertions only need
            // the request line and the Authorization header. Holding the connection open for 3000
            // ms without an answer, longer than the 1000 ms RequestTimeout, makes the call time
            // out.
            Thread reader = new Thread(() =>
            {
                using (TcpClient client = proxy.AcceptTcpClient())
                {
                    byte[] buffer = new byte[8192];
                    int n = client.GetStream().Read(buffer, 0, buffer.Length);
                    received = Encoding.ASCII.GetString(buffer, 0, n);
                    Thread.Sleep(3000);
                }
            });
            reader.Start();
            try
            {
                using (ClmFactory factory = new ClmFactory())
                {
                    Conf conf = NewConf();
                    conf.UrlFNOServices = "http://fno.example.test/flexnet/services";
                    // Conf.Proxy takes the host and port separated by a semicolon.
                    conf.Proxy = "127.0.0.1;" + ((IPEndPoint)proxy.LocalEndpoint).Port;
                    conf.RequestTimeout = 1000;
                    IClmLocal clm = Start(factory, conf);
                    Assert.Throws<ClmTimeOutException>(() => clm.QueryActivatables("EID-1", null));
                    // Join makes sure the reader thread has stored received before it is checked.
                    reader.Join();
                    // A request sent through an HTTP proxy carries the absolute URI in its request
                    // line. This shows that the request went through the proxy and that the
                    // service name was appended to UrlFNOServices.
                    Assert.StartsWith("POST http://fno.example.test/flexnet/services/EntitlementOrderService ", received);
                    Assert.Contains("Authorization: Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("user:secret")), received);
                }
            }
            finally
            {
                // Runs even if an assertion fails, so the listener's port is released.
                proxy.Stop();
            }
        }
    }
}

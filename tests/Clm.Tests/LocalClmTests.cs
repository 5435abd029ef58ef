/*
 * Exercises the local CLM end to end. Each test builds a ClmFactory in a using block, starts it
 * with Start from a fresh NewConf, drives the IClmLocal it gets back, and lets the factory's
 * Dispose end it. Errors are checked by exception type and by the HRESULT the ClmException
 * carries, through the HResult helper where libclm raises a plain ClmException. Several tests
 * change the conf, the job conf or Signal subscriptions, then put NewConf's values back, so a
 * later test still sees a timeout of 5000 and job version 1.0.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.IO;
using System.Threading;
using Bririvo.Licensing.Clm;
using Bririvo.Utility;
using Xunit;

namespace Clm.Tests
{
    // Jobs L1, L2, L3, L9 (part), L12 (part), L16: the local CLM through ClmFactory, over libclm and the
    // licensing engine's stand-in, which grants nothing. ClmFactory keeps one local CLM per process, so every
    // test that initializes it belongs to this collection; so do the tests that pick free ports, start clmrd or set
    // the brand's environment variable, which must not race with the others.
    [CollectionDefinition("LocalClm", DisableParallelization = true)]
    public class LocalClmCollection
    {
        // A loopback port that nothing listens on now.
        internal static int FreePort()
        {
            // Binding to port 0 lets the operating system pick an unused port. Reading it back and
            // stopping the listener releases the port so the caller can bind it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    [Collection("LocalClm")]
    public class LocalClmTests : IDisposable
    {
        /// <summary>
        /// This is static, so every test of this class logs into the same folder. The Guid keeps it
        /// apart from the folders of other test runs.
        /// </summary>
        private static readonly string LogFolder = Path.Combine(Path.GetTempPath(), "clm-tests-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // xUnit builds a new instance for each test, so this runs after every test. The Exists
            // check covers a folder that was never created.
            if (Directory.Exists(LogFolder))
                Directory.Delete(LogFolder, true);
        }

        /// <summary>
        /// Returns a new object on each call, so a test that edits its copy never changes the
        /// baseline. Other tests compare against its 5000 timeout, "PRODUCT" and job version "1.0".
        /// </summary>
        private static Conf NewConf()
        {
            return new Conf
            {
                AppProduct = "PRODUCT",
                AppVersion = "1.0",
                UrlFNOServices = "http://127.0.0.1:18081/flexnet/services",
                RequestTimeout = 5000,
                LoggingPath = LogFolder,
                DefaultJob = new ConfJob { DefaultFeatureVersion = "1.0" },
            };
        }

        /// <summary>
        /// The cast holds because InitializeLocal was the initializer. The local-only members used
        /// below, such as the job conf and features, need IClmLocal.
        /// </summary>
        private static IClmLocal Start(ClmFactory factory, Conf conf)
        {
            factory.InitializeLocal(conf, true);
            return (IClmLocal)factory.Clm;
        }

        /// <summary>
        /// Record.Exception returns the thrown exception or null. Assert.IsType fails on null and
        /// on any subclass, so this helper only suits errors raised as exactly ClmException.
        /// </summary>
        private static int HResult(Action action)
        {
            return Assert.IsType<ClmException>(Record.Exception(action)).GetHResult();
        }

        [Fact]
        public void L1_ConfigurationIsQueriedAndUpdated()
        {
            using (ClmFactory factory = new ClmFactory())
            {
                IClmLocal clm = Start(factory, NewConf());
                Assert.Equal(5000, clm.QueryConf().RequestTimeout);
                Assert.Equal("PRODUCT", clm.QueryConf().AppProduct);

                // Starting from a new baseline and changing one field shows that UpdateConf takes
                // the whole Conf, and QueryConf then reports 7000.
                Conf changed = NewConf();
                changed.RequestTimeout = 7000;
                clm.UpdateConf(changed, true);
                Assert.Equal(7000, clm.QueryConf().RequestTimeout);

                clm.UpdateJobConf(new ConfJob { DefaultFeatureVersion = "2.0", LocalLicenseServerHosts = "27001@127.0.0.1" });
                Assert.Equal("2.0", clm.QueryJobConf().DefaultFeatureVersion);
                Assert.Equal("27001@127.0.0.1", clm.QueryJobConf().LocalLicenseServerHosts);
                // Restores both the job conf and the conf, so later tests in the collection see
                // the baseline values.
                clm.UpdateJobConf(NewConf().DefaultJob);
                clm.UpdateConf(NewConf(), true);

                factory.Uninitialize();
                // After Uninitialize the factory holds no CLM, so reading Clm throws instead of
                // returning a stale object.
                Assert.Throws<InvalidOperationException>(() => factory.Clm);
            }
        }

        [Fact]
        public void L2_CheckoutIsRefusedByTheLicensingEngine()
        {
            using (ClmFactory factory = new ClmFactory())
            {
                IClmLocal clm = Start(factory, NewConf());
                IClmHandle featA = clm.CreateFeature("featA", "1.0");
                IClmHandle featB = clm.CreateFeature("featB", "2.0");
                // Two features get two distinct raw handles.
                Assert.NotEqual(featA.RawValue, featB.RawValue);

                // The licensing engine grants nothing here, so a peek for one unit is false.
                Assert.False(clm.PeekCheckout(featA, 1));
                IClmHandle pending = null;
                IClmHandle signature = null;
                // The refusal arrives as the derived ClmNoSuchFeatureExistsException. It carries
                // the engine's HRESULT, the libclm method name and its description text.
                ClmException e = Assert.Throws<ClmNoSuchFeatureExistsException>(() => clm.Checkout(null, featA, 1, "id", ClmCheckoutDup.Default, ref pending));
                Assert.Equal(unchecked((int)0x9000fffb), e.GetHResult());
                Assert.Equal("clmCheckout", e.MethodeName);
                Assert.Equal("No such feature exists.", e.Description);
                // The overload that also returns a signature handle is refused the same way.
                Assert.Throws<ClmNoSuchFeatureExistsException>(() => clm.Checkout(null, featB, 1, "id", ClmCheckoutDup.User, ref pending, ref signature));
                // Default is the job's duplication, which the engine refuses when it is Default too
                clm.UpdateJobConf(new ConfJob { DefaultFeatureVersion = "1.0", DefaultCheckOutDuplication = ClmCheckoutDup.Default });
                // With the job's duplication also Default there is nothing to fall back to. This
                // yields a different HRESULT raised as a plain ClmException, which the HResult
                // helper requires.
                Assert.Equal(unchecked((int)0x9000ffd6), HResult(() => clm.Checkout(null, featA, 1, "id", ClmCheckoutDup.Default, ref pending)));

                // Starting at -1 shows that IsFeaturePending writes the quantity even when it
                // returns false: it becomes 0.
                int quantity = -1;
                Assert.False(clm.IsFeaturePending(featA, ref quantity));
                Assert.Equal(0, quantity);
                clm.VerifyPendingFeatures(null, null);
                clm.FreeFeature(featA);
                clm.FreeFeature(featB);
                // FreeFeature zeroes the RawValue of the handle it was given.
                Assert.Equal(0, featA.RawValue);
            }
        }

        [Fact]
        public void L3_FeatureInfosOfTheEmptyTrustedStorage()
        {
            using (ClmFactory factory = new ClmFactory())
            {
                IClmLocal clm = Start(factory, NewConf());
                // A null version is accepted by CreateFeature.
                IClmHandle feature = clm.CreateFeature("featA", null);
                // Both values of the boolean argument are tried across the four queries. Each one
                // returns an empty collection because the trusted storage holds no licences.
                Assert.Empty(clm.QueryFeatureInfos(true));
                Assert.Empty(clm.QueryFeatureInfosWithoutUsers(false));
                Assert.Empty(clm.QueryFeatureInfo(feature, false));
                Assert.Empty(clm.QueryFeatureInfoWithoutUsers(feature, true));
                clm.FreeFeature(feature);
            }
        }

        [Fact]
        public void L9_HeartbeatAndGracePeriodSignal()
        {
            using (ClmFactory factory = new ClmFactory())
            using (ManualResetEventSlim signalled = new ManualResetEventSlim())
            {
                Conf conf = NewConf();
                // A grace period of 3600 seconds gives the remaining-seconds check below a known
                // full value.
                conf.GracefulHandling = new ConfGracefulHandling { GracePeriodTimeInSeconds = 3600, GracePeriodResetTimeInSeconds = 60 };
                IClmLocal clm = Start(factory, conf);
                EventHandler<SignalEventArgs> handler = (sender, e) =>
                {
                    if (e.SignalKind == ClmSignalKind.VerifyGracePeriod)
                        signalled.Set();
                };
                clm.Signal += handler;
                try
                {
                    // The signal is already set right after the call returns, so the
                    // VerifyGracePeriod signal is raised before TriggerGracePeriodCheck returns.
                    Assert.Equal(0, clm.TriggerGracePeriodCheck());
                    Assert.True(signalled.IsSet);
                    // No grace time has been used, so the full 3600 seconds remain.
                    Assert.Equal(3600.0, clm.QueryGracePeriodRemainingSeconds());
                    clm.VerifySupportFeature();

                    signalled.Reset();
                    conf = NewConf();
                    // A heartbeat with delay and period of 1 makes the CLM raise the signal on its
                    // own. The wait below allows up to 10 seconds for it.
                    conf.HeartbeatVerifyGracePeriod = new ConfHeartbeat { InitialDelay = 1, Period = 1 };
                    clm.UpdateConf(conf, true);
                    Assert.True(signalled.Wait(TimeSpan.FromSeconds(10)));
                }
                finally
                {
                    clm.Signal -= handler;
                    // The baseline conf sets no heartbeat, so this stops the periodic signals
                    // before the next test.
                    clm.UpdateConf(NewConf(), true);
                }
            }
        }

        [Fact]
        public void L12_EnvironmentVersionsAndLicenceServer()
        {
            using (ClmFactory factory = new ClmFactory())
            {
                IClmLocal clm = Start(factory, NewConf());
                Assert.False(clm.IsServerTrustedStorage());
                // Only checked not to throw; the result depends on the machine running the tests.
                clm.IsVirtualMachine();
                ClmFnpVersion client, server;
                ClmFnpVersion[] versions = clm.GetLicensingComponentsVersion(out client, out server);
                // The returned array holds the client and server versions in that order, the same
                // objects as the out arguments.
                Assert.Equal(new[] { client, server }, versions);
                Assert.Equal(1, client.Major);
                Assert.False(string.IsNullOrEmpty(server.PlatformName));
                // No licence server is installed, so asking whether its service runs throws
                // ClmLicenseServerNotFoundException.
                Assert.Throws<ClmLicenseServerNotFoundException>(() => clm.ExecLicenseServer(ClmLicenseServerCommand.ServiceRunning));
            }
        }

        [Fact]
        public void L16_DiagnosticLogAndPortRange()
        {
            using (ClmFactory factory = new ClmFactory())
            {
                Start(factory, NewConf());
                // The unique marker ensures the Contains below cannot match a line left by an
                // earlier test.
                string marker = "marker-" + Guid.NewGuid().ToString("N");
                Assert.True(LoggerComponent.DiagnosticLog(marker, LoggerComponent.LogType.DiagnosticWarning, "p1", null));
                // The warning is written to clm.log under Conf.LoggingPath as "Warning", the
                // marker, then the parameter.
                Assert.Contains("Warning " + marker + " p1", File.ReadAllText(Path.Combine(LogFolder, "clm.log")));
                Assert.True(ConnectionComponent.MinOfficiallySupportedPort() <= ConnectionComponent.MaxOfficiallySupportedPort());
            }
        }

        // libclm's own checks: handles it does not hold are refused with E_HANDLE, a missing name with E_INVALIDARG.
        [Fact]
        public void HandlesAndArgumentsAreCheckedByLibclm()
        {
            using (ClmFactory factory = new ClmFactory())
            {
                IClmLocal clm = Start(factory, NewConf());
                IClmHandle feature = clm.CreateFeature("featA", "1.0");
                // The raw value is saved before FreeFeature zeroes it.
                long raw = feature.RawValue;
                clm.FreeFeature(feature);
                ((ClmHandle)feature).RawValue = raw;
                // Writing the old raw value back gives a handle that libclm no longer holds.
                // Freeing or peeking it is refused with E_HANDLE rather than acting on a reused
                // slot.
                Assert.Equal(unchecked((int)0x80070006), HResult(() => clm.FreeFeature(feature)));
                Assert.Equal(unchecked((int)0x80070006), HResult(() => clm.PeekCheckout(feature, 1)));

                // This is a live feature that is not checked out. IsNodeLocked and Checkin refuse
                // it with E_HANDLE.
                IClmHandle notPending = clm.CreateFeature("featB", "1.0");
                Assert.Equal(unchecked((int)0x80070006), HResult(() => clm.IsNodeLocked(notPending)));
                Assert.Equal(unchecked((int)0x80070006), HResult(() => clm.Checkin(notPending, true)));
                // An empty feature name is refused with E_INVALIDARG.
                Assert.Equal(unchecked((int)0x80070057), HResult(() => clm.CreateFeature("", "1.0")));
                clm.FreeFeature(notPending);
            }
        }

        // The support feature must be licensed unless its verification is skipped; a refused update keeps the conf.
        [Fact]
        public void SupportFeatureVerificationIsInForce()
        {
            using (ClmFactory factory = new ClmFactory())
            {
                IClmLocal clm = Start(factory, NewConf());
                Conf conf = NewConf();
                conf.AppSupportFeature = "SUPPORT";
                conf.RequestTimeout = 9000;
                // With false, UpdateConf verifies the new support feature first. The engine grants
                // nothing, so the update throws and the old timeout of 5000 stays.
                Assert.Throws<ClmNoSuchFeatureExistsException>(() => clm.UpdateConf(conf, false));
                Assert.Equal(5000, clm.QueryConf().RequestTimeout);

                // With true, the verification is skipped and the 9000 timeout takes effect.
                clm.UpdateConf(conf, true);
                Assert.Equal(9000, clm.QueryConf().RequestTimeout);
                // The skipped check still fails when asked for explicitly.
                Assert.Throws<ClmNoSuchFeatureExistsException>(() => clm.VerifySupportFeature());
                clm.UpdateConf(NewConf(), true);
            }
        }

        // A changed Conf.DefaultJob reinitializes the default job and signals it.
        [Fact]
        public void ChangedDefaultJobReinitializesTheJob()
        {
            using (ClmFactory factory = new ClmFactory())
            {
                IClmLocal clm = Start(factory, NewConf());
                // The counter is bumped with Interlocked in case the signal is raised on another
                // thread.
                int reinitialized = 0;
                EventHandler<SignalEventArgs> handler = (sender, e) =>
                {
                    if (e.SignalKind == ClmSignalKind.DefaultJobReinitialized)
                        Interlocked.Increment(ref reinitialized);
                };
                clm.Signal += handler;
                try
                {
                    Conf conf = NewConf();
                    conf.DefaultJob = new ConfJob { DefaultFeatureVersion = "3.0" };
                    clm.UpdateConf(conf, true);
                    Assert.Equal("3.0", clm.QueryJobConf().DefaultFeatureVersion);
                    // The count is already 1 right after UpdateConf returns, so the signal fires
                    // during the update.
                    Assert.Equal(1, reinitialized);
                    // Pushing an identical DefaultJob again does not reinitialize the job, so the
                    // count stays at 1.
                    clm.UpdateConf(conf, true);
                    Assert.Equal(1, reinitialized);
                }
                finally
                {
                    clm.Signal -= handler;
                    clm.UpdateConf(NewConf(), true);
                }
            }
        }
    }
}

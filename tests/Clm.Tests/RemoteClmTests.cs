/*
 * Hosts clmrd's Service in the test process. The constructor starts a SapServer, initializes a
 * local ClmFactory for the daemon, hands it to clmrd.Service.Initialize, and registers the Service
 * type as a SOAP receiver on a free loopback port. The receiver's host and port go into
 * confRemote. Tests then open remote CLMs with InitializeRemote or InitializePooledRemote, pushing
 * the conf field, and check results against clmrd.Service.Clm. Dispose shuts the Service down and
 * removes the SAP data.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Bririvo.Licensing.Clm;
using Microsoft.Web.Services3.Addressing;
using Microsoft.Web.Services3.Messaging;
using Xunit;

namespace Clm.Tests
{
    // Jobs L15 (remote CLM through ClmFactory) and D3 (clmrd's client sessions), against clmrd's Service
    // hosted in this process on a free loopback port over the local CLM, as clmrd's start hosts it.
    [Collection("LocalClm")]
    public class RemoteClmTests : IDisposable
    {
        /// <summary>
        /// The client conf is told apart from the daemon's own conf by its 6100 timeout.
        /// </summary>
        private readonly Conf conf = ConfTests.NewConf();
        private readonly ConfRemote confRemote;
        private readonly string sapData = Path.GetTempFileName();


        // The daemon starts with its own conf; the clients push theirs (conf: told apart by its timeout, and
        // pointing at the SAP stand-in).
        public RemoteClmTests()
        {
            File.WriteAllLines(sapData, new[] { "USER\tsapuser\tsecret", "MAKT\t100\tP1\tE\tMeasuring arm" });
            int sapPort = LocalClmCollection.FreePort();
            SapServer.Start(sapPort, sapData);
            // ConfTests' conf and the daemon's conf lack this 6100 timeout, so seeing 6100 shows
            // the client's conf reached the daemon.
            conf.RequestTimeout = 6100;
            conf.UrlSAPServices = "http://127.0.0.1:" + sapPort + "/sap/bc/soap/rfc";
            conf.ServiceCredential = "sapuser:secret";
            conf.Proxy = null;

            ClmFactory local = new ClmFactory();
            // The daemon's local CLM starts with ConfTests' plain conf, without the SAP settings.
            local.InitializeLocal(ConfTests.NewConf(), true);
            clmrd.Service.Initialize(local);
            int port = LocalClmCollection.FreePort();
            SoapReceivers.Add(new EndpointReference(new Uri("soap.tcp://127.0.0.1:" + port + "/clmrd/services")), typeof(clmrd.Service));
            // confRemote carries the same host and port that the receiver above listens on.
            confRemote = new ConfRemote { UrlServiceHostName = "127.0.0.1", UrlServicePort = port };
        }

        public void Dispose()
        {
            clmrd.Service.Shutdown();
            SapServer.Stop();
            File.Delete(sapData);
        }

        private static Exception CheckoutError(IClm clm, IClmHandle feature)
        {
            IClmHandle pending = null;
            // Record.Exception returns the thrown exception, or null if the checkout succeeded.
            return Record.Exception(() => clm.Checkout(null, feature, 1, null, ClmCheckoutDup.None, ref pending));
        }

        [Fact]
        public void RemoteClmServesTheLocalClmThroughClmrd()
        {
            using (ClmFactory factory = new ClmFactory())
            {
                // InitializeRemote connects to the daemon and pushes conf.
                factory.InitializeRemote(confRemote, conf, true);
                IClm clm = factory.Clm;
                ManualResetEventSlim signalled = new ManualResetEventSlim();
                clm.Signal += (sender, e) =>
                {
                    if (e.SignalKind == ClmSignalKind.VerifyGracePeriod)
                        signalled.Set();
                };

                Conf queried = clm.QueryConf();
                Assert.Equal(6100, queried.RequestTimeout);
                // The licence server hosts come from ConfTests' default job, carried through the
                // pushed conf.
                Assert.Equal("27000@127.0.0.1", queried.DefaultJob.LocalLicenseServerHosts);
                // The client's view of the conf and the daemon's local CLM report the same conf.
                Assert.True(queried == clmrd.Service.Clm.QueryConf());
                IClmHandle featA = clm.CreateFeature("featA", "1.0");
                IClmHandle featB = clm.CreateFeature("featB", "2.0");
                Assert.NotEqual(0L, featA.RawValue);
                Assert.NotEqual(featA.RawValue, featB.RawValue);

                // Running the same checkout on the daemon's local CLM and through the remote CLM
                // shows errors cross the connection with their exception type and HRESULT kept.
                Exception local = CheckoutError(clmrd.Service.Clm, clmrd.Service.Clm.CreateFeature("featA", "1.0"));
                Exception remote = CheckoutError(clm, featA);
                Assert.IsAssignableFrom<ClmException>(local);
                Assert.IsType(local.GetType(), remote);
                Assert.Equal(local.HResult, remote.HResult);

                // The description comes from the SapServer through the daemon, because the pushed
                // conf points there.
                Assert.Equal("Measuring arm", clm.QueryProductDescriptions("E", new[] { "P1" })["P1"]);

                // the grace-period heartbeat of the daemon's local CLM reaches the client's Signal event
                Conf beating = (Conf)conf.Clone();
                beating.HeartbeatVerifyGracePeriod = new ConfHeartbeat { InitialDelay = 1, Period = 1 };
                clm.UpdateConf(beating, true);
                Assert.True(signalled.Wait(TimeSpan.FromSeconds(15)));
                // Pushing the plain conf again stops the heartbeat on the daemon's CLM.
                clm.UpdateConf(conf, true);

                ((IClmRemote)clm).Close();
                // After Close, calls on the remote CLM throw InvalidOperationException.
                Assert.Throws<InvalidOperationException>(() => clm.QueryConf());
                factory.Uninitialize();
            }
            using (ClmFactory pooled = new ClmFactory())
            {
                // The pooled remote CLM pushes the same conf, which the 6100 timeout confirms.
                pooled.InitializePooledRemote(confRemote, conf);
                Assert.Equal(6100, pooled.Clm.QueryConf().RequestTimeout);
                Assert.NotEqual(0L, pooled.Clm.CreateFeature("featA", "1.0").RawValue);
                ((IClmRemote)pooled.Clm).Close();
                pooled.Uninitialize();
            }
        }

        [Fact]
        public void EachClientHasItsOwnSessionGuardedByItsTokensUntilItIdles()
        {
            using (ClmFactory first = new ClmFactory())
            using (ClmFactory second = new ClmFactory())
            {
                first.InitializeRemote(confRemote, conf, true);
                second.InitializeRemote(confRemote, conf, true);
                ClmRemote a = (ClmRemote)first.Clm;
                ClmRemote b = (ClmRemote)second.Clm;
                // Each factory opens its own session on the daemon with its own client id.
                Assert.NotEqual(a.ClientID.Id, b.ClientID.Id);

                // a caller with a's id but not a's token sequence is refused; a itself goes on
                ClientIdentifier own = a.ClientID;
                // The new identifier copies only the Id, so the rest of a's tokens are missing.
                a.ClientID = new ClientIdentifier { Id = own.Id };
                Assert.Throws<ClmRemoteSecurityException>(() => a.QueryConf());
                // Restoring the full identifier works, so the refused call did not end a's
                // session.
                a.ClientID = own;
                Assert.Equal(6100, a.QueryConf().RequestTimeout);

                // a stops calling (its polls go out under a stranger's id): within its maximum inactive time
                // the session stays, after it the session is gone; b's session is untouched
                a.SetMaxInactiveTime(TimeSpan.FromSeconds(2));
                // A fresh identifier makes a's background polls arrive under a stranger's id, so
                // they do not count as a's activity.
                a.ClientID = new ClientIdentifier();
                Thread.Sleep(1000);
                a.ClientID = own;
                Assert.Equal(6100, a.QueryConf().RequestTimeout);
                a.ClientID = new ClientIdentifier();
                Thread.Sleep(3000);
                a.ClientID = own;
                Assert.Throws<ClmRemoteSecurityException>(() => a.QueryConf());
                // Only a's session expired; b keeps answering.
                Assert.Equal(6100, b.QueryConf().RequestTimeout);

                first.Uninitialize();
                second.Uninitialize();
            }
        }
    }
}

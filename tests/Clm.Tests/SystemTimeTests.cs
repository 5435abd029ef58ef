/*
 * Checks the local CLM's system-time verification against an SntpServer started for each test on a
 * 127.0.0.x address, with a clock offset in seconds. Each test starts the server, runs its checks
 * inside WithLocalClm, and stops the server in finally, so a failing assert still frees port 123.
 * WithLocalClm initializes and uninitializes a fresh factory around the action.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Bririvo.Licensing.Clm;
using Stubs.Sntp;
using Xunit;

namespace Clm.Tests
{
    // Job L10: the system-time check through NtpClient against the SNTP stand-in (port 123 on a free loopback address).
    [Collection("LocalClm")]
    public class SystemTimeTests
    {
        // Starts the stand-in with the given clock offset on the first loopback address whose port 123 is free.
        private static string StartTimeServer(double offsetSeconds)
        {
            for (int i = 1; ; i++)
            {
                string address = "127.0.0." + i;
                try
                {
                    SntpServer.Start(offsetSeconds, IPAddress.Parse(address));
                    return address;
                }
                catch (SocketException) when (i < 50)
                {
                }
            }
        }

        /// <summary>
        /// The finally block uninitializes the factory even when the action's assert throws, before
        /// the using block disposes it.
        /// </summary>
        private static void WithLocalClm(Conf conf, Action<IClm> action)
        {
            using (ClmFactory factory = new ClmFactory())
            {
                factory.InitializeLocal(conf, true);
                try
                {
                    action(factory.Clm);
                }
                finally
                {
                    factory.Uninitialize();
                }
            }
        }

        [Fact]
        public void VerifySystemTimeAgreesWithTheTimeServer()
        {
            string server = StartTimeServer(0);
            try
            {
                WithLocalClm(ConfTests.NewConf(), clm => Assert.True(clm.VerifySystemTime(server, 60)));
            }
            finally
            {
                SntpServer.Stop();
            }
        }

        [Fact]
        public void HeartbeatSignalsSystemTimeVerified()
        {
            string server = StartTimeServer(0);
            try
            {
                Conf conf = ConfTests.NewConf();
                // The heartbeat starts at once, repeats with period 1, and allows 60 seconds of
                // difference, so a SystemTimeVerified signal is expected within the 5000 ms wait.
                conf.SystemTimeSynchronization = new ConfSystemTimeSynchronization { InitialDelay = 0, Period = 1, MaxDifference = 60, TimeServer = server };
                using (ManualResetEvent verified = new ManualResetEvent(false))
                {
                    WithLocalClm(conf, clm =>
                    {
                        clm.Signal += (sender, e) => { if (e.SignalKind == ClmSignalKind.SystemTimeVerified) verified.Set(); };
                        Assert.True(verified.WaitOne(5000));
                    });
                }
            }
            finally
            {
                SntpServer.Stop();
            }
        }

        [Fact]
        public void ClockOffsetCountsAgainstMaxDifference()
        {
            string server = StartTimeServer(3600);
            try
            {
                WithLocalClm(ConfTests.NewConf(), clm =>
                {
                    // A server 3600 seconds ahead exceeds a limit of 60 but falls within a limit
                    // of 7200.
                    Assert.False(clm.VerifySystemTime(server, 60));
                    Assert.True(clm.VerifySystemTime(server, 7200));
                });
            }
            finally
            {
                SntpServer.Stop();
            }
        }

        [Fact]
        public void NoTimeServerFailsWithinTheTimeout()
        {
            // Starting and stopping the server yields an address where nothing answers on port
            // 123.
            string server = StartTimeServer(0);
            SntpServer.Stop();
            WithLocalClm(ConfTests.NewConf(), clm =>
            {
                DateTime start = DateTime.UtcNow;
                // The failure must arrive as a ClmException with a negative HRESULT and "refused"
                // in its description.
                ClmException e = Assert.ThrowsAny<ClmException>(() => clm.VerifySystemTime(server, 60));
                Assert.True(e.GetHResult() < 0);
                Assert.Contains("refused", e.Description);
                // The failure must also come within 3 seconds rather than after a long wait.
                Assert.True(DateTime.UtcNow - start < TimeSpan.FromSeconds(3));
            });
        }
    }
}

using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Bririvo.Licensing.Clm;
using Microsoft.Win32;
using Xunit;

namespace Clm.Tests
{
    // Job L13: the internet connection check, against the FlexNet Operations stand-in on loopback and
    // the proxy settings of the current user's registry (Mono's).
    [Collection("LocalClm")]
    public class InternetConnectionTests : IDisposable
    {
        private const string InternetSettings = "Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings";

        private readonly int port = LocalClmCollection.FreePort();

        private readonly ClmFactory factory = new ClmFactory();

        private readonly IClm clm;

        public InternetConnectionTests()
        {
            FnoServer.FnoServer.Start(port);
            Conf conf = NewConf(port, null);
            factory.InitializeLocal(conf, true);
            clm = factory.Clm;
        }

        public void Dispose()
        {
            factory.Dispose();
            FnoServer.FnoServer.Stop();
            Registry.CurrentUser.DeleteSubKeyTree(InternetSettings, false);
        }


        private static Conf NewConf(int port, string proxy)
        {
            return new Conf
            {
                AppProduct = "PRODUCT",
                AppVersion = "1.0",
                UrlFNOServices = "http://127.0.0.1:" + port + "/flexnet/services",
                RequestTimeout = 5000,
                Proxy = proxy,
                DefaultJob = new ConfJob { DefaultFeatureVersion = "1.0" },
            };
        }

        private static void SetProxySettings(int enable, string server)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(InternetSettings))
            {
                key.SetValue("ProxyEnable", enable, RegistryValueKind.DWord);
                key.SetValue("ProxyServer", server);
            }
        }

        [Fact]
        public void BackOfficeIsReachable()
        {
            clm.VerifyInternetConnection(ClmVerifyInternetConnectionOptions.ResolveHostName | ClmVerifyInternetConnectionOptions.OpenRemotePort | ClmVerifyInternetConnectionOptions.HttpRequest, NewConf(port, null));
        }

        [Fact]
        public void UnreachableBackOfficeIsReported()
        {
            int closed = LocalClmCollection.FreePort();
            Assert.ThrowsAny<ClmException>(() => clm.VerifyInternetConnection(ClmVerifyInternetConnectionOptions.HttpRequest, NewConf(closed, null)));
            Assert.ThrowsAny<ClmException>(() => clm.VerifyInternetConnection(ClmVerifyInternetConnectionOptions.OpenRemotePort, NewConf(closed, null)));
        }

        [Fact]
        public void HttpErrorStatusIsReportedAsItsCode()
        {
            int other = LocalClmCollection.FreePort();
            string data = System.IO.Path.GetTempFileName();
            SapServer.Start(other, data);
            try
            {
                ClmHttpStatusException e = Assert.Throws<ClmHttpStatusException>(() => clm.VerifyInternetConnection(ClmVerifyInternetConnectionOptions.HttpRequest, NewConf(other, null)));
                Assert.Equal(HttpStatusCode.Unauthorized, e.Status);
            }
            finally
            {
                SapServer.Stop();
                System.IO.File.Delete(data);
            }
        }

        [Fact]
        public void PingToTheHostTheCodeNamesFails()
        {
            Assert.ThrowsAny<ClmException>(() => clm.VerifyInternetConnection(ClmVerifyInternetConnectionOptions.Ping, NewConf(port, null)));
        }

        [Fact]
        public void ProxySettingsAreComparedWithTheSystemOnes()
        {
            ClmVerifyInternetConnectionOptions check = ClmVerifyInternetConnectionOptions.CheckProxySetting;
            SetProxySettings(1, "127.0.0.1:3128");
            Assert.Throws<ClmProxyRequiresAuthenticationException>(() => clm.VerifyInternetConnection(check, NewConf(port, "127.0.0.1;3128")));
            clm.VerifyInternetConnection(check, NewConf(port, "127.0.0.1;3128;user;password"));
            Assert.Throws<ClmProxySettingsMismatchException>(() => clm.VerifyInternetConnection(check, NewConf(port, "127.0.0.2;8080")));
            Assert.Throws<ClmMissingProxySettingsException>(() => clm.VerifyInternetConnection(check, NewConf(port, null)));
            Assert.Throws<ClmInvalidProxySettingsException>(() => clm.VerifyInternetConnection(check, NewConf(port, "127.0.0.1")));
            SetProxySettings(0, "127.0.0.1:3128");
            Assert.Throws<ClmObsoleteProxySettingsException>(() => clm.VerifyInternetConnection(check, NewConf(port, "127.0.0.1;3128")));
            clm.VerifyInternetConnection(check, NewConf(port, null));
        }

        // The HTTP check waits for the answer as long as the caller's timeout allows, past a minute too
        // (both copies of the check; a wait cut at 60 s read no response and the late answer crashed a pool thread).
        [Fact]
        public void AnswerSlowerThanAMinuteWithinTheTimeoutIsRead()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Uri uri = new Uri("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/flexnet/services?wsdl");
            Task<HttpStatusCode> probe = Task.Run(() => HttpStatusProbe.GetStatusCode(uri, (WebProxy)null, 70000));
            Task<HttpStatusCode> checker = Task.Run(() => HttpStatusChecker.GetStatusCode(uri, null, 70000));
            for (int i = 0; i < 2; i++)
            {
                TcpClient client = listener.AcceptTcpClient();
                client.GetStream().Read(new byte[4096], 0, 4096);
                Task.Delay(61000).ContinueWith(t =>
                {
                    byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\n\r\n");
                    client.GetStream().Write(answer, 0, answer.Length);
                    client.Close();
                });
            }
            Assert.Equal(HttpStatusCode.OK, probe.Result);
            Assert.Equal(HttpStatusCode.OK, checker.Result);
            listener.Stop();
        }
    }
}

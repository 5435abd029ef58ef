using System;
using System.Net;
using System.Net.Sockets;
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
    }
}

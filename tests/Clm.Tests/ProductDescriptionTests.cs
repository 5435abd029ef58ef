/*
 * Tests product descriptions and entitlement-id checks of the local CLM against a SapServer
 * started for each test from a tab-separated data file. The constructor writes that file, starts
 * the server on a free loopback port, and points ConfTests' conf at it with credential
 * sapuser:secret and a registry key unique to the test. It then initializes the factory. Dispose
 * undoes these steps: factory, server, registry key, file.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Bririvo.Licensing.Clm;
using Microsoft.Win32;
using Xunit;

namespace Clm.Tests
{
    // Jobs L8 (VerifyEntitlementId) and L11 (product descriptions) through SAP: the SAP stand-in runs on a
    // loopback port with two products in two languages and one registered entitlement id.
    [Collection("LocalClm")]
    public class ProductDescriptionTests : IDisposable
    {
        private const string Registered = "EID-0001-REG";

        private readonly string dataFile = Path.GetTempFileName();
        /// <summary>
        /// A new key for each test keeps descriptions cached by one test from answering another's
        /// queries.
        /// </summary>
        private readonly string keyName = @"Software\ClmTests\ProductDescriptions\" + Guid.NewGuid().ToString("N");
        private readonly Conf conf;
        private readonly ClmFactory factory = new ClmFactory();

        public ProductDescriptionTests()
        {
            // USER gives the accepted credential and ENTITLEMENT the one registered id. The MAKT
            // rows give descriptions by the number in the second column, product and language. P1
            // has a second German text under 200, and the tests expect the one under 100.
            File.WriteAllLines(dataFile, new[]
            {
                "USER\tsapuser\tsecret",
                "ENTITLEMENT\t" + Registered,
                "MAKT\t100\tP1\tE\tMeasuring arm",
                "MAKT\t100\tP1\tD\tMessarm",
                "MAKT\t200\tP1\tD\tMessarm (Mandant 200)",
                "MAKT\t100\tP2\tE\tLaser tracker",
                "MAKT\t100\tP2\tD\tLasertracker für Großteile",
            });
            int port = LocalClmCollection.FreePort();
            SapServer.Start(port, dataFile);
            // The conf field keeps this baseline, so a test can clone it and change one field.
            conf = ConfTests.NewConf();
            conf.UrlSAPServices = "http://127.0.0.1:" + port + "/sap/bc/soap/rfc";
            conf.ServiceCredential = "sapuser:secret";
            conf.Proxy = null;
            conf.RegKeyProductDescriptions = keyName;
            factory.InitializeLocal(conf, true);
        }

        public void Dispose()
        {
            factory.Dispose();
            SapServer.Stop();
            // Passing false means no exception if the key was never created.
            Registry.CurrentUser.DeleteSubKeyTree(keyName, false);
            File.Delete(dataFile);
        }

        [Fact]
        public void ProductDescriptionsComeFromSapInTheAskedLanguage()
        {
            StringDictionary english = factory.Clm.QueryProductDescriptions("E", new[] { "P1", "P2" });
            Assert.Equal(2, english.Count);
            Assert.Equal("Measuring arm", english["P1"]);
            Assert.Equal("Laser tracker", english["P2"]);
            // The German text of P2 is returned with its non-ASCII characters intact.
            Assert.Equal("Lasertracker für Großteile", factory.Clm.QueryProductDescription("D", "P2"));
        }

        [Fact]
        public void UnknownProductIsLeftOut()
        {
            // P9 has no row in the data, so it is left out of the dictionary instead of raising an
            // error, and the single query for it returns null.
            StringDictionary english = factory.Clm.QueryProductDescriptions("E", new[] { "P1", "P9" });
            Assert.Equal("Measuring arm", Assert.Single(english).Value);
            Assert.Null(factory.Clm.QueryProductDescription("D", "P9"));
        }

        [Fact]
        public void DescriptionsOnceReadAreKeptInTheRegistry()
        {
            // Reading a description stores it under the key's subkey for the language, here D with
            // value P1.
            factory.Clm.QueryProductDescriptions("D", new[] { "P1" });
            Assert.Equal("Messarm", Registry.CurrentUser.OpenSubKey(keyName + @"\D").GetValue("P1"));
            SapServer.Stop();
            // Once the server is stopped, the cached P1 is still served from the registry. P2 was
            // never read, so it needs the server and fails with a ClmException.
            Assert.Equal("Messarm", factory.Clm.QueryProductDescription("D", "P1"));
            Assert.ThrowsAny<ClmException>(() => factory.Clm.QueryProductDescription("D", "P2"));
        }

        [Fact]
        public void CustomerPortalIsTheBackOfficePortal()
        {
            // The expected portal URL follows from ConfTests' conf, not from the SapServer.
            Assert.Equal("http://127.0.0.1:18081/flexnet/operations", factory.Clm.QueryCustomerPortal());
        }

        [Fact]
        public void RegisteredEntitlementIdIsVerified()
        {
            Assert.True(factory.Clm.VerifyEntitlementId(Registered));
        }

        [Fact]
        public void OtherEntitlementIdsAreRefused()
        {
            Assert.Throws<ClmEntitlementIdNotRegistered>(() => factory.Clm.VerifyEntitlementId("EID-0002-NEW"));
            // An unregistered id and a blank id are told apart: the blank one is refused as
            // invalid before any registration check.
            Assert.Throws<ClmInvalidEntitlementId>(() => factory.Clm.VerifyEntitlementId(" "));
        }

        [Fact]
        public void ServiceCredentialMustBeUserColonPassword()
        {
            // The conf field is cloned so it stays at the baseline.
            Conf wrong = (Conf)conf.Clone();
            wrong.ServiceCredential = "sapuser";
            // The credential without a colon is accepted by UpdateConf. It is refused with
            // E_INVALIDARG only when a query needs it.
            factory.Clm.UpdateConf(wrong, true);
            ClmException refused = Assert.ThrowsAny<ClmException>(() => factory.Clm.QueryProductDescription("E", "P1"));
            Assert.Equal(unchecked((int)0x80070057), refused.GetHResult());
        }
    }
}

/*
 * Tests Conf and ConfRemote as value objects: Clone must give an equal but separate copy, == and
 * CompareTo must follow the field values, credential encryption must round trip, and XmlSerializer
 * must keep the values. NewConf builds one filled Conf with loopback addresses, a user:password
 * credential and a four-part proxy string separated by semicolons.
 */
using System.IO;
using System.Xml.Serialization;
using Bririvo.Licensing.Clm;
using Xunit;

namespace Clm.Tests
{
    // Job L14: configuration objects.
    public class ConfTests
    {
        internal static Conf NewConf()
        {
            return new Conf
            {
                AppProduct = "PRODUCT",
                AppVersion = "1.0",
                UrlFNOServices = "http://127.0.0.1:18081/flexnet/services",
                UrlSAPServices = "http://127.0.0.1:18082/sap/bc/soap/rfc",
                ServiceCredential = "user:secret",
                RequestTimeout = 5000,
                Proxy = "127.0.0.1;3128;puser;ppass",
                DefaultJob = new ConfJob { DefaultFeatureVersion = "1.0", LocalLicenseServerHosts = "27000@127.0.0.1" },
            };
        }

        [Fact]
        public void CloneIsEqualAndIndependent()
        {
            Conf conf = NewConf();
            Conf clone = (Conf)conf.Clone();
            // == and CompareTo must compare values, because the clone is a different object yet
            // must be equal.
            Assert.True(clone == conf);
            Assert.Equal(0, conf.CompareTo(clone));
            // Changing only the clone must break equality and leave the original at 5000, so the
            // two objects share no state.
            clone.RequestTimeout = 6000;
            Assert.True(clone != conf);
            Assert.NotEqual(0, conf.CompareTo(clone));
            Assert.Equal(5000, conf.RequestTimeout);
        }

        [Fact]
        public void ServiceAndProxyCredentialsRoundTripEncrypted()
        {
            Conf conf = NewConf();
            conf.EncryptServiceCredential();
            conf.EncryptProxyCredential();
            Assert.False(string.IsNullOrEmpty(conf.ServiceCredentialEncrypted));
            Assert.DoesNotContain("secret", conf.ServiceCredentialEncrypted);
            Assert.DoesNotContain("ppass", conf.ProxyEncrypted);
            // Only the fourth proxy field, the password, is encrypted; host, port and user stay
            // readable.
            Assert.StartsWith("127.0.0.1;3128;puser;", conf.ProxyEncrypted);

            // The new Conf holds only the encrypted strings, so decryption cannot fall back on
            // plain values left on the original object.
            Conf read = new Conf { ServiceCredentialEncrypted = conf.ServiceCredentialEncrypted, ProxyEncrypted = conf.ProxyEncrypted };
            read.DecryptServiceCredential();
            read.DecryptProxyCredential();
            Assert.Equal("user:secret", read.ServiceCredential);
            Assert.Equal("127.0.0.1;3128;puser;ppass", read.Proxy);
        }

        [Fact]
        public void XmlSerializationKeepsTheValues()
        {
            Conf conf = NewConf();
            XmlSerializer serializer = new XmlSerializer(typeof(Conf));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, conf);
            Conf read = (Conf)serializer.Deserialize(new StringReader(writer.ToString()));
            // The deserialized copy must be equal under ==, across the fields that equality
            // covers.
            Assert.True(read == conf);
        }

        [Fact]
        public void ConfRemoteCloneAndEquality()
        {
            ConfRemote remote = new ConfRemote();
            remote.UrlServiceHostName = "127.0.0.1";
            ConfRemote clone = (ConfRemote)remote.Clone();
            Assert.True(clone == remote);
            Assert.Equal(remote.UrlService, clone.UrlService);
            clone.UrlServiceHostName = "127.0.0.2";
            // Changing the clone's host name must break equality, so that field takes part in ==.
            Assert.False(clone == remote);
        }
    }
}

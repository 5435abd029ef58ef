// Stand-in for Microsoft WSE 3.0 (Microsoft.Web.Services3), which no registry serves.
// The security settings the client adjusts through ConfigurationElement's indexer (each setting is a
// child element with an int "value"). The stand-in transport applies no message security, so nothing
// in it reads these values; they are kept so the client's adjustments take effect on a real object.
namespace Microsoft.Web.Services3.Configuration
{
    /// <summary>Process-wide settings of the stand-in.</summary>
    public static class WebServicesConfiguration
    {
        private static readonly Microsoft.Web.Services3.Security.Configuration.SecurityConfiguration security =
            new Microsoft.Web.Services3.Security.Configuration.SecurityConfiguration();

        public static Microsoft.Web.Services3.Security.Configuration.SecurityConfiguration SecurityConfiguration
        {
            get { return security; }
        }
    }
}

namespace Microsoft.Web.Services3.Security.Configuration
{
    using global::System.Configuration;

    /// <summary>Holds the child elements "timeToleranceInSeconds" and "defaultTtlInSeconds".</summary>
    public class SecurityConfiguration : ConfigurationElement
    {
        private static readonly ConfigurationPropertyCollection properties = new ConfigurationPropertyCollection
        {
            new ConfigurationProperty("timeToleranceInSeconds", typeof(SecondsElement), null),
            new ConfigurationProperty("defaultTtlInSeconds", typeof(SecondsElement), null),
        };

        protected override ConfigurationPropertyCollection Properties
        {
            get { return properties; }
        }

        /// <summary>One setting in seconds, kept in its int attribute "value" (stand-in default: 300).</summary>
        public sealed class SecondsElement : ConfigurationElement
        {
            private static readonly ConfigurationPropertyCollection valueProperty = new ConfigurationPropertyCollection
            {
                new ConfigurationProperty("value", typeof(int), 300),
            };

            protected override ConfigurationPropertyCollection Properties
            {
                get { return valueProperty; }
            }
        }
    }
}

// Namespaces the project names only in using directives; one public marker type makes each exist.
namespace Microsoft.Web.Services3.Design
{
    /// <summary>Marker: the stand-in has no members in this namespace.</summary>
    public static class NamespaceMarker { }
}

namespace Microsoft.Web.Services3.Security.X509
{
    /// <summary>Marker: the stand-in has no members in this namespace.</summary>
    public static class NamespaceMarker { }
}

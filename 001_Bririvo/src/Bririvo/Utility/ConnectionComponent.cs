/*
 * Returns the roaming port bounds from Bririvo.Licensing.Common unchanged, as the lowest and
 * highest officially supported ports.
 */
namespace Bririvo.Utility
{
    public class ConnectionComponent
    {
        public static int MinOfficiallySupportedPort()
        {
            return Bririvo.Licensing.Common.LicRoamingMinPort;
        }

        public static int MaxOfficiallySupportedPort()
        {
            return Bririvo.Licensing.Common.LicRoamingMaxPort;
        }
    }
}

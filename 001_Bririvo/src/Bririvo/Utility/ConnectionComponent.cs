namespace Bririvo.Utility
{
    public class ConnectionComponent
    {
        public static int MinOfficiallySupportedPort()
        {
            int port;
            port = Bririvo.Licensing.Common.LicRoamingMinPort;
            return port;
        }

        public static int MaxOfficiallySupportedPort()
        {
            int port;
            port = Bririvo.Licensing.Common.LicRoamingMaxPort;
            return port;
        }
    }
}

using System;
using System.IO;

using System.Drawing;
using System.Reflection;

namespace CLM.CustomizationManager
{
    /// <summary>
    /// This class provides customer specific settings and image retrieval.
    /// </summary>
    public class
    ResourceCustomizationManager
    {
        //=====================================================================
        #region Customization detection

        private ClmCustomerDetect customerDetection;

        /// <summary>
        ///   This methode determines whether the customer is the default brand
        /// </summary>
        public bool IsAlrinor()
        {
            return customerDetection.IsAlrinor();
        }

        /// <summary>
        ///   This methode determines whether the customer is the second brand
        /// </summary>
        public bool IsHexagon()
        {
            return customerDetection.IsHexagon();
        }

        /// <summary>
        ///   This methode determines whether the customer is the third brand
        /// </summary>
        public bool IsZalnoLix()
        {
            return customerDetection.IsZalnoLix();
        }

        #endregion Customization detection
        //=====================================================================

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceCustomizationManager"/> class.
        /// </summary>
        public
        ResourceCustomizationManager()
        {
            customerDetection = new ClmCustomerDetect();
        }

        /// <summary>
        ///   Returns the bar color
        /// </summary>
        public Color
        GetBarColor()
        {
            return IsZalnoLix() ?
                Color.FromArgb(0xF4, 0x7D, 0x35)
                : IsHexagon() ? Color.FromArgb(0x00, 0x96, 0xB9) : Color.Red;
        }

        /// <summary>
        ///   Returns the company about description
        /// </summary>
        public String
        GetCompanyAboutDescription()
        {
            return String.Format(
            "Copyright © {0} {1}",
            DateTime.Now.Year,
            GetCompanyName());
        }

        /// <summary>
        ///   Returns the company name
        /// </summary>
        public String
        GetCompanyName()
        {
            return customerDetection.GetCompanyName();
        }

        /// <summary>
        ///   Returns the company homepage
        /// </summary>
        public String
        GetCompanyHomePage() => IsZalnoLix() ?
                "http://www.gamma-survey.example/"
                : IsHexagon() ? "http://www.beta-metrology.example" :
                "http://www.alpha-instruments.example";

        /// <summary>
        ///   Returns the mail to activation service
        /// </summary>
        public String
        GetMailToActivationService() => IsZalnoLix() ? ""
                : IsHexagon() ? "licenseactivation@beta-metrology.example"
                : "activatesoftware@alpha-instruments.example";

        /// <summary>
        ///   Returns the company folder
        /// </summary>
        public String
        GetCompanyFolder()
        {
            return customerDetection.GetCompanyFolder();
        }

        /// <summary>
        ///   Returns the default time server
        /// </summary>
        public String
        GetDefaultTimeServer()
        {
            return IsZalnoLix() ? "europe.pool.ntp.org"
                   : IsHexagon() ? "us.pool.ntp.org"
                   : "europe.pool.ntp.org";
        }

        /// <summary>
        ///   Returns the default url for fno admin website service
        /// </summary>
        public String
        GetAdminDefaultUrlFNOServices()
        {
            return IsHexagon() ?
                "https://licensing.beta-metrology.example/flexnet/services"
                : "https://clm.alpha-instruments.example/flexnet/services";
        }

        /// <summary>
        ///   Returns the default url for fno explorer website service
        /// </summary>
        public String
        GetExplorerDefaultUrlFNOServices()
        {
            return IsHexagon() ?
                "https://licensing.beta-metrology.example/flexnet/services"
                : "https://clm.alpha-instruments.example/flexnet/services";
        }

        /// <summary>
        ///   Returns the default url for sap admin website service
        /// </summary>
        public String
        GetAdminDefaultUrlSAPServices()
        {
            return "https://clm.alpha-instruments.example/zfnoclm";
        }

        /// <summary>
        ///   Returns the default url for sap explorer website service
        /// </summary>
        public String
        GetExplorerDefaultUrlSAPServices()
        {
            return "https://clm.alpha-instruments.example/zfnoclm";
        }

        /// <summary>
        ///   Returns the background image
        /// </summary>
        public Image
        GetBackgroundImage(bool isServer, bool isAdmin)
        {
            string filename = "SplashCLM";
            filename += isAdmin ? "Admin" : "Explorer";
            filename += isServer ? "Floating" : "Nodelocked";
            filename += IsZalnoLix() ? "ZalnoLix" : IsHexagon() ? "Hexagon" : "Alrinor";
            filename += ".bmp";
            return GetResourceImage(filename);
        }

        /// <summary>
        ///   Returns the logo image
        /// </summary>
        public Image
        GetLogoImage()
        {
            return GetResourceImage("Hexagon_logo_web.png");
        }

        /// <summary>
        /// Gets the image of the embedded resource of the given file name.
        /// </summary>
        /// <param name="resFileName">Name of the resource file.</param>
        internal Image GetResourceImage(String resFileName)
        {
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(
                "ResourceCustomizationManager.Resources." + resFileName);
            return Image.FromStream(stream);
        }
    }
}

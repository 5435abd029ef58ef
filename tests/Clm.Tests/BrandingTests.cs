/*
 * Checks that ResourceCustomizationManager takes its brand from the process's CLM_CUSTOMER_MODE
 * environment variable, through the brand flags, company name and folder, bar colour, service
 * addresses, about text, images and the options directory. Every test goes through WithBrand,
 * which sets the variable, builds a fresh manager and then restores the previous value. Because
 * the variable is shared by the whole process, the class joins the LocalClm collection, and xUnit
 * does not run tests of one collection in parallel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using CLM.CustomizationManager;
using Xunit;

namespace Clm.Tests
{
    // Job B1: branding through ResourceCustomizationManager, with the brand set by the machine's CLM_CUSTOMER_MODE.
    [Collection("LocalClm")]
    public class BrandingTests
    {
        /// <summary>
        /// The manager is built only after the variable is set, so whatever it reads sees the new
        /// value. The finally block restores the old value even when an assertion throws, so one
        /// test's brand never reaches the next; restoring a null value removes the variable again.
        /// </summary>
        private static void WithBrand(string setting, Action<ResourceCustomizationManager> check)
        {
            string before = Environment.GetEnvironmentVariable("CLM_CUSTOMER_MODE");
            Environment.SetEnvironmentVariable("CLM_CUSTOMER_MODE", setting);
            try
            {
                check(new ResourceCustomizationManager());
            }
            finally
            {
                Environment.SetEnvironmentVariable("CLM_CUSTOMER_MODE", before);
            }
        }

        /// <summary>
        /// Both the unset variable and the unknown value "9" fall back to the first brand. With "1"
        /// the company name and folder differ, and the long CLM_CUSTOMER_MODE_ form is also
        /// accepted as a setting.
        /// </summary>
        [Theory]
        [InlineData(null, "Alrinor", "Alrinor")]
        [InlineData("9", "Alrinor", "Alrinor")]
        [InlineData("1", "Hexagon Metrology", "Hexagon")]
        [InlineData("CLM_CUSTOMER_MODE_ZALNOLIX", "ZalnoLix", "ZalnoLix")]
        public void SettingSelectsTheBrandItsCompanyNameAndFolder(string setting, string name, string folder)
        {
            WithBrand(setting, m =>
            {
                // Exactly one flag must be true, the one matching the row's folder; for the "1"
                // row the expected array is {false, true, false}.
                Assert.Equal(new[] { folder == "Alrinor", folder == "Hexagon", folder == "ZalnoLix" },
                             new[] { m.IsAlrinor(), m.IsHexagon(), m.IsZalnoLix() });
                Assert.Equal(name, m.GetCompanyName());
                Assert.Equal(folder, m.GetCompanyFolder());
            });
        }

        [Fact]
        public void EachBrandGivesItsOwnServiceValues()
        {
            WithBrand("0", m =>
            {
                // Colors are compared through ToArgb because Color equality also compares names,
                // so Color.Red and an equal FromArgb value would not be equal.
                Assert.Equal(Color.Red.ToArgb(), m.GetBarColor().ToArgb());
                Assert.Equal("http://www.alpha-instruments.example", m.GetCompanyHomePage());
                Assert.Equal("activatesoftware@alpha-instruments.example", m.GetMailToActivationService());
                Assert.Equal("europe.pool.ntp.org", m.GetDefaultTimeServer());
                Assert.Equal("https://clm.alpha-instruments.example/flexnet/services", m.GetAdminDefaultUrlFNOServices());
                Assert.Equal("https://clm.alpha-instruments.example/zfnoclm", m.GetExplorerDefaultUrlSAPServices());
            });
            WithBrand("1", m =>
            {
                Assert.Equal(Color.FromArgb(0x00, 0x96, 0xB9).ToArgb(), m.GetBarColor().ToArgb());
                Assert.Equal("http://www.beta-metrology.example", m.GetCompanyHomePage());
                Assert.Equal("licenseactivation@beta-metrology.example", m.GetMailToActivationService());
                Assert.Equal("us.pool.ntp.org", m.GetDefaultTimeServer());
                Assert.Equal("https://licensing.beta-metrology.example/flexnet/services", m.GetExplorerDefaultUrlFNOServices());
                Assert.Equal("https://clm.alpha-instruments.example/zfnoclm", m.GetAdminDefaultUrlSAPServices());
            });
            WithBrand("2", m =>
            {
                Assert.Equal(Color.FromArgb(0xF4, 0x7D, 0x35).ToArgb(), m.GetBarColor().ToArgb());
                Assert.Equal("http://www.gamma-survey.example/", m.GetCompanyHomePage());
                // Brand "2" is expected to have an empty activation mail address, not null.
                Assert.Equal("", m.GetMailToActivationService());
                Assert.Equal("europe.pool.ntp.org", m.GetDefaultTimeServer());
                Assert.Equal("https://clm.alpha-instruments.example/flexnet/services", m.GetAdminDefaultUrlFNOServices());
            });
        }

        [Fact]
        public void AboutDescriptionCarriesTheYearAndCompanyName()
        {
            // The expected text is built with the current year, so the description must carry the
            // year of the run rather than a fixed one.
            WithBrand("1", m => Assert.Equal("Copyright © " + DateTime.Now.Year + " Hexagon Metrology", m.GetCompanyAboutDescription()));
        }

        [Theory]
        [InlineData("0")]
        [InlineData("1")]
        [InlineData("2")]
        public void EveryBrandsBackgroundAndTheLogoLoad(string setting)
        {
            WithBrand(setting, m =>
            {
                // All four server and admin combinations are loaded, and each image is disposed by
                // its using block.
                foreach (bool isServer in new[] { true, false })
                    foreach (bool isAdmin in new[] { true, false })
                        using (Image image = m.GetBackgroundImage(isServer, isAdmin))
                            Assert.Equal(new Size(32, 20), image.Size);
                using (Image logo = m.GetLogoImage())
                    Assert.Equal(new Size(24, 24), logo.Size);
            });
        }

        [Fact]
        public void OptionsLiveInTheBrandsCompanyFolder()
        {
            // DirectoryName is a non-public static property, so it is read through reflection; the
            // test expects its value to follow the variable that WithBrand sets.
            PropertyInfo directoryName = typeof(clmrd.Options).GetProperty("DirectoryName", BindingFlags.NonPublic | BindingFlags.Static);
            WithBrand("2", m => Assert.Equal(
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ZalnoLix", "CLM"),
                directoryName.GetValue(null)));
        }
    }
}

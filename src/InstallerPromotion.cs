/*
 * Hooks into the installer framework so that uninstalling shows a promotion box before the
 * standard uninstall work runs, while installing just defers to the base installer.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Reflection;
using System.Configuration.Install;

namespace Calrizo.Common
{
    /// <summary>
    /// With this attribute set to true, installer tools that scan the assembly create and run this
    /// class.
    /// </summary>
    [RunInstallerAttribute(true)]
    public class InstallerPromotion : Installer
    {
        public InstallerPromotion()
        {
        }
		public override void Install(IDictionary stateSaver)
		{
			base.Install(stateSaver);
			
		}
        public override void Uninstall(IDictionary savedState)
        {
            // Any exception from building or showing the box is swallowed, so the box cannot stop
            // the uninstall.
            try
            {
                // GetManifestResourceStream returns null when no embedded resource has that name,
                // and that null is passed on as is.
                PromotionBox.Show("Thank You",
                    "We hope you found the Console Color System " +
                    "Development Kit to be useful.  You can also enhance your " +
                    "console programs with the Unicode Icons Library, available " +
                    "by clicking one of the buttons to the right.  Please take a " +
                    "moment to tell a friend about Calrizo Software, or to tell " +
                    "us what you think.  Visit http://CalrizoSoftware.example any time " +
                    "for a current list of products and updates!",
                    Assembly.GetExecutingAssembly().GetManifestResourceStream("ConsoleColorPromotions.CCS Logo.png"), true,
                    "Download the Complete\nUnicode Icons Development Kit", "http://CalrizoSoftware.example/downloads/unicodeicons",
                    "Download Collectioneer Cartography", "http://calrizosoftware.example/downloads/cartography",
                    "your_friends@email.address.here?subject=Calrizo Software&body=Greetings!  I've just tried a product from Calrizo Software and I thought you might like to see it yourself.%0D%0A%0D%0APlease visit http://CalrizoSoftware.example and take a look!",
                    "info@calrizosoftware.example?subject=Feedback on Console Color System&body=Software:  Console Color System Development Kit%0D%0A%0D%0AVersion:  3.1%0D%0A%0D%0A%0D%0AComments:  ");
            }
            catch
            { }
            finally {
                // Sitting in finally, the base uninstall runs after the box whether or not showing
                // it threw.
                base.Uninstall(savedState);
            }
        }
    }
}

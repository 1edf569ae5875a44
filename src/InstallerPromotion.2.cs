/*
 * Adds a step to uninstallation that shows a promotional dialog and then lets the normal uninstall
 * run. Install only passes its state dictionary to the base class. Uninstall first calls
 * PromotionBox.Show. Any error from that call is discarded, and base.Uninstall runs afterwards in
 * every case.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.ComponentModel;
using System.Reflection;


namespace Calrizo.Common
{ 
    /// <summary>
    /// RunInstaller(true) lets installer tools that read System.Configuration.Install attributes
    /// find and run this class.
    /// </summary>
    [RunInstaller(true)]
    public class InstallerPromotion : Installer
    {	//-----------------------------------
        //-----------------------------------	
        public InstallerPromotion() : base()
        {
        }							// InstallerPromotion()
        //-----------------------------------
        //-----------------------------------	
        // Overrides
        //-----------------------------------
        //-----------------------------------	
        public override void Install(IDictionary stateSaver)
        { base.Install(stateSaver);
        }							// Install()
        //-----------------------------------
        //-----------------------------------	
        public override void Uninstall(IDictionary savedState)
        { 
            // The finally block makes base.Uninstall run even when showing the dialog throws, and
            // the empty catch keeps that exception from reaching the caller. A UI or resource
            // failure therefore never stops the uninstall.
            try
            {   
                // PromotionBox.Show gets a title, a message, a manifest resource stream, a flag,
                // two pairs of button caption and link, and two mail-style strings. In those
                // strings %0D%0A is a percent-encoded line break, and the split "%0D%0" + "A"
                // still joins into one. If the resource name does not match,
                // GetManifestResourceStream returns null and null is passed on.
                PromotionBox.Show(
                    
                    "Thank You",
                    
"We hope you found the Console Color System Development Kit to be useful.  You " +
"can also enhance your console programs with the Unicode Icons Library, available " + 
"by clicking one of the buttons to the right.  Please take a moment to tell a " +
"friend about Calrizo Software, or to tell us what you think.  Visit http://" +
"www.consoletools.example any time for a current list of products and updates!",
                    
                    Assembly.GetExecutingAssembly()
                        .GetManifestResourceStream(
                            "ConsoleColorPromotions.CCS Logo.png"),
                        
                    true,
                    
                    "Download the Complete\nUnicode Icons Development Kit",
                    
"http://dl.winsite.com/bin/downl?20500000037463",
                    
                    "Download the FREE\nJotPage Text Editor",

"http://dl.winsite.com/bin/downl?21500000036674",
                    
                    "your_friends@email.address.here" +
"?subject=Calrizo Software&body=Greetings!  I've just tried a product from " +
"Calrizo Software and I thought you might like to see it yourself.%0D%0A" +
"%0D%0APlease visit http://www.consoletools.example and take a look!",
                    
                    "feedback@consoletools.example" +
"?subject=Feedback on Console Color System" +
"&body=Software:  Console Color System Development Kit%0D%0A" +
"%0D%0"+
"AVersion:  3.1%0D%0A" +
"%0D%0A" +
"%0D%0A" +
"Comments:  ");

            }
            catch
            { /* ignore */ }
            finally
            { base.Uninstall(savedState); }
        }							// Uninstall()
        //-----------------------------------
    }								// class InstallerPromotion
}								// namespace Calrizo.Common

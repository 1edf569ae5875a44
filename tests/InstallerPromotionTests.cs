using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Calrizo.Common;
using Xunit;

namespace ConsoleColorPromotions.Tests
{
    /// <summary>
    /// Runs the jobs as an installer tool does, reading and clicking the box from a timer that
    /// ticks inside its modal loop.
    /// </summary>
    public class InstallerPromotionTests
    {
        private string caption, message;
        private Image logo;
        private Exception failure;

        /// <summary>
        /// Runs the job; the first tick that finds a box reads it, clicks the named buttons, then OK.
        /// </summary>
        private void Run(Action job, params string[] clicks)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                if (Application.OpenForms.Count == 0)
                {
                    return;
                }
                timer.Stop();
                Form box = Application.OpenForms[0];
                try
                {
                    caption = box.Text;
                    message = box.Controls.OfType<Label>().Single().Text;
                    logo = box.Controls.OfType<PictureBox>().Single().Image;
                    foreach (string text in clicks.Concat(new[] { "OK" }))
                    {
                        box.Controls.OfType<Button>().Single(b => b.Text == text).PerformClick();
                    }
                }
                catch (Exception e)
                {
                    // Thrown out of a tick, it would open an error box that no one closes.
                    failure = e;
                    box.Close();
                }
            };
            timer.Start();
            job();
            timer.Dispose();
            Assert.Null(failure);
        }

        [Fact]
        public void InstallOpensNoBox()
        {
            Run(() => new InstallerPromotion().Install(new Hashtable()));
            Assert.Null(caption);
        }

        [Fact]
        public void UninstallShowsTheBoxAndHandsOnItsTargets()
        {
            // A stand-in xdg-open, first on PATH, records what each button hands on.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string log = Path.Combine(folder, "log");
            File.WriteAllText(Path.Combine(folder, "xdg-open"), "#!/bin/sh\nprintf '%s\\n' \"$1\" >> '" + log + "'\n");
            Process.Start("chmod", "+x " + Path.Combine(folder, "xdg-open")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", folder + ":" + Environment.GetEnvironmentVariable("PATH"));

            Run(() => new InstallerPromotion().Uninstall(new Hashtable()), "Download Collectioneer Cartography", "Send Feedback");

            Assert.Equal("Thank You", caption);
            Assert.Contains("Console Color System", message);
            Assert.NotNull(logo);
            for (int i = 0; i < 100 && (!File.Exists(log) || File.ReadAllLines(log).Length < 2); i++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal(new[]
            {
                "http://calrizosoftware.example/downloads/cartography",
                "mailto:info@calrizosoftware.example?subject=Feedback on Console Color System&body=Software:  Console Color System Development Kit%0D%0A%0D%0AVersion:  3.1%0D%0A%0D%0A%0D%0AComments:  ",
            }, File.ReadAllLines(log).OrderBy(line => line));
        }
    }
}

using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Calrizo.Common
{
    /// <summary>
    /// A thank-you box: the logo on the left, the message in the middle, and on the right buttons
    /// that open two download pages and two e-mails.
    /// </summary>
    public class PromotionBox : Form
    {
        /// <summary>
        /// Shows the box modally, so the caller waits until the user closes it.
        /// </summary>
        public static void Show(string title, string message, Stream logo, bool topMost,
            string buttonText1, string url1, string buttonText2, string url2,
            string tellAFriendMail, string feedbackMail)
        {
            using (PromotionBox box = new PromotionBox())
            {
                box.Text = title;
                // An installer's box would otherwise open behind the installer's window.
                box.TopMost = topMost;
                box.FormBorderStyle = FormBorderStyle.FixedDialog;
                box.MaximizeBox = box.MinimizeBox = false;
                box.StartPosition = FormStartPosition.CenterScreen;
                box.ClientSize = new Size(640, 290);
                // A null logo throws here; the caller swallows it.
                box.Controls.Add(new PictureBox { Image = Image.FromStream(logo),
                    SizeMode = PictureBoxSizeMode.Zoom, Bounds = new Rectangle(10, 10, 128, 128) });
                box.Controls.Add(new Label { Text = message, Bounds = new Rectangle(150, 10, 270, 270) });
                box.AddButton(buttonText1, url1, 10);
                box.AddButton(buttonText2, url2, 60);
                box.AddButton("Tell a Friend", "mailto:" + tellAFriendMail, 110);
                box.AddButton("Send Feedback", "mailto:" + feedbackMail, 160);
                Button ok = box.AddButton("OK", null, 240);
                ok.DialogResult = DialogResult.OK;
                box.AcceptButton = box.CancelButton = ok;
                box.ShowDialog();
            }
        }

        /// <summary>
        /// Adds a button on the right, tall enough for two lines, that opens the target if any.
        /// </summary>
        private Button AddButton(string text, string target, int top)
        {
            Button button = new Button { Text = text, Bounds = new Rectangle(430, top, 200, 40) };
            if (target != null)
            {
                button.Click += delegate { Open(target); };
            }
            Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Hands a URL or mailto: to the desktop.
        /// </summary>
        private static void Open(string target)
        {
            try
            {
                Process.Start(target);
            }
            catch (Win32Exception)
            {
                // Mono on Linux cannot start a URL itself; xdg-open can.
                Process.Start("xdg-open", "\"" + target + "\"");
            }
        }
    }
}

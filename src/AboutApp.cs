/*
 * The About window opened by the ribbon's BtnTentang: the add-in's name and version.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Quran_Elvitro_In_PPT
{
    /// <summary>
    /// A fixed-size dialog with no maximize or minimize box. Its version line is read from the
    /// executing assembly.
    /// </summary>
    public class AboutApp : Form
    {
        public AboutApp()
        {
            Text = "Tentang";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 130);
            Controls.Add(new Label
            {
                Text = "Quran Elvitro in PowerPoint\nVersi " + Assembly.GetExecutingAssembly().GetName().Version,
                Font = new Font("Segoe UI", 11F),
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter
            });
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            // The button is added after the Fill label, and docking lays out controls from the
            // last one back. The button therefore takes its bottom strip first, and the label
            // fills the rest.
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}

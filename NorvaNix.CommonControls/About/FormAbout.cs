using System.Drawing;
using System.Windows.Forms;
using Ac.AppApi.v3_0_2.Models.Packages;

namespace NorvaNix.CommonControls.About
{
    /// <summary>
    /// The About dialog: the package, its version and language, the component and the about text.
    /// </summary>
    public class FormAbout : Form
    {
        public FormAbout(InstalledPackage installedPackage, Package package, string componentId, string aboutText)
        {
            Text = package.DisplayName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(420, 200);

            var labelInfo = new Label
            {
                Name = "labelInfo",
                Dock = DockStyle.Fill,
                Padding = new Padding(12),
                Text = $"{package.DisplayName}\r\nVersion {package.Definition.VersionMajor}.{package.VersionMinor}.{package.VersionBuild} ({installedPackage?.Language})\r\n{componentId}\r\n\r\n{aboutText}"
            };
            var buttonOk = new Button { Name = "buttonOk", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(labelInfo);
            Controls.Add(buttonOk);
            AcceptButton = buttonOk;
        }

        /// <summary>
        /// Shows the dialog and waits until the user closes it.
        /// </summary>
        public static void ShowAboutInfo(InstalledPackage installedPackage, Package package, string componentId, string aboutText)
        {
            using (var form = new FormAbout(installedPackage, package, componentId, aboutText))
            {
                form.ShowDialog();
            }
        }
    }
}

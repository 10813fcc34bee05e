// Stand-in for the DWFx viewer: its window only shows which file it was given.
using System.Windows.Forms;

namespace DwfxViewer
{
    public class DwfxViewerForm : Form
    {
        public DwfxViewerForm(string dwfxPath)
        {
            Name = "DwfxViewerForm";
            Text = "DWFx Viewer";
            FilePath = dwfxPath;
            Controls.Add(new Label { Dock = DockStyle.Fill, Text = dwfxPath, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
        }

        public string FilePath { get; }
    }
}

using System.Drawing;
using System.Windows.Forms;

namespace NorvaNix.Revit.Extentions.Common.Controls
{
    /// <summary>
    /// One line of a colour legend: a swatch of the colour and the text telling what it marks.
    /// </summary>
    public class ColorValue : FlowLayoutPanel
    {
        public ColorValue(Color color, string text, string toolTip)
        {
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Margin = new Padding(0);
            var swatch = new Panel { BackColor = color, BorderStyle = BorderStyle.FixedSingle, Size = new Size(14, 14), Margin = new Padding(3) };
            var label = new Label { Text = text, AutoSize = true, Margin = new Padding(0, 3, 3, 3) };
            Controls.Add(swatch);
            Controls.Add(label);
            if (!string.IsNullOrEmpty(toolTip))
            {
                new ToolTip().SetToolTip(label, toolTip);
            }
        }
    }
}

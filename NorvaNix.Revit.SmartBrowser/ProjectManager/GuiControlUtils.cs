using System;
using System.Linq;
using System.Windows.Forms;

namespace NorvaNix.Revit.SmartBrowser.ProjectManager
{
    public static class GuiControlUtils
    {
        /// <summary>
        /// The index of the first separator; -1 when there is none.
        /// </summary>
        public static int GetFirstMenuSeparatorIndex(ToolStripItemCollection items)
        {
            return items.Cast<ToolStripItem>().ToList().FindIndex(x => x is ToolStripSeparator);
        }

        /// <summary>
        /// The drop-down list is made wide enough for the longest item text.
        /// </summary>
        public static void SetDropDownWidthByLongestText(ref ComboBox comboBox)
        {
            var font = comboBox.Font;
            int longest = comboBox.Items.Cast<object>().Select(x => TextRenderer.MeasureText(x?.ToString(), font).Width).DefaultIfEmpty(0).Max();
            comboBox.DropDownWidth = Math.Max(comboBox.Width, longest + SystemInformation.VerticalScrollBarWidth);
        }
    }
}

using System.Windows.Forms;

namespace NorvaNix.Utilities
{
    public static class ControlUtilities
    {
        /// <summary>
        /// true disables the control with everything in it; false enables it again, and its
        /// controls get back their own state.
        /// </summary>
        public static void DisableControl(this Control control, bool disable)
        {
            control.Enabled = !disable;
        }
    }
}

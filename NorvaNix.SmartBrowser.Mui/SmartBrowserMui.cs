/*
 * Forwards string lookups and control-text setting to Ac.Mui.Localization, giving each lookup an
 * assembly to resolve against.
 */
using Ac.Mui;
using System.Reflection;
using System.Windows.Forms;

namespace NorvaNix.SmartBrowser.Mui
{
    public static class SmartBrowserMui
    {
        /// <summary>
        /// NoInlining keeps this method in its own stack frame, so the assembly found by reflection
        /// stays the one holding this code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public string GetString(string mlCode, string defaultValue = "")
        {
            return Ac.Mui.Localization.GetString(System.Reflection.Assembly.GetExecutingAssembly(), mlCode, defaultValue, null, false, false);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public string GetString(string name, object[] arguments)
        {
            // Uses the calling assembly, unlike the overload above, so the name resolves against
            // whoever called this method.
            return Ac.Mui.Localization.GetString(System.Reflection.Assembly.GetCallingAssembly(), name, arguments, null, null, false, false);

        }
        static public void SetControlsText(System.Windows.Forms.Control container)
        {
            Ac.Mui.Localization.SetControlsText(container);
        }
    }
    public class SmartBrowserMuiHack
    {
        public SmartBrowserMuiHack()
        {
        }
    }
}

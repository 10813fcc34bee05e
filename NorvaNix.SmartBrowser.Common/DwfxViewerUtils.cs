using System.Linq;
using System.Windows.Forms;

namespace NorvaNix.SmartBrowser.Common
{
    public static class DwfxViewerUtils
    {
        /// <summary>
        /// A DWFx viewer window is any open form with this Name.
        /// </summary>
        public const string ViewerFormName = "DwfxViewerForm";

        /// <summary>
        /// Closes every open DWFx viewer window.
        /// </summary>
        public static void DWFViewerFormShutDown()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Name == ViewerFormName).ToList())
            {
                form.Close();
            }
        }
    }
}

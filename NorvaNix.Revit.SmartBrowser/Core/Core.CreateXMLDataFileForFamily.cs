using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using NorvaNix.Revit.SmartBrowser.ParameterUtils;

namespace NorvaNix.Revit.SmartBrowser.Core
{
    // The family catalog: the families of a folder the user picks are added to the active
    // library's catalog.
    public partial class Core
    {
        /// <summary>
        /// Every family file below the folder the user picks goes to ReadParameters, which adds the
        /// families not yet in the catalog. Cancelled when no folder is picked; Failed when the
        /// catalog may not be written.
        /// </summary>
        private Result CreateXMLDataFileForFamily()
        {
            string rootPath;
            using (var dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return Result.Cancelled;
                }
                // Paths are given with backslashes, as ReadParameters splits them on '\'.
                rootPath = dialog.SelectedPath.Replace('/', '\\');
            }
            var files = new HashSet<string>(Directory.GetFiles(rootPath, "*.rfa", SearchOption.AllDirectories).Select(x => x.Replace('/', '\\')));
            ThumbnailCreator.ThumbnailCreator.RevitApplication = uiApp.Application;
            try
            {
                new ReadParameters().CollectDataParameters(files, rootPath.Split('\\').Last(), rootPath, uiApp, false);
            }
            catch (UnauthorizedAccessException ex)
            {
                return Report(ex.Message, Result.Failed);
            }
            return Result.Succeeded;
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using NorvaNix.Revit.SmartBrowser.Wpf;
using NorvaNix.Revit.SmartBrowser.XMLDataClases;
using NorvaNix.SmartBrowser.Models.BrowserSettings;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;
using NorvaNix.SmartBrowser.Mui;

namespace NorvaNix.Revit.SmartBrowser.Core
{
    // The family browsers. The browser window is WPF: only Browse names it, so under Mono the
    // actions check their input and fail only where the window is made.
    public partial class Core
    {
        private Result InternalSmartBrowser()
        {
            var library = CommonFunctions.CommonFunctions.GetBrowserLibrariesConfiguration()?.ActiveLibrary();
            var families = library == null ? null : FamiliesUtils.OpenFamiliesLibraryFromPath(library.StorageLocation, true);
            if (families == null)
            {
                return Report(SmartBrowserMui.GetString("messageNoActiveLibrary", "No family library is active, or its catalog cannot be read."), Result.Cancelled);
            }
            return Browse(library.StorageName, families.Family);
        }

        private Result ProjectFamilyBrowser()
        {
            var document = ActiveDocument(false);
            if (document == null)
            {
                return Result.Cancelled;
            }
            var families = new FilteredElementCollector(document).OfClass(typeof(Family)).Cast<Family>().Select(f => new oFamily
            {
                FamilyName = f.Name,
                Category = f.FamilyCategory?.Name,
                Types = f.GetFamilySymbolIds().Select(document.GetElement).Select(s => new oType
                {
                    Name = s.Name,
                    Parameters = s.Parameters.Cast<Parameter>().Select(p => new ParameterData(p.Definition.Name, p.AsValueString(), false, p.StorageType == StorageType.String)).ToList()
                }).ToList()
            }).ToList();
            return Browse(document.Title, families);
        }

        /// <summary>
        /// Shows the families in the family browser until the user closes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Result Browse(string title, List<oFamily> families)
        {
            FamilyBrowserWindow.Browse(title, families);
            return Result.Succeeded;
        }
    }
}

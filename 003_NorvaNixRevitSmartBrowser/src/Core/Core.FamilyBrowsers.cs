using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using NorvaNix.Revit.SmartBrowser.Wpf;
using NorvaNix.Revit.SmartBrowser.XMLDataClases;
using NorvaNix.SmartBrowser.Models.BrowserSettings;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;
using NorvaNix.SmartBrowser.Mui;
using NorvaNix.Utilities.InputOutput;

namespace NorvaNix.Revit.SmartBrowser.Core
{
    // The family browsers. They are WPF: only these two methods name the browser window, and
    // nothing under Mono reaches them.
    public partial class Core
    {
        private Result InternalSmartBrowser()
        {
            var library = (XmlFile.Read(typeof(BrowserLibrariesConfiguration), DataFile(SBGlobalConstants.File_XMLDataLocationFile)) as BrowserLibrariesConfiguration)?.ActiveLibrary();
            var families = library == null ? null : FamiliesUtils.OpenFamiliesLibraryFromPath(library.StorageLocation, true);
            if (families == null)
            {
                return Report(SmartBrowserMui.GetString("messageNoActiveLibrary", "No family library is active, or its catalog cannot be read."), Result.Cancelled);
            }
            FamilyBrowserWindow.Browse(library.StorageName, families.Family);
            return Result.Succeeded;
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
            FamilyBrowserWindow.Browse(document.Title, families);
            return Result.Succeeded;
        }
    }
}

// Stand-in for the Revit API (RevitAPI.dll): importing a DWF or DWFx file into a document.
using System;
using System.IO;

namespace Autodesk.Revit.DB
{
    public class DWFImportOptions
    {
    }

    public partial class Document
    {
        /// <summary>
        /// Imports the file into the view given (or the document). Stand-in: the import is an
        /// ImportInstance named after the file, with no geometry; a missing file throws.
        /// </summary>
        public bool Import(string file, DWFImportOptions options, View pDBView, out ElementId elementId)
        {
            if(!File.Exists(file))
            {
                throw new ArgumentException("The file does not exist: " + file);
            }

            elementId = new ImportInstance(this, null) { Name = file.Substring(file.LastIndexOfAny(new[] { '\\', '/' }) + 1) }.Id;
            return true;
        }
    }
}

using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Autodesk.Revit.DB;
using NorvaNix.Revit.SmartBrowser.LoggerUtilities;
using NorvaNix.SmartBrowser.Models.BrowserSettings;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;
using NorvaNix.Utilities.AppDomainUtils;
using OpenMcdf;

namespace NorvaNix.Revit.SmartBrowser.CommonFunctions
{
    /// <summary>
    /// Helpers of reading family files into the catalog.
    /// </summary>
    public static class CommonFunctions
    {
        /// <summary>
        /// The libraries the browser knows, from the application data folder; null when none are
        /// saved.
        /// </summary>
        public static BrowserLibrariesConfiguration GetBrowserLibrariesConfiguration()
        {
            return ApplicationData.DeserializeXml(typeof(BrowserLibrariesConfiguration), SBGlobalConstants.File_XMLDataLocationFile) as BrowserLibrariesConfiguration;
        }

        /// <summary>
        /// The catalog file of the active library; without one, the catalog in the application data
        /// folder. Throws UnauthorizedAccessException when the user may not write it.
        /// </summary>
        public static void GetXMLFilePathWithPermissionCheck(ref string xmlPath)
        {
            var libraries = GetBrowserLibrariesConfiguration();
            xmlPath = libraries?.ActiveLibrary()?.StorageLocation ?? ApplicationData.GetFilePath(SBGlobalConstants.File_FamiliesXML);
            // Opening the file for writing is the check; a file made only for it is removed again.
            bool exists = File.Exists(xmlPath);
            using (new FileStream(xmlPath, FileMode.OpenOrCreate, FileAccess.Write))
            {
            }
            if (!exists)
            {
                File.Delete(xmlPath);
            }
        }

        /// <summary>
        /// Reads a family file as the OLE compound file it is: the Revit version it was saved in
        /// (e.g. "2021") from its file info, and its preview image into pngPath. Gives true once the
        /// image is written, else thumbnailExist; a file that is not a compound file gives false.
        /// </summary>
        public static bool CreatePngFromOleStorage(string rfaPath, string pngPath, bool thumbnailExist, ref string version)
        {
            try
            {
                using (RootStorage storage = RootStorage.OpenRead(rfaPath))
                {
                    if (storage.TryOpenStream("BasicFileInfo", out CfbStream info))
                    {
                        Match match = Regex.Match(Encoding.Unicode.GetString(ReadAll(info)), @"(?:Format: |Autodesk Revit )(\d{4})");
                        if (match.Success)
                        {
                            version = match.Groups[1].Value;
                        }
                    }
                    if (storage.TryOpenStream("RevitPreview4.0", out CfbStream preview))
                    {
                        // The preview stream holds a header, then the PNG image from its signature on.
                        byte[] data = ReadAll(preview);
                        for (int i = 0; i + 3 < data.Length; i++)
                        {
                            if (data[i] == 0x89 && data[i + 1] == 'P' && data[i + 2] == 'N' && data[i + 3] == 'G')
                            {
                                using (FileStream png = File.Create(pngPath))
                                {
                                    png.Write(data, i, data.Length - i);
                                }
                                return true;
                            }
                        }
                    }
                }
            }
            catch (OpenMcdf.FileFormatException)
            {
                return false;
            }
            return thumbnailExist;
        }

        private static byte[] ReadAll(Stream stream)
        {
            using (stream)
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        /// <summary>
        /// Makes the preview image through Revit when the family file gave none. A failure is
        /// logged, and the family is read on without an image.
        /// </summary>
        public static void CreatePngWithThumbnailCreator(ThumbnailCreator.ThumbnailCreator thumbnailCreator, string rfaPath, string pngPath, bool thumbnailExist, int countIn)
        {
            if (thumbnailExist)
            {
                return;
            }
            try
            {
                thumbnailCreator.CreateThumbnail(rfaPath, pngPath);
            }
            catch (Exception ex)
            {
                LoggingUtilities.WriteToLogFile(ex.Message, rfaPath, countIn);
            }
        }

        /// <summary>
        /// Exports the views of the family document to "&lt;family file&gt;.dwfx" beside it, inside
        /// the transaction. A failure is logged and rolls the transaction back.
        /// </summary>
        public static void ExportDWFXFileForFamily(oFamily oFam, Document familyDocument, Transaction transaction, string rfaPath, string fileNameWithExtention, string directory, int countIn)
        {
            try
            {
                var views = new ViewSet();
                foreach (View view in new FilteredElementCollector(familyDocument).OfClass(typeof(View)))
                {
                    views.Insert(view);
                }
                familyDocument.Export(directory, fileNameWithExtention + ".dwfx", views, new DWFXExportOptions());
            }
            catch (Exception ex)
            {
                LoggingUtilities.WriteToLogFile(ex.Message, rfaPath, countIn);
                transaction.RollBack();
            }
        }
    }
}

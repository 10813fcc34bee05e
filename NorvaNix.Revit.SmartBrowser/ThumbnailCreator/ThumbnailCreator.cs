using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Autodesk.Revit.DB;

namespace NorvaNix.Revit.SmartBrowser.ThumbnailCreator
{
    /// <summary>
    /// Makes preview images of family files through Revit: the family is opened, its view is
    /// exported as an image into a folder of the creator's own and fitted to the thumbnail size.
    /// Dispose removes the folder.
    /// </summary>
    public class ThumbnailCreator : IDisposable
    {
        private readonly int _width, _height;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        /// <summary>
        /// The Revit application the families are opened in; the command sets it before a run.
        /// </summary>
        public static Autodesk.Revit.ApplicationServices.Application RevitApplication { get; set; }

        public ThumbnailCreator(int width, int height)
        {
            _width = width;
            _height = height;
            Directory.CreateDirectory(_folder);
        }

        /// <summary>
        /// Writes the preview of the family file as a PNG image of the creator's size.
        /// </summary>
        public void CreateThumbnail(string rfaPath, string pngPath)
        {
            Document document = RevitApplication.OpenDocumentFile(rfaPath);
            try
            {
                var options = new ImageExportOptions
                {
                    FilePath = Path.Combine(_folder, Guid.NewGuid().ToString()),
                    PixelSize = Math.Max(_width, _height),
                    HLRandWFViewsFileType = ImageFileType.PNG
                };
                document.ExportImage(options);
                using (var exported = new Bitmap(options.FilePath + ".png"))
                using (var thumbnail = new Bitmap(exported, _width, _height))
                using (FileStream stream = File.Create(pngPath))
                {
                    thumbnail.Save(stream, ImageFormat.Png);
                }
            }
            finally
            {
                document.Close(false);
            }
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }
    }
}

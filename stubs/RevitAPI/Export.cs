// Stand-in for the Revit API (RevitAPI.dll): exporting a document's views as an image or a DWFx
// file. Stand-in: there is no drawing, so an image is blank and a DWFx file names its views.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum ImageFileType
    {
        PNG
    }

    public class ImageExportOptions
    {
        /// <summary>
        /// The file to write, without its extension.
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// The width and height of the image in pixels.
        /// </summary>
        public int PixelSize { get; set; }

        public ImageFileType HLRandWFViewsFileType { get; set; }
    }

    public class DWFXExportOptions
    {
    }

    public class ViewSet : IEnumerable
    {
        private readonly List<View> _views = new List<View>();

        public bool Insert(View item)
        {
            _views.Add(item);
            return true;
        }

        public IEnumerator GetEnumerator()
        {
            return _views.GetEnumerator();
        }
    }

    public partial class Document
    {
        /// <summary>
        /// Writes a blank PNG image of PixelSize pixels to FilePath with the extension .png.
        /// </summary>
        public void ExportImage(ImageExportOptions options)
        {
            using(var bitmap = new System.Drawing.Bitmap(options.PixelSize, options.PixelSize))
            using(FileStream stream = File.Create(options.FilePath + ".png"))
            {
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        /// <summary>
        /// Writes the views to the DWFx file name in the folder: a placeholder naming the document
        /// and its views.
        /// </summary>
        public bool Export(string folder, string name, ViewSet views, DWFXExportOptions options)
        {
            File.WriteAllLines(Path.Combine(folder, name), new[] { Title }.Concat(views.Cast<View>().Select(v => v.Name)));
            return true;
        }
    }
}

using System;
using System.IO;
using NorvaNix.Utilities.InputOutput;

namespace NorvaNix.Utilities.AppDomainUtils
{
    /// <summary>
    /// Files and folders under the user's application data folder, in &lt;product&gt;\&lt;sub-product&gt;.
    /// Without a product and sub-product the current ones of ConfigAppDomain are used.
    /// </summary>
    public static class ApplicationData
    {
        /// <summary>
        /// What to do when the file or folder named already exists.
        /// </summary>
        public enum FileExistsAction
        {
            DoNothing
        }

        /// <summary>
        /// The folder of the product and sub-product, created when missing.
        /// </summary>
        public static string GetFolderPath(string product, string subProduct)
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), product, subProduct);
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Full path of the file in the current folder.
        /// </summary>
        public static string GetFilePath(string fileName)
        {
            return Path.Combine(GetFolderPath(ConfigAppDomain.Product, ConfigAppDomain.SubProduct), fileName);
        }

        /// <summary>
        /// Full path of a file or folder named relative to the current folder; an existing one is
        /// left as it is.
        /// </summary>
        public static string GetFileName(string relativeName, FileExistsAction action)
        {
            return GetFilePath(relativeName);
        }

        /// <summary>
        /// Full path of a file named relative to the current folder; with createFolder the folder
        /// that holds it is created when missing.
        /// </summary>
        public static string GetFileName(string relativeName, bool createFolder)
        {
            var path = GetFilePath(relativeName);
            if (createFolder)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
            }
            return path;
        }

        /// <summary>
        /// The object stored in the file of the current folder; null when there is no file.
        /// </summary>
        public static object DeserializeXml(Type type, string fileName)
        {
            return XmlFile.Read(type, GetFilePath(fileName));
        }

        public static object DeserializeXml(Type type, string fileName, string product, string subProduct)
        {
            return XmlFile.Read(type, Path.Combine(GetFolderPath(product, subProduct), fileName));
        }

        public static void SerializeXml(object value, string fileName)
        {
            XmlFile.Write(value, GetFilePath(fileName));
        }

        public static void SerializeXml(object value, string fileName, string product, string subProduct)
        {
            XmlFile.Write(value, Path.Combine(GetFolderPath(product, subProduct), fileName));
        }

        /// <summary>
        /// Writes the object as XML to the full path given; errors are thrown to the caller.
        /// </summary>
        public static void SerializeXmlWithPath(this object value, string path)
        {
            XmlFile.Write(value, path);
        }
    }
}

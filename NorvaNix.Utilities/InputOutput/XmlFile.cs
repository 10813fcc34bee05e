using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace NorvaNix.Utilities.InputOutput
{
    /// <summary>
    /// Reads and writes an object as an XML file (XmlSerializer).
    /// </summary>
    public static class XmlFile
    {
        /// <summary>
        /// The object read from the file or URL; null when the local file does not exist.
        /// </summary>
        public static object Read(Type type, string location)
        {
            var serializer = new XmlSerializer(type);
            if (Uri.TryCreate(location, UriKind.Absolute, out var uri) && !uri.IsFile)
            {
                using (var reader = XmlReader.Create(location))
                {
                    return serializer.Deserialize(reader);
                }
            }
            if (!File.Exists(location))
            {
                return null;
            }
            using (var stream = File.OpenRead(location))
            {
                return serializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// Writes the object over the file; errors are thrown to the caller.
        /// </summary>
        public static void Write(object value, string path)
        {
            using (var writer = new StreamWriter(path))
            {
                new XmlSerializer(value.GetType()).Serialize(writer, value);
            }
        }
    }
}

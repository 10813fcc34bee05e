/*
 * Copies the descriptive fields of one XmlInformation into a new instance.
 */
using NorvaNix.SmartBrowser.Models.FamilyLibrary;

namespace NorvaNix.Revit.SmartBrowser.XMLDataClases
{
    public class XMLInformationUtils
    {
        /// <summary>
        /// Always returns a new object; for null input that object keeps its default values instead
        /// of being null, so callers need no null check. Only the eight fields listed below are
        /// copied.
        /// </summary>
        public static XmlInformation DublicateXMLInformation(XmlInformation info)
        {
            XmlInformation xmlInformation = new XmlInformation();
            if (info != null)
            {
                xmlInformation.CompanyName = info.CompanyName;
                xmlInformation.DateCreated = info.DateCreated;
                xmlInformation.DateModified = info.DateModified;
                xmlInformation.ModificationDescription = info.ModificationDescription;
                xmlInformation.PersonCreated = info.PersonCreated;
                xmlInformation.PersonModified = info.PersonModified;
                xmlInformation.ShortDescription = info.ShortDescription;
                xmlInformation.Version = info.Version;
            }

            return xmlInformation;
        }
    }
}

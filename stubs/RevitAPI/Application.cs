// Stand-in for the Revit API (RevitAPI.dll): the running Revit application, which opens and makes
// documents and knows the shared parameter file.
using System.IO;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        /// <summary>
        /// Stand-in: a Revit of that version (the version documents are saved in).
        /// </summary>
        public Application(string versionNumber = "2024")
        {
            VersionNumber = versionNumber;
        }

        public string VersionNumber { get; }
        public string SharedParametersFilename { get; set; } = string.Empty;

        /// <summary>
        /// The shared parameter file, or null when none is set or it does not exist.
        /// </summary>
        public DefinitionFile OpenSharedParameterFile()
        {
            return File.Exists(SharedParametersFilename) ? new DefinitionFile(SharedParametersFilename) : null;
        }

        public Document OpenDocumentFile(string modelPathName)
        {
            return DocumentFile.Read(this, DocumentFile.Load(modelPathName), modelPathName);
        }

        /// <summary>
        /// A new family document from the template file. Stand-in: the template is a family file; when
        /// no file has that name, the family starts empty in the category Generic Models.
        /// </summary>
        public Document NewFamilyDocument(string templateFileName)
        {
            return NewDocument(templateFileName, true);
        }

        /// <summary>
        /// A new project document from the template file. Stand-in: the template is a project file;
        /// when no file has that name, the project starts empty, in metric units.
        /// </summary>
        public Document NewProjectDocument(string templateFileName)
        {
            return NewDocument(templateFileName, false);
        }

        private Document NewDocument(string templateFileName, bool isFamily)
        {
            if(File.Exists(templateFileName))
            {
                return DocumentFile.Read(this, DocumentFile.Load(templateFileName), string.Empty);
            }

            var document = new Document(this, isFamily);
            if(isFamily)
            {
                document.OwnerFamily.FamilyCategory = document.Settings.Categories.get_Item("Generic Models");
            }

            return document;
        }
    }
}

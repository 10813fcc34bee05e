/*
 * Holds one saved job record that is written to XML, and shows that job's backup history.
 * ShowHistory runs as a chain of overloads: from the job file path it finds the history folder
 * beside that file, collects its backup files, reads each file's XML information keyed by file
 * name, and finally opens a read-only information form. Any step that finds nothing ends the chain
 * and shows the same localized warning naming the job.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

using NorvaNix.SmartBrowser.Models.FamilyLibrary;
using NorvaNix.SmartBrowser.Mui;
using NorvaNix.Utilities;
using System.Windows.Forms;

using NorvaNix.Revit.SmartBrowser.ModifyManager;

using Autodesk.Revit.UI;

using NorvaNix.Revit.UnitUtilities;

namespace NorvaNix.Revit.SmartBrowser.XMLDataClases
{
    public class SavedJob
    {
        #region Constructors

        public SavedJob()
        {
        }


        /// <summary>
        /// Derives both file-name fields from originalFilePath; e.g. Lib\Door.rfa gives Door.rfa
        /// and Door.
        /// </summary>
        public SavedJob(string jobName, string jobOriginalFilePath, string originalFilePath)
        {
            JobName = jobName;
            JobOriginalFilePath = jobOriginalFilePath;

            OriginalFilePath = originalFilePath;
            OriginalFileNameWithoutExt = Path.GetFileNameWithoutExtension(originalFilePath);
            OriginalFileName = Path.GetFileName(originalFilePath);
        }

        #endregion Constructors

        #region Fields

        /// <summary>
        /// Excluded from XML serialization, so selection state is not stored with the job.
        /// </summary>
        [XmlIgnore]
        public bool IsSelected = false;

        public string JobName = string.Empty;

        public string JobOriginalFilePath = string.Empty;



        public string OriginalFilePath = string.Empty;

        public string OriginalFileNameWithoutExt = string.Empty;

        public string OriginalFileName = string.Empty;

        public string ModificationRunDate = string.Empty;
        #endregion Fields
        #region Methods
        internal void ShowHistory()
        {
            // The history folder sits in the same directory as the job's file and is named by
            // SBGlobalConstants.Folder_History.
            string folderHistory = Path.Combine(Path.GetDirectoryName(JobOriginalFilePath),SBGlobalConstants.Folder_History);

            if (Directory.Exists(folderHistory))
            {
                ShowHistory(folderHistory);
                return;
            }

            MessageBox.Show(string.Format(SmartBrowserMui.GetString("messageJobHistoryNotFound", ""), JobName), CurrentComponent.Component.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }


        internal void ShowHistory(string folderHistory)
        {
            List<string> backupFiles = SavedJobsData.GetAllBackUpFiles(folderHistory);

            // A null or empty list is treated the same as a missing folder.
            if (backupFiles != null && backupFiles.Count > 0)
            {
                ShowHistory(backupFiles);
                return;
            }

            MessageBox.Show(string.Format(SmartBrowserMui.GetString("messageJobHistoryNotFound", ""), JobName), CurrentComponent.Component.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        internal void ShowHistory(List<string> jobHistoryFiles)
        {
            Dictionary<string, XmlInformation> xmlInformationsDic = new Dictionary<string, XmlInformation>();

            // Files that no longer exist or whose XML information cannot be read are skipped; keys
            // are file names without extension, so when two files share a name only the first one
            // read is kept.
            foreach (string file in jobHistoryFiles)
            {
                if (InputOutputUtilities.FileExists(file))
                {
                    string fileName = Path.GetFileNameWithoutExtension(file);

                    var xmlInformation = FamiliesUtils.GetXMLInformationFromXMLByLinque(file);
                    if (xmlInformation != null && !xmlInformationsDic.ContainsKey(fileName))
                    {
                        xmlInformationsDic.Add(fileName, xmlInformation);
                    }
                }
            }

            // Warns only when no file yielded any information.
            if (xmlInformationsDic != null && xmlInformationsDic.Count > 0)
            {
                ShowHistory(xmlInformationsDic);
                return;
            }

            MessageBox.Show(string.Format(SmartBrowserMui.GetString("messageJobHistoryNotFound", ""), JobName), CurrentComponent.Component.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        internal void ShowHistory(Dictionary<string, XmlInformation> xmlInformationsDic)
        {
            // The form is reused from editing: OK is hidden and the fields disabled so the history
            // is view-only, while the description box stays enabled but read-only so its text can
            // still be scrolled and selected.
            FormXMLInformation form = new FormXMLInformation();
            form.InitializeHistoryControl(JobName, xmlInformationsDic);

            form.ButtonOK.Visible = false;
            form.TextBoxCompanyName.Enabled = false;
            form.TextBoxDateCreated.Enabled = false;
            form.TextBoxDateModified.Enabled = false;
            form.TextBoxPersonCreated.Enabled = false;
            form.TextBoxPersonModified.Enabled = false;
            form.TextBoxShortDescription.Enabled = false;

            form.RichTextBoxDescription.ReadOnly = true;
            form.RichTextBoxDescription.Enabled = true;

            // ShowDialog blocks until the user closes the form, and the form is disposed only
            // after that.
            form.ShowDialog();
            form.Dispose();
        }

        #endregion Methods
    }
}

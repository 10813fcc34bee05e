using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using NorvaNix.Revit.SmartBrowser.ModifyManager;
using NorvaNix.Revit.SmartBrowser.XMLDataClases;
using NorvaNix.SmartBrowser.Models.BrowserSettings;
using NorvaNix.SmartBrowser.Mui;

namespace NorvaNix.Revit.SmartBrowser.Core
{
    // The modification jobs: the active library's catalog, or a saved job, in FormModifyFamilies.
    public partial class Core
    {
        /// <summary>
        /// Starts (again) the job on the active library's catalog and opens it.
        /// </summary>
        private Result ModifyFamilies()
        {
            var catalogPath = CommonFunctions.CommonFunctions.GetBrowserLibrariesConfiguration()?.ActiveLibrary()?.StorageLocation;
            var catalog = FamiliesUtils.OpenFamiliesLibraryFromPath(catalogPath, true);
            if (catalog == null)
            {
                return Report(SmartBrowserMui.GetString("messageNoActiveLibrary", "No family library is active, or its catalog cannot be read."), Result.Failed);
            }
            return ModifyJob(SavedJobsData.StartJob(catalogPath, catalog));
        }

        /// <summary>
        /// Lists the saved jobs and opens the one chosen.
        /// </summary>
        private Result OpenAndModifyFamilies()
        {
            using (var form = new FormSavedJobs(SavedJobsData.GetSavedJobs()))
            {
                return form.ShowDialog() == DialogResult.OK ? ModifyJob(form.SelectedJob) : Result.Cancelled;
            }
        }

        /// <summary>
        /// FormModifyFamilies on the job's copy of the catalog, with the job's backups and settings.
        /// </summary>
        private Result ModifyJob(SavedJob job)
        {
            if (uiApp.ActiveUIDocument == null)
            {
                return Report(SmartBrowserMui.GetString("messageNoActiveDocument", "Open a document first."), Result.Failed);
            }
            var families = FamiliesUtils.OpenFamiliesLibraryFromPath(job.JobOriginalFilePath, true);
            if (families == null)
            {
                return Result.Failed;
            }
            FormModifyFamilies.JobName = FormModifyFamilies.TopFolder = job.JobName;
            FormModifyFamilies.JobDirectory = Path.GetDirectoryName(job.JobOriginalFilePath);
            SBGlobalConstants.Folder_CurrentMultiConfig = job.JobName + "\\" + SBGlobalConstants.Folder_MultiConfig;
            SBGlobalConstants.Folder_CurrentSortFilter = job.JobName + "\\" + SBGlobalConstants.Folder_SortFilter;
            using (var form = new FormModifyFamilies(uiApp, job.JobName, families) { OriginalFilePath = job.JobOriginalFilePath, XmlInformation = families.XmlInformation })
            {
                form.HelpRequested += form.OpenHelp;
                form.InitializeConfiguration();
                form.ShowDialog();
            }
            return Result.Succeeded;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;
using NorvaNix.Utilities;
using NorvaNix.Utilities.AppDomainUtils;

namespace NorvaNix.Revit.SmartBrowser.XMLDataClases
{
    /// <summary>
    /// The modification jobs (SavedJobs.xml in the application data folder) and the backups in
    /// their folders. A job's folder (application data\&lt;job name&gt;) holds its copy of the
    /// catalog, the backups named by the time they were saved, and the History folder.
    /// </summary>
    public static class SavedJobsData
    {
        /// <summary>
        /// The backups in the folder, oldest first: the XML files named by a timestamp. Null when
        /// the folder is missing.
        /// </summary>
        public static List<string> GetAllBackUpFiles(string folder)
        {
            if (!Directory.Exists(folder))
            {
                return null;
            }
            return Directory.GetFiles(folder, "*.xml").Where(x => DateTime.TryParseExact(Path.GetFileNameWithoutExtension(x),
                Functions.TimestampFormatWithSeconds, CultureInfo.InvariantCulture, DateTimeStyles.None, out _)).OrderBy(x => x).ToList();
        }

        /// <summary>
        /// Deletes the backup, its folder and its grid settings files.
        /// </summary>
        public static void DeleteAllByFileName(string backupFilePath)
        {
            var name = Path.GetFileNameWithoutExtension(backupFilePath);
            InputOutputUtilities.DeleteFile(backupFilePath);
            if (Directory.Exists(Path.ChangeExtension(backupFilePath, null)))
            {
                Directory.Delete(Path.ChangeExtension(backupFilePath, null), true);
            }
            InputOutputUtilities.DeleteFile(ApplicationData.GetFileName(SBGlobalConstants.Prefix__sp + name + ".xml", ApplicationData.FileExistsAction.DoNothing));
            InputOutputUtilities.DeleteFile(ApplicationData.GetFileName(SBGlobalConstants.Prefix__sg + name + ".xml", ApplicationData.FileExistsAction.DoNothing));
        }

        public static List<SavedJob> GetSavedJobs()
        {
            return ApplicationData.DeserializeXml(typeof(List<SavedJob>), SBGlobalConstants.File_SavedJobs) as List<SavedJob> ?? new List<SavedJob>();
        }

        /// <summary>
        /// Starts the job on the catalog, named after its file, or starts it again: the catalog is
        /// copied into the job's folder as the job's original, and the job is listed in
        /// SavedJobs.xml with today as its run date. Its backups stay.
        /// </summary>
        public static SavedJob StartJob(string catalogPath, Families catalog)
        {
            var name = Path.GetFileNameWithoutExtension(catalogPath);
            var folder = ApplicationData.GetFileName(name, ApplicationData.FileExistsAction.DoNothing);
            var job = new SavedJob(name, Path.Combine(folder, Path.GetFileName(catalogPath)), catalogPath) { ModificationRunDate = DateTime.Now.ToString() };
            Directory.CreateDirectory(folder);
            catalog.SerializeXmlWithPath(job.JobOriginalFilePath);
            var jobs = GetSavedJobs();
            jobs.RemoveAll(x => x.JobName == job.JobName);
            jobs.Add(job);
            ApplicationData.SerializeXml(jobs, SBGlobalConstants.File_SavedJobs);
            return job;
        }
    }
}

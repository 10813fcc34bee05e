using System;
using System.IO;

namespace NorvaNix.Revit.SmartBrowser.LoggerUtilities
{
    /// <summary>
    /// The add-in's log file (SBGlobalConstants.logFile).
    /// </summary>
    public static class LoggingUtilities
    {
        /// <summary>
        /// Appends a line: the time, the number of families in the catalog so far, the family file
        /// and the message.
        /// </summary>
        public static void WriteToLogFile(string message, string rfaPath, int familyCount)
        {
            File.AppendAllText(SBGlobalConstants.logFile, $"{DateTime.Now:s}\t{familyCount}\t{rfaPath}\t{message}{Environment.NewLine}");
        }
    }
}

using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace NorvaNix.Revit.SmartBrowser.FailuresHandling
{
    /// <summary>
    /// Handles the failures of a transaction without asking the user: warnings are dismissed,
    /// errors are collected and the transaction is rolled back.
    /// </summary>
    public class FailureManager : IFailuresPreprocessor
    {
        /// <summary>
        /// The descriptions of the failures met.
        /// </summary>
        public List<string> Failures { get; } = new();

        public FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
        {
            FailureProcessingResult result = FailureProcessingResult.Continue;
            foreach (FailureMessageAccessor failure in failuresAccessor.GetFailureMessages())
            {
                Failures.Add(failure.GetDescriptionText());
                if (failure.GetSeverity() == FailureSeverity.Warning)
                {
                    failuresAccessor.DeleteWarning(failure);
                }
                else
                {
                    result = FailureProcessingResult.ProceedWithRollBack;
                }
            }
            return result;
        }
    }
}

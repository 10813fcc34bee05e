namespace NorvaNix.CommonControls.UI.Progress
{
    /// <summary>
    /// Reports the progress of a long library operation.
    /// </summary>
    public interface IProgressReportService
    {
    }
}

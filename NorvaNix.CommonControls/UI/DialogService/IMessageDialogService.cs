namespace NorvaNix.CommonControls.UI.DialogService
{
    /// <summary>
    /// Shows messages to the user on behalf of a library operation.
    /// </summary>
    public interface IMessageDialogService
    {
    }
}

/*
 * Declares a single parameterless, void Renumber operation for implementing types.
 */
namespace NorvaNix.Revit.SmartBrowser.ModifyManager
{
    public interface IRenumber
    {
        void Renumber();
    }
}

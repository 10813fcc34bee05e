using Autodesk.Revit.UI;

namespace NorvaNix.Revit.SmartBrowser.Core
{
    // The actions whose code is not joined yet: each ends in Failed with a message saying so.
    public partial class Core
    {
        private const string NotJoined = "This command is not available in this build.";

        private Result UpdateFamiliesFromModifyForm() => Report(NotJoined, Result.Failed);
    }
}

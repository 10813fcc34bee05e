using Autodesk.Revit.UI;

namespace NorvaNix.Revit.SmartBrowser.Core
{
    // The actions whose code is not joined yet: each ends in Failed with a message saying so.
    public partial class Core
    {
        private const string NotJoined = "This command is not available in this build.";

        private Result CreateXMLDataFileForFamily() => Report(NotJoined, Result.Failed);

        private Result InternalSmartBrowser() => Report(NotJoined, Result.Failed);

        private Result ProjectFamilyBrowser() => Report(NotJoined, Result.Failed);

        private Result SubCategoriesDataLoadConfiguration() => Report(NotJoined, Result.Failed);

        private Result CreateSubCategory() => Report(NotJoined, Result.Failed);

        private Result UpdateFamiliesFromModifyForm() => Report(NotJoined, Result.Failed);

        private Result TransferUnits() => Report(NotJoined, Result.Failed);

        private Result UpgradeFiles(string extension) => Report(NotJoined, Result.Failed);

        private Result CreateSharedParameters() => Report(NotJoined, Result.Failed);

        private Result PurgeFamily() => Report(NotJoined, Result.Failed);

        private Result ImportDwfx() => Report(NotJoined, Result.Failed);
    }
}

using System.Diagnostics;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using NorvaNix.Revit.SmartBrowser.Commands;
using NorvaNix.Utilities.AppDomainUtils;

namespace NorvaNix.Revit.SmartBrowser.Core
{
    /// <summary>
    /// Does the work of a command: the command sets the application and its action, calls Start,
    /// then reads Result.
    /// </summary>
    public partial class Core
    {
        public UIApplication uiApp;
        public string action;
        public string actionParam;

        /// <summary>
        /// Failed until the action has run.
        /// </summary>
        public Result Result { get; private set; } = Result.Failed;

        /// <summary>
        /// Sets the interface language: the one the add-in domain asks for, else the installed
        /// package's, else English.
        /// </summary>
        public static void SetLocalization()
        {
            Ac.Mui.Localization.Language = ConfigAppDomain.GetDesiredLanguage(CurrentComponent.InstalledComponent?.Package?.Language ?? "en");
        }

        /// <summary>
        /// Runs the action in the add-in's language and application data folder, as About sets them.
        /// </summary>
        public void Start()
        {
            SetLocalization();
            ConfigAppDomain.InitAppDomain(Ac.Mui.Localization.Language, Properties.Resources.ApplicationData_ProductH91, Properties.Resources.ApplicationData_SubProductH91, EHelpWeb.GetHelpURL());
            switch (action)
            {
                case "CreateXMLDataFileForFamily":
                    Result = CreateXMLDataFileForFamily();
                    break;
                case "InternalSmartBrowser":
                    Result = InternalSmartBrowser();
                    break;
                case "ProjectFamilyBrowser":
                    Result = ProjectFamilyBrowser();
                    break;
                case "SubCategoriesDataLoadConfiguration":
                    Result = SubCategoriesDataLoadConfiguration();
                    break;
                case "CreateSubCategory":
                    Result = CreateSubCategory();
                    break;
                case "ModifyFamilies":
                    Result = ModifyFamilies();
                    break;
                case "OpenAndModifyFamilies":
                    Result = OpenAndModifyFamilies();
                    break;
                case "UpdateFamiliesFromModifyForm":
                    Result = UpdateFamiliesFromModifyForm();
                    break;
                case "TransferUnits":
                    Result = TransferUnits();
                    break;
                case "UpgradeFamilies":
                    Result = UpgradeFiles(".rfa");
                    break;
                case "UpgradeProjects":
                    Result = UpgradeFiles(".rvt");
                    break;
                case "CreateSharedParameters":
                    Result = CreateSharedParameters();
                    break;
                case "PurgeFamily":
                    Result = PurgeFamily();
                    break;
                case "cImportDwfx":
                    Result = ImportDwfx();
                    break;
                case "HelpWeb":
                    Result = OpenAddress(EHelpWeb.GetHelpURL());
                    break;
                case "Update":
                    Result = OpenAddress(commandUpdate.UpdateUrl);
                    break;
            }
        }

        /// <summary>
        /// Opens the web address in the browser; no address gives Failed.
        /// </summary>
        private static Result OpenAddress(string address)
        {
            if (string.IsNullOrEmpty(address))
            {
                return Result.Failed;
            }
            Process.Start(address);
            return Result.Succeeded;
        }

        private static Result Report(string message, Result result)
        {
            MessageBox.Show(message, CurrentComponent.Component.DisplayName);
            return result;
        }
    }
}

/*
 * Builds the add-in's menus in two forms: a Revit ribbon panel holding one drop-down button, and a
 * grouped dockable-menu model. Both builders first set the localization and call
 * StartUp.ManageInitialSwitches. They then read StartUp's static flags (ProSB, ITXMenu,
 * IncludeSubCategories, IncludeFamilyReload, IncludeCreateSharedParameters, HidePurge) to choose
 * which commands to show. Each entry binds a command class's full type name to the executing
 * assembly's path. Only the ribbon path can run a version check, publish the update URL to
 * commandUpdate and add an update entry.
 */
namespace NorvaNix.Revit.SmartBrowser.Menu
{
    internal class CreateMenu
    {
        /// <summary>
        /// Static flag, false by default. Only when it is true does CreateRibbon run the version
        /// check, so in every other case needsUpdate stays false and no update entry appears.
        /// </summary>
        public static bool InitializedFromRevitStartUp = false;

        public static void Create(Autodesk.Revit.UI.UIControlledApplication application)
        {
            // The component's own RibbonTabName wins. If that value is null, empty or whitespace,
            // the package-level value is used instead. GetValue is called a second time to fetch
            // the chosen value.
            var ribbonTabName = !string.IsNullOrWhiteSpace(CurrentComponent.Component.Parameters.GetValue("RibbonTabName")) ?
                CurrentComponent.Component.Parameters.GetValue("RibbonTabName") : CurrentPackage.Package.Parameters.GetValue("RibbonTabName");
            
            // The component definition id and display name serve as both the panel's and the
            // drop-down button's id and caption.
            CreateRibbon(application, ribbonTabName, CurrentComponent.Component.Definition.Id, CurrentComponent.Component.DisplayName);
        }

        public static void CreateRibbon(Autodesk.Revit.UI.UIControlledApplication application, string ribbonTabName, string panelId, string panelName)
        {
            // Localization must be set before any GetString call below, or the labels would come
            // out in the wrong language.
            NorvaNix.Revit.SmartBrowser.Core.Core.SetLocalization();
            // The StartUp flags read further down are only meaningful once this has run, so it
            // must stay ahead of every flag check.
            NorvaNix.Revit.SmartBrowser.Applications.StartUp.ManageInitialSwitches();

            // Every command entry carries this DLL path, so Revit loads the command classes from
            // this same assembly.
            var path = System.Reflection.Assembly.GetExecutingAssembly().Location;
            NorvaNix.SmartBrowser.Common.DwfxViewerUtils.DWFViewerFormShutDown();

            var panel = new NorvaNix.Revit.MenuBuilder.Panel(panelId, panelName);
            // All commands go into this single drop-down. The panel holds nothing else.
            var panelButtonH91 = new NorvaNix.Revit.MenuBuilder.DropDownButton(panelId, panelName);
            
            string updateUrl = "";
            var appShortName = "";
            // If reading AppShortName throws, the error is swallowed and the name stays "". The
            // version check then still runs with an empty short name.
            try
            {
                appShortName = CurrentComponent.Component.Parameters.GetValue("AppShortName");

            }
            catch { }

            // updateUrl is passed by ref and filled only by the version check. Without startup
            // initialization it stays "" and needsUpdate stays false.
            var needsUpdate = false;
            if (InitializedFromRevitStartUp)
                needsUpdate = NorvaNix.Revit.Extentions.AppVerCheckUtils.VersionCheck.IsUpdateRequiredForCurrentBuild(appShortName, ref updateUrl, CurrentPackage.Package.Definition.Id, CurrentPackage.Package.VersionMinor, CurrentPackage.Package.Definition.VersionMajor, CurrentPackage.Package.VersionBuild);

            // Assigned on every build, even when no check ran, so commandUpdate always sees the
            // URL from the latest build ("" by default).
            NorvaNix.Revit.SmartBrowser.Commands.commandUpdate.UpdateUrl = updateUrl;
            // The main button's image reflects needsUpdate, so a pending update shows on the
            // ribbon itself.
            CurrentComponent.SetBitmapForMainButton(panelButtonH91, needsUpdate);

            panel.Items.Add(panelButtonH91);

            // Each Command takes the full type name as its id, the localized label, the assembly
            // path and the class name to run. A separator follows each group.
            panelButtonH91.Items.Add(new MenuBuilder.Command(typeof(SmartBrowser.Commands.CommandCreateXMLDataFileForFamily).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("commandCreateXmlDataFile"), path, typeof(SmartBrowser.Commands.CommandCreateXMLDataFileForFamily).FullName));
            panelButtonH91.Items.Add(new MenuBuilder.Separator());

            panelButtonH91.Items.Add(new MenuBuilder.Command(typeof(SmartBrowser.Commands.CommandInternalSmartBrowser).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("commandInternalFamilyBrowser"), path, typeof(SmartBrowser.Commands.CommandInternalSmartBrowser).FullName));
            panelButtonH91.Items.Add(new MenuBuilder.Separator());

            panelButtonH91.Items.Add(new MenuBuilder.Command(typeof(SmartBrowser.Commands.CommandProjectFamilyBrowser).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("commandProjectFamilyBrowser"), path, typeof(SmartBrowser.Commands.CommandProjectFamilyBrowser).FullName));
            panelButtonH91.Items.Add(new MenuBuilder.Separator());
            
            // Sub-category load configuration and sub-category creation appear when either
            // IncludeSubCategories or ProSB is set.
            if (SmartBrowser.Applications.StartUp.IncludeSubCategories || SmartBrowser.Applications.StartUp.ProSB == true)
            {
                panelButtonH91.Items.Add(new MenuBuilder.Command(typeof(SmartBrowser.Commands.CommandSubCategoriesDataLoadConfiguration).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("commandSubCategoriesDataLoadConfiguration"), path, typeof(SmartBrowser.Commands.CommandSubCategoriesDataLoadConfiguration).FullName));
                panelButtonH91.Items.Add(new MenuBuilder.Command(typeof(SmartBrowser.Commands.CommandCreateSubCategory).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("commandCreateSubCategory"), path, typeof(SmartBrowser.Commands.CommandCreateSubCategory).FullName));
                panelButtonH91.Items.Add(new MenuBuilder.Separator());
            }

            // Family modification commands appear for ProSB only.
            if (SmartBrowser.Applications.StartUp.ProSB == true)
            {
                panelButtonH91.Items.Add(new MenuBuilder.Command(typeof(SmartBrowser.Commands.CommandModifyFamilies).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("CommandModifyFamilies"), path, typeof(SmartBrowser.Commands.CommandModifyFamilies).FullName));
                panelButtonH91.Items.Add(new MenuBuilder.Command(typeof(SmartBrowser.Commands.CommandOpenAndModifyFamilies).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("CommandOpenAndModifyFamilies"), path, typeof(SmartBrowser.Commands.CommandOpenAndModifyFamilies).FullName));
                panelButtonH91.Items.Add(new MenuBuilder.Separator());
            }

            if (SmartBrowser.Applications.StartUp.IncludeFamilyReload)
            {
                // The family-reload entry runs CommandUpdateFamiliesFromModifyForm under the label
                // key "CommandUpdateFamiliesFromLibrary".
                panelButtonH91.Items.Add(new MenuBuilder.Command(typeof(SmartBrowser.Commands.CommandUpdateFamiliesFromModifyForm).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("CommandUpdateFamiliesFromLibrary"), path, typeof(SmartBrowser.Commands.CommandUpdateFamiliesFromModifyForm).FullName));
                panelButtonH91.Items.Add(new MenuBuilder.Separator());
            }

            // Unit transfer and the family and project upgrade commands appear for ProSB only, in
            // two separated groups.
            if (SmartBrowser.Applications.StartUp.ProSB == true)
            {
                panelButtonH91.Items.Add(new MenuBuilder.Command(typeof(SmartBrowser.Commands.CommandTransferUnits).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("CommandTransferUnits"), path, typeof(SmartBrowser.Commands.CommandTransferUnits).FullName));
                panelButtonH91.Items.Add(new MenuBuilder.Separator());

                panelButtonH91.Items.Add(new MenuBuilder.Command(typeof(SmartBrowser.Commands.CommandUpgradeFamilies).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("CommandUpgradeFamilies"), path, typeof(SmartBrowser.Commands.CommandUpgradeFamilies).FullName));
                panelButtonH91.Items.Add(new MenuBuilder.Command(typeof(SmartBrowser.Commands.CommandUpgradeProjects).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("CommandUpgradeProjects"), path, typeof(SmartBrowser.Commands.CommandUpgradeProjects).FullName));
                panelButtonH91.Items.Add(new MenuBuilder.Separator());

            }
            
            // Either flag shows the shared-parameter command. Purge additionally needs ITXMenu
            // with HidePurge false, so IncludeCreateSharedParameters alone never shows purge.
            if (SmartBrowser.Applications.StartUp.ITXMenu || SmartBrowser.Applications.StartUp.IncludeCreateSharedParameters)
            {
                if (SmartBrowser.Applications.StartUp.ITXMenu || SmartBrowser.Applications.StartUp.IncludeCreateSharedParameters)
                    panelButtonH91.Items.Add(new MenuBuilder.Command(typeof(SmartBrowser.Commands.CommandCreateSharedParameters).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("commandCreateSharedParameters"), path, typeof(SmartBrowser.Commands.CommandCreateSharedParameters).FullName));
                panelButtonH91.Items.Add(new MenuBuilder.Separator());


                if (SmartBrowser.Applications.StartUp.ITXMenu && SmartBrowser.Applications.StartUp.HidePurge == false)
                {
                    panelButtonH91.Items.Add(new MenuBuilder.Command(typeof(SmartBrowser.Commands.CommandPurgeFamily).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("commandPurgeFamily"), path, typeof(SmartBrowser.Commands.CommandPurgeFamily).FullName));
                    panelButtonH91.Items.Add(new MenuBuilder.Separator());
                }

            }
            // Help and About are always added, with their own 16x16 icons, after every optional
            // group.
            panelButtonH91.Items.Add(new MenuBuilder.Command(typeof(SmartBrowser.Commands.EHelpWeb).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("commandHelp"), path, typeof(SmartBrowser.Commands.EHelpWeb).FullName, SmartBrowser.Properties.Resources.icon_16x16_help));
            panelButtonH91.Items.Add(new MenuBuilder.Command(typeof(SmartBrowser.Commands.About).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("commandAbout"), path, typeof(SmartBrowser.Commands.About).FullName, SmartBrowser.Properties.Resources.icon_16x16_about1));
            
            // Both operands are evaluated because & does not short-circuit, but the outcome
            // matches &&. The update entry appears only outside the ITXMenu layout and when the
            // check found an update. Its label is built from the package's component count and
            // display name.
            if(SmartBrowser.Applications.StartUp.ITXMenu ==  false & needsUpdate == true)
                panelButtonH91.Items.Add(new MenuBuilder.Command( typeof(SmartBrowser.Commands.commandUpdate).FullName, NorvaNix.Revit.Extentions.AppVerCheckUtils.VersionCheck.GetUpdateFunctionName(CurrentPackage.Package.Components.Count, CurrentPackage.Package.DisplayName), path, typeof(SmartBrowser.Commands.commandUpdate).FullName, SmartBrowser.Properties.Resources.RecommendedUpdate));

            // With StartUp.App set, the panel is created without a tab name. Otherwise it goes
            // into the tab chosen at the top of Create.
            if (SmartBrowser.Applications.StartUp.App)
                MenuBuilder.MenuCreator.Create(application, panel);
            else
                MenuBuilder.MenuCreator.Create(application, panel, ribbonTabName);


            // Runs after MenuCreator.Create so that CreatedButton can be read. Any exception,
            // including a failed PushButton cast in the loop, is swallowed. The ribbon still
            // stands, but buttons after the failure get no contextual help.
            try 
            {
                // One URL-type help object pointing at the help page is shared by the main button
                // and every item in it.
                Autodesk.Revit.UI.ContextualHelp contextHelp = new Autodesk.Revit.UI.ContextualHelp(Autodesk.Revit.UI.ContextualHelpType.Url, Commands.EHelpWeb.GetHelpURL());

                panelButtonH91.CreatedButton.SetContextualHelp(contextHelp);
                foreach (Autodesk.Revit.UI.PushButton pushButton in panelButtonH91.CreatedButton.GetItems())
                {
                    pushButton.SetContextualHelp(contextHelp);
                }
            }
            catch
            { }
        }
    }

    /// <summary>
    /// Builds the same command set as a grouped dockable-menu model instead of ribbon controls.
    /// Because it derives from MarshalByRefObject, callers in another AppDomain reach it by
    /// reference rather than by copy.
    /// </summary>
    [System.Serializable]
    public class DocableAppLauncher : System.MarshalByRefObject, Ac.AppApi.v3_0_2.Controllers.Interfaces.IDocableMenuCreator
    {
        public DocableAppLauncher()
        { }

        /// <summary>
        /// Groups are added in a fixed order: Family Browsers, General Configuration, then
        /// Create/Modify if it has items, then Help. Unlike the ribbon, this menu has no version
        /// check, no update entry and no separators.
        /// </summary>
        public Ac.AppApi.v3_0_2.Models.Menu.DocableMenu CreateDocableAplicationMenus(Autodesk.Revit.UI.UIApplication uiApp)
        {
            // The same initialization order as the ribbon path applies: localization first, then
            // the flags that the checks below read.
            NorvaNix.Revit.SmartBrowser.Core.Core.SetLocalization();
            NorvaNix.Revit.SmartBrowser.Applications.StartUp.ManageInitialSwitches();

            var path = System.Reflection.Assembly.GetExecutingAssembly().Location;
            
            var menu = new Ac.AppApi.v3_0_2.Models.Menu.DocableMenu();

            var internalFamilyBrowserItem = new Ac.AppApi.v3_0_2.Models.Menu.DockableMenuItem(typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandInternalSmartBrowser).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("commandInternalFamilyBrowser"), path, typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandInternalSmartBrowser).FullName); ;
            var projectFamilyBrowserItem = new Ac.AppApi.v3_0_2.Models.Menu.DockableMenuItem(typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandProjectFamilyBrowser).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("commandProjectFamilyBrowser"), path, typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandProjectFamilyBrowser).FullName);

            // The Family Browsers group is always present and holds the internal and project
            // browsers.
            var familyBrowsersMenuGroup = new Ac.AppApi.v3_0_2.Models.Menu.DocableMenuGroup();
            // Group labels pass a second English string to GetString alongside the key.
            familyBrowsersMenuGroup.Definition.Text = NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("groupFamilyBrowsers", "Family Browsers");
            familyBrowsersMenuGroup.MenuItems.Add(internalFamilyBrowserItem);
            familyBrowsersMenuGroup.MenuItems.Add(projectFamilyBrowserItem);

            menu.MenuGroups.Add(familyBrowsersMenuGroup);

            var createXMLDataMenuItem = new Ac.AppApi.v3_0_2.Models.Menu.DockableMenuItem(typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandCreateXMLDataFileForFamily).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("commandCreateXmlDataFile"), path, typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandCreateXMLDataFileForFamily).FullName);
            var generalConfigurationMenuGroup = new Ac.AppApi.v3_0_2.Models.Menu.DocableMenuGroup();
            // The General Configuration group always holds the XML data-file command.
            generalConfigurationMenuGroup.Definition.Text = NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("commandGeneralConfiguration");
            generalConfigurationMenuGroup.MenuItems.Add(createXMLDataMenuItem);

            // Here only IncludeSubCategories adds the load-configuration item, whereas the ribbon
            // also shows it for ProSB.
            if (NorvaNix.Revit.SmartBrowser.Applications.StartUp.IncludeSubCategories) 
            {
                var subCategoriesDataLoadConfigurationMenuItem = new Ac.AppApi.v3_0_2.Models.Menu.DockableMenuItem(typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandSubCategoriesDataLoadConfiguration).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("commandSubCategoriesDataLoadConfiguration"), path, typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandSubCategoriesDataLoadConfiguration).FullName);
                generalConfigurationMenuGroup.MenuItems.Add(subCategoriesDataLoadConfigurationMenuItem);
            }

            menu.MenuGroups.Add(generalConfigurationMenuGroup);

            // The Create/Modify group is considered only when at least one of these five flags is
            // set.
            if (NorvaNix.Revit.SmartBrowser.Applications.StartUp.ProSB ||
                NorvaNix.Revit.SmartBrowser.Applications.StartUp.ITXMenu ||
                NorvaNix.Revit.SmartBrowser.Applications.StartUp.IncludeSubCategories ||
                NorvaNix.Revit.SmartBrowser.Applications.StartUp.IncludeFamilyReload ||
                NorvaNix.Revit.SmartBrowser.Applications.StartUp.IncludeCreateSharedParameters)
            {
                var createModifyMenuGroup = new Ac.AppApi.v3_0_2.Models.Menu.DocableMenuGroup();
                createModifyMenuGroup.Definition.Text = NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("labelCreateModify", "Create/Modify");
                // For ProSB the modify and open-and-modify items come first, so item order follows
                // these blocks.
                if (NorvaNix.Revit.SmartBrowser.Applications.StartUp.ProSB == true)
                {
                    var modifyFamiliesMenuItem = new Ac.AppApi.v3_0_2.Models.Menu.DockableMenuItem(typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandModifyFamilies).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("CommandModifyFamilies"), path, typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandModifyFamilies).FullName); ;
                    createModifyMenuGroup.MenuItems.Add(modifyFamiliesMenuItem);
                    var openAndModifyFamiliesMenuItem = new Ac.AppApi.v3_0_2.Models.Menu.DockableMenuItem(typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandOpenAndModifyFamilies).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("CommandOpenAndModifyFamilies"), path, typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandOpenAndModifyFamilies).FullName);
                    createModifyMenuGroup.MenuItems.Add(openAndModifyFamiliesMenuItem);
                }

                // IncludeFamilyReload adds the update-from-library item, as on the ribbon.
                if (NorvaNix.Revit.SmartBrowser.Applications.StartUp.IncludeFamilyReload)
                {
                    var updateFamiliesFromModifyFormMenuItem = new Ac.AppApi.v3_0_2.Models.Menu.DockableMenuItem(typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandUpdateFamiliesFromModifyForm).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("CommandUpdateFamiliesFromLibrary"), path, typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandUpdateFamiliesFromModifyForm).FullName);
                    createModifyMenuGroup.MenuItems.Add(updateFamiliesFromModifyFormMenuItem);
                }

                // ProSB also adds unit transfer and the family and project upgrade items.
                if (NorvaNix.Revit.SmartBrowser.Applications.StartUp.ProSB == true)
                {
                    var transferUnitsMenuItem = new Ac.AppApi.v3_0_2.Models.Menu.DockableMenuItem(typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandTransferUnits).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("CommandTransferUnits"), path, typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandTransferUnits).FullName);
                    createModifyMenuGroup.MenuItems.Add(transferUnitsMenuItem);

                    var upgradeFamilies = new Ac.AppApi.v3_0_2.Models.Menu.DockableMenuItem(typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandUpgradeFamilies).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("CommandUpgradeFamilies"), path, typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandUpgradeFamilies).FullName);
                    createModifyMenuGroup.MenuItems.Add(upgradeFamilies);
                    var upgradeProjects = new Ac.AppApi.v3_0_2.Models.Menu.DockableMenuItem(typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandUpgradeProjects).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("CommandUpgradeProjects"), path, typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandUpgradeProjects).FullName);
                    createModifyMenuGroup.MenuItems.Add(upgradeProjects);
                }

                if (NorvaNix.Revit.SmartBrowser.Applications.StartUp.IncludeSubCategories || NorvaNix.Revit.SmartBrowser.Applications.StartUp.ITXMenu || NorvaNix.Revit.SmartBrowser.Applications.StartUp.IncludeCreateSharedParameters)
                {
                    // Unlike the ribbon, sub-category creation needs IncludeSubCategories here.
                    // ProSB alone does not add it.
                    if (NorvaNix.Revit.SmartBrowser.Applications.StartUp.IncludeSubCategories)
                    {
                        var createSubCategoryMenuItem = new Ac.AppApi.v3_0_2.Models.Menu.DockableMenuItem(typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandCreateSubCategory).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("commandCreateSubCategory"), path, typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandCreateSubCategory).FullName);
                        createModifyMenuGroup.MenuItems.Add(createSubCategoryMenuItem);
                    }

                    // Either flag adds the shared-parameter item, matching the ribbon rule.
                    if (NorvaNix.Revit.SmartBrowser.Applications.StartUp.ITXMenu || NorvaNix.Revit.SmartBrowser.Applications.StartUp.IncludeCreateSharedParameters)
                    {
                        var createSharedParameters = new Ac.AppApi.v3_0_2.Models.Menu.DockableMenuItem(typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandCreateSharedParameters).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("commandCreateSharedParameters"), path, typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandCreateSharedParameters).FullName);
                        createModifyMenuGroup.MenuItems.Add(createSharedParameters);
                    }

                    // Purge requires ITXMenu with HidePurge false, the same rule as the ribbon.
                    if (NorvaNix.Revit.SmartBrowser.Applications.StartUp.ITXMenu && NorvaNix.Revit.SmartBrowser.Applications.StartUp.HidePurge == false)
                    {
                        var purgeFamilyMenuItem = new Ac.AppApi.v3_0_2.Models.Menu.DockableMenuItem(typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandPurgeFamily).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("commandPurgeFamily"), path, typeof(NorvaNix.Revit.SmartBrowser.Commands.CommandPurgeFamily).FullName);
                        createModifyMenuGroup.MenuItems.Add(purgeFamilyMenuItem);
                    }
                }

                // The group is attached only when it holds at least one item, so no empty heading
                // is shown.
                if (createModifyMenuGroup.MenuItems != null && createModifyMenuGroup.MenuItems.Count > 0)
                    menu.MenuGroups.Add(createModifyMenuGroup);
                
            }
            
            // Help and About always form the last group, with the same icons as on the ribbon.
            var helpMenuItem = new Ac.AppApi.v3_0_2.Models.Menu.DockableMenuItem(typeof(NorvaNix.Revit.SmartBrowser.Commands.EHelpWeb).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("commandHelp"), path, typeof(NorvaNix.Revit.SmartBrowser.Commands.EHelpWeb).FullName, SmartBrowser.Properties.Resources.icon_16x16_help);
            var aboutItem = new Ac.AppApi.v3_0_2.Models.Menu.DockableMenuItem(typeof(NorvaNix.Revit.SmartBrowser.Commands.About).FullName, NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("commandAbout"), path, typeof(NorvaNix.Revit.SmartBrowser.Commands.About).FullName, SmartBrowser.Properties.Resources.icon_16x16_about1);

            var helpAboutMenuGroup = new Ac.AppApi.v3_0_2.Models.Menu.DocableMenuGroup();
            helpAboutMenuGroup.Definition.Text = NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("labelHelp", "Help");
            helpAboutMenuGroup.MenuItems.Add(helpMenuItem);
            helpAboutMenuGroup.MenuItems.Add(aboutItem);
            menu.MenuGroups.Add(helpAboutMenuGroup);

            return menu;
        }
    }
}

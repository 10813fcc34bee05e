using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ac.AppApi.v3_0_2.Models.Packages;
using Autodesk.Revit.UI;
using NorvaNix.Revit.Extentions.AppVerCheckUtils;
using NorvaNix.Revit.SmartBrowser;
using NorvaNix.Revit.SmartBrowser.Applications;
using NorvaNix.Revit.SmartBrowser.Commands;
using NorvaNix.Revit.SmartBrowser.Menu;
using Xunit;

namespace NorvaNix.Tests
{
    [Collection("Package settings")]
    public class AddInStartTests : IDisposable
    {
        private readonly List<PackageParameter> _saved = CurrentPackage.Package.Parameters.Items.ToList();

        public void Dispose()
        {
            CurrentPackage.Package.Parameters.Items = _saved;
            VersionCheck.UpdateFeedUrl = null;
        }

        private static void SetSwitch(string name, string value)
        {
            CurrentPackage.Package.Parameters.Items.RemoveAll(x => x.Name == name);
            CurrentPackage.Package.Parameters.Items.Add(new PackageParameter { Name = name, Value = value });
        }

        private static List<string> Ribbon(UIControlledApplication app, string tab)
        {
            var pulldown = (PulldownButton)app.GetRibbonPanels(tab).Single().GetItems().Single();
            return pulldown.GetItemsWithSeparators().Select(x => x is PushButton button ? button.ClassName.Split('.').Last() : "-").ToList();
        }

        [Fact]
        public void StartUpBuildsTheRibbonFromTheSwitches()
        {
            var app = new UIControlledApplication();

            Assert.Equal(Result.Succeeded, new StartUp().OnStartup(app));

            Assert.Equal(new[] { "CommandCreateXMLDataFileForFamily", "-", "CommandInternalSmartBrowser", "-", "CommandProjectFamilyBrowser", "-",
                "CommandSubCategoriesDataLoadConfiguration", "CommandCreateSubCategory", "-", "CommandModifyFamilies", "CommandOpenAndModifyFamilies", "-",
                "CommandUpdateFamiliesFromModifyForm", "-", "CommandTransferUnits", "-", "CommandUpgradeFamilies", "CommandUpgradeProjects", "-",
                "CommandCreateSharedParameters", "-", "CommandPurgeFamily", "-", "EHelpWeb", "About" }, Ribbon(app, "NorvaNix"));
            var pulldown = (PulldownButton)app.GetRibbonPanels("NorvaNix").Single().GetItems().Single();
            Assert.Equal("About", pulldown.GetItems().Last().ItemText);
            Assert.All(pulldown.GetItems(), x => Assert.Equal(EHelpWeb.GetHelpURL(), x.GetContextualHelp().HelpPath));

            SetSwitch("ProSB", "false");
            SetSwitch("ITXMenu", "false");
            SetSwitch("IncludeSubCategories", "false");
            SetSwitch("App", "true");
            app = new UIControlledApplication();
            CreateMenu.Create(app);

            Assert.Equal(new[] { "CommandCreateXMLDataFileForFamily", "-", "CommandInternalSmartBrowser", "-", "CommandProjectFamilyBrowser", "-",
                "CommandUpdateFamiliesFromModifyForm", "-", "CommandCreateSharedParameters", "-", "EHelpWeb", "About" }, Ribbon(app, UIControlledApplication.AddInsTab));
        }

        [Fact]
        public void TheDockableMenuGroupsFollowTheSwitches()
        {
            var groups = new DocableAppLauncher().CreateDocableAplicationMenus(null).MenuGroups;

            Assert.Equal(new[] { "Family Browsers", "General Configuration", "Create/Modify", "Help" }, groups.Select(x => x.Definition.Text));
            Assert.Equal(new[] { "CommandCreateXMLDataFileForFamily", "CommandSubCategoriesDataLoadConfiguration" }, groups[1].MenuItems.Select(x => x.ClassName.Split('.').Last()));
            Assert.Equal(9, groups[2].MenuItems.Count);

            SetSwitch("ProSB", "false");
            SetSwitch("ITXMenu", "false");
            SetSwitch("IncludeSubCategories", "false");
            SetSwitch("IncludeFamilyReload", "false");
            SetSwitch("IncludeCreateSharedParameters", "false");
            groups = new DocableAppLauncher().CreateDocableAplicationMenus(null).MenuGroups;

            Assert.Equal(new[] { "Family Browsers", "General Configuration", "Help" }, groups.Select(x => x.Definition.Text));
        }

        [Fact]
        public void TheUpdateItemAppearsOnlyForANewerBuildInTheFeed()
        {
            var feed = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            SetSwitch("ITXMenu", "false");
            SetSwitch("UpdateFeedUrl", new Uri(feed).AbsoluteUri);
            void Feed(string version) => File.WriteAllText(feed, $"<Updates><Update package=\"NorvaNix.SmartBrowser.Package\" app=\"SB\" version=\"{version}\" url=\"https://download.example/sb\" /></Updates>");
            try
            {
                Feed("1.0.1");
                var app = new UIControlledApplication();
                new StartUp().OnStartup(app);
                Assert.Equal("commandUpdate", Ribbon(app, "NorvaNix").Last());
                Assert.Equal("https://download.example/sb", commandUpdate.UpdateUrl);

                Feed("1.0.0");
                app = new UIControlledApplication();
                new StartUp().OnStartup(app);
                Assert.Equal("About", Ribbon(app, "NorvaNix").Last());
                Assert.Equal("", commandUpdate.UpdateUrl);

                File.Delete(feed);
                var version = "";
                Assert.False(VersionCheck.IsUpdateRequiredForCurrentBuild("SB", ref version, "NorvaNix.SmartBrowser.Package", 0, 1, 0));
            }
            finally
            {
                File.Delete(feed);
            }
        }

        [Fact]
        public void AboutShowsThePackageAndItsVersion()
        {
            string shown = null;
            var message = "";
            var result = Result.Failed;

            Dialogs.Answer(() => result = new About().Execute(new ExternalCommandData { Application = new UIApplication(new Autodesk.Revit.ApplicationServices.Application()) }, ref message, new Autodesk.Revit.DB.ElementSet()),
                form => { shown = form.Controls["labelInfo"].Text; Dialogs.Press(form, "OK"); });

            Assert.Equal(Result.Succeeded, result);
            Assert.Contains("NorvaNix Smart Browser", shown);
            Assert.Contains("Version 1.0.0", shown);
            Assert.Contains(NorvaNix.SmartBrowser.Mui.SmartBrowserMui.GetString("labelAboutText"), shown);
        }
    }

    [CollectionDefinition("Package settings", DisableParallelization = true)]
    public class PackageSettingsCollection
    {
    }
}

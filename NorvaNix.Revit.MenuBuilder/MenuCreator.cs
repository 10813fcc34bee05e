using System;
using Autodesk.Revit.UI;

namespace NorvaNix.Revit.MenuBuilder
{
    /// <summary>
    /// Builds a described panel on the Revit ribbon.
    /// </summary>
    public static class MenuCreator
    {
        /// <summary>
        /// Builds the panel on the Add-Ins tab.
        /// </summary>
        public static void Create(UIControlledApplication application, Panel panel)
        {
            Fill(application.CreateRibbonPanel(panel.Name), panel);
        }

        /// <summary>
        /// Builds the panel on the named tab, which is made when it is not there yet.
        /// </summary>
        public static void Create(UIControlledApplication application, Panel panel, string tabName)
        {
            try
            {
                application.CreateRibbonTab(tabName);
            }
            catch (ArgumentException)
            {
                // The tab exists already, made by this or another add-in.
            }
            Fill(application.CreateRibbonPanel(tabName, panel.Name), panel);
        }

        private static void Fill(RibbonPanel ribbonPanel, Panel panel)
        {
            foreach (var dropDown in panel.Items)
            {
                var pulldownButton = (PulldownButton)ribbonPanel.AddItem(new PulldownButtonData(dropDown.Id, dropDown.Name) { LargeImage = dropDown.LargeImage });
                foreach (var entry in dropDown.Items)
                {
                    if (entry is Command command)
                    {
                        pulldownButton.AddPushButton(new PushButtonData(command.Name, command.Text, command.AssemblyPath, command.ClassName) { Image = command.Image });
                    }
                    else if (entry is Separator)
                    {
                        pulldownButton.AddSeparator();
                    }
                }
                dropDown.CreatedButton = pulldownButton;
            }
        }
    }
}

// Stand-in for the Revit API (RevitAPIUI.dll): the ribbon that add-ins build at start-up. It is
// kept in memory and can be read back: tabs, their panels, the panels' items and the pull-down
// buttons' items, separators included.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Autodesk.Revit.UI
{
    public class UIControlledApplication
    {
        /// <summary>
        /// The tab that holds the panels made without a tab name.
        /// </summary>
        public const string AddInsTab = "Add-Ins";

        private readonly List<string> _tabNames = new List<string> { AddInsTab };
        private readonly Dictionary<string, List<RibbonPanel>> _panels = new Dictionary<string, List<RibbonPanel>> { [AddInsTab] = new List<RibbonPanel>() };

        /// <summary>
        /// Throws ArgumentException when the tab exists, as Revit does.
        /// </summary>
        public void CreateRibbonTab(string tabName)
        {
            if (_panels.ContainsKey(tabName))
            {
                throw new ArgumentException("The tab already exists: " + tabName);
            }
            _tabNames.Add(tabName);
            _panels[tabName] = new List<RibbonPanel>();
        }

        public RibbonPanel CreateRibbonPanel(string panelName)
        {
            return CreateRibbonPanel(AddInsTab, panelName);
        }

        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            if (!_panels.ContainsKey(tabName))
            {
                throw new ArgumentException("There is no tab " + tabName);
            }
            var panel = new RibbonPanel(panelName);
            _panels[tabName].Add(panel);
            return panel;
        }

        public List<RibbonPanel> GetRibbonPanels(string tabName)
        {
            return _panels[tabName].ToList();
        }

        /// <summary>
        /// Stand-in only: the names of the tabs, the Add-Ins tab first, then in creation order.
        /// </summary>
        public IList<string> GetRibbonTabNames()
        {
            return _tabNames.ToList();
        }
    }

    public class RibbonPanel
    {
        private readonly List<RibbonItem> _items = new List<RibbonItem>();

        internal RibbonPanel(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// Adds a push button or a pull-down button made from the data.
        /// </summary>
        public RibbonItem AddItem(RibbonItemData itemData)
        {
            RibbonItem item = itemData is PushButtonData pushButtonData
                ? new PushButton(pushButtonData)
                : new PulldownButton((PulldownButtonData)itemData);
            _items.Add(item);
            return item;
        }

        public IList<RibbonItem> GetItems()
        {
            return _items.ToList();
        }
    }

    public enum RibbonItemType
    {
        PushButton,
        PulldownButton,
        /// <summary>
        /// Stand-in only: a separator line in a pull-down button.
        /// </summary>
        Separator
    }

    public class RibbonItem
    {
        private ContextualHelp _contextualHelp;

        internal RibbonItem(string name, string itemText, RibbonItemType itemType)
        {
            Name = name;
            ItemText = itemText;
            ItemType = itemType;
        }

        public string Name { get; }
        public string ItemText { get; set; }
        public RibbonItemType ItemType { get; }

        public void SetContextualHelp(ContextualHelp contextualHelp)
        {
            _contextualHelp = contextualHelp;
        }

        public ContextualHelp GetContextualHelp()
        {
            return _contextualHelp;
        }
    }

    public class PushButton : RibbonItem
    {
        internal PushButton(PushButtonData data) : base(data.Name, data.Text, RibbonItemType.PushButton)
        {
            AssemblyName = data.AssemblyName;
            ClassName = data.ClassName;
        }

        public string AssemblyName { get; }
        public string ClassName { get; set; }
    }

    public class PulldownButton : RibbonItem
    {
        private readonly List<RibbonItem> _items = new List<RibbonItem>();

        internal PulldownButton(PulldownButtonData data) : base(data.Name, data.Text, RibbonItemType.PulldownButton)
        {
        }

        public PushButton AddPushButton(PushButtonData buttonData)
        {
            var button = new PushButton(buttonData);
            _items.Add(button);
            return button;
        }

        public void AddSeparator()
        {
            _items.Add(new RibbonItem("", "", RibbonItemType.Separator));
        }

        /// <summary>
        /// The push buttons, without the separators.
        /// </summary>
        public IList<PushButton> GetItems()
        {
            return _items.OfType<PushButton>().ToList();
        }

        /// <summary>
        /// Stand-in only: the push buttons and the separators (ItemType Separator) in their order.
        /// </summary>
        public IList<RibbonItem> GetItemsWithSeparators()
        {
            return _items.ToList();
        }
    }

    public abstract class RibbonItemData
    {
        protected RibbonItemData(string name, string text)
        {
            Name = name;
            Text = text;
        }

        public string Name { get; }
        public string Text { get; set; }
    }

    public abstract class ButtonData : RibbonItemData
    {
        protected ButtonData(string name, string text) : base(name, text)
        {
        }

        /// <summary>
        /// The stand-in takes bitmaps, so that no WPF type is needed.
        /// </summary>
        public Bitmap Image { get; set; }
        public Bitmap LargeImage { get; set; }
    }

    public class PushButtonData : ButtonData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text)
        {
            AssemblyName = assemblyName;
            ClassName = className;
        }

        public string AssemblyName { get; set; }
        public string ClassName { get; set; }
    }

    public class PulldownButtonData : ButtonData
    {
        public PulldownButtonData(string name, string text) : base(name, text)
        {
        }
    }

    public enum ContextualHelpType
    {
        Url
    }

    public class ContextualHelp
    {
        public ContextualHelp(ContextualHelpType helpType, string helpPath)
        {
            HelpType = helpType;
            HelpPath = helpPath;
        }

        public ContextualHelpType HelpType { get; }
        public string HelpPath { get; set; }
    }
}

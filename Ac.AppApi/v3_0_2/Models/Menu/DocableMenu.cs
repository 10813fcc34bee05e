using System;
using System.Collections.Generic;
using System.Drawing;

namespace Ac.AppApi.v3_0_2.Models.Menu
{
    /// <summary>
    /// The dockable menu of an add-in: groups of commands. Serializable, so it can be returned
    /// across application domains.
    /// </summary>
    [Serializable]
    public class DocableMenu
    {
        public List<DocableMenuGroup> MenuGroups { get; set; } = new List<DocableMenuGroup>();
    }

    [Serializable]
    public class DocableMenuGroup
    {
        public DocableMenuGroupDefinition Definition { get; set; } = new DocableMenuGroupDefinition();
        public List<DockableMenuItem> MenuItems { get; set; } = new List<DockableMenuItem>();
    }

    [Serializable]
    public class DocableMenuGroupDefinition
    {
        /// <summary>
        /// The group's caption.
        /// </summary>
        public string Text { get; set; }
    }

    /// <summary>
    /// A command of the menu: the class to run from the assembly, with its caption and icon.
    /// </summary>
    [Serializable]
    public class DockableMenuItem
    {
        public DockableMenuItem(string name, string text, string assemblyPath, string className)
        {
            Name = name;
            Text = text;
            AssemblyPath = assemblyPath;
            ClassName = className;
        }

        public DockableMenuItem(string name, string text, string assemblyPath, string className, Bitmap image) : this(name, text, assemblyPath, className)
        {
            Image = image;
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public string AssemblyPath { get; set; }
        public string ClassName { get; set; }
        public Bitmap Image { get; set; }
    }
}

using System.Collections.Generic;
using System.Drawing;
using Autodesk.Revit.UI;

namespace NorvaNix.Revit.MenuBuilder
{
    /// <summary>
    /// A ribbon panel described before it is built by MenuCreator.
    /// </summary>
    public class Panel
    {
        public Panel(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; }
        /// <summary>
        /// The panel's name and title on the ribbon.
        /// </summary>
        public string Name { get; }
        public List<DropDownButton> Items { get; } = new List<DropDownButton>();
    }

    /// <summary>
    /// An entry of a drop-down button: a command or a separator.
    /// </summary>
    public abstract class MenuEntry
    {
    }

    /// <summary>
    /// A pull-down button of a panel with its commands and separators.
    /// </summary>
    public class DropDownButton
    {
        public DropDownButton(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; }
        public string Name { get; }
        public Bitmap LargeImage { get; set; }
        public List<MenuEntry> Items { get; } = new List<MenuEntry>();

        /// <summary>
        /// The ribbon button MenuCreator made from this one; null until then.
        /// </summary>
        public PulldownButton CreatedButton { get; internal set; }
    }

    /// <summary>
    /// A command button: the class to run from the assembly, with its caption and icon.
    /// </summary>
    public class Command : MenuEntry
    {
        public Command(string name, string text, string assemblyPath, string className)
        {
            Name = name;
            Text = text;
            AssemblyPath = assemblyPath;
            ClassName = className;
        }

        public Command(string name, string text, string assemblyPath, string className, Bitmap image) : this(name, text, assemblyPath, className)
        {
            Image = image;
        }

        public string Name { get; }
        public string Text { get; }
        public string AssemblyPath { get; }
        public string ClassName { get; }
        public Bitmap Image { get; }
    }

    public class Separator : MenuEntry
    {
    }
}

// Stand-in for Revit itself: a console host that does Revit's part and no more. It reads add-in
// manifests, loads the add-in, calls its start-up, its dockable menu or one of its commands, and
// prints what comes back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Ac.AppApi.v3_0_2.Controllers.Interfaces;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitHost
{
    internal static class Program
    {
        // The folders of the loaded add-ins, where their dependencies are looked for.
        private static readonly List<string> AddInFolders = new List<string>();

        [STAThread]
        private static int Main(string[] args)
        {
            var verb = args.Length > 0 ? args[0] : "";
            if (!(verb == "run" ? args.Length == 2 || args.Length == 3 : (verb == "startup" || verb == "dockmenu") && args.Length == 2))
            {
                Console.Error.WriteLine("usage: RevitHost startup <manifest.addin> | dockmenu <assembly> | run <command class> [document file]");
                return 2;
            }

            AppDomain.CurrentDomain.AssemblyResolve += ResolveBesideAddIn;
            try
            {
                if (verb == "startup")
                    Startup(args[1]);
                else if (verb == "dockmenu")
                    DockMenu(args[1]);
                else
                    Run(args[1], args.Length == 3 ? args[2] : null);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex is HostException ? "error: " + ex.Message : ex.ToString());
                return 1;
            }
        }

        /// <summary>
        /// Calls OnStartup of each application the manifest names, then prints the ribbon they built.
        /// </summary>
        private static void Startup(string manifestPath)
        {
            var application = new UIControlledApplication();
            StartApplications(manifestPath, application, true);

            foreach (var tab in application.GetRibbonTabNames())
            {
                Console.WriteLine("Tab: " + tab);
                foreach (var panel in application.GetRibbonPanels(tab))
                {
                    Console.WriteLine("  Panel: " + panel.Name);
                    foreach (var item in panel.GetItems())
                    {
                        Console.WriteLine("    " + Describe(item));
                        foreach (var pulldownItem in (item as PulldownButton)?.GetItemsWithSeparators() ?? new List<RibbonItem>())
                            Console.WriteLine("      " + Describe(pulldownItem));
                    }
                }
            }
        }

        // Calls OnStartup of each application the manifest names; prints its result when asked or when it fails.
        private static void StartApplications(string manifestPath, UIControlledApplication application, bool print)
        {
            foreach (var addIn in XDocument.Load(manifestPath).Root.Elements("AddIn").Where(a => (string)a.Attribute("Type") == "Application"))
            {
                var className = (string)addIn.Element("FullClassName");
                var assembly = LoadAddIn(AssemblyPath(manifestPath, addIn));
                var type = assembly.GetType(className) ?? throw new HostException("no class " + className + " in " + assembly.Location);
                var result = ((IExternalApplication)Activator.CreateInstance(type)).OnStartup(application);
                if (print || result != Result.Succeeded)
                    Console.WriteLine($"OnStartup {className}: {result}");
            }
        }

        private static string Describe(RibbonItem item)
        {
            return item.ItemType == RibbonItemType.Separator ? "-----"
                : item is PushButton button ? $"{button.ItemText} -> {button.ClassName}" : $"{item.ItemText} ({item.ItemType})";
        }

        private static void DockMenu(string assemblyPath)
        {
            var assembly = LoadAddIn(assemblyPath);
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // Types built on what this runtime lacks (WPF under Mono) cannot load; the rest can.
                types = ex.Types.Where(t => t != null).ToArray();
            }
            var creatorType = types.FirstOrDefault(t => t.IsPublic && !t.IsAbstract && typeof(IDocableMenuCreator).IsAssignableFrom(t))
                ?? throw new HostException("no public class implements IDocableMenuCreator in " + assemblyPath);

            var menu = ((IDocableMenuCreator)Activator.CreateInstance(creatorType)).CreateDocableAplicationMenus(new UIApplication(new Autodesk.Revit.ApplicationServices.Application()));
            foreach (var group in menu.MenuGroups)
            {
                Console.WriteLine("Group: " + group.Definition.Text);
                foreach (var item in group.MenuItems)
                    Console.WriteLine($"  {item.Text} -> {item.ClassName}");
            }
        }

        // As Revit scans its Addins folder: the manifests in the current folder name the assemblies,
        // and their applications start before any command runs.
        private static void Run(string className, string documentPath)
        {
            var manifests = Directory.GetFiles(Directory.GetCurrentDirectory(), "*.addin");
            var application = new UIControlledApplication();
            foreach (var manifest in manifests)
                StartApplications(manifest, application, false);

            var assemblyPaths = manifests
                .SelectMany(manifest => XDocument.Load(manifest).Root.Elements("AddIn").Select(addIn => AssemblyPath(manifest, addIn))).Distinct();
            var type = assemblyPaths.Select(path => LoadAddIn(path).GetType(className)).FirstOrDefault(t => t != null)
                ?? throw new HostException("no add-in named by the .addin manifests in " + Directory.GetCurrentDirectory() + " has the class " + className);

            var uiApp = new UIApplication(new Autodesk.Revit.ApplicationServices.Application());
            if (documentPath != null)
                uiApp.ActiveUIDocument = new UIDocument(uiApp.Application.OpenDocumentFile(Path.GetFullPath(documentPath)));
            var opened = uiApp.ActiveUIDocument;

            var message = "";
            var result = ((IExternalCommand)Activator.CreateInstance(type)).Execute(new ExternalCommandData { Application = uiApp }, ref message, new ElementSet());
            Console.WriteLine("Result: " + result);
            if (!string.IsNullOrEmpty(message))
                Console.WriteLine("Message: " + message);
            if (uiApp.ActiveUIDocument != opened)
                Console.WriteLine("Active document: " + uiApp.ActiveUIDocument.Document.PathName);
        }

        // The manifest's Assembly, relative to the manifest's folder unless it is rooted.
        private static string AssemblyPath(string manifestPath, XElement addIn)
        {
            var assembly = ((string)addIn.Element("Assembly") ?? throw new HostException("no Assembly in " + manifestPath)).Trim().Replace('\\', Path.DirectorySeparatorChar);
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(manifestPath)), assembly));
        }

        private static Assembly LoadAddIn(string assemblyPath)
        {
            var fullPath = Path.GetFullPath(assemblyPath);
            AddInFolders.Add(Path.GetDirectoryName(fullPath));
            return Assembly.LoadFrom(fullPath);
        }

        private static Assembly ResolveBesideAddIn(object sender, ResolveEventArgs args)
        {
            var fileName = new AssemblyName(args.Name).Name + ".dll";
            var path = AddInFolders.Select(folder => Path.Combine(folder, fileName)).FirstOrDefault(File.Exists);
            return path == null ? null : Assembly.LoadFrom(path);
        }

        // A failure of the host, not of the add-in: only its message is printed.
        private class HostException : Exception
        {
            public HostException(string message) : base(message) { }
        }
    }
}

// Stand-in for the Revit API (RevitAPI.dll): the file of a document, one small XML file per
// document (see stubs/README.md), and the type catalog of a family.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// What a file tells without opening it.
    /// </summary>
    public class BasicFileInfo
    {
        private BasicFileInfo(string format)
        {
            Format = format;
        }

        /// <summary>
        /// The Revit version the file was saved in, e.g. "2024".
        /// </summary>
        public string Format { get; }

        public static BasicFileInfo Extract(string file)
        {
            return new BasicFileInfo((string)DocumentFile.Load(file).Attribute("version"));
        }
    }

    internal static class DocumentFile
    {
        /// <summary>
        /// The root of a document file; a file in another format throws, as Revit does.
        /// </summary>
        internal static XElement Load(string path)
        {
            XElement root;
            try
            {
                root = XDocument.Load(path).Root;
            }
            catch(XmlException e)
            {
                throw new InvalidOperationException("The file is not a Revit document: " + path, e);
            }

            if(root.Name != "Document")
            {
                throw new InvalidOperationException("The file is not a Revit document: " + path);
            }

            return root;
        }

        /// <summary>
        /// The file name without folder and extension; the folder may be written with \ or /.
        /// </summary>
        internal static string TitleOf(string path)
        {
            string name = path.Substring(path.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            return name.IndexOf('.') >= 0 ? name.Substring(0, name.LastIndexOf('.')) : name;
        }

        internal static Document Read(Application application, XElement root, string path)
        {
            bool isFamily = (string)root.Attribute("kind") == "Family";
            var document = new Document(application, isFamily);
            if(path.Length > 0)
            {
                document.SetPath(path, TitleOf(path));
            }

            XElement unitsElement = root.Element("Units") ?? new XElement("Units", new XAttribute("system", UnitSystem.Metric));
            var units = new Units((UnitSystem)Enum.Parse(typeof(UnitSystem), (string)unitsElement.Attribute("system")));
            foreach(XElement options in unitsElement.Elements("FormatOptions"))
            {
                units.SetFormatOptions(new ForgeTypeId((string)options.Attribute("type")), new FormatOptions(new ForgeTypeId((string)options.Attribute("unit"))) { Accuracy = (double)options.Attribute("accuracy") });
            }

            document.SetUnits(units);
            // The elements get new ids: element id values in the file are mapped to them.
            var ids = new Dictionary<long, ElementId>();
            foreach(XElement element in root.Elements("Element"))
            {
                string name = (string)element.Attribute("name"), elementClass = (string)element.Attribute("class");
                Element read = elementClass == nameof(Material) ? new Material(document, name) : elementClass == nameof(ImportInstance) ? new ImportInstance(document, null) { Name = name } : new View(document, name);
                if(element.Attribute("id") != null)
                {
                    ids[(long)element.Attribute("id")] = read.Id;
                }

                ReadParameters(read, element, ids);
            }

            foreach(XElement category in root.Elements("Category"))
            {
                ReadCategory(document, document.Settings.Categories.get_Item((string)category.Attribute("name")), category);
            }

            if(isFamily)
            {
                document.OwnerFamily.FamilyCategory = document.Settings.Categories.get_Item((string)root.Attribute("category"));
                ReadParameters(document.OwnerFamily, root, ids);
                FamilyManager familyManager = document.FamilyManager;
                foreach(XElement parameter in root.Elements("FamilyParameter"))
                {
                    familyManager.Add(new FamilyParameter(ReadDefinition(parameter), ReadStorageType(parameter), (bool?)parameter.Attribute("instance") ?? false, ReadGuid(parameter)) { Formula = (string)parameter.Attribute("formula") });
                }

                foreach(XElement type in root.Elements("FamilyType"))
                {
                    var familyType = new FamilyType(document, (string)type.Attribute("name"));
                    foreach(XElement value in type.Elements("Value"))
                    {
                        FamilyParameter familyParameter = familyManager.get_Parameter((string)value.Attribute("name"));
                        familyType.values[familyParameter] = MapId(ParameterValues.Read(familyParameter.StorageType, (string)value.Attribute("value")), ids);
                    }

                    familyManager.types.Add(familyType);
                }

                familyManager.CurrentType = familyManager.types.FirstOrDefault();
            }

            foreach(XElement family in root.Elements("Family"))
            {
                var loaded = new Family(document, (string)family.Attribute("name"), document.Settings.Categories.get_Item((string)family.Attribute("category")))
                {
                    loadedFrom = (string)family.Attribute("path"),
                    source = family.Element("Document")
                };
                ReadParameters(loaded, family, ids);
                foreach(XElement symbol in family.Elements("FamilySymbol"))
                {
                    ReadParameters(new FamilySymbol(document, (string)symbol.Attribute("name"), loaded), symbol, ids);
                }
            }

            return document;
        }

        internal static XElement Write(Document document)
        {
            var root = new XElement("Document", new XAttribute("kind", document.IsFamilyDocument ? "Family" : "Project"), new XAttribute("version", document.Application.VersionNumber));
            Units units = document.GetUnits();
            root.Add(new XElement("Units", new XAttribute("system", units.unitSystem), units.options.Select(o =>
                new XElement("FormatOptions", new XAttribute("type", o.Key.TypeId), new XAttribute("unit", o.Value.GetUnitTypeId().TypeId), new XAttribute("accuracy", o.Value.Accuracy)))));
            root.Add(document.Elements.Where(e => e is Material || e is View || e is ImportInstance).Select(e => WriteElement("Element", e, new XAttribute("class", e.GetType().Name), new XAttribute("id", e.Id.Value))));
            root.Add(document.Settings.Categories.categories.Select(WriteCategory));
            if(document.IsFamilyDocument)
            {
                root.Add(new XAttribute("category", document.OwnerFamily.FamilyCategory.Name), WriteElement("Family", document.OwnerFamily).Elements("Parameter"));
                FamilyManager familyManager = document.FamilyManager;
                root.Add(familyManager.parameters.Select(p => new XElement("FamilyParameter", WriteDefinition(p.Definition, p.StorageType, p.GUID),
                    new XAttribute("instance", p.IsInstance), p.Formula == null ? null : new XAttribute("formula", p.Formula))));
                root.Add(familyManager.types.Select(t => new XElement("FamilyType", new XAttribute("name", t.Name), t.values.Select(v =>
                    new XElement("Value", new XAttribute("name", v.Key.Definition.Name), new XAttribute("value", ParameterValues.Write(v.Value)))))));
            }

            root.Add(document.Elements.OfType<Family>().Where(f => f != document.OwnerFamily).Select(f => WriteElement("Family", f,
                new XAttribute("category", f.FamilyCategory.Name), f.loadedFrom == null ? null : new XAttribute("path", f.loadedFrom),
                f.symbols.Select(s => WriteElement("FamilySymbol", s)), f.source)));
            return root;
        }

        /// <summary>
        /// The types of a family as its type catalog gives them: a header ",Name##SPEC##UNITS,..."
        /// then one line per type, "Type name,value,...", each type starting from the current
        /// type's values. Without a catalog, the family's own types.
        /// </summary>
        internal static List<FamilyType> CatalogTypes(Document familyDocument, string familyPath)
        {
            string catalog = familyPath.Substring(0, familyPath.LastIndexOf('.')) + ".txt";
            FamilyManager familyManager = familyDocument.FamilyManager;
            if(!File.Exists(catalog))
            {
                return familyManager.types.ToList();
            }

            string[] lines = File.ReadAllLines(catalog).Where(l => l.Trim().Length > 0).ToArray();
            string[][] header = lines[0].Split(',').Select(h => h.Split(new[] { "##" }, StringSplitOptions.None)).ToArray();
            var types = new List<FamilyType>();
            foreach(string[] cells in lines.Skip(1).Select(l => l.Split(',').Select(c => c.Trim().Trim('"')).ToArray()))
            {
                var type = new FamilyType(familyDocument, cells[0]);
                foreach(var pair in familyManager.CurrentType?.values ?? new Dictionary<FamilyParameter, object>())
                {
                    type.values[pair.Key] = pair.Value;
                }

                for(int i = 1; i < header.Length && i < cells.Length; i++)
                {
                    FamilyParameter familyParameter = familyManager.get_Parameter(header[i][0]);
                    if(familyParameter != null && cells[i].Length > 0)
                    {
                        type.values[familyParameter] = familyParameter.StorageType == StorageType.Double
                            ? UnitUtils.ConvertToInternalUnits(double.Parse(cells[i], CultureInfo.InvariantCulture), new ForgeTypeId("unit:" + header[i][2].Replace("_", string.Empty).ToLowerInvariant()))
                            : ParameterValues.Read(familyParameter.StorageType, cells[i]);
                    }
                }

                types.Add(type);
            }

            return types;
        }

        private static void ReadCategory(Document document, Category category, XElement element)
        {
            byte[] color = ((string)element.Attribute("color") ?? "0,0,0").Split(',').Select(byte.Parse).ToArray();
            category.LineColor = new Color(color[0], color[1], color[2]);
            category.SetLineWeight((int?)element.Attribute("projectionLineWeight") ?? 1, GraphicsStyleType.Projection);
            category.SetLineWeight((int?)element.Attribute("cutLineWeight") ?? 1, GraphicsStyleType.Cut);
            category.Material = document.Elements.OfType<Material>().FirstOrDefault(m => m.Name == (string)element.Attribute("material"));
            foreach(XElement subcategory in element.Elements("Category"))
            {
                ReadCategory(document, document.Settings.Categories.NewSubcategory(category, (string)subcategory.Attribute("name")), subcategory);
            }
        }

        private static XElement WriteCategory(Category category)
        {
            Color color = category.LineColor;
            return new XElement("Category", new XAttribute("name", category.Name), new XAttribute("color", color.Red + "," + color.Green + "," + color.Blue),
                new XAttribute("projectionLineWeight", category.GetLineWeight(GraphicsStyleType.Projection)), new XAttribute("cutLineWeight", category.GetLineWeight(GraphicsStyleType.Cut)),
                category.Material == null ? null : new XAttribute("material", category.Material.Name), category.SubCategories.categories.Select(WriteCategory));
        }

        private static object MapId(object value, Dictionary<long, ElementId> ids)
        {
            return value is ElementId id && ids.TryGetValue(id.Value, out ElementId read) ? read : value;
        }

        private static void ReadParameters(Element element, XElement xml, Dictionary<long, ElementId> ids)
        {
            foreach(XElement parameter in xml.Elements("Parameter"))
            {
                StorageType storageType = ReadStorageType(parameter);
                string value = (string)parameter.Attribute("value");
                element.parameters.Add(new Parameter(element, ReadDefinition(parameter), storageType, ReadGuid(parameter)) { value = value == null ? null : MapId(ParameterValues.Read(storageType, value), ids) });
            }
        }

        private static XElement WriteElement(string name, Element element, params object[] content)
        {
            return new XElement(name, new XAttribute("name", element.Name), content, element.parameters.Select(p => new XElement("Parameter",
                WriteDefinition((InternalDefinition)p.Definition, p.StorageType, p.GUID), p.HasValue ? new XAttribute("value", ParameterValues.Write(p.value)) : null)));
        }

        private static InternalDefinition ReadDefinition(XElement parameter)
        {
            string builtIn = (string)parameter.Attribute("builtIn");
            return new InternalDefinition((string)parameter.Attribute("name"), new ForgeTypeId((string)parameter.Attribute("type") ?? string.Empty), new ForgeTypeId((string)parameter.Attribute("group") ?? string.Empty),
                builtIn == null ? BuiltInParameter.INVALID : (BuiltInParameter)Enum.Parse(typeof(BuiltInParameter), builtIn));
        }

        private static object[] WriteDefinition(InternalDefinition definition, StorageType storageType, Guid guid)
        {
            return new object[]
            {
                new XAttribute("name", definition.Name),
                new XAttribute("type", definition.GetDataType().TypeId),
                new XAttribute("group", definition.GetGroupTypeId().TypeId),
                new XAttribute("storage", storageType),
                guid == Guid.Empty ? null : new XAttribute("guid", guid),
                definition.BuiltInParameter == BuiltInParameter.INVALID ? null : new XAttribute("builtIn", definition.BuiltInParameter)
            };
        }

        private static StorageType ReadStorageType(XElement parameter)
        {
            return (StorageType)Enum.Parse(typeof(StorageType), (string)parameter.Attribute("storage"));
        }

        private static Guid ReadGuid(XElement parameter)
        {
            return (Guid?)parameter.Attribute("guid") ?? Guid.Empty;
        }
    }
}

// Stand-in for the Revit API (RevitAPI.dll): a document holding its elements in memory, read from
// and written to a small XML file (see DocumentFile.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// A project or family document. A family document has an owner family and a family manager.
    /// </summary>
    public partial class Document
    {
        private readonly List<Element> _elements = new List<Element>();
        private long _nextId = 1;
        private Units _units = new Units(UnitSystem.Metric);

        public Document() : this(new Application(), false)
        {
        }

        internal Document(Application application, bool isFamilyDocument)
        {
            Application = application;
            Settings = new Settings(this);
            if(isFamilyDocument)
            {
                FamilyManager = new FamilyManager(this);
                OwnerFamily = new Family(this, string.Empty);
            }

            SetPath(string.Empty, isFamilyDocument ? "Family1" : "Project1");
        }

        public Application Application { get; }
        public Settings Settings { get; }
        public FamilyManager FamilyManager { get; }
        public Family OwnerFamily { get; }
        public bool IsFamilyDocument => FamilyManager != null;
        public string PathName { get; private set; }
        public string Title { get; private set; }
        public DisplayUnit DisplayUnitSystem => _units.unitSystem == UnitSystem.Metric ? DisplayUnit.METRIC : DisplayUnit.IMPERIAL;

        internal IEnumerable<Element> Elements => _elements;

        internal ElementId NewId()
        {
            return new ElementId(_nextId++);
        }

        internal ElementId Add(Element element)
        {
            _elements.Add(element);
            return NewId();
        }

        internal void SetPath(string pathName, string title)
        {
            PathName = pathName;
            Title = title;
            if(OwnerFamily != null)
            {
                OwnerFamily.Name = title;
            }
        }

        public Element GetElement(ElementId id)
        {
            return _elements.FirstOrDefault(e => e.Id == id);
        }

        public Units GetUnits()
        {
            return _units.Copy();
        }

        public void SetUnits(Units units)
        {
            _units = units.Copy();
        }

        /// <summary>
        /// Deletes an element (a family with its types) or a sub-category; gives the ids deleted.
        /// </summary>
        public ICollection<ElementId> Delete(ElementId elementId)
        {
            var deleted = new List<Element>();
            Element element = GetElement(elementId);
            if(element != null)
            {
                deleted.Add(element);
                deleted.AddRange((element as Family)?.symbols ?? new List<FamilySymbol>());
                (element as FamilySymbol)?.Family?.symbols.Remove((FamilySymbol)element);
                _elements.RemoveAll(deleted.Contains);
                return deleted.Select(e => e.Id).ToList();
            }

            foreach(Category category in Settings.Categories)
            {
                if(category.SubCategories.categories.RemoveAll(c => c.Id == elementId) > 0)
                {
                    return new List<ElementId> { elementId };
                }
            }

            return new List<ElementId>();
        }

        public ICollection<ElementId> Delete(ICollection<ElementId> elementIds)
        {
            return elementIds.SelectMany(Delete).ToList();
        }

        public bool LoadFamily(string filename, out Family family)
        {
            return LoadFamily(filename, null, out family);
        }

        /// <summary>
        /// Loads the family file (with the types of its type catalog, when a .txt of the same name
        /// sits beside it). A family of that name already here is reloaded only when the options
        /// say so: its types get the file's parameters, with the file's values where the options
        /// overwrite them (and for new types), and types that the file lacks are kept.
        /// </summary>
        public bool LoadFamily(string filename, IFamilyLoadOptions familyLoadOptions, out Family family)
        {
            var root = DocumentFile.Load(filename);
            Document familyDocument = DocumentFile.Read(Application, root, filename);
            if(!familyDocument.IsFamilyDocument)
            {
                throw new InvalidOperationException("The file is not a family: " + filename);
            }

            family = Elements.OfType<Family>().FirstOrDefault(f => f.Name == familyDocument.Title && f != OwnerFamily);
            bool overwriteParameterValues = true;
            if(family != null && (familyLoadOptions == null || !familyLoadOptions.OnFamilyFound(false, out overwriteParameterValues)))
            {
                family = null;
                return false;
            }

            family ??= new Family(this, familyDocument.Title);
            family.FamilyCategory = Settings.Categories.get_Item(familyDocument.OwnerFamily.FamilyCategory.Name);
            family.source = root;
            family.loadedFrom = filename;
            List<FamilyType> types = DocumentFile.CatalogTypes(familyDocument, filename);
            if(types.Count == 0)
            {
                types.Add(new FamilyType(familyDocument, family.Name));
            }

            foreach(FamilyType type in types)
            {
                FamilySymbol symbol = family.symbols.FirstOrDefault(s => s.Name == type.Name);
                bool keepValues = symbol != null && !overwriteParameterValues;
                List<Parameter> old = symbol?.parameters.ToList() ?? new List<Parameter>();
                symbol ??= new FamilySymbol(this, type.Name, family);
                symbol.parameters.Clear();
                foreach(FamilyParameter familyParameter in familyDocument.FamilyManager.parameters.Where(p => !p.IsInstance))
                {
                    InternalDefinition definition = familyParameter.Definition;
                    Parameter kept = old.FirstOrDefault(p => p.Definition.Name == definition.Name && p.StorageType == familyParameter.StorageType);
                    symbol.parameters.Add(new Parameter(symbol, definition, familyParameter.StorageType, familyParameter.GUID)
                    {
                        value = keepValues && kept != null ? kept.value : type.Value(familyParameter)
                    });
                }
            }

            return true;
        }

        /// <summary>
        /// A family document of the loaded family, with this document's types of it and their values.
        /// </summary>
        public Document EditFamily(Family loadedFamily)
        {
            Document familyDocument = loadedFamily.source != null ? DocumentFile.Read(Application, loadedFamily.source, string.Empty) : new Document(Application, true);
            familyDocument.SetPath(string.Empty, loadedFamily.Name);
            familyDocument.OwnerFamily.FamilyCategory = familyDocument.Settings.Categories.get_Item(loadedFamily.FamilyCategory.Name);
            FamilyManager familyManager = familyDocument.FamilyManager;
            var types = new List<FamilyType>();
            foreach(FamilySymbol symbol in loadedFamily.symbols)
            {
                var type = new FamilyType(familyDocument, symbol.Name);
                FamilyType from = familyManager.types.FirstOrDefault(t => t.Name == symbol.Name) ?? familyManager.CurrentType;
                foreach(var pair in from?.values ?? new Dictionary<FamilyParameter, object>())
                {
                    type.values[pair.Key] = pair.Value;
                }

                foreach(Parameter parameter in symbol.parameters.Where(p => p.HasValue))
                {
                    var definition = (InternalDefinition)parameter.Definition;
                    FamilyParameter familyParameter = familyManager.get_Parameter(definition.Name)
                        ?? familyManager.Add(new FamilyParameter(definition, parameter.StorageType, false, parameter.GUID));
                    type.values[familyParameter] = parameter.value;
                }

                types.Add(type);
            }

            familyManager.types.Clear();
            familyManager.types.AddRange(types);
            familyManager.CurrentType = types.FirstOrDefault();
            return familyDocument;
        }

        public void Save()
        {
            if(PathName.Length == 0)
            {
                throw new InvalidOperationException("The document has never been saved.");
            }

            DocumentFile.Write(this).Save(PathName);
        }

        public void SaveAs(string filepath)
        {
            SaveAs(filepath, new SaveAsOptions());
        }

        public void SaveAs(string filepath, SaveAsOptions options)
        {
            if(File.Exists(filepath) && !options.OverwriteExistingFile)
            {
                throw new InvalidOperationException("The file already exists: " + filepath);
            }

            DocumentFile.Write(this).Save(filepath);
            SetPath(filepath, DocumentFile.TitleOf(filepath));
        }

        public bool Close()
        {
            return Close(true);
        }

        /// <summary>
        /// Closes the document; with saveModified a document that has a file is saved first.
        /// </summary>
        public bool Close(bool saveModified)
        {
            if(saveModified && PathName.Length > 0)
            {
                Save();
            }

            return true;
        }
    }

    public class SaveAsOptions
    {
        public bool OverwriteExistingFile { get; set; }
    }

    public class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> _elements;

        public FilteredElementCollector(Document document)
        {
            _elements = document.Elements;
        }

        public FilteredElementCollector OfClass(Type type)
        {
            _elements = _elements.Where(type.IsInstanceOfType);
            return this;
        }

        public IList<Element> ToElements()
        {
            return _elements.ToList();
        }

        public ICollection<ElementId> ToElementIds()
        {
            return _elements.Select(e => e.Id).ToList();
        }

        public IEnumerator<Element> GetEnumerator()
        {
            return _elements.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

// Stand-in for the Revit API (RevitAPI.dll): element ids, elements and the element classes the
// project uses, held in memory by their document.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Autodesk.Revit.DB
{
    public class ElementId : IEquatable<ElementId>
    {
        public static readonly ElementId InvalidElementId = new ElementId(-1L);

        public ElementId(long id)
        {
            Value = id;
        }

        public long Value { get; }

        public int IntegerValue => (int)Value;

        public bool Equals(ElementId other)
        {
            return other is not null && other.Value == Value;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ElementId);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public override string ToString()
        {
            return Value.ToString();
        }

        public static bool operator ==(ElementId a, ElementId b)
        {
            return a is null ? b is null : a.Equals(b);
        }

        public static bool operator !=(ElementId a, ElementId b)
        {
            return !(a == b);
        }
    }

    /// <summary>
    /// Stand-in: an element is created by its constructor, which adds it to the document.
    /// </summary>
    public class Element
    {
        internal readonly List<Parameter> parameters = new List<Parameter>();
        internal GeometryElement geometry;

        protected Element(Document document, string name)
        {
            Document = document;
            Name = name;
            UniqueId = Guid.NewGuid().ToString();
            Id = document.Add(this);
        }

        public Document Document { get; }
        public ElementId Id { get; }
        public string UniqueId { get; internal set; }
        public virtual string Name { get; set; }
        public ParameterSet Parameters => new ParameterSet(parameters);

        public Parameter LookupParameter(string name)
        {
            return parameters.FirstOrDefault(p => p.Definition.Name == name);
        }

        public Parameter get_Parameter(BuiltInParameter parameterId)
        {
            return parameters.FirstOrDefault(p => ((InternalDefinition)p.Definition).BuiltInParameter == parameterId);
        }

        public Parameter get_Parameter(Guid guid)
        {
            return parameters.FirstOrDefault(p => p.GUID == guid);
        }

        public GeometryElement get_Geometry(Options options)
        {
            return geometry;
        }
    }

    public class ElementType : Element
    {
        protected ElementType(Document document, string name) : base(document, name)
        {
        }
    }

    /// <summary>
    /// A type of a family loaded into a document, with the values of the family's type parameters.
    /// </summary>
    public class FamilySymbol : ElementType
    {
        public FamilySymbol(Document document, string name, Family family = null) : base(document, name)
        {
            Family = family;
            family?.symbols.Add(this);
        }

        public Family Family { get; }
    }

    /// <summary>
    /// A family: the owner family of a family document, or a family loaded into a document. Stand-in:
    /// a loaded family keeps the family document it was loaded from, which EditFamily opens.
    /// </summary>
    public class Family : Element
    {
        internal readonly List<FamilySymbol> symbols = new List<FamilySymbol>();
        internal XElement source;
        internal string loadedFrom;

        public Family(Document document, string name, Category familyCategory = null) : base(document, name)
        {
            FamilyCategory = familyCategory;
        }

        public Category FamilyCategory { get; set; }

        public ISet<ElementId> GetFamilySymbolIds()
        {
            return new HashSet<ElementId>(symbols.Select(s => s.Id));
        }
    }

    public class Material : Element
    {
        public Material(Document document, string name) : base(document, name)
        {
        }

        public static ElementId Create(Document document, string name)
        {
            return new Material(document, name).Id;
        }
    }

    /// <summary>
    /// An imported drawing placed in the model, with the geometry it was given.
    /// </summary>
    public class ImportInstance : Element
    {
        public ImportInstance(Document document, GeometryElement geometry) : base(document, "Import")
        {
            this.geometry = geometry;
        }
    }

    public class View : Element
    {
        public View(Document document, string name) : base(document, name)
        {
        }
    }
}

// Stand-in for the Revit API (RevitAPI.dll): element ids, elements and the element classes the
// project uses, held in memory by their document.
using System;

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

    public class FamilySymbol : ElementType
    {
        public FamilySymbol(Document document, string name) : base(document, name)
        {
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

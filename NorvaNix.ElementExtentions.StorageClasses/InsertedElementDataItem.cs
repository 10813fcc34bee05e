using Autodesk.Revit.DB;

namespace NorvaNix.ElementExtentions.StorageClasses
{
    /// <summary>
    /// One inserted element and the element it relates to.
    /// </summary>
    public class InsertedElementDataItem
    {
        public Element RelatedElement;
        public Element InsertedElement;
    }
}

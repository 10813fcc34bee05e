// Stand-in for the Revit API (RevitAPI.dll): a document holding its elements in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Document
    {
        private readonly List<Element> _elements = new List<Element>();
        private long _nextId = 1;

        internal ElementId Add(Element element)
        {
            _elements.Add(element);
            return new ElementId(_nextId++);
        }

        internal IEnumerable<Element> Elements => _elements;

        public Element GetElement(ElementId id)
        {
            return _elements.FirstOrDefault(e => e.Id == id);
        }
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

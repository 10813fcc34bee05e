/*
 * Supplies a Revit document's elements as a list by passing the Type fixed at construction to
 * CollectorUtils.GetElementsOfCategoryClass on each Provide call.
 */
using NorvaNix.Common.ValueProviders.Interfaces;
using NorvaNix.ElementUtils;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;

namespace NorvaNix.BimCore.Services.ElementProviders
{
	public class ElementsProviderOfType : IValueProvider<Document, List<Element>>
	{
		private Type _type;

		public ElementsProviderOfType(Type type)
		{
			_type = type;
		}

		public List<Element> Provide(Document doc)
		{
			// Each call queries the given document anew, because nothing is cached between calls.
			return CollectorUtils.GetElementsOfCategoryClass(doc, _type);
		}
	}
}

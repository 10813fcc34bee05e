using Autodesk.Revit.DB;

using System.Collections.Generic;
using System.Linq;

namespace NorvaNix.Geometry
{
    /// <summary>
    /// Reads the geometry of elements and geometry instances.
    /// </summary>
    public static class GeometryObjectUtils
    {
        /// <summary>
        /// Reads the element's geometry with options built from the arguments, or with the given
        /// options where they are passed. No geometry gives an empty sequence.
        /// </summary>
        public static IEnumerable<GeometryObject> GetGeometryElement(Element element, View view, bool computeReferences, bool includeNonVisibleObjects, ViewDetailLevel detailLevel, Options options)
        {
            options ??= new Options
            {
                ComputeReferences = computeReferences,
                IncludeNonVisibleObjects = includeNonVisibleObjects,
                DetailLevel = detailLevel,
                View = view
            };

            return element.get_Geometry(options) ?? Enumerable.Empty<GeometryObject>();
        }

        /// <summary>
        /// The instance's geometry in model coordinates; may be null.
        /// </summary>
        public static GeometryElement GetInstanceGeometryElementFromGeometryInstance(GeometryInstance instance)
        {
            return instance.GetInstanceGeometry();
        }
    }
}

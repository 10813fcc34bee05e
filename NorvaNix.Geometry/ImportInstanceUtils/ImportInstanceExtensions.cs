/*
 * Collects the PolyLine objects nested one level inside an import instance's geometry: each
 * top-level GeometryInstance is opened, and its polylines are appended in the order met.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace NorvaNix.Geometry.ImportInstanceUtils;

public static class ImportInstanceExtensions
{
    public static List<PolyLine> CollectPolyLinesFromInstance(this ImportInstance import)
    {
        var polyLines = new List<PolyLine>();

        // Only GeometryInstance entries at this top level are examined; geometry is requested at
        // Fine detail.
        foreach (var go in GeometryObjectUtils.GetGeometryElement(import, null, true, false, ViewDetailLevel.Fine, null))
        {
            if (go is not GeometryInstance { } geomInstance)
            {
                continue;
            }

            var geomElement = GeometryObjectUtils.GetInstanceGeometryElementFromGeometryInstance(geomInstance);

            // Instances without instance geometry are skipped rather than treated as errors.
            if (geomElement == null)
            {
                continue;
            }

            foreach (var geomObj in geomElement)
            {
                if (geomObj is not PolyLine { } polyLine)
                {
                    continue;
                }

                polyLines.Add(polyLine);
            }
        }

        // The list is empty, never null, when nothing matches.
        return polyLines;
    }
}

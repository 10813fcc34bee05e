/*
 * Lets Revit lines act as set or dictionary keys: equality goes through AreLinesEqual, and the
 * hash comes from both endpoints.
 */
using Autodesk.Revit.DB;

using System.Collections.Generic;

namespace NorvaNix.Geometry
{
    /// <summary>
    /// Проверяет линии на равенство.
    /// </summary>
    public class LineComparer : IEqualityComparer<Line>
    {
        public bool Equals(Line x, Line y)
        {
            return x.AreLinesEqual(y);
        }

        public int GetHashCode(Line obj)
        {
            try
            {
                // Start and end point strings are joined in order, so reversing a line changes its
                // hash.
                return (CurveUtils.GetEndPoint(obj, 0).ToString() + CurveUtils.GetEndPoint(obj, 1).ToString()).GetHashCode();
            }
            catch { }

            // Used when reading an endpoint throws.
            return obj.GetHashCode();
        }
    }
}

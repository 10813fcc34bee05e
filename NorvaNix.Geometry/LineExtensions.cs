using Autodesk.Revit.DB;

namespace NorvaNix.Geometry
{
    public static class LineExtensions
    {
        /// <summary>
        /// Lines are equal when their end points match in the same order. The points are compared
        /// by the text LineComparer hashes, so any two lines accepted here hash alike.
        /// </summary>
        public static bool AreLinesEqual(this Line line, Line other)
        {
            return other != null
                && CurveUtils.GetEndPoint(line, 0).ToString() == CurveUtils.GetEndPoint(other, 0).ToString()
                && CurveUtils.GetEndPoint(line, 1).ToString() == CurveUtils.GetEndPoint(other, 1).ToString();
        }
    }
}

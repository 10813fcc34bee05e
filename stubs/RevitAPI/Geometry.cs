// Stand-in for the Revit API (RevitAPI.dll): points, curves and geometry containers, held in memory.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class XYZ
    {
        public XYZ(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public bool IsAlmostEqualTo(XYZ other, double tolerance = 1e-9)
        {
            return System.Math.Abs(X - other.X) <= tolerance && System.Math.Abs(Y - other.Y) <= tolerance && System.Math.Abs(Z - other.Z) <= tolerance;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F9}, {1:F9}, {2:F9})", X, Y, Z);
        }
    }

    public enum ViewDetailLevel
    {
        Undefined,
        Coarse,
        Medium,
        Fine
    }

    public class Options
    {
        public bool ComputeReferences { get; set; }
        public bool IncludeNonVisibleObjects { get; set; }
        public ViewDetailLevel DetailLevel { get; set; }
        public View View { get; set; }
    }

    public abstract class GeometryObject
    {
    }

    public abstract class Curve : GeometryObject
    {
        private readonly XYZ[] _ends;

        protected Curve(XYZ start, XYZ end)
        {
            _ends = new[] { start, end };
        }

        public XYZ GetEndPoint(int index)
        {
            return _ends[index];
        }
    }

    public class Line : Curve
    {
        private Line(XYZ start, XYZ end) : base(start, end)
        {
        }

        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2)
        {
            return new Line(endpoint1, endpoint2);
        }
    }

    public class PolyLine : GeometryObject
    {
        private readonly List<XYZ> _coordinates;

        private PolyLine(IEnumerable<XYZ> coordinates)
        {
            _coordinates = coordinates.ToList();
        }

        public int NumberOfCoordinates => _coordinates.Count;

        public static PolyLine Create(IList<XYZ> coordinates)
        {
            return new PolyLine(coordinates);
        }

        public IList<XYZ> GetCoordinates()
        {
            return _coordinates.ToList();
        }
    }

    /// <summary>
    /// The geometry of an element: a list of geometry objects. Stand-in: built from a list.
    /// </summary>
    public class GeometryElement : GeometryObject, IEnumerable<GeometryObject>
    {
        private readonly List<GeometryObject> _objects;

        public GeometryElement(IEnumerable<GeometryObject> objects)
        {
            _objects = objects.ToList();
        }

        public IEnumerator<GeometryObject> GetEnumerator()
        {
            return _objects.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// An instance of symbol geometry. Stand-in: holds the symbol geometry, with no transform.
    /// </summary>
    public class GeometryInstance : GeometryObject
    {
        private readonly GeometryElement _symbolGeometry;

        public GeometryInstance(GeometryElement symbolGeometry)
        {
            _symbolGeometry = symbolGeometry;
        }

        public GeometryElement GetInstanceGeometry()
        {
            return _symbolGeometry;
        }
    }

    /// <summary>
    /// A rectangle in screen pixels.
    /// </summary>
    public class Rectangle
    {
        public Rectangle(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }
    }
}

using System.Collections.Generic;
using Autodesk.Revit.DB;
using NorvaNix.Geometry;
using NorvaNix.Geometry.ImportInstanceUtils;
using Xunit;

namespace NorvaNix.Tests
{
    public class GeometryTests
    {
        private static PolyLine Poly(double x) => PolyLine.Create(new List<XYZ> { new XYZ(x, 0, 0), new XYZ(x, 1, 0) });

        [Fact]
        public void PolyLinesAreCollectedOneInstanceDeepOnly()
        {
            var doc = new Document();
            var inner = Poly(1);
            var deeper = Poly(3);
            var geometry = new GeometryElement(new GeometryObject[]
            {
                Poly(0),
                new GeometryInstance(new GeometryElement(new GeometryObject[]
                {
                    inner,
                    Line.CreateBound(new XYZ(0, 0, 0), new XYZ(1, 0, 0)),
                    new GeometryInstance(new GeometryElement(new GeometryObject[] { deeper }))
                })),
                new GeometryInstance(null)
            });

            var found = new ImportInstance(doc, geometry).CollectPolyLinesFromInstance();

            Assert.Equal(new[] { inner }, found);
            Assert.Empty(new ImportInstance(doc, null).CollectPolyLinesFromInstance());
        }

        [Fact]
        public void LineComparerMergesLinesWithTheSameEndPointsInOrder()
        {
            var a = new XYZ(0, 0, 0);
            var b = new XYZ(1, 2, 3);
            var lines = new HashSet<Line>(new LineComparer())
            {
                Line.CreateBound(a, b),
                Line.CreateBound(new XYZ(0, 0, 0), new XYZ(1, 2, 3 + 1e-12)),
                Line.CreateBound(b, a),
                Line.CreateBound(a, new XYZ(1, 2, 4))
            };

            // The reversed line hashes differently, so it must not count as equal either.
            Assert.Equal(3, lines.Count);
            Assert.False(new LineComparer().Equals(Line.CreateBound(a, b), Line.CreateBound(b, a)));
        }
    }
}

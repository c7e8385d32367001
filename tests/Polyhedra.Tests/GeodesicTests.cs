using Rhino.Geometry;
using Xunit;

namespace Polyhedra.Tests;

public class GeodesicTests
{
    /// <summary>
    /// A chiral geodesic of quadrilaterals, and the dual of a chiral geodesic, are canonical: sized
    /// by the nearest edge, every edge touches the unit sphere about the centre of the corners.
    /// </summary>
    [Theory]
    [InlineData("GeodesicRhombicTriacontahedron3")]
    [InlineData("DualGeodesicIcosahedron3")]
    public void EdgesTouchOneSphere(string className)
    {
        var polyhedron = CatalogueTests.Created(className);
        var corners = CatalogueTests.Corners(polyhedron);
        var center = new Point3d(corners.Average(p => p.X), corners.Average(p => p.Y), corners.Average(p => p.Z));
        var edges = polyhedron.Faces.SelectMany(f => f.Zip(f.Skip(1), (a, b) => new Line(a, b)));
        Assert.All(edges, e => Assert.Equal(1.0, e.ClosestPoint(center, true).DistanceTo(center), 6));
    }

    /// <summary>
    /// Patterns 19, (7,0), and 20, (5,3), have one count but not one shape.
    /// </summary>
    [Fact]
    public void PatternsOfOneCountDiffer()
    {
        double Spread(string className)
        {
            var lengths = CatalogueTests.EdgeLengths(CatalogueTests.Created(className)).ToList();
            return lengths.Max() / lengths.Min();
        }
        Assert.NotEqual(Spread("GeodesicIcosahedron19"), Spread("GeodesicIcosahedron20"), 3);
    }
}

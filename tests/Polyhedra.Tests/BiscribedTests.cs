using Rhino.Geometry;
using Xunit;

namespace Polyhedra.Tests;

public class BiscribedTests
{
    /// <summary>
    /// A biscribed shape, and the reciprocal of one, has its corners on one sphere and its face
    /// planes touching another, both about its centre.
    /// </summary>
    [Theory]
    [InlineData("BiscribedPropelloTruncatedOctahedron")]
    [InlineData("BiscribedPentagonalIcositetrahedronDextro")]
    public void CornersAndFacePlanesAreEquidistant(string className)
    {
        var polyhedron = CatalogueTests.Created(className);
        var radii = CatalogueTests.Corners(polyhedron).Select(c => c.DistanceTo(Point3d.Origin)).ToList();
        var distances = polyhedron.Faces.Select(f => CatalogueTests.PlaneDistance(f, Point3d.Origin)).ToList();
        Assert.True(radii.Max() - radii.Min() < 1e-9 * radii.Max(), $"corner radii spread {radii.Max() - radii.Min()}");
        Assert.True(distances.Max() - distances.Min() < 1e-9 * radii.Max(), $"plane distances spread {distances.Max() - distances.Min()}");
    }
}

using PolyhedraCommon;
using Rhino.Geometry;
using Xunit;

namespace Polyhedra.Tests;

public class StarTests
{
    /// <summary>
    /// Every star prism and (crossed) antiprism has unit edges and regular faces, its star faces
    /// one polygon each, and the face-by-face conversions give one piece per face.
    /// </summary>
    [Fact]
    public void StarPrismsHaveUnitEdgesAndRegularFaces()
    {
        foreach (var type in PolyhedraUtils.Types("PolyhedraCommon.Library.StarPrismsAntiprisms"))
        {
            var polyhedron = CatalogueTests.Created(type.Name);
            Assert.All(CatalogueTests.EdgeLengths(polyhedron), l => Assert.Equal(1.0, l, 6));
            foreach (var face in polyhedron.Faces)
            {
                var center = new Point3d(face.Skip(1).Average(p => p.X), face.Skip(1).Average(p => p.Y), face.Skip(1).Average(p => p.Z));
                Assert.All(face, p => Assert.Equal(face[0].DistanceTo(center), p.DistanceTo(center), 6));
            }
            var length = polyhedron.Faces.Length;
            Assert.Equal(2, polyhedron.Faces.Count(f => f.Count > 5));
            Assert.Equal(length, polyhedron.ToMeshFaces(1e-6).Length);
            Assert.Equal(length, polyhedron.ToSurfaces(1e-6).Length);
            Assert.Equal(length, polyhedron.ToCurves(1e-6).Length);
            Assert.Equal(2, polyhedron.ToMesh(1e-6).Ngons.Count);
        }
    }

    /// <summary>
    /// The concave trapezohedron is the reciprocal of the crossed antiprism {5/3}: planar darts,
    /// apices and rings at the heights and radius of nonconvex.md §5 (up to scale).
    /// </summary>
    [Fact]
    public void ConcaveTrapezohedronIsTheReciprocalOfTheCrossedAntiprism()
    {
        var dual = CatalogueTests.Created("PentagrammicConcaveTrapezohedron");
        Assert.All(dual.Faces, f => Assert.Equal(5, f.Count));
        Assert.All(dual.Faces, f => Assert.True(CatalogueTests.Planarity(f) < 1e-9));
        var corners = CatalogueTests.Corners(dual);
        var apex = corners.Where(p => Math.Abs(p.X) + Math.Abs(p.Y) < 1e-9).Select(p => Math.Abs(p.Z)).ToList();
        var ring = corners.Where(p => Math.Abs(p.X) + Math.Abs(p.Y) > 1e-9).ToList();
        Assert.Equal(2, apex.Count);
        var z0 = ring[0].Z;
        Assert.All(ring, p => Assert.Equal(Math.Abs(z0), Math.Abs(p.Z), 9));
        Assert.All(ring, p => Assert.Equal(0.525731 / 0.688191, Math.Sqrt(p.X * p.X + p.Y * p.Y) / Math.Abs(z0), 5));
        Assert.All(apex, a => Assert.Equal(0.363271 / 0.688191, a / Math.Abs(z0), 5));
    }
}

/*
 * Checks that the library's versi-regular and versi-quasi-regular polyhedra have unit edges,
 * planar regular faces and each edge in exactly two faces, and that versi-quasi-regular duals have
 * planar crossed quadrilateral faces. Faces are closed point lists whose last point repeats the
 * first, so centers skip that point and side loops stop one short.
 */
using PolyhedraCommon;
using Rhino.Geometry;
using Xunit;
using static Polyhedra.Tests.CatalogueTests;

namespace Polyhedra.Tests;

public class VersiTests
{
    /// <summary>
    /// Every versi-regular and versi-quasi-regular polyhedron has edges of length 1, regular
    /// (possibly star) faces and every edge in exactly two faces.
    /// </summary>
    [Fact]
    public void VersiPolyhedraAreUniform()
    {
        foreach (var type in PolyhedraUtils.Types("PolyhedraCommon.Library.VersiRegularPolyhedra")
            .Concat(PolyhedraUtils.Types("PolyhedraCommon.Library.VersiQuasiRegularPolyhedra")))
        {
            var polyhedron = Created(type.Name);
            Assert.All(EdgeLengths(polyhedron), l => Assert.Equal(1.0, l, 6));
            var corners = Corners(polyhedron);
            var uses = new Dictionary<(int, int), int>();
            foreach (var face in polyhedron.Faces)
            {
                Assert.True(Planarity(face) < 1e-6, type.Name);
                // Skipping the repeated first point counts each corner once; with unit edges,
                // corners equidistant from this center make the face regular.
                var center = new Point3d(face.Skip(1).Average(p => p.X), face.Skip(1).Average(p => p.Y), face.Skip(1).Average(p => p.Z));
                Assert.All(face, p => Assert.Equal(face[0].DistanceTo(center), p.DistanceTo(center), 6));
                // Matches each point to a distinct corner within tolerance, so the same edge in
                // two faces gets the same index pair.
                var index = face.Select(p => corners.FindIndex(c => c.DistanceTo(p) < 1e-7)).ToList();
                for (var i = 0; i < face.Count - 1; i++)
                {
                    // Ordering the pair makes one key for either direction, e.g. 7→3 and 3→7 both
                    // count as (3, 7).
                    var edge = (Math.Min(index[i], index[i + 1]), Math.Max(index[i], index[i + 1]));
                    uses[edge] = uses.GetValueOrDefault(edge) + 1;
                }
            }
            Assert.All(uses.Values, n => Assert.Equal(2, n));
        }
    }

    /// <summary>
    /// Each face of a versi-quasi-regular dual is a planar crossed quadrilateral: opposite sides
    /// equal and its two loops cancel, so it encloses no signed area.
    /// </summary>
    [Fact]
    public void VersiDualFacesArePlanarCrossedQuadrilaterals()
    {
        foreach (var type in PolyhedraUtils.Types("PolyhedraCommon.Library.VersiQuasiRegularDuals"))
        {
            var polyhedron = Created(type.Name);
            Assert.Equal(polyhedron.Faces.Length, polyhedron.ToSurfaces(1e-6).Length);
            foreach (var p in polyhedron.Faces)
            {
                // Four corners plus the closing repeat of the first.
                Assert.Equal(5, p.Count);
                var normal = Vector3d.CrossProduct(p[1] - p[0], p[2] - p[1]);
                normal.Unitize();
                Assert.True(Math.Abs((p[3] - p[0]) * normal) < 1e-6, type.Name);
                Assert.Equal(p[0].DistanceTo(p[1]), p[2].DistanceTo(p[3]), 6);
                Assert.Equal(p[1].DistanceTo(p[2]), p[3].DistanceTo(p[0]), 6);
                // The diagonals' cross product is twice the quadrilateral's vector area; for a
                // crossed quadrilateral the two loops cancel to near zero.
                var area = Vector3d.CrossProduct(p[2] - p[0], p[3] - p[1]);
                Assert.True(area.Length < 1e-6, type.Name);
            }
        }
    }
}

/*
 * Exercises the library's geometry builders directly rather than through catalogue classes. It
 * covers Waterman polyhedra, convex hulls, geodesic and zonohedral domes, sphere meshes, the polar
 * zonohedron, mesh welding, the polyhedron table and the logical string compare. Each test checks
 * counts or distances on a small case, then the inputs that make a builder return null or throw.
 */
using PolyhedraCommon;
using PolyhedraCommon.Geometry;
using PolyhedraCommon.Library;
using PolyhedraCommon.Library.ArchimedeanSolids;
using Rhino.Geometry;
using Xunit;

namespace Polyhedra.Tests;

public class LibraryTests
{
    /// <summary>
    /// Take(Count - 1) drops each face's closing point. Distinct compares Point3d values exactly,
    /// so shared corners count once only if they are bit-identical.
    /// </summary>
    private static int DistinctCorners(Polyline[] faces) =>
        faces.SelectMany(f => f.Take(f.Count - 1)).Distinct().Count();

    [Fact]
    public void WatermanPolyhedronIsTheHullOfTheLatticeBall()
    {
        // Root 2 about an atom: the 6 points at distance 2 span an octahedron, and the 12 at
        // distance sqrt 2 lie on its edges, so they are no corners.
        var faces = WatermanPolyhedron.Create(2, WatermanOrigin.AtomCenter, false);
        Assert.Equal(6, DistinctCorners(faces));
        Assert.Equal(8, faces.Length);
        // A root of 0 yields no shape, and Create returns null.
        Assert.Null(WatermanPolyhedron.Create(0));
    }

    [Fact]
    public void WatermanUnitizedFitsTheUnitSphere()
    {
        var faces = WatermanPolyhedron.Create(5, WatermanOrigin.TouchPoint, true);
        var radius = faces.SelectMany(f => f).Max(p => p.DistanceTo(Point3d.Origin));
        // With the last argument true, the farthest corner lies at distance 1 from the origin, to
        // nine places.
        Assert.Equal(1.0, radius, 9);
    }

    [Fact]
    public void ConvexHullMergesCoplanarFacetsAndWindsOutward()
    {
        // The 27 points of a 3×3×3 grid put 9 coplanar points on each cube side. Merging them must
        // leave 6 squares, each of 4 corners plus the closing point.
        var points = new List<Point3d>();
        for (var x = 0; x <= 2; x++)
            for (var y = 0; y <= 2; y++)
                for (var z = 0; z <= 2; z++)
                    points.Add(new Point3d(x, y, z));
        var faces = PolyhedraUtils.PolylinesFromConvexHull(points);
        Assert.Equal(6, faces.Length);
        Assert.All(faces, f => Assert.Equal(5, f.Count));
        var center = new Point3d(1, 1, 1);
        foreach (var f in faces)
        {
            // The cross product of two successive edges follows the winding. Its positive dot
            // product with the direction from the centre to a corner shows that each face winds
            // outward.
            var normal = Vector3d.CrossProduct(f[1] - f[0], f[2] - f[1]);
            Assert.True(normal * (f[0] - center) > 0);
        }
        // Three points, or four coplanar points, span no solid, so both hull builders return null.
        Assert.Null(WatermanPolyhedron.CalculateConvexHull(points.Take(3)));
        Assert.Null(PolyhedraUtils.PolylinesFromConvexHull([new Point3d(0, 0, 0), new Point3d(1, 0, 0), new Point3d(0, 1, 0), new Point3d(1, 1, 0)]));
    }

    [Fact]
    public void GeodesicDomeSubdividesAndCuts()
    {
        var sphere = new GeodesicDome(GeodesicBaseShape.Icosahedron, 2, 1.0).ToMesh();
        // Frequency 2 splits each of the icosahedron's 20 triangles into 4, giving 80 faces and 42
        // vertices.
        Assert.Equal(42, sphere.Vertices.Count);
        Assert.Equal(80, sphere.Faces.Count);
        var dome = new GeodesicDome(GeodesicBaseShape.Icosahedron, 2, 0.5).ToMesh();
        // A third argument of 0.5 instead of 1.0 leaves fewer than the 80 faces.
        Assert.True(dome.Faces.Count < 80);
        // A frequency of 0, or a third argument of 0, returns null.
        Assert.Null(new GeodesicDome(GeodesicBaseShape.Cube, 0, 1.0).ToMesh());
        Assert.Null(new GeodesicDome(GeodesicBaseShape.Cube, 2, 0).ToMesh());
    }

    [Fact]
    public void ZonohedronDomeIsBuiltFromClampedInputs()
    {
        var dome = ZonohedronDome.Create(8, 10, 45, 1, 1);
        Assert.NotNull(dome);
        // A second argument of 1000 gives the same vertex count as 10, and a first argument of -5
        // the same face count as 3, so both are held to a range.
        Assert.Equal(dome.Vertices.Count, ZonohedronDome.Create(8, 1000, 45, 1, 1).Vertices.Count);
        Assert.Equal(ZonohedronDome.Create(3, 10, 45, 1, 1).Faces.Count, ZonohedronDome.Create(-5, 10, 45, 1, 1).Faces.Count);
    }

    [Fact]
    public void RhombicSpirallohedronChecksItsArguments()
    {
        Assert.NotNull(RhombicSpirallohedron.Create(4));
        Assert.Throws<ArgumentOutOfRangeException>(() => RhombicSpirallohedron.Create(1));
        Assert.Throws<ArgumentOutOfRangeException>(() => RhombicSpirallohedron.Create(4, 4));
        // Assert.Throws matches the exact type, so 7 must raise a plain ArgumentException and not
        // the out-of-range subtype.
        Assert.Throws<ArgumentException>(() => RhombicSpirallohedron.Create(7));
    }

    [Fact]
    public void FibonacciSpherePointsLieOnTheUnitSphere()
    {
        var sphere = new MeshFibonacciSphere(100);
        Assert.Equal(100, sphere.Count);
        Assert.All(sphere.GetPoints(), p => Assert.Equal(1.0, p.DistanceTo(Point3d.Origin), 9));
        Assert.Equal(0, new MeshFibonacciSphere(0).Count);
    }

    [Fact]
    public void MeshSpheresSubdivideTheirSeeds()
    {
        var ico = MeshSphere.CreateIcoSphere(1);
        // One subdivision takes the icosahedron to 42 vertices and 80 faces. The quad sphere
        // reaches 26 = 8 + 12 + 6 vertices and 24 quads, 4 on each cube side.
        Assert.Equal(42, ico.Vertices.Count);
        Assert.Equal(80, ico.Faces.Count);
        var quad = MeshSphere.CreateQuadSphere(1);
        Assert.Equal(26, quad.Vertices.Count);
        Assert.Equal(24, quad.Faces.Count);
        for (var i = 0; i < quad.Faces.Count; i++) Assert.True(quad.Faces[i].IsQuad);
        var triangle = MeshSphere.CreateTriangleSphere(new Point3d(1, 2, 3), 2, 0.5);
        // Every vertex must lie at radius 2 about the given centre (1, 2, 3).
        Assert.All(triangle.Vertices.ToPoint3dArray(), v => Assert.Equal(2.0, v.DistanceTo(new Point3d(1, 2, 3)), 5));
        // One subdivision past MaximumSubdivisions returns null, as does a negative count or a
        // radius of 0.
        Assert.Null(MeshSphere.CreateIcoSphere(MeshIcoSphere.MaximumSubdivisions + 1));
        Assert.Null(MeshSphere.CreateQuadSphere(-1));
        Assert.Null(MeshSphere.CreateTriangleSphere(Point3d.Origin, 0, 0.5));
    }

    [Fact]
    public void DiffuseSphereRelaxesPointsApart()
    {
        // As the command relaxes it: until the largest move falls to the jiggle threshold.
        var sphere = new MeshDiffuseSphere(30, 0.01, true);
        var before = sphere.MinMax(30).MinRadius;
        var rounds = 0;
        do sphere.Relax(30);
        while (sphere.MinMax(30).MaxChange > sphere.LimitThreshold && ++rounds < 100000);
        Assert.True(sphere.MinMax(30).MinRadius > before);
        Assert.True(rounds < 100000);
        // All 30 relaxed points must be corners of their convex hull.
        Assert.Equal(30, PolyhedraUtils.PolylinesFromConvexHull(sphere.GetPoints()).SelectMany(f => f.Take(f.Count - 1)).Distinct().Count());
    }

    [Fact]
    public void PolarZonohedronHasFrequencyTimesFrequencyLessOneFaces()
    {
        var faces = PolarZonohedron.Create(Plane.WorldXY, 5, 0.5, 1.0);
        Assert.Equal(20, faces.Length);
        Assert.All(faces, f => Assert.True(f.IsClosed));
        // Frequency 2, a second argument of π/2 and a size of 0 each return null.
        Assert.Null(PolarZonohedron.Create(Plane.WorldXY, 2, 0.5, 1.0));
        Assert.Null(PolarZonohedron.Create(Plane.WorldXY, 5, Math.PI / 2, 1.0));
        Assert.Null(PolarZonohedron.Create(Plane.WorldXY, 5, 0.5, 0));
    }

    [Fact]
    public void MeshFromClosedPolylinesWeldsCornersAndKeepsNgons()
    {
        var faces = PolarZonohedron.Create(Plane.WorldXY, 5, 0.5, 1.0);
        var mesh = PolyhedraUtils.MeshFromClosedPolylines(faces, 1e-6);
        // Welding within 1e-6 merges the corners that faces share, leaving 22 = 5 × 4 + 2
        // vertices.
        Assert.Equal(22, mesh.Vertices.Count);
        var hexagon = new Polyline();
        // k runs to 6 so that the last point repeats the first and closes the hexagon, which the
        // mesh keeps as one 6-vertex ngon.
        for (var k = 0; k <= 6; k++) hexagon.Add(new Point3d(Math.Cos(k * Math.PI / 3), Math.Sin(k * Math.PI / 3), 0));
        var single = PolyhedraUtils.MeshFromClosedPolylines([hexagon], 1e-6);
        Assert.Equal(6, single.Vertices.Count);
        Assert.Equal(1, single.Ngons.Count);
        // An empty face list returns null.
        Assert.Null(PolyhedraUtils.MeshFromClosedPolylines([], 1e-6));
    }

    [Fact]
    public void PolyhedronTableGroupsTypesByNamespace()
    {
        var table = PolyhedronTable.ThePolyhedronTable;
        Assert.Equal("All", table.Categories[0]);
        Assert.Contains("Archimedean Solids", table.Categories);
        // Category lookup ignores case: "all" matches "All" and returns every entry.
        Assert.Equal(table.Entries.Length, table.ItemsByCategory("all").Length);
        Assert.Equal(15, table.ItemsByCategory("Archimedean Solids").Length);
        Assert.Empty(table.ItemsByCategory("No Such Category"));
        // FindByName matches the display name without regard to case, while FindByType takes the
        // class name. "Snub Cube" names no entry, so it returns null.
        Assert.Equal(typeof(SnubCubeLaevo), table.FindByName("snub cube (laevo)"));
        Assert.Equal(typeof(SnubCubeLaevo), table.FindByType("SnubCubeLaevo"));
        Assert.Null(table.FindByName("Snub Cube"));
    }

    [Fact]
    public void StrCmpLogicalWComparesDigitRunsAsNumbers()
    {
        // Digit runs compare by value, so 9 sorts before 10. A digit sorts before a letter, and a
        // longer string after its own prefix. In the equal pair, leading zeros, case and spaces do
        // not count, and a null argument compares as 0.
        Assert.True(PolyhedraUtils.StrCmpLogicalW("Pattern 9", "Pattern 10") < 0);
        Assert.True(PolyhedraUtils.StrCmpLogicalW("a1", "ab") < 0);
        Assert.True(PolyhedraUtils.StrCmpLogicalW("abc", "ab") > 0);
        Assert.Equal(0, PolyhedraUtils.StrCmpLogicalW("x007y", "X 7 Y"));
        Assert.Equal(0, PolyhedraUtils.StrCmpLogicalW(null, "a"));
    }
}

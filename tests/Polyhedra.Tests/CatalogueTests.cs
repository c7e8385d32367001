/*
 * Checks every catalogue class against its PolyhedronAttribute and against the geometry it must
 * have. Classes feeds each class name to the theories. Created looks the name up in the shared
 * polyhedron table, instantiates the type and asserts that Create succeeds. Corners, EdgeLengths,
 * Planarity and PlaneDistance measure the closed face polylines, and the other test classes reuse
 * them. Measure picks the size to compare with 1 from the shape's Prompt.
 */
using System.Reflection;
using PolyhedraCommon;
using PolyhedraCommon.Library;
using Rhino.Geometry;
using Xunit;

namespace Polyhedra.Tests;

public class CatalogueTests
{
    /// <summary>
    /// Each type becomes a one-element row holding only its Name, which the table lookup in the
    /// theory turns back into a type.
    /// </summary>
    public static IEnumerable<object[]> Classes() =>
        PolyhedraUtils.Namespaces().SelectMany(PolyhedraUtils.Types).Select(t => new object[] { t.Name });

    internal static Polyhedron Created(string className)
    {
        var type = PolyhedronTable.ThePolyhedronTable.FindByType(className);
        var polyhedron = (Polyhedron)Activator.CreateInstance(type);
        Assert.True(polyhedron.Create(), className + " was not created");
        return polyhedron;
    }

    /// <summary>
    /// Faces are closed polylines whose last point repeats the first, so that point is skipped. A
    /// point within 1e-7 of a corner already kept counts as the same corner, so a corner shared by
    /// several faces is counted once. The search is linear for each point, so the cost grows with
    /// the square of the corner count.
    /// </summary>
    internal static List<Point3d> Corners(Polyhedron polyhedron)
    {
        var corners = new List<Point3d>();
        foreach (var face in polyhedron.Faces)
            foreach (var p in face.Take(face.Count - 1))
                if (!corners.Any(c => c.DistanceTo(p) < 1e-7)) corners.Add(p);
        return corners;
    }

    /// <summary>
    /// Zipping a face with itself shifted by one pairs each point with the next. Because the last
    /// point closes the loop, an n-gon gives n lengths, and an edge shared by two faces appears
    /// twice.
    /// </summary>
    internal static IEnumerable<double> EdgeLengths(Polyhedron polyhedron) =>
        polyhedron.Faces.SelectMany(f => f.Zip(f.Skip(1), (a, b) => a.DistanceTo(b)));

    /// <summary>
    /// The fan of cross products from face[0] sums to a normal along the face's winding. The result
    /// is the largest distance of any point from the plane through face[0]. For a flat square every
    /// point lies in that plane, so it is 0.
    /// </summary>
    internal static double Planarity(Polyline face)
    {
        var normal = Vector3d.Zero;
        for (var i = 0; i < face.Count - 1; i++)
            normal += Vector3d.CrossProduct(face[i] - face[0], face[i + 1] - face[0]);
        normal.Unitize();
        return face.Max(p => Math.Abs((p - face[0]) * normal));
    }

    /// <summary>
    /// A biscribed pbD with the recipe's symmetry does not exist (see the README): these two
    /// report that Create fails.
    /// </summary>
    private static readonly string[] g_without_shape =
        ["BiscribedPropelloTruncatedIcosidodecahedron", "BiscribedPropelloDisdyakisTriacontahedron"];

    /// <summary>
    /// Every other class builds from the catalogue data, with the distinct corners and faces its
    /// attribute counts, planar faces, and the size its Prompt names.
    /// </summary>
    [Theory]
    [MemberData(nameof(Classes))]
    public void CreatedShapeMatchesItsAttribute(string className)
    {
        var type = PolyhedronTable.ThePolyhedronTable.FindByType(className);
        var polyhedron = (Polyhedron)Activator.CreateInstance(type);
        // Create is expected to fail for exactly the two listed names and succeed for every other
        // class.
        Assert.Equal(!g_without_shape.Contains(className), polyhedron.Create());
        if (g_without_shape.Contains(className))
            return;
        var attribute = type.GetCustomAttribute<PolyhedronAttribute>();
        Assert.Equal(attribute.FaceCount, polyhedron.Faces.Length);
        // Corners merges points within 1e-7, so the count is of distinct corners rather than raw
        // polyline points.
        Assert.Equal(attribute.VertexCount, Corners(polyhedron).Count);
        Assert.All(polyhedron.Faces, f => Assert.True(f.IsClosed));
        Assert.All(polyhedron.Faces, f => Assert.True(Planarity(f) < 1e-5, $"{className}: face off its plane by {Planarity(f)}"));
        // A precision of 6 compares the measured size with 1 after rounding to six decimal places.
        Assert.Equal(1.0, Measure(polyhedron), 6);
    }

    /// <summary>
    /// The size that the Prompt names, measured about the centre of the corners.
    /// </summary>
    private static double Measure(Polyhedron polyhedron)
    {
        var corners = Corners(polyhedron);
        // The centre is the plain mean of the distinct corners, so each corner counts once however
        // many faces share it.
        var center = new Point3d(corners.Average(p => p.X), corners.Average(p => p.Y), corners.Average(p => p.Z));
        var edges = polyhedron.Faces.SelectMany(f => f.Zip(f.Skip(1), (a, b) => new Line(a, b))).ToList();
        switch (polyhedron.Prompt)
        {
            case PolyhedronPrompt.LongEdgeLength:
                return EdgeLengths(polyhedron).Max();
            case PolyhedronPrompt.CircumscribedRadius:
                return corners.Max(p => p.DistanceTo(center));
            case PolyhedronPrompt.InscribedRadius:
                return polyhedron.Faces.Min(f => PlaneDistance(f, center));
            case PolyhedronPrompt.EdgeScribedRadius:
                // Passing true limits ClosestPoint to the segment, so this is the distance to the
                // edge itself. The minimum over all edges is the radius that the nearest edge
                // touches.
                return edges.Min(e => e.ClosestPoint(center, true).DistanceTo(center));
            default:
                // Any Prompt not listed above is measured by the shortest edge.
                return EdgeLengths(polyhedron).Min();
        }
    }

    /// <summary>
    /// The cross products are taken about center, yet for a closed loop the center terms cancel,
    /// because the sum of the points equals the sum of their successors. The normal is therefore
    /// the face's own, and the result is the unsigned distance of center from the face's plane.
    /// </summary>
    internal static double PlaneDistance(Polyline face, Point3d center)
    {
        var normal = Vector3d.Zero;
        for (var i = 0; i < face.Count - 1; i++)
            normal += Vector3d.CrossProduct(face[i] - center, face[i + 1] - center);
        normal.Unitize();
        return Math.Abs((face[0] - center) * normal);
    }

    [Theory]
    [InlineData("ArchimedeanSolids")]
    [InlineData("JohnsonSolids")]
    public void UniformSolidsHaveUnitEdgesAndRegularFaces(string family)
    {
        // Types takes a namespace name, built here from the library namespace and the family.
        foreach (var type in PolyhedraUtils.Types("PolyhedraCommon.Library." + family))
        {
            var polyhedron = Created(type.Name);
            Assert.All(EdgeLengths(polyhedron), l => Assert.Equal(1.0, l, 5));
            foreach (var face in polyhedron.Faces)
            {
                // Skipping the repeated first point keeps every corner counted once in the mean.
                // Equal distances from that mean, together with unit edges, make each face
                // equilateral and cyclic.
                var center = new Point3d(face.Skip(1).Average(p => p.X), face.Skip(1).Average(p => p.Y), face.Skip(1).Average(p => p.Z));
                Assert.All(face, p => Assert.Equal(face[0].DistanceTo(center), p.DistanceTo(center), 5));
            }
        }
    }

    /// <summary>
    /// A shape's Dual has its corner and face counts swapped.
    /// </summary>
    [Fact]
    public void DualsSwapCornerAndFaceCounts()
    {
        foreach (var type in PolyhedraUtils.Namespaces().SelectMany(PolyhedraUtils.Types))
        {
            // Create is not called, because only Dual is read. A null Dual marks a type with no
            // counterpart, and it is skipped.
            var dual = ((Polyhedron)Activator.CreateInstance(type)).Dual;
            if (dual is null) continue;
            var (primal, reciprocal) = (type.GetCustomAttribute<PolyhedronAttribute>(), dual.GetCustomAttribute<PolyhedronAttribute>());
            Assert.True((primal.VertexCount, primal.FaceCount) == (reciprocal.FaceCount, reciprocal.VertexCount), type.Name);
        }
    }

    /// <summary>
    /// A Catalan solid is the reciprocal of its Archimedean dual about one sphere: the distances
    /// of its corners are those of the dual's face planes inverted, up to one factor.
    /// </summary>
    [Fact]
    public void CatalanSolidsAreReciprocalsOfTheirDuals()
    {
        foreach (var type in PolyhedraUtils.Types("PolyhedraCommon.Library.CatalanSolids"))
        {
            var catalan = Created(type.Name);
            var archimedean = Created(catalan.Dual.Name);
            // Radii are sorted ascending and plane distances descending, so the nearest corner
            // pairs with the farthest face plane. Reciprocation about a sphere of radius R makes
            // each product r·d equal R², so every product must match the first within 1e-6.
            var corners = Corners(catalan).Select(c => c.DistanceTo(Point3d.Origin)).OrderBy(r => r);
            var planes = archimedean.Faces.Select(f => PlaneDistance(f, Point3d.Origin)).OrderByDescending(d => d);
            var products = corners.Zip(planes, (r, d) => r * d).ToList();
            Assert.All(products, p => Assert.True(Math.Abs(p - products[0]) < 1e-6, type.Name));
        }
    }

}

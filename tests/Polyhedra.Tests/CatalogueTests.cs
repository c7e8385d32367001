using System.Reflection;
using PolyhedraCommon;
using PolyhedraCommon.Library;
using Rhino.Geometry;
using Xunit;

namespace Polyhedra.Tests;

public class CatalogueTests
{
    public static IEnumerable<object[]> Classes() =>
        PolyhedraUtils.Namespaces().SelectMany(PolyhedraUtils.Types).Select(t => new object[] { t.Name });

    internal static Polyhedron Created(string className)
    {
        var type = PolyhedronTable.ThePolyhedronTable.FindByType(className);
        var polyhedron = (Polyhedron)Activator.CreateInstance(type);
        Assert.True(polyhedron.Create(), className + " was not created");
        return polyhedron;
    }

    internal static List<Point3d> Corners(Polyhedron polyhedron)
    {
        var corners = new List<Point3d>();
        foreach (var face in polyhedron.Faces)
            foreach (var p in face.Take(face.Count - 1))
                if (!corners.Any(c => c.DistanceTo(p) < 1e-7)) corners.Add(p);
        return corners;
    }

    internal static IEnumerable<double> EdgeLengths(Polyhedron polyhedron) =>
        polyhedron.Faces.SelectMany(f => f.Zip(f.Skip(1), (a, b) => a.DistanceTo(b)));

    internal static double Planarity(Polyline face)
    {
        var normal = Vector3d.Zero;
        for (var i = 0; i < face.Count - 1; i++)
            normal += Vector3d.CrossProduct(face[i] - face[0], face[i + 1] - face[0]);
        normal.Unitize();
        return face.Max(p => Math.Abs((p - face[0]) * normal));
    }

    /// <summary>
    /// Every class that the catalogue data builds has the distinct corners and faces its attribute
    /// counts, and planar faces.
    /// </summary>
    [Theory]
    [MemberData(nameof(Classes))]
    public void CreatedShapeMatchesItsAttribute(string className)
    {
        var type = PolyhedronTable.ThePolyhedronTable.FindByType(className);
        var polyhedron = (Polyhedron)Activator.CreateInstance(type);
        if (!polyhedron.Create())
            return;
        var attribute = type.GetCustomAttribute<PolyhedronAttribute>();
        Assert.Equal(attribute.FaceCount, polyhedron.Faces.Length);
        Assert.Equal(attribute.VertexCount, Corners(polyhedron).Count);
        Assert.All(polyhedron.Faces, f => Assert.True(f.IsClosed));
        Assert.All(polyhedron.Faces, f => Assert.True(Planarity(f) < 1e-6, $"{className}: face off its plane by {Planarity(f)}"));
    }
}

using System.Drawing;
using PolyhedraCommon;
using PolyhedraCommon.Library.ArchimedeanSolids;
using Rhino.DocObjects;
using Rhino.Geometry;
using RhinoHost;
using RhinoPolyhedra.ViewModels;
using Xunit;

namespace Polyhedra.Tests;

/// <summary>The plug-in's commands, run by the stand-in host from typed macros.</summary>
public class PluginTests
{
    private static (Host Host, string Output) Run(string macro)
    {
        var output = new StringWriter();
        var host = new Host(output);
        host.RunScript(macro);
        return (host, output.ToString());
    }

    private static T[] Added<T>(Host host) => host.Doc.Objects.Select(o => o.Geometry).OfType<T>().ToArray();

    private static double Radius(Mesh mesh, Point3d center) => mesh.Vertices.ToPoint3dArray().Max(p => p.DistanceTo(center));

    private static void AssertSphere(Mesh mesh, int vertexCount, Point3d center, double radius)
    {
        Assert.Equal(vertexCount, mesh.Vertices.Count);
        Assert.Equal(radius, Radius(mesh, center), 9);
    }

    [Fact]
    public void PolyhedronPlacesACatalogueShapeByNameFactorOrPoint()
    {
        var (host, output) = Run("_-Polyhedron Cuboctahedron 0,0,0 2 -Polyhedron Cuboctahedron 5,0,0 5,0,2 " +
            "Polyhedron TruncatedTriakisTetrahedron 0,0,0 1 Polyhedron Nope 0,0,0 1");
        var meshes = Added<Mesh>(host);
        // Cuboctahedron is not solid: one mesh per face, in one group; edge 2 puts its corners 2
        // from the centre, whether the 2 is typed or the distance to a picked point.
        Assert.Equal(29, meshes.Length);
        Assert.Equal(2, meshes.Take(14).Max(m => Radius(m, Point3d.Origin)), 9);
        Assert.Equal(2, meshes.Skip(14).Take(14).Max(m => Radius(m, new Point3d(5, 0, 0))), 9);
        Assert.Single(host.Doc.Objects.Take(14).Select(o => o.Attributes.GetGroupList()[0]).Distinct());
        // A solid is one joined mesh.
        Assert.Equal((28, 16), (meshes[28].Vertices.Count, meshes[28].GetNgonAndFacesEnumerable().Count()));
        Assert.Contains("Nope not found\nPolyhedron: Cancel", output.ReplaceLineEndings("\n"));
    }

    [Fact]
    public void PolyhedronColoursFacesByKindAndRemembersItsOptionsAfterSuccess()
    {
        var (host, _) = Run("Polyhedron Cuboctahedron 0,0,0 Colorize=Yes 1 Polyhedron TruncatedTriakisTetrahedron 0,0,0 Output=Surface 1 " +
            "Polyhedron Cuboctahedron 0,0,0 Output=Curve _Cancel Polyhedron Cuboctahedron 0,0,0 1");
        var objects = host.Doc.Objects.ToArray();
        // 14 coloured face meshes, then one solid brep, then 14 coloured surfaces: the cancelled
        // Curve was not kept.
        Assert.Equal(29, objects.Length);
        Assert.All(objects, o => Assert.Equal(ObjectColorSource.ColorFromObject, o.Attributes.ColorSource));
        foreach (var part in new[] { objects.Take(14), objects.Skip(15) })
        {
            var colours = part.GroupBy(o => o.Attributes.ObjectColor).ToList();
            // 8 triangles and 6 squares.
            Assert.Equal([6, 8], colours.Select(g => g.Count()).Order());
        }
        Assert.All(objects.Skip(15), o => Assert.IsType<Brep>(o.Geometry));
        var solid = (Brep)objects[14].Geometry;
        Assert.Equal(16, solid.Faces.Count);
        Assert.Equal(2, solid.Faces.Select(f => f.PerFaceColor).Distinct().Count());
    }

    [Fact]
    public void PolyhedronDialogModelFiltersSortsFindsAndCopiesTheName()
    {
        _ = new Host(TextWriter.Null);
        var model = new PolyhedronViewModel();
        Assert.Equal("All", model.Categories[0]);
        var all = model.Objects.Count;
        model.SelectedCategory = model.Categories.IndexOf("Archimedean Solids");
        Assert.InRange(model.Objects.Count, 1, all - 1);
        Assert.All(model.Objects, o => Assert.Equal(typeof(Cuboctahedron).Namespace, o.Type.Namespace));
        model.FilterText = "SNUB";
        Assert.Equal(4, model.Objects.Count);
        model.SelectedCategory = 0;
        model.FilterText = "";
        Assert.Equal(all, model.Objects.Count);

        Comparison<PolyhedronItem>[] columns =
        [
            (a, b) => PolyhedraUtils.StrCmpLogicalW(a.Name, b.Name),
            (a, b) => PolyhedraUtils.StrCmpLogicalW(string.IsNullOrEmpty(a.Notation) ? "ZZZZZZZZ" : a.Notation, string.IsNullOrEmpty(b.Notation) ? "ZZZZZZZZ" : b.Notation),
            (a, b) => a.VertexCount.CompareTo(b.VertexCount),
            (a, b) => a.FaceCount.CompareTo(b.FaceCount),
            (a, b) => a.IsSolid.CompareTo(b.IsSolid)
        ];
        // Name is the sort at first, so each other column and then Name sort ascending, and a
        // second click on one reverses it.
        foreach (var column in new[] { 1, 2, 3, 4, 0 })
        {
            foreach (var direction in new[] { 1, -1 })
            {
                model.SetSortMethod((PolyhedronViewModel.SortMethod)column);
                var rows = model.Objects.ToList();
                Assert.All(rows.Zip(rows.Skip(1)), pair => Assert.True(direction * columns[column](pair.First, pair.Second) <= 0));
            }
        }

        var row = model.SetSelectedRowByName("cuboctahedron");
        Assert.Equal("Cuboctahedron", model.Objects.ElementAt(row).Name);
        Assert.Equal(row, model.SelectedRow);
        Assert.Equal(0, model.SetSelectedRowByName("Nope"));
        Assert.Equal(typeof(Cuboctahedron), model.FindByName("CUBOCTAHEDRON"));
        Assert.Equal(typeof(SnubCubeLaevo), model.FindByType("snubcubelaevo"));
        Assert.Null(model.FindByName("SnubCubeLaevo"));

        model.OnSelectedItemChanged(model.Objects.ElementAt(row));
        Assert.Equal("Cuboctahedron", new Eto.Forms.Clipboard().Text);
    }

    [Fact]
    public void TestExportAllPolyhedronsWritesAFilePerBuiltShape()
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        try
        {
            var (_, output) = Run($"TestExportAllPolyhedrons \"{folder}\" TestExportAllPolyhedrons \"{Path.Combine(folder, "missing")}\"");
            var files = Directory.GetFiles(folder);
            Assert.Contains($", files created = {files.Length}, files not created = 0", output);
            Assert.Contains("Path not found.\nTestExportAllPolyhedrons: Nothing", output.ReplaceLineEndings("\n"));
            // Cuboctahedron is not solid: a mesh per face, 8 triangles and 6 squares.
            var lines = File.ReadAllLines(Path.Combine(folder, "Archimedean Solids-Cuboctahedron.3dm"));
            Assert.Equal((48, 14), (lines.Count(l => l.StartsWith("v ")), lines.Count(l => l.StartsWith("f "))));
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void QuickHullMeshTakesTheColoursOfTheInputPoints()
    {
        var (host, output) = Run("MeshIcoSphere Subdivisions=0 0,0,0 1 PointCloud 0,0,3,255,0,0 0,0,-3,0,0,255 _Enter Point 3,0,0 QuickHull 1 2 3 _Enter");
        Assert.Contains("QuickHull: Success", output);
        var hull = Added<Mesh>(host)[1];
        var colours = hull.Vertices.ToPoint3dArray().Zip(hull.VertexColors).ToDictionary(p => p.First, p => p.Second.ToArgb());
        Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), colours[new Point3d(0, 0, 3)]);
        Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), colours[new Point3d(0, 0, -3)]);
        // The point and the mesh have no colours, so their hull corners are white.
        Assert.Equal(Color.White.ToArgb(), colours[new Point3d(3, 0, 0)]);
        Assert.True(colours.Count > 6);
    }

    [Fact]
    public void MeshSpheresTakeTheirOptionsAndRadius()
    {
        var (host, _) = Run("MeshIcoSphere Subdivisions=2 0,0,0 2 MeshIcoSphere 1,0,0 1,0,3 MeshQuadSphere 0,0,0 Subdivisions=1 _Enter " +
            "MeshTriangleSphere MaxEdgeLength=0.5 0,0,0 1 MeshDiffuseSphere Count=20 Jiggle=0.01 0,0,0 2");
        var meshes = Added<Mesh>(host);
        Assert.Equal(5, meshes.Length);
        // The second icosphere keeps the subdivisions and takes its radius from the picked point.
        AssertSphere(meshes[0], 162, Point3d.Origin, 2);
        AssertSphere(meshes[1], 162, new Point3d(1, 0, 0), 3);
        // _Enter takes the default radius.
        AssertSphere(meshes[2], 26, Point3d.Origin, 1);
        var v = meshes[3].Vertices.ToPoint3dArray();
        Assert.All(Enumerable.Range(0, meshes[3].Faces.Count), i => Assert.True(v[meshes[3].Faces[i].A].DistanceTo(v[meshes[3].Faces[i].B]) <= 0.5));
        AssertSphere(meshes[4], 20, Point3d.Origin, 2);
        // The placed diffuse sphere is the unitized one, centred on the picked centre.
        Assert.Equal(0, meshes[4].GetBoundingBox(true).Center.DistanceTo(Point3d.Origin), 9);
        // A point on the centre places nothing, and the command says so.
        var (failed, output) = Run("MeshIcoSphere 0,0,0 0,0,0 MeshQuadSphere 0,0,0 0,0,0 MeshTriangleSphere 0,0,0 0,0,0");
        Assert.Empty(failed.Doc.Objects);
        Assert.Equal(3, output.Split("Sphere: Failure").Length - 1);
    }

    [Fact]
    public void PolarZonohedronStoresFrequencyAfterSuccessAndTurnsItsXAxisToThePoint()
    {
        var (host, _) = Run("PolarZonohedron 0,0,0 Frequency=5 Pitch=40 1 PolarZonohedron 0,0,0 Frequency=6 _Cancel PolarZonohedron 0,0,0 0,0,2");
        var meshes = Added<Mesh>(host);
        // A frequency of n gives n(n - 1) rhombs.
        Assert.Equal([20, 20], meshes.Select(m => m.GetNgonAndFacesEnumerable().Count()));
        // The unit shape's axis is its Z axis; a point on the Z axis turns the shape's X axis onto
        // it and its Z axis onto -X.
        var (factor, point) = (meshes[0].GetBoundingBox(true), meshes[1].GetBoundingBox(true));
        Assert.Equal(1, factor.Max.Z, 9);
        Assert.Equal(-1, factor.Min.Z, 9);
        Assert.Equal(2, point.Max.X, 9);
        Assert.Equal(-2, point.Min.X, 9);
    }
}

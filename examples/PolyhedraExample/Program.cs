// Example of the library calls that the plug-in does not reach. Arguments, each optional:
// root origin shape frequency portion count cells points, e.g. 3 TouchPoint Cube 2 0.5 12 4 200
using System.Globalization;
using PolyhedraCommon;
using PolyhedraCommon.Geometry;
using Rhino.Geometry;

// Missing arguments take the defaults; Int parses with the invariant culture and throws on text
// that is not a whole number.
string Arg(int index, string fallback) => index < args.Length ? args[index] : fallback;
int Int(int index, int fallback) => int.Parse(Arg(index, fallback.ToString()), CultureInfo.InvariantCulture);

var root = Int(0, 3);
// Enum.Parse here is case-sensitive and throws on a name that is not a member, such as a misspelt
// origin or shape.
var origin = Enum.Parse<WatermanOrigin>(Arg(1, "AtomCenter"));
var shape = Enum.Parse<GeodesicBaseShape>(Arg(2, "Icosahedron"));
var frequency = Int(3, 2);
var portion = double.Parse(Arg(4, "1"), CultureInfo.InvariantCulture);
var count = Int(5, 12);
var cells = Int(6, 4);
var points = Int(7, 100);

void Print(string name, Mesh mesh) =>
    Console.WriteLine(mesh == null ? $"{name}: none" : $"{name}: {mesh.Vertices.Count} vertices, {mesh.Faces.Count} faces");

var waterman = WatermanPolyhedron.Create(root, origin, false);
Console.WriteLine(waterman == null
    ? "Waterman polyhedron: none"
    : $"Waterman polyhedron: {waterman.SelectMany(f => f.Take(f.Count - 1)).Distinct().Count()} vertices, {waterman.Length} faces");
Print("Geodesic dome", new GeodesicDome(shape, frequency, portion).ToMesh());
Print("Zonohedron dome", ZonohedronDome.Create(count, 10, 45, 1, 1));
Print("Rhombic spirallohedron", RhombicSpirallohedron.Create(cells));
var sphere = new MeshFibonacciSphere(points);
// A null hull, as from too few points, makes MeshFromClosedPolylines return null, which prints as
// none.
Print("Fibonacci sphere", PolyhedraUtils.MeshFromClosedPolylines(PolyhedraUtils.PolylinesFromConvexHull(sphere.GetPoints()), 1e-9));

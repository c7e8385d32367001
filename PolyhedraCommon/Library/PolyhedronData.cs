using System.Globalization;
using PolyhedraCommon.Geometry.Conway;
using Rhino.Geometry;

namespace PolyhedraCommon.Library
{
    /// <summary>
    /// Reads the catalogue data file (Catalogue.txt, embedded) and builds the shape of a class
    /// from its entry, unsized.
    /// </summary>
    internal static partial class PolyhedronData
    {
        private static readonly Lazy<Dictionary<string, string[]>> g_entries = new Lazy<Dictionary<string, string[]>>(Load);

        private static Dictionary<string, string[]> Load()
        {
            using var stream = typeof(PolyhedronData).Assembly.GetManifestResourceStream("PolyhedraCommon.Catalogue.txt");
            using var reader = new StreamReader(stream);
            return reader.ReadToEnd().Split('\n')
                .Where(line => line.Length > 0 && !line.StartsWith("#"))
                .Select(line => line.TrimEnd('\r').Split('\t'))
                .ToDictionary(fields => fields[0], fields => fields);
        }

        /// <summary>
        /// The shape of a class, centred on the origin, or null when the class has no entry or
        /// building fails.
        /// </summary>
        public static ConwayMesh Build(string className)
        {
            if (!g_entries.Value.TryGetValue(className, out var entry) || entry.Length < 3)
                return null;
            try
            {
                switch (entry[1])
                {
                    case "conway":
                        return Canonical(entry[2]);
                    case "geodesic":
                        return Geodesic(entry[2]);
                    case "biscribed":
                        return Biscribed(entry[2]);
                    case "hull":
                        return Joined(Canonical(entry[2]));
                    case "dual":
                        var primal = Build(entry[2]);
                        return primal == null ? null : Reciprocal(primal);
                    case "uniform":
                        return Uniform(entry[2]);
                    case "prism":
                    case "antiprism":
                        return StarPrism(entry[2], entry[1] == "antiprism");
                    case "explicit":
                        var parts = entry[2].Split('|');
                        return new ConwayMesh(Numbers(parts[0]).Select(v => new Point3d(v[0], v[1], v[2])),
                            Numbers(parts[1]).Select(f => f.Select(i => (int)i).ToArray()));
                    default:
                        return null;
                }
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        private static IEnumerable<double[]> Numbers(string text) =>
            text.Split(';').Select(item => item.Split(' ', StringSplitOptions.RemoveEmptyEntries)
                .Select(n => double.Parse(n, CultureInfo.InvariantCulture)).ToArray());

        /// <summary>
        /// The canonical form of a recipe: every edge tangent to the unit sphere, the tangent points
        /// centred on the origin, every face planar. Each operator starts from the canonical form of
        /// the step before, which keeps the iteration close to its goal.
        /// </summary>
        private static ConwayMesh Canonical(string recipe)
        {
            var tokens = ConwayNotation.Tokenize(recipe);
            var mesh = ConwayNotation.Evaluate(tokens[tokens.Count - 1].ToString());
            for (var k = tokens.Count - 1; k >= 0; k--)
            {
                if (k < tokens.Count - 1)
                    mesh = ConwayNotation.Evaluate(mesh, tokens[k].ToString());
                mesh = ConwayOperators.Canonicalize(mesh, 20000);
            }
            return Polished(mesh);
        }

        /// <summary>
        /// Canonicalize stops once a pass moves no vertex 1e-8; single passes finish the work.
        /// </summary>
        private static ConwayMesh Polished(ConwayMesh mesh)
        {
            for (var pass = 0; pass < 20000 && Deviation(mesh) > 1e-11; pass++)
                mesh = ConwayOperators.Canonicalize(mesh, 0);
            mesh.OrientByVolume();
            return mesh;
        }

        /// <summary>
        /// How far a shape is from canonical: the largest gap between an edge's distance from the
        /// origin and 1, or between a corner and the plane of one of its faces.
        /// </summary>
        private static double Deviation(ConwayMesh mesh)
        {
            var v = mesh.Vertices;
            var deviation = 0.0;
            foreach (var face in mesh.Faces)
            {
                var normal = ConwayOperators.FaceNormal(v, face);
                var centroid = mesh.Centroid(face);
                for (var i = 0; i < face.Length; i++)
                {
                    var tangent = new Line(v[face[i]], v[face[(i + 1) % face.Length]]).ClosestPoint(Point3d.Origin, false);
                    deviation = Math.Max(deviation, Math.Abs(tangent.DistanceTo(Point3d.Origin) - 1));
                    deviation = Math.Max(deviation, Math.Abs((v[face[i]] - centroid) * normal));
                }
            }
            return deviation;
        }

        /// <summary>
        /// The convex hull of a canonical solid and its reciprocal about the midsphere: its corners
        /// and the poles of its faces, with one quadrilateral for each edge, which lies in the
        /// plane that touches the midsphere where that edge does.
        /// </summary>
        private static ConwayMesh Joined(ConwayMesh solid)
        {
            var faceOf = new Dictionary<(int, int), int>();
            for (var f = 0; f < solid.FaceCount; f++)
            {
                var face = solid.Faces[f];
                for (var i = 0; i < face.Length; i++)
                    faceOf[(face[i], face[(i + 1) % face.Length])] = f;
            }
            var count = solid.VertexCount;
            var joined = new ConwayMesh(solid.Vertices.Concat(Reciprocal(solid).Vertices), []);
            foreach (var ((a, b), f) in faceOf)
                if (a < b)
                    joined.AddFace(a, count + f, b, count + faceOf[(b, a)]);
            joined.OrientByVolume();
            return joined;
        }

        /// <summary>
        /// The polar reciprocal about the sphere on the origin that touches the nearest edge: a
        /// vertex at the pole of each face plane, a face for each vertex through the poles of its
        /// faces in order around it.
        /// </summary>
        public static ConwayMesh Reciprocal(ConwayMesh mesh)
        {
            var v = mesh.Vertices;
            var edgeFaces = new Dictionary<(int, int), List<int>>();
            var radius = double.MaxValue;
            for (var f = 0; f < mesh.FaceCount; f++)
            {
                var face = mesh.Faces[f];
                for (var i = 0; i < face.Length; i++)
                {
                    var edge = Edge(face[i], face[(i + 1) % face.Length]);
                    if (!edgeFaces.TryGetValue(edge, out var list))
                    {
                        edgeFaces[edge] = list = new List<int>();
                        radius = Math.Min(radius, new Line(v[edge.Item1], v[edge.Item2]).ClosestPoint(Point3d.Origin, true).DistanceTo(Point3d.Origin));
                    }
                    list.Add(f);
                }
            }

            var result = new ConwayMesh();
            foreach (var face in mesh.Faces)
            {
                var normal = ConwayOperators.FaceNormal(v, face);
                var distance = (mesh.Centroid(face) - Point3d.Origin) * normal;
                result.AddVertex(Point3d.Origin + radius * radius / distance * normal);
            }

            for (var vertex = 0; vertex < mesh.VertexCount; vertex++)
            {
                var ring = new List<int>();
                var f = edgeFaces.First(e => e.Key.Item1 == vertex || e.Key.Item2 == vertex).Value[0];
                var face = mesh.Faces[f];
                var from = face[(Array.IndexOf(face, vertex) + 1) % face.Length];
                while (!ring.Contains(f))
                {
                    ring.Add(f);
                    f = edgeFaces[Edge(vertex, from)].First(g => g != f);
                    face = mesh.Faces[f];
                    var at = Array.IndexOf(face, vertex);
                    var before = face[(at + face.Length - 1) % face.Length];
                    from = before == from ? face[(at + 1) % face.Length] : before;
                }
                result.AddFace([.. ring]);
            }
            result.OrientByVolume();
            return result;
        }

        private static (int, int) Edge(int a, int b) => (Math.Min(a, b), Math.Max(a, b));
    }
}

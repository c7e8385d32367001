using System.Globalization;
using PolyhedraCommon.Geometry.Conway;
using Rhino.Geometry;

namespace PolyhedraCommon.Library
{
    internal static partial class PolyhedronData
    {
        private static readonly double g_phi = (1 + Math.Sqrt(5)) / 2;

        /// <summary>
        /// A uniform polyhedron from its vertex orbits and face rules, "orbits | rules": each orbit
        /// "cyc x y z" (the cyclic shifts) or "all x y z" (every order), with both signs of each
        /// nonzero entry; each rule "n[/m] axes c" takes, for every signed axis A of the family, the
        /// n vertices v on the plane A·v = c as a face, in angle order about A, each joined to its
        /// m-th next.
        /// </summary>
        private static ConwayMesh Uniform(string arguments)
        {
            var parts = arguments.Split('|');
            var vertices = new List<Vector3d>();
            foreach (var orbit in parts[0].Split(';'))
            {
                var tokens = orbit.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                var entries = tokens.Skip(1).Select(n => double.Parse(n, CultureInfo.InvariantCulture)).ToArray();
                foreach (var v in Orbit(tokens[0], entries[0], entries[1], entries[2]))
                    if (!vertices.Any(w => (w - v).Length < 1e-9)) vertices.Add(v);
            }

            var faces = new List<int[]>();
            var seen = new HashSet<string>();
            foreach (var rule in parts[1].Split(';'))
            {
                var tokens = rule.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                var step = tokens[0].Split('/');
                int n = int.Parse(step[0]), m = step.Length > 1 ? int.Parse(step[1]) : 1;
                var c = double.Parse(tokens[2], CultureInfo.InvariantCulture);
                foreach (var axis in Axes(tokens[1]))
                {
                    var on = Enumerable.Range(0, vertices.Count).Where(i => Math.Abs(axis * vertices[i] - c) < 1e-6).ToList();
                    if (on.Count != n)
                        throw new ArgumentException($"{on.Count} vertices on a plane of {tokens[0]}");
                    if (!seen.Add(string.Join(" ", on)))
                        continue;
                    var center = on.Aggregate(Vector3d.Zero, (sum, i) => sum + vertices[i]) / n;
                    var u = vertices[on[0]] - center;
                    var w = Vector3d.CrossProduct(axis, u) / axis.Length;
                    var ring = on.OrderBy(i => Math.Atan2(w * (vertices[i] - center), u * (vertices[i] - center))).ToList();
                    faces.Add(Enumerable.Range(0, n).Select(k => ring[k * m % n]).ToArray());
                }
            }
            return new ConwayMesh(vertices.Select(v => new Point3d(v.X, v.Y, v.Z)), faces);
        }

        /// <summary>
        /// The signed axes of a family, unnormalised as the face rules measure them (I2 unit): O4,
        /// O3, O2 of the cube, T3 the four of the tetrahedron, I5, I3, I2 of the icosahedron.
        /// </summary>
        private static IEnumerable<Vector3d> Axes(string family) => family switch
        {
            "O4" => Orbit("all", 1, 0, 0),
            "O3" => Orbit("all", 1, 1, 1),
            "O2" => Orbit("all", 1, 1, 0),
            "T3" => Orbit("all", 1, 1, 1).Where(a => a.X * a.Y * a.Z > 0),
            "I5" => Orbit("cyc", 1, 0, g_phi),
            "I3" => Orbit("all", 1, 1, 1).Concat(Orbit("cyc", 0, 1 / g_phi, g_phi)),
            "I2" => Orbit("all", 1, 0, 0).Concat(Orbit("cyc", 0.5 / g_phi, 0.5, g_phi / 2)),
            _ => throw new ArgumentException("Unknown axis family " + family)
        };

        /// <summary>
        /// The points of (x, y, z) in the orders that kind names ("cyc" or "all"), with both signs of
        /// each nonzero entry; a point may come more than once.
        /// </summary>
        private static IEnumerable<Vector3d> Orbit(string kind, double x, double y, double z)
        {
            double[] e = [x, y, z];
            int[][] orders = kind == "cyc" ? [[0, 1, 2], [1, 2, 0], [2, 0, 1]]
                : kind == "all" ? [[0, 1, 2], [1, 2, 0], [2, 0, 1], [0, 2, 1], [2, 1, 0], [1, 0, 2]]
                : throw new ArgumentException("Unknown orbit " + kind);
            foreach (var o in orders)
                for (var signs = 0; signs < 8; signs++)
                {
                    var s = Enumerable.Range(0, 3).Select(i => (signs >> i & 1) == 1 ? -e[o[i]] : e[o[i]]).ToArray();
                    yield return new Vector3d(s[0], s[1], s[2]);
                }
        }
    }
}

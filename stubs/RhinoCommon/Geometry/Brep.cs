// Stand-in for Rhino.Geometry.Brep, BrepFace and Collections.BrepFaceList and BrepVertexList of the Rhino SDK (RhinoCommon): only the members this program calls.
using System.Collections;
using System.Drawing;
using Rhino.Geometry.Collections;

namespace Rhino.Geometry
{
    /// <summary>A boundary representation made only of planar polygon faces sharing vertices.</summary>
    public class Brep : GeometryBase
    {
        internal readonly List<Point3d> m_vertices = new List<Point3d>();

        public Brep()
        {
            Faces = new BrepFaceList();
            Vertices = new BrepVertexList(this);
        }

        public BrepFaceList Faces { get; }

        public BrepVertexList Vertices { get; }

        /// <summary>A closed shell: there are faces and every edge is shared by exactly two of them.</summary>
        public bool IsSolid
        {
            get
            {
                var uses = new Dictionary<(int, int), int>();
                foreach (var face in Faces)
                {
                    foreach (var edge in face.Edges())
                        uses[edge] = uses.GetValueOrDefault(edge) + 1;
                }
                return uses.Count > 0 && uses.Values.All(n => n == 2);
            }
        }

        /// <summary>
        /// A one-face brep bounded by a closed polyline curve whose points lie within tolerance of
        /// one plane; null for any other curve.
        /// </summary>
        public static Brep[] CreatePlanarBreps(Curve inputLoop, double tolerance)
        {
            if (inputLoop is not PolylineCurve curve)
                return null;
            var points = curve.m_polyline;
            if (points.Count < 4 || points[0].DistanceTo(points[^1]) > tolerance)
                return null;
            var loop = points.Take(points.Count - 1).ToList();

            // Newell's method gives the polygon's normal; the centroid is on its best plane. The
            // lobes of a crossed loop cancel in it, and then its first two sides give the plane.
            var normal = Vector3d.Zero;
            for (int i = 0; i < loop.Count; i++)
                normal += Vector3d.CrossProduct((Vector3d)loop[i], (Vector3d)loop[(i + 1) % loop.Count]);
            var sides = Vector3d.CrossProduct(loop[1] - loop[0], loop[2] - loop[1]);
            if (normal.Length < 1e-9 * sides.Length)
                normal = sides;
            if (!normal.Unitize())
                return null;
            var centroid = loop.Aggregate(Point3d.Origin, (sum, p) => sum + p) / loop.Count;
            if (loop.Any(p => Math.Abs((p - centroid) * normal) > tolerance))
                return null;

            var brep = new Brep();
            brep.m_vertices.AddRange(loop);
            brep.Faces.m_items.Add(new BrepFace(brep, Enumerable.Range(0, loop.Count).ToArray()));
            return new[] { brep };
        }

        /// <summary>
        /// Merges vertices closer than tolerance, then returns one brep per set of faces
        /// connected through shared edges.
        /// </summary>
        public static Brep[] JoinBreps(IEnumerable<Brep> brepsToJoin, double tolerance)
        {
            var welder = new PointWelder(tolerance);
            var loops = new List<int[]>();
            foreach (var brep in brepsToJoin)
            {
                foreach (var face in brep.Faces)
                    loops.Add(face.m_loop.Select(v => welder.Add(brep.m_vertices[v])).ToArray());
            }

            var parent = Enumerable.Range(0, loops.Count).ToArray();
            int Find(int f) => parent[f] == f ? f : parent[f] = Find(parent[f]);
            var edgeFace = new Dictionary<(int, int), int>();
            for (int f = 0; f < loops.Count; f++)
            {
                foreach (var edge in BrepFace.Edges(loops[f]))
                {
                    if (edgeFace.TryGetValue(edge, out int other))
                        parent[Find(f)] = Find(other);
                    else
                        edgeFace[edge] = f;
                }
            }

            var joined = new Dictionary<int, (Brep Brep, Dictionary<int, int> Map)>();
            for (int f = 0; f < loops.Count; f++)
            {
                int root = Find(f);
                if (!joined.TryGetValue(root, out var part))
                    joined[root] = part = (new Brep(), new Dictionary<int, int>());
                var loop = loops[f].Select(v =>
                {
                    if (!part.Map.TryGetValue(v, out int i))
                    {
                        part.Map[v] = i = part.Brep.m_vertices.Count;
                        part.Brep.m_vertices.Add(welder.Points[v]);
                    }
                    return i;
                }).ToArray();
                part.Brep.Faces.m_items.Add(new BrepFace(part.Brep, loop));
            }
            return joined.Values.Select(p => p.Brep).ToArray();
        }

        public override bool Transform(Transform xform)
        {
            for (int i = 0; i < m_vertices.Count; i++)
            {
                var p = m_vertices[i];
                p.Transform(xform);
                m_vertices[i] = p;
            }
            return true;
        }

        public override BoundingBox GetBoundingBox(bool accurate) => new BoundingBox(m_vertices);
    }

    /// <summary>A planar face bounded by one loop of the brep's vertices.</summary>
    public class BrepFace
    {
        private readonly Brep m_brep;
        internal readonly int[] m_loop;

        internal BrepFace(Brep brep, int[] loop)
        {
            m_brep = brep;
            m_loop = loop;
        }

        /// <summary>The colour this face is drawn in; Color.Empty for the object's colour.</summary>
        public Color PerFaceColor { get; set; }

        /// <summary>A brep of this face alone.</summary>
        public Brep DuplicateFace(bool duplicateMeshes)
        {
            var brep = new Brep();
            brep.m_vertices.AddRange(m_loop.Select(v => m_brep.m_vertices[v]));
            brep.Faces.m_items.Add(new BrepFace(brep, Enumerable.Range(0, m_loop.Length).ToArray()) { PerFaceColor = PerFaceColor });
            return brep;
        }

        internal IEnumerable<(int, int)> Edges() => Edges(m_loop);

        internal static IEnumerable<(int, int)> Edges(int[] loop)
        {
            for (int i = 0; i < loop.Length; i++)
            {
                int a = loop[i], b = loop[(i + 1) % loop.Length];
                yield return a < b ? (a, b) : (b, a);
            }
        }
    }

    /// <summary>Merges points closer than a tolerance, looking only in neighbouring grid cells.</summary>
    internal sealed class PointWelder
    {
        private readonly double m_tolerance;
        private readonly Dictionary<(long, long, long), List<int>> m_cells = new Dictionary<(long, long, long), List<int>>();

        public PointWelder(double tolerance) => m_tolerance = Math.Max(tolerance, RhinoMath.ZeroTolerance);

        public List<Point3d> Points { get; } = new List<Point3d>();

        public int Add(Point3d p)
        {
            long x = (long)Math.Floor(p.X / m_tolerance), y = (long)Math.Floor(p.Y / m_tolerance), z = (long)Math.Floor(p.Z / m_tolerance);
            for (long dx = -1; dx <= 1; dx++)
                for (long dy = -1; dy <= 1; dy++)
                    for (long dz = -1; dz <= 1; dz++)
                    {
                        if (!m_cells.TryGetValue((x + dx, y + dy, z + dz), out var cell))
                            continue;
                        foreach (int i in cell)
                        {
                            if (Points[i].DistanceTo(p) <= m_tolerance)
                                return i;
                        }
                    }
            if (!m_cells.TryGetValue((x, y, z), out var own))
                m_cells[(x, y, z)] = own = new List<int>();
            own.Add(Points.Count);
            Points.Add(p);
            return Points.Count - 1;
        }
    }
}

namespace Rhino.Geometry.Collections
{
    public class BrepFaceList : IEnumerable<BrepFace>
    {
        internal readonly List<BrepFace> m_items = new List<BrepFace>();

        internal BrepFaceList() { }

        public int Count => m_items.Count;

        public BrepFace this[int index] => m_items[index];

        public IEnumerator<BrepFace> GetEnumerator() => m_items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class BrepVertexList
    {
        private readonly Brep m_brep;

        internal BrepVertexList(Brep brep) => m_brep = brep;

        public int Count => m_brep.m_vertices.Count;
    }
}

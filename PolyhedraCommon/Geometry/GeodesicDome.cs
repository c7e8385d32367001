/*
 * Builds a triangulated geodesic sphere or dome whose vertices lie on the unit sphere. Generate
 * takes the vertices of a base solid and recovers its faces as a convex hull in BuildFaces. It
 * fans each non-triangular face from its centroid and splits every triangle into a grid, whose
 * points AddVertex projects onto the sphere and welds through m_cache. Faces are then turned away
 * from the origin, and for a partial dome Truncate replaces m_mesh with the parts above a
 * horizontal plane. An invalid frequency or portion leaves m_mesh null, so ToMesh and Create
 * return null.
 */
using Rhino.Geometry;

namespace PolyhedraCommon.Geometry;

/// <summary>
/// A geodesic dome as a triangle mesh.
/// </summary>
public class GeodesicDome
{
    private Mesh m_mesh;

    public GeodesicDome(GeodesicBaseShape shape, int frequency, double portion)
    {
        Generate(shape, frequency, portion);
    }

    public Mesh ToMesh() => m_mesh;

    private void Generate(
        GeodesicBaseShape shape,
        int frequency,
        double portion)
    {
        // A frequency outside 1..MaximumFrequency or a portion outside (0, 1] builds nothing, so
        // m_mesh stays null.
        if (frequency < 1 || frequency > MaximumFrequency)
        {
            return;
        }

        if (portion <= 0 || portion > 1.0)
        {
            return;
        }

        m_mesh = new Mesh();
        // The cache is made fresh for each build because its values are vertex indices into this
        // m_mesh.
        m_cache = new Dictionary<(int, int, int), int>();

        Point3d[] v = BaseVertices(shape);

        // Triangular faces are subdivided directly; larger faces, such as the cube's squares, are
        // first fanned from their centroid.
        foreach (int[] face in BuildFaces(v))
        {
            if (face.Length == 3)
            {
                SubdivideTriangle(v[face[0]], v[face[1]], v[face[2]], frequency);
            }
            else
            {
                SubdivideNgon(face.Select(i => v[i]).ToArray(), frequency);
            }
        }

        // Subdivision winds each triangle in the order of its base face's corners, so orientation
        // is made consistent here in one pass.
        OrientFacesOutward();

        if (portion < 1.0)
        {
            // portion is the share of the sphere's height kept from the top: 0.5 cuts at z = 0 for
            // a hemisphere, and 0.25 cuts at z = 0.5.
            Truncate(1.0 - 2.0 * portion);
        }

        // Normals are computed only now because Truncate builds a new mesh.
        m_mesh.FaceNormals.ComputeFaceNormals();
        m_mesh.Normals.ComputeNormals();
        m_mesh.Compact();
    }

    /// <summary>
    /// Lays out a triangular grid of points a + (b - a)·j/f + (c - a)·i/f; row i holds f - i + 1
    /// points, so row f is the single point c.
    /// </summary>
    private void SubdivideTriangle(
        Point3d a, Point3d b, Point3d c, int frequency)
    {
        var row = new int[frequency + 1][];
        for (int i = 0; i <= frequency; i++)
        {
            row[i] = new int[frequency - i + 1];
            for (int j = 0; j <= frequency - i; j++)
            {
                double t = (double)j / frequency;
                double u = (double)i / frequency;
                Point3d p = a + (b - a) * t + (c - a) * u;
                row[i][j] = AddVertex(p);
            }
        }

        // Each cell yields an upward triangle and, except at the row's last cell, a downward one,
        // giving f² triangles; for f = 2 that is 3 upward plus 1 downward.
        for (int i = 0; i < frequency; i++)
        {
            for (int j = 0; j < frequency - i; j++)
            {
                m_mesh.Faces.AddFace(row[i][j], row[i][j + 1], row[i + 1][j]);

                if (j < frequency - i - 1)
                {
                    m_mesh.Faces.AddFace(
                        row[i][j + 1], row[i + 1][j + 1], row[i + 1][j]);
                }
            }
        }
    }

    /// <summary>
    /// Splits a polygon into a fan of triangles around the average of its corners and subdivides
    /// each one; AddVertex projects the centroid to the sphere like any other grid point.
    /// </summary>
    private void SubdivideNgon(Point3d[] polygon, int frequency)
    {
        double x = 0.0, y = 0.0, z = 0.0;
        foreach (Point3d p in polygon)
        {
            x += p.X;
            y += p.Y;
            z += p.Z;
        }
        var center = new Point3d(
            x / polygon.Length, y / polygon.Length, z / polygon.Length);

        for (int i = 0; i < polygon.Length; i++)
        {
            SubdivideTriangle(
                center, polygon[i], polygon[(i + 1) % polygon.Length], frequency);
        }
    }

    /// <summary>
    /// Maps a unit point rounded to millionths to its vertex index, so grid points shared by
    /// neighbouring triangles become one vertex.
    /// </summary>
    private Dictionary<(int, int, int), int> m_cache;

    private int AddVertex(Point3d p)
    {
        double length = Math.Sqrt(p.X * p.X + p.Y * p.Y + p.Z * p.Z);
        // A point too close to the origin has no direction on the sphere and gets Rhino's unset
        // index instead of a vertex.
        if (length < Rhino.RhinoMath.ZeroTolerance)
        {
            return Rhino.RhinoMath.UnsetIntIndex;
        }

        var unit = new Point3d(p.X / length, p.Y / length, p.Z / length);

        // Keying on the projected point, not the input, welds grid points from different base
        // faces that land on the same spot of the sphere.
        var key = ((int)Math.Round(unit.X * 1000000),
                   (int)Math.Round(unit.Y * 1000000),
                   (int)Math.Round(unit.Z * 1000000));

        if (m_cache.TryGetValue(key, out int index))
        {
            return index;
        }

        index = m_mesh.Vertices.Add(unit);
        m_cache.Add(key, index);
        return index;
    }

    /// <summary>
    /// Takes the face centroid as the outward direction, which holds because the mesh surrounds the
    /// origin.
    /// </summary>
    private void OrientFacesOutward()
    {
        for (int i = 0; i < m_mesh.Faces.Count; i++)
        {
            MeshFace f = m_mesh.Faces[i];
            var a = new Point3d(m_mesh.Vertices[f.A]);
            var b = new Point3d(m_mesh.Vertices[f.B]);
            var c = new Point3d(m_mesh.Vertices[f.C]);

            var normal = Vector3d.CrossProduct(b - a, c - a);
            var center = new Vector3d(
                (a.X + b.X + c.X) / 3.0,
                (a.Y + b.Y + c.Y) / 3.0,
                (a.Z + b.Z + c.Z) / 3.0);

            // A negative dot product means the normal points toward the origin; swapping B and C
            // reverses the winding.
            if (normal * center < 0)
            {
                m_mesh.Faces.SetFace(i, f.A, f.C, f.B);
            }
        }
    }

    /// <summary>
    /// Clips each face against z &gt;= cutZ and collects the pieces into a new mesh with its own
    /// welding cache.
    /// </summary>
    private void Truncate(double cutZ)
    {
        var dome = new Mesh();
        var cache = new Dictionary<(int, int, int), int>();

        // Unlike AddVertex, this does not project points to the sphere: clipped edge points lie on
        // chords and keep their exact position.
        int AddPoint(Point3d q)
        {
            var key = ((int)Math.Round(q.X * 1000000),
                       (int)Math.Round(q.Y * 1000000),
                       (int)Math.Round(q.Z * 1000000));

            if (cache.TryGetValue(key, out int index))
            {
                return index;
            }

            index = dome.Vertices.Add(q);
            cache.Add(key, index);
            return index;
        }

        for (int i = 0; i < m_mesh.Faces.Count; i++)
        {
            MeshFace f = m_mesh.Faces[i];

            var polygon = new List<Point3d>(f.IsQuad ? 4 : 3)
            {
                new Point3d(m_mesh.Vertices[f.A]),
                new Point3d(m_mesh.Vertices[f.B]),
                new Point3d(m_mesh.Vertices[f.C])
            };

            if (f.IsQuad)
            {
                polygon.Add(new Point3d(m_mesh.Vertices[f.D]));
            }

            // The small tolerance keeps vertices that lie just below the cut only because of
            // rounding.
            List<Point3d> clipped = ClipAbove(polygon, cutZ, 1e-9);

            if (clipped.Count < 3)
            {
                continue;
            }

            // Clipping a convex face by a plane leaves a convex polygon, so fanning from its first
            // corner triangulates it.
            int a = AddPoint(clipped[0]);
            for (int j = 1; j < clipped.Count - 1; j++)
            {
                int b = AddPoint(clipped[j]);
                int c = AddPoint(clipped[j + 1]);

                // Welding can merge nearby clip points, so triangles with a repeated index are
                // dropped.
                if (a != b && b != c && c != a)
                {
                    dome.Faces.AddFace(a, b, c);
                }
            }
        }

        // Vertices were added even for dropped degenerate triangles; this removes those left
        // without a face.
        dome.Vertices.CullUnused();

        m_mesh = dome;
    }

    /// <summary>
    /// Keeps the part of a polygon on or above z = cutZ by walking each edge from current to next:
    /// the current corner is kept if it is inside, and an edge that crosses the plane adds its
    /// crossing point.
    /// </summary>
    private static List<Point3d> ClipAbove(
        List<Point3d> polygon, double cutZ, double eps)
    {
        var output = new List<Point3d>();
        int n = polygon.Count;

        for (int i = 0; i < n; i++)
        {
            Point3d current = polygon[i];
            Point3d next = polygon[(i + 1) % n];

            bool currentInside = current.Z >= cutZ - eps;
            bool nextInside = next.Z >= cutZ - eps;

            if (currentInside)
            {
                output.Add(current);
            }

            if (currentInside != nextInside)
            {
                // Example: current z = -0.2, next z = 0.3 and cutZ = 0 give t = 0.4 and a point at
                // z = 0. The two ends lie on opposite sides, so their z values differ and the
                // divisor is nonzero.
                double t = (cutZ - current.Z) / (next.Z - current.Z);
                output.Add(current + (next - current) * t);
            }
        }

        return output;
    }

    /// <summary>
    /// Returns the vertices of a base solid centred on the origin; any shape not listed falls back
    /// to the icosahedron. Sizes differ between shapes, which does not matter because every grid
    /// point is later projected to the unit sphere.
    /// </summary>
    private static Point3d[] BaseVertices(GeodesicBaseShape shape)
    {
        switch (shape)
        {
            case GeodesicBaseShape.Octahedron:
                return new[]
                {
                    new Point3d(1, 0, 0), new Point3d(-1, 0, 0),
                    new Point3d(0, 1, 0), new Point3d(0, -1, 0),
                    new Point3d(0, 0, 1), new Point3d(0, 0, -1)
                };

            case GeodesicBaseShape.Cube:
                return SignCombinations(1, 1, 1);

            // Once duplicates are removed, permutations of (±1, ±1, 0) give 12 vertices, of (0,
            // ±1, ±2) give 24, and of (±1, ±1, ±(1 + √2)) give 24.
            case GeodesicBaseShape.Cuboctahedron:
                return PermutationsWithSigns(1, 1, 0);

            case GeodesicBaseShape.TruncatedOctahedron:
                return PermutationsWithSigns(0, 1, 2);

            case GeodesicBaseShape.Rhombicuboctahedron:
                return PermutationsWithSigns(1, 1, 1 + Math.Sqrt(2));

            default:
                return Icosahedron();
        }
    }

    /// <summary>
    /// Poles at z = ±1 plus two rings of five at z = ±1/√5 with radius 2/√5, so every vertex has
    /// length 1; the lower ring is turned by 36°.
    /// </summary>
    private static Point3d[] Icosahedron()
    {
        double a = 1.0 / Math.Sqrt(5.0);
        double b = 2.0 / Math.Sqrt(5.0);

        var v = new Point3d[12];
        v[0] = new Point3d(0, 0, 1);

        for (int i = 0; i < 5; i++)
        {
            double t = i * (2.0 * Math.PI / 5.0);
            double t2 = t + Math.PI / 5.0;

            v[1 + i] = new Point3d(b * Math.Cos(t), b * Math.Sin(t), a);
            v[6 + i] = new Point3d(b * Math.Cos(t2), b * Math.Sin(t2), -a);
        }

        v[11] = new Point3d(0, 0, -1);
        return v;
    }

    /// <summary>
    /// Returns all eight sign choices of (a, b, c); with (1, 1, 1) these are the cube's corners.
    /// </summary>
    private static Point3d[] SignCombinations(double a, double b, double c)
    {
        var points = new List<Point3d>(8);

        foreach (int sa in new[] { 1, -1 })
        {
            foreach (int sb in new[] { 1, -1 })
            {
                foreach (int sc in new[] { 1, -1 })
                {
                    points.Add(new Point3d(sa * a, sb * b, sc * c));
                }
            }
        }

        return points.ToArray();
    }

    /// <summary>
    /// Applies every permutation and every sign choice, then drops repeats.
    /// </summary>
    private static Point3d[] PermutationsWithSigns(
        double a, double b, double c)
    {
        double[] source = { a, b, c };
        int[][] permutations =
        {
            new[] { 0, 1, 2 }, new[] { 0, 2, 1 }, new[] { 1, 0, 2 },
            new[] { 1, 2, 0 }, new[] { 2, 0, 1 }, new[] { 2, 1, 0 }
        };

        var seen = new HashSet<(int, int, int)>();
        var points = new List<Point3d>();

        foreach (int[] p in permutations)
        {
            var permuted = new[] { source[p[0]], source[p[1]], source[p[2]] };

            foreach (int sx in new[] { 1, -1 })
            {
                foreach (int sy in new[] { 1, -1 })
                {
                    foreach (int sz in new[] { 1, -1 })
                    {
                        var point = new Point3d(
                            sx * permuted[0],
                            sy * permuted[1],
                            sz * permuted[2]);

                        // Repeats arise when two entries are equal or one entry is zero, since -0
                        // and 0 round to the same key.
                        var key = ((int)Math.Round(point.X * 1e6),
                                   (int)Math.Round(point.Y * 1e6),
                                   (int)Math.Round(point.Z * 1e6));

                        if (seen.Add(key))
                        {
                            points.Add(point);
                        }
                    }
                }
            }
        }

        return points.ToArray();
    }

    /// <summary>
    /// Finds the hull faces by brute force: each non-collinear triple defines a plane, and that
    /// plane is a face if no vertex lies beyond it on either one side by more than the tolerance.
    /// The cost grows with the fourth power of the vertex count.
    /// </summary>
    private static List<int[]> BuildFaces(Point3d[] v)
    {
        double radius = 0.0;
        foreach (Point3d p in v)
        {
            radius = Math.Max(radius, new Vector3d(p).Length);
        }

        // The tolerance scales with the largest vertex length, so the test works for a base solid
        // of any size.
        double tol = radius * 1e-6;
        var faces = new List<int[]>();
        var seen = new HashSet<string>();
        int n = v.Length;

        for (int i = 0; i < n; i++)
        {
            for (int j = i + 1; j < n; j++)
            {
                for (int k = j + 1; k < n; k++)
                {
                    var normal = Vector3d.CrossProduct(v[j] - v[i], v[k] - v[i]);
                    if (normal.Length < tol)
                    {
                        continue;
                    }
                    normal.Unitize();

                    double offset = normal * new Vector3d(v[i]);
                    bool above = true;
                    bool below = true;

                    for (int m = 0; m < n; m++)
                    {
                        double value = normal * new Vector3d(v[m]);
                        if (value > offset + tol)
                        {
                            above = false;
                        }
                        if (value < offset - tol)
                        {
                            below = false;
                        }
                    }

                    // Vertices on both sides mean the plane cuts through the solid rather than
                    // touching it.
                    if (!above && !below)
                    {
                        continue;
                    }

                    // Every vertex on the plane joins the face, so a square face is found with
                    // four members even when it was reached from a triple.
                    var members = new List<int>();
                    for (int m = 0; m < n; m++)
                    {
                        if (Math.Abs(normal * new Vector3d(v[m]) - offset) <= tol)
                        {
                            members.Add(m);
                        }
                    }

                    if (members.Count < 3)
                    {
                        continue;
                    }

                    // Members are gathered in ascending order, so every triple on the same face
                    // gives the same key and the face is kept once.
                    string key = string.Join(",", members);

                    if (!seen.Add(key))
                    {
                        continue;
                    }

                    faces.Add(OrderFace(v, members));
                }
            }
        }

        return faces;
    }

    /// <summary>
    /// Orders a face's corners by angle around its centroid, in a frame whose normal points from
    /// the origin to the centroid, so the corners run counterclockwise seen from outside. The list
    /// passed in is sorted in place.
    /// </summary>
    private static int[] OrderFace(Point3d[] v, List<int> indices)
    {
        double x = 0.0, y = 0.0, z = 0.0;
        foreach (int i in indices)
        {
            x += v[i].X;
            y += v[i].Y;
            z += v[i].Z;
        }
        var center = new Point3d(
            x / indices.Count, y / indices.Count, z / indices.Count);

        var normal = new Vector3d(center);
        // A centroid at the origin has no outward direction, so the z axis is used instead.
        if (normal.Length < Rhino.RhinoMath.ZeroTolerance)
        {
            normal = Vector3d.ZAxis;
        }
        normal.Unitize();

        var axis = v[indices[0]] - center;
        axis.Unitize();
        var other = Vector3d.CrossProduct(normal, axis);

        indices.Sort((p, q) =>
        {
            var a = v[p] - center;
            var b = v[q] - center;
            double angleP = Math.Atan2(a * other, a * axis);
            double angleQ = Math.Atan2(b * other, b * axis);
            return angleP.CompareTo(angleQ);
        });

        return indices.ToArray();
    }

    /// <summary>
    /// Returns null when Generate rejects the inputs.
    /// </summary>
    public static Mesh Create(
        GeodesicBaseShape shape,
        int frequency,
        double portion)
    {
        var dome = new GeodesicDome(shape, frequency, portion);
        return dome.ToMesh();
    }

    /// <summary>
    /// Limits grid density; each base triangle becomes frequency² triangles.
    /// </summary>
    public static readonly int MaximumFrequency = 16;
}

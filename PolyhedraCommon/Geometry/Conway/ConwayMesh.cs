using System;
using System.Collections.Generic;
using System.Linq;
using Rhino;
using Rhino.Geometry;

namespace PolyhedraCommon.Geometry.Conway;

/// <summary>
/// A polygonal mesh suitable for Conway operations. Unlike Rhino's face-edge
/// Mesh, vertices are topologically welded and faces may be arbitrary n-gons,
/// so genus and adjacency are explicit.
/// </summary>
public class ConwayMesh
{
    private readonly List<Point3d> m_vertices;
    private readonly List<int[]> m_faces;      // each an index cycle, counter-clockwise seen from outside
    /// <summary>
    /// Cached edge count; -1 means stale. Every method that adds a face resets it to -1 so the next
    /// read of EdgeCount recounts.
    /// </summary>
    private int m_edge_count = -1;

    public ConwayMesh()
    {
        m_vertices = new List<Point3d>();
        m_faces = new List<int[]>();
    }

    public ConwayMesh(IEnumerable<Point3d> vertices, IEnumerable<int[]> faces)
    {
        m_vertices = new List<Point3d>(vertices);
        // Each face array is cloned, so later in-place reversals during orientation never touch
        // the caller's arrays.
        m_faces = faces.Select(f => (int[])f.Clone()).ToList();
    }

    public IReadOnlyList<Point3d> Vertices => m_vertices;
    public IReadOnlyList<int[]> Faces => m_faces;
    public int VertexCount => m_vertices.Count;
    public int FaceCount => m_faces.Count;

    public int EdgeCount
    {
        get
        {
            if ( m_edge_count < 0 )
            {
                // Undirected keys count an edge shared by two faces once. For a cube, 6 faces
                // times 4 sides give 24 directed edges but only 12 keys.
                var unique = new HashSet<long>(EdgeKeyComparer.Instance);
                foreach ( var f in m_faces )
                    for ( int i = 0; i < f.Length; i++ )
                        unique.Add(UndirectedKey(f[i], f[(i + 1) % f.Length]));
                m_edge_count = unique.Count;
            }
            return m_edge_count;
        }
    }

    // ------------------------------------------------------------------
    // Conversion from Rhino meshes (each face or n-gon becomes a polygon
    // face, then coincident vertex positions are welded).
    // ------------------------------------------------------------------

    public static ConwayMesh FromRhinoMesh(Mesh mesh, double tolerance)
        => FromRhinoMeshes(new[] { mesh }, tolerance);

    public static ConwayMesh FromRhinoMeshes(IEnumerable<Mesh> meshes, double tolerance)
    {
        var faces = new List<Polyline>();
        if ( meshes != null )
        {
            foreach ( var mesh in meshes )
                AppendFacePolylines(mesh, faces);
        }
        return FromPolylines(faces, tolerance);
    }

    /// <summary>
    /// Appends each face of a mesh as a closed polyline in mesh coordinates.
    /// n-gon faces are converted as whole polygons (never fan-triangulated),
    /// so a prism's cap stays a single n-sided face.
    /// </summary>
    private static void AppendFacePolylines(Mesh mesh, List<Polyline> faces)
    {
        if ( mesh == null )
            return;

        // GetNgonAndFacesEnumerable yields each n-gon once and each face outside any n-gon alone,
        // so a triangulated n-gon is not emitted twice.
        foreach ( var ngon in mesh.GetNgonAndFacesEnumerable() )
        {
            var boundary = ngon.BoundaryVertexIndexList();
            if ( boundary == null || boundary.Length < 3 )
                continue;

            var poly = new Polyline(boundary.Length + 1);
            foreach ( var vi in boundary )
                poly.Add(mesh.Vertices[(int)vi]);
            // The first point is repeated to close the loop; FromPolylines drops it again when it
            // lies within tolerance of the start.
            poly.Add(poly[0]);
            faces.Add(poly);
        }
    }

    /// <summary>
    /// Builds a polygon mesh from polygon faces (closed polylines; the closing
    /// point is ignored). Coincident points within <paramref name="tolerance"/>
    /// are welded into single vertices.
    /// </summary>
    public static ConwayMesh FromPolylines(IEnumerable<Polyline> faces, double tolerance)
    {
        var mesh = new ConwayMesh();
        if ( faces == null )
            return mesh;

        // Points are snapped to a grid of cell size tolerance. The floor of 1e-9 keeps a zero or
        // negative tolerance from dividing by zero. Two points closer than tolerance can still
        // round into neighbouring cells and stay unwelded.
        double grid = 1.0 / Math.Max(tolerance, 1e-9);
        var weld = new Dictionary<(long, long, long), int>();

        foreach ( var polyline in faces )
        {
            if ( polyline == null || polyline.Count < 3 )
                continue;

            int count = polyline.Count;
            // Drops the closing point so it does not become a duplicate last vertex of the ring.
            if ( count > 1 && polyline[0].DistanceTo(polyline[count - 1]) <= tolerance )
                count--;

            var ring = new List<int>(count);
            for ( int i = 0; i < count; i++ )
            {
                int v = WeldPoint(mesh, weld, polyline[i], grid);
                // Consecutive points that weld to the same vertex would make a zero-length edge,
                // so repeats are collapsed.
                if ( ring.Count == 0 || ring[ring.Count - 1] != v )
                    ring.Add(v);
            }
            // The ring can wrap back onto its first vertex after welding, which would leave the
            // same kind of zero-length closing edge.
            while ( ring.Count >= 2 && ring[0] == ring[ring.Count - 1] )
                ring.RemoveAt(ring.Count - 1);

            // Faces that collapse below three distinct vertices are dropped silently.
            if ( ring.Count >= 3 )
            {
                mesh.m_faces.Add(ring.ToArray());
                mesh.m_edge_count = -1;
            }
        }

        // Output consistently oriented (outward), not merely manifold-consistent.
        mesh.OrientConsistent();
        // Orientation runs before scaling. Uniform positive scaling does not change the sign of
        // the volume, so the order does not affect the result.
        mesh.NormalizeToUnitMidradius();
        return mesh;
    }

    private static int WeldPoint(ConwayMesh mesh, Dictionary<(long, long, long), int> weld, Point3d p, double grid)
    {
        // Math.Round uses banker's rounding, so a coordinate exactly halfway between grid cells
        // goes to the even cell.
        var key = ((long)Math.Round(p.X * grid), (long)Math.Round(p.Y * grid), (long)Math.Round(p.Z * grid));
        if ( weld.TryGetValue(key, out int index) )
            return index;

        index = mesh.AddVertex(p);
        weld[key] = index;
        return index;
    }

    public int AddVertex(Point3d point)
    {
        m_vertices.Add(point);
        return m_vertices.Count - 1;
    }

    public void AddFace(params int[] indices)
    {
        if ( indices.Length >= 3 )
        {
            // The array is stored without a copy, unlike the constructor, so later orientation
            // passes reverse the caller's array too.
            m_faces.Add(indices);
            m_edge_count = -1;
        }
    }

    // ------------------------------------------------------------------
    // Adjacency
    // ------------------------------------------------------------------

    private static long DirectedKey(int tail, int head) => ((long)tail << 32) | (uint)head;
    /// <summary>
    /// The smaller index goes into the high half, so (a,b) and (b,a) give the same key. Casting to
    /// uint keeps a negative low index from spreading sign bits into the high half.
    /// </summary>
    private static long UndirectedKey(int a, int b) => ((long)Math.Min(a, b) << 32) | (uint)Math.Max(a, b);

    public bool IsClosedManifold(out string reason)
    {
        if ( m_faces.Count == 0 )
        {
            reason = "it has no faces";
            return false;
        }

        // Every directed edge must occur exactly once; its reverse must also occur once.
        var directed = new HashSet<long>(EdgeKeyComparer.Instance);
        foreach ( var face in m_faces )
        {
            if ( face.Length < 3 )
            {
                reason = "it has a face with fewer than three sides";
                return false;
            }
            for ( int i = 0; i < face.Length; i++ )
            {
                int tail = face[i];
                int head = face[(i + 1) % face.Length];
                if ( tail == head )
                {
                    reason = "it has a face that repeats a vertex";
                    return false;
                }
                // A repeated directed edge means two faces run the same edge the same way. That
                // happens both for more than two faces on one edge and for two inconsistently
                // wound faces. Both cases report the same reason.
                if ( !directed.Add(DirectedKey(tail, head)) )
                {
                    reason = "it is not manifold: an edge is shared by more than two faces";
                    return false;
                }
            }
        }

        foreach ( var key in directed )
        {
            int tail = (int)(key >> 32);
            int head = Head(key);
            // In a closed, consistently wound surface, every directed edge has its reverse in a
            // neighbouring face.
            if ( !directed.Contains(DirectedKey(head, tail)) )
            {
                reason = "it is not closed: it has naked edges";
                return false;
            }
        }

        reason = null;
        return true;
    }

    internal sealed class Topology
    {
        // directed edge -> face index that contains it
        public readonly Dictionary<long, int> EdgeFace = new Dictionary<long, int>(EdgeKeyComparer.Instance);
        // directed edge -> the directed edge that follows it in the same face
        public readonly Dictionary<long, long> Next = new Dictionary<long, long>(EdgeKeyComparer.Instance);
        // a vertex -> one outgoing directed edge (start of some face at that vertex)
        public readonly Dictionary<int, long> AnyOutgoing = new Dictionary<int, long>();
    }

    private Topology BuildTopology()
    {
        var topo = new Topology();
        for ( int f = 0; f < m_faces.Count; f++ )
        {
            var face = m_faces[f];
            int n = face.Length;
            for ( int i = 0; i < n; i++ )
            {
                int tail = face[i];
                int head = face[(i + 1) % n];
                // (i + 2) % n wraps around, so for a triangle, the edge after the last edge is the
                // first edge.
                int afterHead = face[(i + 2) % n];
                long key = DirectedKey(tail, head);
                topo.EdgeFace[key] = f;
                // A second face using the same directed edge overwrites the first here. The walks
                // below assume the checks in IsClosedManifold pass.
                topo.Next[key] = DirectedKey(head, afterHead);
                if ( !topo.AnyOutgoing.ContainsKey(tail) )
                    topo.AnyOutgoing[tail] = key;
            }
        }
        return topo;
    }

    private static int Head(long directed) => (int)(directed & 0xffffffffL);

    /// <summary>
    /// Faces incident to a vertex, ordered around the vertex by edge traversal.
    /// </summary>
    private static List<int> FacesAroundVertex(Topology topo, int vertex)
    {
        var result = new List<int>();
        if ( !topo.AnyOutgoing.TryGetValue(vertex, out long start) )
            return result;

        long current = start;
        do
        {
            result.Add(topo.EdgeFace[current]);
            // Follows the reverse edge into the neighbouring face, then takes its successor. That
            // successor again leaves this vertex, which rotates the walk one face further.
            long opposite = DirectedKey(Head(current), vertex);
            // At a naked edge the reverse edge is missing, so the walk stops early and returns
            // only part of the ring.
            if ( !topo.Next.TryGetValue(opposite, out long next) )
                break;
            current = next;
        } while ( current != start );

        return result;
    }

    /// <summary>
    /// Vertices adjacent to a vertex, ordered around it by edge traversal.
    /// </summary>
    private static List<int> NeighborsAroundVertex(Topology topo, int vertex)
    {
        var result = new List<int>();
        if ( !topo.AnyOutgoing.TryGetValue(vertex, out long start) )
            return result;

        long current = start;
        do
        {
            result.Add(Head(current));
            // Uses the same rotation as FacesAroundVertex, so neighbour k lies between face k-1
            // and face k of that ordering.
            long opposite = DirectedKey(Head(current), vertex);
            if ( !topo.Next.TryGetValue(opposite, out long next) )
                break;
            current = next;
        } while ( current != start );

        return result;
    }

    // ------------------------------------------------------------------
    // Orientation
    // ------------------------------------------------------------------

    /// <summary>
    /// Flood-fills faces so each shared edge is traversed in opposite directions
    /// on its two faces, flipping any face whose winding disagrees with its
    /// already visited neighbour in the same edge-connected component. Each
    /// component may still be inside-out as a whole;
    /// OrientOutward/OrientByVolume resolve that globally.
    /// </summary>
    public void UnifyWinding()
    {
        if ( m_faces.Count == 0 )
            return;

        var faceEdges = new Dictionary<long, List<int>>(EdgeKeyComparer.Instance);
        for ( int f = 0; f < m_faces.Count; f++ )
        {
            var face = m_faces[f];
            for ( int i = 0; i < face.Length; i++ )
            {
                long key = UndirectedKey(face[i], face[(i + 1) % face.Length]);
                if ( !faceEdges.TryGetValue(key, out var list) )
                    faceEdges[key] = list = new List<int>();
                list.Add(f);
            }
        }

        var visited = new bool[m_faces.Count];
        for ( int seed = 0; seed < m_faces.Count; seed++ )
        {
            if ( visited[seed] )
                continue;

            visited[seed] = true;
            var queue = new Queue<int>();
            queue.Enqueue(seed);

            while ( queue.Count > 0 )
            {
                int current = queue.Dequeue();
                var face = m_faces[current];
                int count = face.Length;
                for ( int i = 0; i < count; i++ )
                {
                    int tail = face[i];
                    int head = face[(i + 1) % count];
                    long key = UndirectedKey(tail, head);
                    // With more than two faces on an edge, each unvisited face is aligned against
                    // the current face. The final result then depends on the order in which faces
                    // are visited.
                    foreach ( int other in faceEdges[key] )
                    {
                        if ( other == current || visited[other] )
                            continue;

                        // Consistent orientation uses the shared edge in opposite
                        // directions, i.e. head->tail exists in 'other'.
                        if ( !FaceHasDirectedEdge(m_faces[other], head, tail) )
                            Array.Reverse(m_faces[other]);

                        visited[other] = true;
                        queue.Enqueue(other);
                    }
                }
            }
        }
    }

    private static bool FaceHasDirectedEdge(int[] face, int tail, int head)
    {
        for ( int i = 0; i < face.Length; i++ )
        {
            if ( face[i] == tail && face[(i + 1) % face.Length] == head )
                return true;
        }
        return false;
    }

    public void OrientOutward()
    {
        if ( m_vertices.Count == 0 )
            return;

        Point3d centroid = Point3d.Origin;
        foreach ( var v in m_vertices )
            centroid += v;
        centroid /= m_vertices.Count;

        foreach ( var face in m_faces )
        {
            var normal = FaceNormal(face);
            var faceCenter = FaceCenter(face);
            // This is a centroid test, so it is only reliable for star-shaped solids. Faces of
            // concave shapes can flip wrongly, which is why OrientConsistent uses the signed
            // volume instead.
            if ( Vector3d.Multiply(normal, faceCenter - centroid) < 0 )
                Array.Reverse(face);
        }
    }

    /// <summary>
    /// Normal of a polygon via Newell's method (polygons may be nonplanar).
    /// </summary>
    private Vector3d FaceNormal(int[] face)
    {
        var normal = Vector3d.Zero;
        for ( int i = 0; i < face.Length; i++ )
        {
            var a = m_vertices[face[i]];
            var b = m_vertices[face[(i + 1) % face.Length]];
            normal.X += (a.Y - b.Y) * (a.Z + b.Z);
            normal.Y += (a.Z - b.Z) * (a.X + b.X);
            normal.Z += (a.X - b.X) * (a.Y + b.Y);
        }
        // A degenerate face gives a zero vector. Unitize then fails and leaves it at zero, so the
        // dot product is 0 and that face is not flipped.
        normal.Unitize();
        return normal;
    }

    private Point3d FaceCenter(int[] face)
    {
        var center = Point3d.Origin;
        foreach ( int i in face )
            center += m_vertices[i];
        return center / face.Length;
    }

    /// <summary>
    /// Orient consistently first, then ensure an outward, positive-volume solid.
    /// </summary>
    public void OrientConsistent()
    {
        UnifyWinding();
        // One global flip is enough only if all faces form a single component. Separate components
        // are each wound consistently but share one sign decision.
        if ( SignedVolume() < 0 )
        {
            foreach ( var face in m_faces )
                Array.Reverse(face);
        }
    }

    /// <summary>
    /// Scales the mesh's vertices about its centroid until the average edge
    /// midpoint sits at unit distance. Normalizing is a similarity transform,
    /// so it does not change the shape.
    /// </summary>
    public void NormalizeToUnitMidradius()
    {
        if ( m_vertices.Count == 0 || m_faces.Count == 0 )
            return;

        var centroid = Point3d.Origin;
        foreach ( var v in m_vertices )
            centroid += v;
        centroid /= m_vertices.Count;

        var unique = new HashSet<long>(EdgeKeyComparer.Instance);
        double total = 0;
        int count = 0;
        foreach ( var face in m_faces )
        {
            for ( int i = 0; i < face.Length; i++ )
            {
                int tail = face[i];
                int head = face[(i + 1) % face.Length];
                if ( !unique.Add(UndirectedKey(tail, head)) )
                    continue; // shared edge already counted from its other face
                var midpoint = 0.5 * (m_vertices[tail] + m_vertices[head]);
                total += midpoint.DistanceTo(centroid);
                count++;
            }
        }

        double midradius = count > 0 ? total / count : 0;
        // For a degenerate mesh whose midpoints all lie at the centroid, scale stays 1 to avoid
        // dividing by zero.
        double scale = midradius > 1e-12 ? 1.0 / midradius : 1.0;

        for ( int i = 0; i < m_vertices.Count; i++ )
            m_vertices[i] = centroid + (m_vertices[i] - centroid) * scale;
    }

    /// <summary>
    /// Flips every face so the signed volume is positive (outward normals).
    /// </summary>
    public void OrientByVolume()
    {
        if ( SignedVolume() < 0 )
        {
            foreach ( var face in m_faces )
                Array.Reverse(face);
        }
    }

    private double SignedVolume()
    {
        double volume = 0;
        foreach ( var face in m_faces )
        {
            // fan-triangulate from a corner
            for ( int i = 1; i < face.Length - 1; i++ )
            {
                var a = new Vector3d(m_vertices[face[0]]);
                var b = new Vector3d(m_vertices[face[i]]);
                var c = new Vector3d(m_vertices[face[i + 1]]);
                // a·(b×c) is six times the signed volume of the tetrahedron with the origin.
                // Summed over a closed surface this gives the total volume whatever the origin.
                volume += Vector3d.Multiply(a, Vector3d.CrossProduct(b, c));
            }
        }
        return volume / 6;
    }

    // ------------------------------------------------------------------
    // Conversion back to Rhino
    // ------------------------------------------------------------------

    /// <summary>
    /// Quads and triangles are added as quads/triangles; faces with five or
    /// more sides are triangulated and tagged as n-gons.
    /// </summary>
    public Mesh ToRhinoMesh()
    {
        var mesh = new Mesh();
        foreach ( var v in m_vertices )
            mesh.Vertices.Add(v);

        foreach ( var face in m_faces )
        {
            int n = face.Length;
            if ( n == 3 )
            {
                mesh.Faces.AddFace(face[0], face[1], face[2]);
            }
            else if ( n == 4 )
            {
                mesh.Faces.AddFace(face[0], face[1], face[2], face[3]);
            }
            else if ( n > 4 )
            {
                // The fan from face[0] assumes the face is convex. A non-convex n-gon can produce
                // overlapping triangles.
                var triangles = new List<int>(n - 2);
                for ( int i = 1; i < n - 1; i++ )
                {
                    int index = mesh.Faces.AddFace(face[0], face[i], face[i + 1]);
                    triangles.Add(index);
                }
                var ngon = MeshNgon.Create(face, triangles.ToArray());
                mesh.Ngons.AddNgon(ngon);
            }
        }

        mesh.Normals.ComputeNormals();
        // Drop unreferenced vertices.
        mesh.Compact();
        return mesh;
    }

    /// <summary>
    /// One closed polyline per face, preserving each face's n-gon boundary
    /// (quads, pentagons, hexagons...) in the result rather than a triangulation.
    /// </summary>
    public Polyline[] ToPolylines()
    {
        var result = new Polyline[m_faces.Count];
        for ( int f = 0; f < m_faces.Count; f++ )
        {
            var face = m_faces[f];
            var poly = new Polyline(face.Length + 1);
            foreach ( int i in face )
                poly.Add(m_vertices[i]);
            poly.Add(m_vertices[face[0]]);
            result[f] = poly;
        }
        return result;
    }

    internal Topology GetTopology() => BuildTopology();

    internal static List<int> OrderedFacesAroundVertex(Topology topo, int vertex)
        => FacesAroundVertex(topo, vertex);

    internal static List<int> OrderedNeighbors(Topology topo, int vertex)
        => NeighborsAroundVertex(topo, vertex);

    internal Point3d Centroid(int[] face) => FaceCenter(face);

    internal static long Directed(int tail, int head) => DirectedKey(tail, head);
    internal static long Undirected(int a, int b) => UndirectedKey(a, b);
}

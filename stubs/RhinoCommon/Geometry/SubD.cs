// Stand-in for Rhino.Geometry.SubD of the Rhino SDK (RhinoCommon): only the members this program calls.
namespace Rhino.Geometry;

/// <summary>A Catmull-Clark control net of polygons with shared vertices.</summary>
public class SubD
{
    internal List<Point3d> m_vertices = new List<Point3d>();
    internal List<int[]> m_faces = new List<int[]>();

    /// <summary>
    /// Each n-gon or face not in an n-gon becomes one polygon. Vertices at the same position are
    /// merged, so an unwelded mesh still gives a connected net; unused vertices are dropped.
    /// </summary>
    public static SubD CreateFromMesh(Mesh mesh)
    {
        if (mesh is null || mesh.Faces.Count == 0)
            return null;
        var subd = new SubD();
        var index = new Dictionary<(double, double, double), int>();
        foreach (var ngon in mesh.GetNgonAndFacesEnumerable())
        {
            var face = ngon.m_boundary.Select(v =>
            {
                var p = mesh.Vertices.Point3dAt((int)v);
                if (!index.TryGetValue((p.X, p.Y, p.Z), out int i))
                {
                    index[(p.X, p.Y, p.Z)] = i = subd.m_vertices.Count;
                    subd.m_vertices.Add(p);
                }
                return i;
            }).ToArray();
            subd.m_faces.Add(face);
        }
        return subd;
    }

    /// <summary>Applies count levels of Catmull-Clark refinement to the control net.</summary>
    public bool Subdivide(int count)
    {
        for (int level = 0; level < count; level++)
            SubdivideOnce();
        return count >= 0;
    }

    /// <summary>
    /// New net: updated vertex points, then one point per edge, then one per face; each n-sided
    /// face becomes n quads. Edges with other than two faces, and vertices on them, follow the
    /// boundary rules (edge midpoint; (6P + both boundary neighbours) / 8; other vertices kept).
    /// </summary>
    private void SubdivideOnce()
    {
        int vertexCount = m_vertices.Count;
        var facePoints = m_faces.Select(f => f.Aggregate(Point3d.Origin, (sum, v) => sum + m_vertices[v]) / f.Length).ToList();

        var edgeIndex = new Dictionary<(int, int), int>();
        var edgeEnds = new List<(int A, int B)>();
        var edgeFaceSum = new List<Point3d>();
        var edgeFaceCount = new List<int>();
        var faceSum = new Point3d[vertexCount];
        var faceCount = new int[vertexCount];
        var faceEdges = new List<int[]>();
        for (int f = 0; f < m_faces.Count; f++)
        {
            var face = m_faces[f];
            var edges = new int[face.Length];
            for (int k = 0; k < face.Length; k++)
            {
                int a = face[k], b = face[(k + 1) % face.Length];
                var key = a < b ? (a, b) : (b, a);
                if (!edgeIndex.TryGetValue(key, out int e))
                {
                    edgeIndex[key] = e = edgeEnds.Count;
                    edgeEnds.Add(key);
                    edgeFaceSum.Add(Point3d.Origin);
                    edgeFaceCount.Add(0);
                }
                edgeFaceSum[e] += facePoints[f];
                edgeFaceCount[e]++;
                edges[k] = e;
                faceSum[a] += facePoints[f];
                faceCount[a]++;
            }
            faceEdges.Add(edges);
        }

        var edgePoints = new Point3d[edgeEnds.Count];
        var midSum = new Point3d[vertexCount];
        var edgeCount = new int[vertexCount];
        var boundarySum = new Point3d[vertexCount];
        var boundaryCount = new int[vertexCount];
        for (int e = 0; e < edgeEnds.Count; e++)
        {
            var (a, b) = edgeEnds[e];
            var mid = 0.5 * (m_vertices[a] + m_vertices[b]);
            bool interior = edgeFaceCount[e] == 2;
            edgePoints[e] = interior ? 0.5 * mid + 0.25 * edgeFaceSum[e] : mid;
            midSum[a] += mid;
            midSum[b] += mid;
            edgeCount[a]++;
            edgeCount[b]++;
            if (!interior)
            {
                boundarySum[a] += m_vertices[b];
                boundarySum[b] += m_vertices[a];
                boundaryCount[a]++;
                boundaryCount[b]++;
            }
        }

        var vertices = new List<Point3d>(vertexCount + edgeEnds.Count + m_faces.Count);
        for (int v = 0; v < vertexCount; v++)
        {
            var p = m_vertices[v];
            int n = edgeCount[v];
            if (boundaryCount[v] == 2)
                p = (6.0 * p + boundarySum[v]) / 8.0;
            else if (boundaryCount[v] == 0 && faceCount[v] > 0)
                p = (faceSum[v] / faceCount[v] + 2.0 * midSum[v] / n + (n - 3) * p) / n;
            vertices.Add(p);
        }
        vertices.AddRange(edgePoints);
        vertices.AddRange(facePoints);

        var faces = new List<int[]>();
        for (int f = 0; f < m_faces.Count; f++)
        {
            var face = m_faces[f];
            var edges = faceEdges[f];
            int center = vertexCount + edgeEnds.Count + f;
            for (int k = 0; k < face.Length; k++)
            {
                int previous = edges[(k + face.Length - 1) % face.Length];
                faces.Add(new[] { face[k], vertexCount + edges[k], center, vertexCount + previous });
            }
        }

        m_vertices = vertices;
        m_faces = faces;
    }
}

// Stand-in for the mesh lists of Rhino.Geometry.Collections in the Rhino SDK (RhinoCommon): only the members this program calls.
using System.Collections;
using System.Drawing;

namespace Rhino.Geometry.Collections;

public class MeshVertexList
{
    private readonly Mesh m_mesh;
    /// <summary>
    /// Vertices are kept in double precision here, so Point3dAt gives back exactly the point that
    /// was added. RhinoCommon meshes store single-precision vertices unless double-precision
    /// vertices are turned on, so there a coordinate read back can differ from the one added in its
    /// last digits.
    /// </summary>
    internal readonly List<Point3d> m_items = new List<Point3d>();

    internal MeshVertexList(Mesh mesh) => m_mesh = mesh;

    public int Count => m_items.Count;

    /// <summary>The vertex in single precision; Point3dAt gives it in full.</summary>
    public Point3f this[int index] => new Point3f((float)m_items[index].X, (float)m_items[index].Y, (float)m_items[index].Z);

    public int Add(Point3d vertex)
    {
        m_items.Add(vertex);
        return m_items.Count - 1;
    }

    public int Add(double x, double y, double z) => Add(new Point3d(x, y, z));

    public Point3d Point3dAt(int index) => m_items[index];

    public bool SetVertex(int index, Point3d vertex)
    {
        if (index < 0 || index >= m_items.Count)
            return false;
        m_items[index] = vertex;
        return true;
    }

    public Point3d[] ToPoint3dArray() => m_items.ToArray();

    /// <summary>Removes vertices no face uses, renumbering faces, n-gons, normals and colours. Returns how many went.</summary>
    public int CullUnused()
    {
        var used = new bool[m_items.Count];
        foreach (var f in m_mesh.Faces.m_items)
        {
            foreach (var i in f.Corners)
            {
                if (i >= 0 && i < used.Length)
                    used[i] = true;
            }
        }
        var map = new int[used.Length];
        int next = 0;
        for (int i = 0; i < used.Length; i++)
            map[i] = used[i] ? next++ : -1;
        if (next == used.Length)
            return 0;

        Keep(m_items, used);
        if (m_mesh.Normals.Count == used.Length)
            Keep(m_mesh.Normals.m_items, used);
        if (m_mesh.VertexColors.Count == used.Length)
            Keep(m_mesh.VertexColors.m_items, used);
        var faces = m_mesh.Faces.m_items;
        for (int i = 0; i < faces.Count; i++)
            faces[i] = new MeshFace(map[faces[i].A], map[faces[i].B], map[faces[i].C], map[faces[i].D]);
        foreach (var ngon in m_mesh.Ngons.m_items)
            ngon.m_boundary = ngon.m_boundary.Select(v => (uint)map[v]).ToArray();
        return used.Length - next;
    }

    private static void Keep<T>(List<T> items, bool[] keep)
    {
        var kept = items.Where((item, i) => keep[i]).ToList();
        items.Clear();
        items.AddRange(kept);
    }
}

public class MeshFaceList
{
    private readonly Mesh m_mesh;
    internal readonly List<MeshFace> m_items = new List<MeshFace>();

    internal MeshFaceList(Mesh mesh) => m_mesh = mesh;

    public int Count => m_items.Count;

    public MeshFace this[int index] => m_items[index];

    /// <summary>Returns the new face's index, or -1 when an index is negative (such as an unset index).</summary>
    public int AddFace(MeshFace face)
    {
        if (face.A < 0 || face.B < 0 || face.C < 0 || face.D < 0)
            return -1;
        m_items.Add(face);
        return m_items.Count - 1;
    }

    public int AddFace(int vertex1, int vertex2, int vertex3) => AddFace(new MeshFace(vertex1, vertex2, vertex3));

    public int AddFace(int vertex1, int vertex2, int vertex3, int vertex4) => AddFace(new MeshFace(vertex1, vertex2, vertex3, vertex4));

    public bool SetFace(int index, int vertex1, int vertex2, int vertex3)
    {
        if (index < 0 || index >= m_items.Count)
            return false;
        m_items[index] = new MeshFace(vertex1, vertex2, vertex3);
        return true;
    }

    /// <summary>Unnormalised normal by the right-hand rule: a triangle's edge cross product, a quad's diagonal cross product.</summary>
    internal Vector3d AreaNormal(MeshFace f)
    {
        var v = m_mesh.Vertices.m_items;
        return f.IsQuad
            ? Vector3d.CrossProduct(v[f.C] - v[f.A], v[f.D] - v[f.B])
            : Vector3d.CrossProduct(v[f.B] - v[f.A], v[f.C] - v[f.A]);
    }
}

public class MeshFaceNormalList
{
    private readonly Mesh m_mesh;
    internal readonly List<Vector3d> m_items = new List<Vector3d>();

    internal MeshFaceNormalList(Mesh mesh) => m_mesh = mesh;

    public int Count => m_items.Count;

    public Vector3d this[int index] => m_items[index];

    /// <summary>One unit normal per face, zero for a degenerate face.</summary>
    public bool ComputeFaceNormals()
    {
        m_items.Clear();
        foreach (var f in m_mesh.Faces.m_items)
        {
            var n = m_mesh.Faces.AreaNormal(f);
            if (!n.Unitize())
                n = Vector3d.Zero;
            m_items.Add(n);
        }
        return true;
    }
}

public class MeshVertexNormalList
{
    private readonly Mesh m_mesh;
    internal readonly List<Vector3d> m_items = new List<Vector3d>();

    internal MeshVertexNormalList(Mesh mesh) => m_mesh = mesh;

    public int Count => m_items.Count;

    public Vector3d this[int index] => m_items[index];

    /// <summary>Each vertex normal is the unitised, area-weighted sum of the normals of the faces using it.</summary>
    public bool ComputeNormals()
    {
        var sums = new Vector3d[m_mesh.Vertices.Count];
        foreach (var f in m_mesh.Faces.m_items)
        {
            var n = m_mesh.Faces.AreaNormal(f);
            foreach (var i in f.Corners)
                sums[i] += n;
        }
        m_items.Clear();
        foreach (var sum in sums)
        {
            var n = sum;
            if (!n.Unitize())
                n = Vector3d.Zero;
            m_items.Add(n);
        }
        return true;
    }
}

public class MeshVertexColorList : IEnumerable<Color>
{
    private readonly Mesh m_mesh;
    internal readonly List<Color> m_items = new List<Color>();

    internal MeshVertexColorList(Mesh mesh) => m_mesh = mesh;

    public int Count => m_items.Count;

    public Color this[int index] => m_items[index];

    /// <summary>Sets one colour per vertex; fails unless there are exactly as many colours as vertices.</summary>
    public bool SetColors(Color[] colors)
    {
        if (colors is null || colors.Length != m_mesh.Vertices.Count)
            return false;
        m_items.Clear();
        m_items.AddRange(colors);
        return true;
    }

    public IEnumerator<Color> GetEnumerator() => m_items.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

public class MeshNgonList
{
    internal readonly List<MeshNgon> m_items = new List<MeshNgon>();

    internal MeshNgonList() { }

    public int Count => m_items.Count;

    public MeshNgon this[int index] => m_items[index];

    public int AddNgon(MeshNgon ngon)
    {
        m_items.Add(ngon);
        return m_items.Count - 1;
    }
}

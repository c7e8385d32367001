// Stand-in for Rhino.Geometry.MeshFace and MeshNgon of the Rhino SDK (RhinoCommon): only the members this program calls.
namespace Rhino.Geometry;

/// <summary>Vertex indices of a triangle (C == D) or quad.</summary>
public struct MeshFace
{
    public int A { get; set; }
    public int B { get; set; }
    public int C { get; set; }
    public int D { get; set; }

    public MeshFace(int a, int b, int c) : this(a, b, c, c) { }

    public MeshFace(int a, int b, int c, int d)
    {
        A = a;
        B = b;
        C = c;
        D = d;
    }

    public bool IsTriangle => C == D;
    public bool IsQuad => C != D;

    internal int[] Corners => IsQuad ? new[] { A, B, C, D } : new[] { A, B, C };
}

/// <summary>A polygon of the mesh: its outer boundary and the faces that fill it.</summary>
public class MeshNgon
{
    internal uint[] m_boundary;
    internal uint[] m_faces;

    private MeshNgon(uint[] boundary, uint[] faces)
    {
        m_boundary = boundary;
        m_faces = faces;
    }

    public static MeshNgon Create(IList<int> meshVertexIndexList, IList<int> meshFaceIndexList) =>
        new MeshNgon(meshVertexIndexList.Select(i => (uint)i).ToArray(), meshFaceIndexList.Select(i => (uint)i).ToArray());

    public uint[] BoundaryVertexIndexList() => (uint[])m_boundary.Clone();
}

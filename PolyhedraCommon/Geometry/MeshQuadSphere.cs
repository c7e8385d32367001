/*
 * Builds a quad-faced unit sphere. A cube with its corners at distance 1 is turned into a SubD and
 * subdivided the requested number of times. Its control-net mesh is then read back, and every
 * vertex is pushed out to unit length. The constructor builds the mesh once, and ToMesh returns
 * that same instance.
 */
using Rhino.Geometry;
using System;

namespace PolyhedraCommon.Geometry
{
  public class MeshQuadSphere
  {
    /// <summary>Maximum recommended subdivisions.</summary>
    public static readonly int MaximumSubdivisions = 8;

    private Mesh m_mesh;

    public MeshQuadSphere(int subdivisions)
    {
      Create(subdivisions);
    }

    public Mesh ToMesh()
    {
      return m_mesh;
    }

    private void Create(int subdivisions)
    {
      // Out-of-range counts leave m_mesh null, so ToMesh then returns null.
      if (subdivisions < 0 || subdivisions > MaximumSubdivisions)
        return;

      // d = 1/√3 puts each corner at length √(3·d²) = 1.
      double d = 1.0 / Math.Sqrt(3.0);

      var m = new Mesh();
      m.Vertices.Add(new Point3d(-d, -d, -d));
      m.Vertices.Add(new Point3d(d, -d, -d));
      m.Vertices.Add(new Point3d(d, d, -d));
      m.Vertices.Add(new Point3d(-d, d, -d));
      m.Vertices.Add(new Point3d(-d, -d, d));
      m.Vertices.Add(new Point3d(d, -d, d));
      m.Vertices.Add(new Point3d(d, d, d));
      m.Vertices.Add(new Point3d(-d, d, d));
      // Each face is wound so that its normal points outward; for example, 3,2,1,0 gives −Z and
      // 2,6,5,1 gives +X.
      m.Faces.AddFace(new MeshFace(3, 2, 1, 0));//bottom
      m.Faces.AddFace(new MeshFace(2, 6, 5, 1));//right
      m.Faces.AddFace(new MeshFace(5, 6, 7, 4));//top
      m.Faces.AddFace(new MeshFace(0, 4, 7, 3));//left
      m.Faces.AddFace(new MeshFace(3, 7, 6, 2));//back
      m.Faces.AddFace(new MeshFace(1, 5, 4, 0));//front
      m.FaceNormals.ComputeFaceNormals();
      m.Normals.ComputeNormals();
      m.Compact();

      var subd = SubD.CreateFromMesh(m);
      subd.Subdivide(subdivisions);
      m_mesh = Mesh.CreateFromSubDControlNet(subd);

      // The control points do not lie on a sphere, so each vertex is divided by its own length.
      for (int i = 0; i < m_mesh.Vertices.Count; i++)
      {
        var vertex = m_mesh.Vertices.Point3dAt(i);
        var length = Math.Sqrt(vertex.X * vertex.X + vertex.Y * vertex.Y + vertex.Z * vertex.Z);
        var new_vertex = (1.0 / length) * vertex;

        m_mesh.Vertices.SetVertex(i, new_vertex);
      }

      // The normals are recomputed because every vertex position has just changed.
      m_mesh.FaceNormals.ComputeFaceNormals();
      m_mesh.Normals.ComputeNormals();
      m_mesh.Compact();
    }
  }
}

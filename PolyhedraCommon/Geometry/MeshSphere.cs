/*
 * Static shortcuts that build one of the sphere generators and return its mesh. The quad and
 * triangle versions return null when their builder rejects the input.
 */
using Rhino.Geometry;
using Rhino.Geometry.Collections;

namespace PolyhedraCommon.Geometry
{
  public static class MeshSphere
  {
    public static Mesh CreateIcoSphere(int subdivisions)
    {
      return new MeshIcoSphere(subdivisions).ToMesh();
    }

    public static Mesh CreateQuadSphere(int subdivisions)
    {
      return new MeshQuadSphere(subdivisions).ToMesh();
    }

    public static Mesh CreateTriangleSphere(Point3d center, double radius, double maxEdgeLength)
    {
      return new MeshTriangleSphere(center, radius, maxEdgeLength).ToMesh();
    }
  }
}

/*
 * Builds a triangulated sphere with a given center and radius. It lays out an icosahedron whose
 * twelve vertices lie on the sphere, then splits each of the twenty faces into four, recursively,
 * until every edge is shorter than the maximum. New midpoints are projected back onto the sphere.
 * Triangles do not share vertices.
 */
using Rhino;
using Rhino.Geometry;
using Rhino.Geometry.Collections;
using System;

namespace PolyhedraCommon.Geometry
{
  public class MeshTriangleSphere
  {
    /// <summary>
    /// Stays null when the radius or the maximum edge length is below RhinoMath.ZeroTolerance,
    /// because Create returns early; ToMesh then returns null.
    /// </summary>
    private Mesh m_mesh;
    private readonly Point3d m_center = Point3d.Origin;
    private readonly double m_radius = 1.0;
    private readonly double m_max_edge_length = 1.0;

    public MeshTriangleSphere(Point3d center, double radius, double maxEdgeLength)
    {
      m_center = center;
      m_radius = radius;
      m_max_edge_length = maxEdgeLength;
      Create();
    }

    public Mesh ToMesh()
    {
      return m_mesh;
    }

    private void Create()
    {
      if (m_radius < RhinoMath.ZeroTolerance || m_max_edge_length < RhinoMath.ZeroTolerance)
        return;

      m_mesh = new Mesh();

      // b is the golden ratio φ. With s = R/(2c) and r = s/φ, each vertex is a permutation of (0,
      // ±r, ±s) of length r·√(1+φ²) = 2cs = R. For R = 1: c ≈ 0.588, s ≈ 0.851, r ≈ 0.526, and the
      // edge 2r ≈ 1.05.
      var a = Math.Sqrt(5);
      var b = (1 + a) * 0.5;
      var c = Math.Sqrt(10 + 2 * a) / (4 * b);
      var t = m_radius / c;
      var s = 0.5 * t;
      var r = m_radius / (2 * c * b);

      var ptA = m_center + new Point3d(0, r, -s);
      var ptB = m_center + new Point3d(r, s, 0);
      var ptC = m_center + new Point3d(-r, s, 0);
      var ptD = m_center + new Point3d(0, r, s);
      var ptE = m_center + new Point3d(0, -r, s);
      var ptF = m_center + new Point3d(-s, 0, r);
      var ptG = m_center + new Point3d(0, -r, -s);
      var ptH = m_center + new Point3d(s, 0, -r);
      var ptI = m_center + new Point3d(s, 0, r);
      var ptJ = m_center + new Point3d(-s, 0, -r);
      var ptK = m_center + new Point3d(r, -s, 0);
      var ptL = m_center + new Point3d(-r, -s, 0);

      // With R = 1 and a maximum edge of 1.0, each face (edges about 1.05) splits once. Its
      // children, with edges of about 0.55 to 0.62, are kept, giving 80 triangles.
      AddTriangle(ptA, ptB, ptC);
      AddTriangle(ptD, ptC, ptB);
      AddTriangle(ptD, ptE, ptF);
      AddTriangle(ptD, ptI, ptE);
      AddTriangle(ptA, ptG, ptH);
      AddTriangle(ptA, ptJ, ptG);
      AddTriangle(ptE, ptK, ptL);
      AddTriangle(ptG, ptL, ptK);
      AddTriangle(ptC, ptF, ptJ);
      AddTriangle(ptL, ptJ, ptF);
      AddTriangle(ptB, ptH, ptI);
      AddTriangle(ptK, ptI, ptH);
      AddTriangle(ptD, ptF, ptC);
      AddTriangle(ptD, ptB, ptI);
      AddTriangle(ptA, ptC, ptJ);
      AddTriangle(ptA, ptH, ptB);
      AddTriangle(ptG, ptJ, ptL);
      AddTriangle(ptG, ptK, ptH);
      AddTriangle(ptE, ptL, ptF);
      AddTriangle(ptE, ptI, ptK);

      m_mesh.FaceNormals.ComputeFaceNormals();
      m_mesh.Normals.ComputeNormals();
      m_mesh.Compact();
    }

    private void AddTriangle(Point3d a, Point3d b, Point3d c)
    {
      if (m_mesh != null)
      {
        // add the triangle only when all edges are shorter than m_max_edge_length, otherwise subdivide
        var v = a - b;
        // The tests are strict, so an edge exactly equal to the maximum is still split.
        if (v.Length < m_max_edge_length)
        {
          v = b - c;
          if (v.Length < m_max_edge_length)
          {
            v = c - a;
            if (v.Length < m_max_edge_length)
            {
              // Each accepted triangle adds three new vertices, even where a neighbour already
              // holds the same point.
              int i = m_mesh.Vertices.Add(a);
              int j = m_mesh.Vertices.Add(b);
              int k = m_mesh.Vertices.Add(c);
              // The indices are passed as k, j, i, reversing the argument order; for the first
              // face this gives an outward normal.
              m_mesh.Faces.AddFace(new MeshFace(k, j, i));
              return;
            }
          }
        }

        // The midpoints are projected onto the sphere, so the children stay on it and their edges
        // roughly halve at each level.
        Point3d abMid = MidPoint(a, b);
        Point3d bcMid = MidPoint(b, c);
        Point3d caMid = MidPoint(c, a);

        AddTriangle(a, abMid, caMid);
        AddTriangle(abMid, b, bcMid);
        AddTriangle(caMid, bcMid, c);
        AddTriangle(abMid, bcMid, caMid);
      }
    }

    private Point3d MidPoint(Point3d a, Point3d b)
    {
      Vector3d v = ((a + b) * 0.5) - m_center;
      v.Unitize();
      return m_center + (v * m_radius);
    }
  }
}

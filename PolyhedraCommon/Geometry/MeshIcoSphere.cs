namespace PolyhedraCommon.Geometry;

using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Geometry;

/// <summary>
/// Create an icosphere by geodesic subdivision
/// of an icosahedron. The original faces are
/// subdivided into four new faces, each original edge
/// is split, each original vertex is preserved, and
/// three new vertices are inserted at the three
/// edge midpoints.
/// </summary>
public class MeshIcoSphere
{
    private Mesh m_mesh;

    private Dictionary<long, int> m_midpoints;

    public static readonly int MaximumSubdivisions = 7;

    public MeshIcoSphere(int subdivisions)
    {
        Create(subdivisions);
    }

    public Mesh ToMesh()
    {
        return m_mesh;
    }

    private void Create(int subdivisions)
    {
        if (subdivisions < 0 || subdivisions > MaximumSubdivisions)
        {
            // When the input is out of range, m_mesh stays null and ToMesh returns null.
            return;
        }

        m_mesh = new Mesh();
        m_midpoints = new Dictionary<long, int>();
        var t = (1 + Math.Sqrt(5)) / 2;

        // Create the 12 vertices of the icosahedron.
        AddVertex(new Point3d(-1, t, 0)); // 0
        AddVertex(new Point3d(1, t, 0)); // 1
        AddVertex(new Point3d(-1, -t, 0)); // 2
        AddVertex(new Point3d(1, -t, 0)); // 3
        AddVertex(new Point3d(0, -1, t)); // 4
        AddVertex(new Point3d(0, 1, t)); // 5
        AddVertex(new Point3d(0, -1, -t)); // 6
        AddVertex(new Point3d(0, 1, -t)); // 7
        AddVertex(new Point3d(t, 0, -1)); // 8
        AddVertex(new Point3d(t, 0, 1)); // 9
        AddVertex(new Point3d(-t, 0, -1)); // 10
        AddVertex(new Point3d(-t, 0, 1)); // 11

        // Create the 20 faces joining the 12 vertices
        //  5 faces around point 0
        //  5 adjacent faces
        //  5 faces around point 3
        //  5 adjacent faces
        var faces = new List<MeshFace>(20)
        {
            new MeshFace(0, 11, 5),
            new MeshFace(0, 5, 1),
            new MeshFace(0, 1, 7),
            new MeshFace(0, 7, 10),
            new MeshFace(0, 10, 11),
            new MeshFace(1, 5, 9),
            new MeshFace(5, 11, 4),
            new MeshFace(11, 10, 2),
            new MeshFace(10, 7, 6),
            new MeshFace(7, 1, 8),
            new MeshFace(3, 9, 4),
            new MeshFace(3, 4, 2),
            new MeshFace(3, 2, 6),
            new MeshFace(3, 6, 8),
            new MeshFace(3, 8, 9),
            new MeshFace(4, 9, 5),
            new MeshFace(2, 4, 11),
            new MeshFace(6, 2, 10),
            new MeshFace(8, 6, 7),
            new MeshFace(9, 8, 1)
        };

        // Each level multiplies the face count by four, giving 20·4^n faces and 10·4^n+2 vertices.
        // At 7 that is 327,680 faces and 163,842 vertices.
        for (var j = 0; j < subdivisions; ++j)
        {
            var subdivided = new List<MeshFace>();
            foreach (var tri in faces)
            {
                // Replace triangle by 4 triangles.
                var ab = MidPoint(tri.A, tri.B);
                var bc = MidPoint(tri.B, tri.C);
                var ca = MidPoint(tri.C, tri.A);
                // Each child keeps its parent's winding order, so all normals stay pointing
                // outward.
                subdivided.Add(new MeshFace(tri.A, ab, ca));
                subdivided.Add(new MeshFace(tri.B, bc, ab));
                subdivided.Add(new MeshFace(tri.C, ca, bc));
                subdivided.Add(new MeshFace(ab, bc, ca));
            }

            faces = subdivided;
            // The stored keys are edges of the level just split, and none of them is an edge of
            // the new faces, so they can be dropped.
            m_midpoints.Clear();
        }

        foreach (var face in faces)
        {
            m_mesh.Faces.AddFace(face);
        }

        m_mesh.FaceNormals.ComputeFaceNormals();
        m_mesh.Normals.ComputeNormals();
        m_mesh.Compact();
    }

    /// <summary>
    /// Add a vertex to the mesh and return the index.
    /// </summary>
    private int AddVertex(Point3d p)
    {
        if (m_mesh is null)
        {
            return RhinoMath.UnsetIntIndex;
        }

        var length = Math.Sqrt(p.X * p.X + p.Y * p.Y + p.Z * p.Z);
        // Every point is scaled to unit length. The midpoint of two unit points lies inside the
        // sphere, and this pushes it back onto the surface.
        return m_mesh.Vertices.Add(new Point3d(p.X / length, p.Y / length, p.Z / length));
    }

    /// <summary>
    /// Return the index of the point in the middle of a and b.
    /// </summary>
    private int MidPoint(int a, int b)
    {
        long first = Math.Min(a, b);
        long second = Math.Max(a, b);
        // The smaller index goes in the high 32 bits, so (a, b) and (b, a) give the same key. The
        // two triangles that share an edge then reuse one midpoint vertex. For example, 3 and 9
        // give (3 << 32) + 9.
        var key = (first << 32) + second;
        if (m_midpoints.TryGetValue(key, out var r))
        {
            return r;
        }

        var point1 = m_mesh.Vertices[a];
        var point2 = m_mesh.Vertices[b];
        var middle = new Point3d(
            (point1.X + point2.X) / 2.0,
            (point1.Y + point2.Y) / 2.0,
            (point1.Z + point2.Z) / 2.0);
        var i = AddVertex(middle);
        m_midpoints.Add(key, i);
        return i;
    }
}

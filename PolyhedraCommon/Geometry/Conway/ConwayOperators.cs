/*
 * Implements Conway polyhedron operators and vertex filters for ConwayMesh. The topology operators
 * build a new mesh in two passes. First they add vertices: often copies of the originals at the
 * same indices, then derived points whose result indices are stored in dictionaries keyed by
 * undirected edge, directed edge, or a face paired with a corner. Then they emit faces by looking
 * those indices up, and reorient the result by volume before returning. Composite operators chain
 * these passes. The geometry filters copy the vertex positions, move them, and pair them with the
 * original face list without reorienting.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PolyhedraCommon.Geometry.Conway;

public static class ConwayOperators
{
    /// <summary>
    /// Builds the dual. Face centroids are added in face order to an empty mesh, so new vertex i is
    /// the centroid of face i. That lets the face indices from OrderedFacesAroundVertex serve
    /// directly as vertex indices. Cube example: 6 centroid vertices and 8 triangles, one per
    /// original vertex.
    /// </summary>
    public static ConwayMesh Dual(ConwayMesh mesh)
    {
        var topology = mesh.GetTopology();
        var result = new ConwayMesh();
        for (var faceIndex = 0; faceIndex < mesh.FaceCount; faceIndex++) result.AddVertex(mesh.Centroid(mesh.Faces[faceIndex]));
        for (var vertex = 0; vertex < mesh.VertexCount; vertex++)
        {
            var faces = ConwayMesh.OrderedFacesAroundVertex(topology, vertex);
            // Fewer than three surrounding faces cannot form a polygon, so such a vertex
            // contributes no face.
            if (faces.Count >= 3) result.AddFace([.. faces]);
        }
        return Finalize(result);
    }

    /// <summary>
    /// Rectifies the mesh. Each undirected edge gets one midpoint vertex. Each original face
    /// becomes the polygon of its edge midpoints, and each vertex of degree three or more becomes a
    /// face ringed by the midpoints of its edges. Cube example: 12 midpoints, 6 squares and 8
    /// triangles.
    /// </summary>
    public static ConwayMesh Ambo(ConwayMesh mesh)
    {
        var topology = mesh.GetTopology();
        var result = new ConwayMesh();
        // Undirected keys make both faces sharing an edge find the same midpoint, so neighbouring
        // new faces share vertices rather than duplicating them.
        var edgeMidpoint = new Dictionary<long, int>(EdgeKeyComparer.Instance);
        var originalFaces = mesh.Faces;
        for (var faceIndex = 0; faceIndex < originalFaces.Count; faceIndex++)
        {
            var face = originalFaces[faceIndex];
            for (var i = 0; i < face.Length; i++)
            {
                var a = face[i];
                var b = face[(i + 1) % face.Length];
                var key = ConwayMesh.Undirected(a, b);
                // Only the first face that visits an edge adds its midpoint; the later visit
                // reuses that index.
                if (!edgeMidpoint.ContainsKey(key)) edgeMidpoint[key] = result.AddVertex(0.5 * (mesh.Vertices[a] + mesh.Vertices[b]));
            }
        }

        for (var faceIndex = 0; faceIndex < originalFaces.Count; faceIndex++)
        {
            var face = originalFaces[faceIndex];
            var newFace = new int[face.Length];
            // Entry i is the midpoint of the edge from corner i to corner i+1, so an n-gon stays
            // an n-gon, shrunk onto its edge midpoints.
            for (var i = 0; i < face.Length; i++) newFace[i] = edgeMidpoint[ConwayMesh.Undirected(face[i], face[(i + 1) % face.Length])];
            result.AddFace(newFace);
        }

        for (var vertex = 0; vertex < mesh.VertexCount; vertex++)
        {
            var neighbors = ConwayMesh.OrderedNeighbors(topology, vertex);
            var degree = neighbors.Count;
            if (degree < 3) continue;
            var boundary = new int[degree];
            // Neighbors are taken in the reverse of the order OrderedNeighbors returns. Each
            // neighbor must share an edge with this vertex inside some face, because the
            // dictionary was filled only from face edges and its indexer throws
            // KeyNotFoundException on a missing key.
            for (var k = 0; k < degree; k++) boundary[k] = edgeMidpoint[ConwayMesh.Undirected(vertex, neighbors[degree - 1 - k])];
            result.AddFace(boundary);
        }

        return Finalize(result);
    }

    /// <summary>
    /// Raises a pyramid on faces. All original vertices are copied to the same indices. Then each
    /// selected face gets an apex at its centroid, pushed along the unit face normal when offset is
    /// nonzero, and the face is replaced by one triangle per edge. A sides value of zero or less
    /// selects every face; otherwise only faces with exactly that many corners are split. Cube
    /// example: 14 vertices, 24 triangles.
    /// </summary>
    public static ConwayMesh Kis(ConwayMesh mesh, int sides = 0, double offset = 0)
    {
        var result = new ConwayMesh();
        for (var i = 0; i < mesh.VertexCount; i++) result.AddVertex(mesh.Vertices[i]);
        var originalFaces = mesh.Faces;
        for (var faceIndex = 0; faceIndex < originalFaces.Count; faceIndex++)
        {
            var face = originalFaces[faceIndex];
            if (sides > 0 && face.Length != sides)
            {
                // Unselected faces are copied as-is; the clone gives the result its own index
                // array.
                result.AddFace((int[])face.Clone());
                continue;
            }
            var apex = mesh.Centroid(face);
            if (offset != 0) apex += offset * FaceNormal(mesh.Vertices, face);
            var apexIndex = result.AddVertex(apex);
            // Each triangle keeps the face's own edge direction from face[i] to face[i+1] and
            // closes at the apex, so its winding follows the original face.
            for (var i = 0; i < face.Length; i++) result.AddFace([face[i], face[(i + 1) % face.Length], apexIndex]);
        }
        return Finalize(result);
    }

    /// <summary>
    /// Cuts off each vertex. Every directed edge a→b gets a point at fraction cut from a toward b,
    /// giving two points per edge. Each n-gon becomes a 2n-gon, and each vertex of degree three or
    /// more becomes a face of the points nearest it. Example: on an edge from (0,0,0) to (3,0,0)
    /// with cut 1/3, the a→b key gives (1,0,0) and the b→a key gives (2,0,0). Cube: 24 vertices, 6
    /// octagons, 8 triangles.
    /// </summary>
    public static ConwayMesh Truncate(ConwayMesh mesh, double amount = 1.0 / 3.0)
    {
        // Values outside the open range (0, 0.5) fall back to 1/3; at 0.5 the two points on an
        // edge would coincide.
        var cut = amount <= 0 || amount >= 0.5 ? 1.0 / 3.0 : amount;
        var topology = mesh.GetTopology();
        var result = new ConwayMesh();
        var point = new Dictionary<long, int>(EdgeKeyComparer.Instance);
        var originalFaces = mesh.Faces;
        for (var faceIndex = 0; faceIndex < originalFaces.Count; faceIndex++)
        {
            var face = originalFaces[faceIndex];
            for (var i = 0; i < face.Length; i++)
            {
                var a = face[i];
                var b = face[(i + 1) % face.Length];
                // Directed keys keep the point near a separate from the point near b. A direction
                // is registered only when some face walks it.
                var key = ConwayMesh.Directed(a, b);
                if (!point.ContainsKey(key)) point[key] = result.AddVertex(mesh.Vertices[a] + cut * (mesh.Vertices[b] - mesh.Vertices[a]));
            }
        }

        for (var faceIndex = 0; faceIndex < originalFaces.Count; faceIndex++)
        {
            var face = originalFaces[faceIndex];
            var newFace = new List<int>(face.Length * 2);
            for (var i = 0; i < face.Length; i++)
            {
                var a = face[i];
                var b = face[(i + 1) % face.Length];
                newFace.Add(point[ConwayMesh.Directed(a, b)]);
                // Requires the neighbouring face to have walked the edge from b to a; otherwise
                // this dictionary lookup throws KeyNotFoundException.
                newFace.Add(point[ConwayMesh.Directed(b, a)]);
            }
            result.AddFace([.. newFace]);
        }

        for (var vertex = 0; vertex < mesh.VertexCount; vertex++)
        {
            var neighbors = ConwayMesh.OrderedNeighbors(topology, vertex);
            var degree = neighbors.Count;
            if (degree < 3) continue;
            var boundary = new int[degree];
            // The key from vertex to neighbor names the point on that edge nearest the vertex, so
            // this ring is the small face that replaces the cut corner.
            for (var k = 0; k < degree; k++) boundary[k] = point[ConwayMesh.Directed(vertex, neighbors[degree - 1 - k])];
            result.AddFace(boundary);
        }
        return Finalize(result);
    }

    /// <summary>
    /// Builds the gyro. The result holds the original vertices projected to the unit sphere at the
    /// same indices, then one projected centroid per face, then a point one third along each
    /// directed edge. The edge points are computed from the unprojected original positions. Each
    /// corner of each face yields one pentagon. Cube example: 8 + 6 + 24 = 38 vertices and 24
    /// pentagons.
    /// </summary>
    public static ConwayMesh Gyro(ConwayMesh mesh)
    {
        var result = new ConwayMesh();
        var originalFaces = mesh.Faces;
        for (var i = 0; i < mesh.VertexCount; i++) result.AddVertex(Unitize(mesh.Vertices[i]));
        var faceVertex = new int[originalFaces.Count];
        // faceVertex maps a face index to the result index of its centre vertex, which is
        // VertexCount plus the face index.
        for (var faceIndex = 0; faceIndex < originalFaces.Count; faceIndex++) faceVertex[faceIndex] = result.AddVertex(Unitize(mesh.Centroid(originalFaces[faceIndex])));
        const double third = 1.0 / 3.0;
        var point = new Dictionary<long, int>(EdgeKeyComparer.Instance);
        for (var faceIndex = 0; faceIndex < originalFaces.Count; faceIndex++)
        {
            var face = originalFaces[faceIndex];
            for (var i = 0; i < face.Length; i++)
            {
                var a = face[i];
                var b = face[(i + 1) % face.Length];
                var key = ConwayMesh.Directed(a, b);
                if (!point.ContainsKey(key)) point[key] = result.AddVertex(mesh.Vertices[a] + third * (mesh.Vertices[b] - mesh.Vertices[a]));
            }
        }
        for (var faceIndex = 0; faceIndex < originalFaces.Count; faceIndex++)
        {
            var face = originalFaces[faceIndex];
            var degree = face.Length;
            for (var i = 0; i < degree; i++)
            {
                var a = face[i];
                var b = face[(i + 1) % degree];
                var c = face[(i + 2) % degree];
                // The pentagon runs: face centre, the point on edge a-b nearest a, the point on
                // a-b nearest b, corner b, then the point on b-c nearest b.
                result.AddFace([faceVertex[faceIndex], point[ConwayMesh.Directed(a, b)], point[ConwayMesh.Directed(b, a)], b, point[ConwayMesh.Directed(b, c)]]);
            }
        }
        return Finalize(result);
    }

    /// <summary>
    /// Chamfers edges. The original vertices are kept at their indices. Every face corner gets its
    /// own copy moved toward the face centroid by amount, and each face is replaced by its shrunk
    /// copy. Each undirected edge then gets a hexagon bridging the two shrunk faces and reaching
    /// back to its original end vertices. Cube example: 8 + 24 = 32 vertices, 6 quads and 12
    /// hexagons.
    /// </summary>
    public static ConwayMesh Chamfer(ConwayMesh mesh, double distance = 1.0 / 3.0)
    {
        // Values outside the open range (0, 1) fall back to 1/3.
        var amount = distance <= 0 || distance >= 1 ? 1.0 / 3.0 : distance;
        var topology = mesh.GetTopology();
        var result = new ConwayMesh();
        var originalFaces = mesh.Faces;
        for (var i = 0; i < mesh.VertexCount; i++) result.AddVertex(mesh.Vertices[i]);
        var corner = new Dictionary<long, int>(EdgeKeyComparer.Instance);
        for (var faceIndex = 0; faceIndex < originalFaces.Count; faceIndex++)
        {
            var face = originalFaces[faceIndex];
            var centroid = mesh.Centroid(face);
            foreach (var vertex in face)
            {
                // The key pairs a face index with a vertex index, so a vertex shared by k faces
                // gets k distinct corner points, one per face.
                var key = ConwayMesh.Directed(faceIndex, vertex);
                corner[key] = result.AddVertex(mesh.Vertices[vertex] + amount * (centroid - mesh.Vertices[vertex]));
            }
        }
        for (var faceIndex = 0; faceIndex < originalFaces.Count; faceIndex++)
        {
            var face = originalFaces[faceIndex];
            var newFace = new int[face.Length];
            for (var i = 0; i < face.Length; i++) newFace[i] = corner[ConwayMesh.Directed(faceIndex, face[i])];
            result.AddFace(newFace);
        }
        // Each undirected edge is visited from both of its faces; the set lets only the first
        // visit emit the hexagon.
        var processed = new HashSet<long>(EdgeKeyComparer.Instance);
        for (var faceIndex = 0; faceIndex < originalFaces.Count; faceIndex++)
        {
            var face = originalFaces[faceIndex];
            for (var i = 0; i < face.Length; i++)
            {
                var u = face[i];
                var v = face[(i + 1) % face.Length];
                var key = ConwayMesh.Undirected(u, v);
                if (!processed.Add(key)) continue;
                var left = topology.EdgeFace[ConwayMesh.Directed(u, v)];
                var right = topology.EdgeFace[ConwayMesh.Directed(v, u)];
                // left and right are the face indices that topology.EdgeFace gives for the two
                // directions of the edge. The hexagon runs u, the right face's corners at u and v,
                // v, then the left face's corners at v and u.
                result.AddFace([u, corner[ConwayMesh.Directed(right, u)], corner[ConwayMesh.Directed(right, v)], v, corner[ConwayMesh.Directed(left, v)], corner[ConwayMesh.Directed(left, u)]]);
            }
        }
        return Finalize(result);
    }

    /// <summary>
    /// Lofts each face inward. The original vertices are kept at their indices and each face corner
    /// gets an inner point moved toward the centroid by amount. The face is replaced by its inner
    /// copy plus one quad per edge joining the original edge to the inner edge. Example: corner
    /// (0,0,0) of a unit square with centroid (0.5,0.5,0) and amount 1/3 lands at (1/6,1/6,0).
    /// Cube: 6 inner quads and 24 side quads.
    /// </summary>
    public static ConwayMesh Loft(ConwayMesh mesh, double inset = 1.0 / 3.0)
    {
        // Values outside the open range (0, 1) fall back to 1/3.
        var amount = inset <= 0 || inset >= 1 ? 1.0 / 3.0 : inset;
        var result = new ConwayMesh();
        var originalFaces = mesh.Faces;
        for (var i = 0; i < mesh.VertexCount; i++) result.AddVertex(mesh.Vertices[i]);
        var inner = new Dictionary<long, int>(EdgeKeyComparer.Instance);
        for (var faceIndex = 0; faceIndex < originalFaces.Count; faceIndex++)
        {
            var face = originalFaces[faceIndex];
            var centroid = mesh.Centroid(face);
            foreach (var vertex in face) inner[ConwayMesh.Directed(faceIndex, vertex)] = result.AddVertex(mesh.Vertices[vertex] + amount * (centroid - mesh.Vertices[vertex]));
        }
        for (var faceIndex = 0; faceIndex < originalFaces.Count; faceIndex++)
        {
            var face = originalFaces[faceIndex];
            var degree = face.Length;
            var innerFace = new int[degree];
            for (var i = 0; i < degree; i++) innerFace[i] = inner[ConwayMesh.Directed(faceIndex, face[i])];
            result.AddFace(innerFace);
            for (var i = 0; i < degree; i++)
            {
                var u = face[i];
                var v = face[(i + 1) % degree];
                // The quad keeps the original edge direction u→v, then returns along the inner
                // edge from v back to u.
                result.AddFace([u, v, inner[ConwayMesh.Directed(faceIndex, v)], inner[ConwayMesh.Directed(faceIndex, u)]]);
            }
        }
        return Finalize(result);
    }

    /// <summary>
    /// Builds the quinto. The result holds the original vertices, one midpoint per undirected edge,
    /// and, for each face edge, an inner point halfway from that midpoint to the face centroid.
    /// Each face becomes its inner polygon plus one pentagon per corner. Example: the edge from
    /// (0,0,0) to (1,0,0) of a unit square has midpoint (0.5,0,0) and inner point (0.5,0.25,0).
    /// Cube: 44 vertices, 6 quads and 24 pentagons.
    /// </summary>
    public static ConwayMesh Quinto(ConwayMesh mesh)
    {
        var result = new ConwayMesh();
        var originalFaces = mesh.Faces;
        for (var i = 0; i < mesh.VertexCount; i++) result.AddVertex(mesh.Vertices[i]);
        var midpoint = new Dictionary<long, int>(EdgeKeyComparer.Instance);
        for (var faceIndex = 0; faceIndex < originalFaces.Count; faceIndex++)
        {
            var face = originalFaces[faceIndex];
            for (var i = 0; i < face.Length; i++)
            {
                var a = face[i];
                var b = face[(i + 1) % face.Length];
                var key = ConwayMesh.Undirected(a, b);
                if (!midpoint.ContainsKey(key)) midpoint[key] = result.AddVertex(0.5 * (mesh.Vertices[a] + mesh.Vertices[b]));
            }
        }
        // Keyed by (face index, edge position i), not by vertex; inner(f, i) sits inward from the
        // midpoint of edge i of face f.
        var inner = new Dictionary<long, int>(EdgeKeyComparer.Instance);
        for (var faceIndex = 0; faceIndex < originalFaces.Count; faceIndex++)
        {
            var face = originalFaces[faceIndex];
            var centroid = mesh.Centroid(face);
            for (var i = 0; i < face.Length; i++)
            {
                var a = face[i];
                var b = face[(i + 1) % face.Length];
                var edgeMid = 0.5 * (mesh.Vertices[a] + mesh.Vertices[b]);
                inner[ConwayMesh.Directed(faceIndex, i)] = result.AddVertex(edgeMid + 0.5 * (centroid - edgeMid));
            }
        }
        for (var faceIndex = 0; faceIndex < originalFaces.Count; faceIndex++)
        {
            var face = originalFaces[faceIndex];
            var degree = face.Length;
            var innerFace = new int[degree];
            for (var i = 0; i < degree; i++) innerFace[i] = inner[ConwayMesh.Directed(faceIndex, i)];
            result.AddFace(innerFace);
            for (var i = 0; i < degree; i++)
            {
                var u = face[i];
                var v = face[(i + 1) % degree];
                var w = face[(i + 2) % degree];
                // The pentagon around corner v runs: inner point of edge i, midpoint of u-v, v,
                // midpoint of v-w, inner point of edge i+1.
                result.AddFace([inner[ConwayMesh.Directed(faceIndex, i)], midpoint[ConwayMesh.Undirected(u, v)], v, midpoint[ConwayMesh.Undirected(v, w)], inner[ConwayMesh.Directed(faceIndex, (i + 1) % degree)]]);
            }
        }
        return Finalize(result);
    }

    /// <summary>
    /// Builds the propeller. The original vertices are projected to the unit sphere at the same
    /// indices, and each directed edge gets a point one third along it, taken from the unprojected
    /// positions. Each face becomes the polygon of its own directed-edge points plus one quad per
    /// corner. Cube example: 32 vertices, 6 quads in the middle and 24 blade quads.
    /// </summary>
    public static ConwayMesh Propeller(ConwayMesh mesh)
    {
        var result = new ConwayMesh();
        var originalFaces = mesh.Faces;
        for (var i = 0; i < mesh.VertexCount; i++) result.AddVertex(Unitize(mesh.Vertices[i]));
        var point = new Dictionary<long, int>(EdgeKeyComparer.Instance);
        for (var faceIndex = 0; faceIndex < originalFaces.Count; faceIndex++)
        {
            var face = originalFaces[faceIndex];
            for (var i = 0; i < face.Length; i++)
            {
                var a = face[i];
                var b = face[(i + 1) % face.Length];
                var key = ConwayMesh.Directed(a, b);
                if (!point.ContainsKey(key)) point[key] = result.AddVertex(mesh.Vertices[a] + (1.0 / 3.0) * (mesh.Vertices[b] - mesh.Vertices[a]));
            }
        }
        for (var faceIndex = 0; faceIndex < originalFaces.Count; faceIndex++)
        {
            var face = originalFaces[faceIndex];
            var degree = face.Length;
            var innerFace = new int[degree];
            // Using only this face's directed edges picks, for each edge, the point nearer the
            // edge's start; the neighbour's point on the same edge is left to the blades.
            for (var i = 0; i < degree; i++) innerFace[i] = point[ConwayMesh.Directed(face[i], face[(i + 1) % degree])];
            result.AddFace(innerFace);
            for (var i = 0; i < degree; i++)
            {
                var u = face[i];
                var v = face[(i + 1) % degree];
                var w = face[(i + 2) % degree];
                // The quad runs: the point on u-v nearer u, the point on u-v nearer v, corner v,
                // then the point on v-w nearer v.
                result.AddFace([point[ConwayMesh.Directed(u, v)], point[ConwayMesh.Directed(v, u)], v, point[ConwayMesh.Directed(v, w)]]);
            }
        }
        return Finalize(result);
    }

    /// <summary>
    /// Builds the whirl. The original vertices are projected to the unit sphere and each directed
    /// edge gets a point one third along it. Each face edge also gets an inner point a third of the
    /// way from the face centroid toward that edge point, projected to the unit sphere. Each face
    /// becomes its inner polygon plus one hexagon per corner. Cube example: 8 + 24 + 24 = 56
    /// vertices, 6 quads and 24 hexagons.
    /// </summary>
    public static ConwayMesh Whirl(ConwayMesh mesh)
    {
        var result = new ConwayMesh();
        var originalFaces = mesh.Faces;
        for (var i = 0; i < mesh.VertexCount; i++) result.AddVertex(Unitize(mesh.Vertices[i]));
        var point = new Dictionary<long, int>(EdgeKeyComparer.Instance);
        var inner = new Dictionary<long, int>(EdgeKeyComparer.Instance);
        for (var faceIndex = 0; faceIndex < originalFaces.Count; faceIndex++)
        {
            var face = originalFaces[faceIndex];
            var centroid = mesh.Centroid(face);
            for (var i = 0; i < face.Length; i++)
            {
                var a = face[i];
                var b = face[(i + 1) % face.Length];
                var key = ConwayMesh.Directed(a, b);
                var edgePoint = mesh.Vertices[a] + (1.0 / 3.0) * (mesh.Vertices[b] - mesh.Vertices[a]);
                // The edge point is computed each time but stored only on first visit; the inner
                // point is added for every face and edge.
                if (!point.ContainsKey(key)) point[key] = result.AddVertex(edgePoint);
                inner[ConwayMesh.Directed(faceIndex, i)] = result.AddVertex(Unitize(centroid + (1.0 / 3.0) * (edgePoint - centroid)));
            }
        }
        for (var faceIndex = 0; faceIndex < originalFaces.Count; faceIndex++)
        {
            var face = originalFaces[faceIndex];
            var degree = face.Length;
            var innerFace = new int[degree];
            for (var i = 0; i < degree; i++) innerFace[i] = inner[ConwayMesh.Directed(faceIndex, i)];
            result.AddFace(innerFace);
            for (var i = 0; i < degree; i++)
            {
                var u = face[i];
                var v = face[(i + 1) % degree];
                var w = face[(i + 2) % degree];
                // The hexagon extends the propeller quad around v by the inner points of edges i
                // and i+1 at its two ends.
                result.AddFace([inner[ConwayMesh.Directed(faceIndex, i)], point[ConwayMesh.Directed(u, v)], point[ConwayMesh.Directed(v, u)], v, point[ConwayMesh.Directed(v, w)], inner[ConwayMesh.Directed(faceIndex, (i + 1) % degree)]]);
            }
        }
        return Finalize(result);
    }

    /// <summary>
    /// Composites apply the innermost call first and the outer one to its result; every stage
    /// reorients through Finalize.
    /// </summary>
    public static ConwayMesh Join(ConwayMesh mesh) => Dual(Ambo(mesh));
    /// <summary>
    /// Kis runs with its defaults here, so every face of the dual gets an apex at its centroid with
    /// no offset.
    /// </summary>
    public static ConwayMesh Needle(ConwayMesh mesh) => Kis(Dual(mesh));
    public static ConwayMesh Zip(ConwayMesh mesh) => Dual(Kis(mesh));
    public static ConwayMesh Ortho(ConwayMesh mesh) => Join(Join(mesh));
    public static ConwayMesh Expand(ConwayMesh mesh) => Ambo(Ambo(mesh));
    public static ConwayMesh Meta(ConwayMesh mesh) => Kis(Join(mesh));
    public static ConwayMesh Bevel(ConwayMesh mesh) => Truncate(Ambo(mesh));
    /// <summary>
    /// Snub is the dual of the gyro, so each gyro pentagon becomes a vertex of the snub.
    /// </summary>
    public static ConwayMesh Snub(ConwayMesh mesh) => Dual(Gyro(mesh));

    /// <summary>
    /// Mirrors the mesh in the plane x = 0 by negating X. A mirror flips handedness, so every
    /// face's vertex order is reversed to keep the winding consistent with the new geometry.
    /// </summary>
    public static ConwayMesh Reflect(ConwayMesh mesh)
    {
        var vertices = new Rhino.Geometry.Point3d[mesh.VertexCount];
        for (var i = 0; i < vertices.Length; i++)
        {
            var v = mesh.Vertices[i];
            vertices[i] = new Rhino.Geometry.Point3d(-v.X, v.Y, v.Z);
        }
        var faces = new List<int[]>(mesh.FaceCount);
        foreach (var face in mesh.Faces)
        {
            var reversed = (int[])face.Clone();
            Array.Reverse(reversed);
            faces.Add(reversed);
        }
        return Finalize(new ConwayMesh(vertices, faces));
    }

    /// <summary>
    /// Fan-triangulates every face with at least threshold corners from its first vertex, so an
    /// n-gon yields n-2 triangles; smaller faces are copied. The threshold is raised to at least 4
    /// so triangles are never split. Example: with minSides 6, pentagons are kept and a hexagon
    /// becomes 4 triangles.
    /// </summary>
    public static ConwayMesh Triangulate(ConwayMesh mesh, int minSides = 3)
    {
        var threshold = minSides < 4 ? 4 : minSides;
        var result = new ConwayMesh();
        for (var i = 0; i < mesh.VertexCount; i++) result.AddVertex(mesh.Vertices[i]);
        foreach (var face in mesh.Faces)
        {
            if (face.Length >= threshold)
            {
                for (var i = 1; i < face.Length - 1; i++) result.AddFace([face[0], face[i], face[i + 1]]);
            }
            else result.AddFace((int[])face.Clone());
        }
        return Finalize(result);
    }

    /// <summary>
    /// Insets selected faces. Each corner moves toward the centroid by amount and is lifted by
    /// outset along the unit face normal. The original face is replaced by that inner face plus one
    /// quad per edge. A sides value of zero or less selects every face; unselected faces are
    /// copied. An inset outside the open range (0, 1) falls back to 0.3.
    /// </summary>
    public static ConwayMesh InsetN(ConwayMesh mesh, int sides = 0, double inset = 0.3, double outset = 0)
    {
        var amount = inset <= 0 || inset >= 1 ? 0.3 : inset;
        var result = new ConwayMesh();
        var originalFaces = mesh.Faces;
        for (var i = 0; i < mesh.VertexCount; i++) result.AddVertex(mesh.Vertices[i]);

        for (var faceIndex = 0; faceIndex < originalFaces.Count; faceIndex++)
        {
            var face = originalFaces[faceIndex];
            var degree = face.Length;
            if (sides > 0 && degree != sides)
            {
                result.AddFace((int[])face.Clone());
                continue;
            }

            var centroid = mesh.Centroid(face);
            // The normal is computed only when it will be used; with zero outset a zero vector
            // leaves the inner ring in the face plane.
            var normal = outset != 0 ? FaceNormal(mesh.Vertices, face) : Rhino.Geometry.Vector3d.Zero;
            var inner = new int[degree];
            for (var i = 0; i < degree; i++)
            {
                var original = mesh.Vertices[face[i]];
                // Example: corner (0,0,0) of a face with centroid (1,1,0), amount 0.3 and outset 0
                // moves to (0.3,0.3,0).
                inner[i] = result.AddVertex(original + amount * (centroid - original) + outset * normal);
            }
            result.AddFace(inner);
            for (var i = 0; i < degree; i++) result.AddFace([face[i], face[(i + 1) % degree], inner[(i + 1) % degree], inner[i]]);
        }
        return Finalize(result);
    }

    /// <summary>
    /// An inset of 0.0001 lies inside InsetN's accepted range, so the inner ring almost coincides
    /// with the face outline. The outset then lifts it, and the edge quads become near-vertical
    /// walls.
    /// </summary>
    public static ConwayMesh ExtrudeN(ConwayMesh mesh, int sides = 0, double outset = 0.3) =>
        InsetN(mesh, sides, inset: 0.0001, outset);

    public static ConwayMesh TriangularFan(ConwayMesh mesh, int sides = 0, double outset = 0) =>
        Kis(mesh, sides, outset);

    /// <summary>
    /// Hollow forwards to Skeletonize.
    /// </summary>
    public static ConwayMesh Hollow(ConwayMesh mesh, double inset = 0.5, double thickness = 0.2) =>
        Skeletonize(mesh, inset, thickness);

    /// <summary>
    /// Turns every face into a frame with a hole. Each original vertex gets an outer copy and a
    /// copy shifted by -gap along its averaged normal. Each face corner gets a shrink point moved
    /// toward the face centre by amount, plus a twin shifted by -gap along the face normal. Per
    /// face edge, three quads join these layers: an outer band, an inner band and a wall around the
    /// hole. The face interior is left open.
    /// </summary>
    private static ConwayMesh Skeletonize(ConwayMesh mesh, double inset, double thickness)
    {
        // An inset outside (0.02, 0.98) falls back to 0.3, and a non-positive thickness falls back
        // to 0.1.
        var amount = inset <= 0.02 || inset >= 0.98 ? 0.3 : inset;
        var thicknessScale = thickness <= 0 ? 0.1 : thickness;

        var originalVertices = mesh.Vertices;
        var originalFaces = mesh.Faces;

        var center = Rhino.Geometry.Point3d.Origin;
        foreach (var v in originalVertices) center += v;
        // The centre is the plain vertex average, and distances below are measured from it rather
        // than from the origin.
        if (originalVertices.Count > 0) center /= originalVertices.Count;

        var sumRadius = 0.0;
        var minRadius = double.MaxValue;
        foreach (var v in originalVertices)
        {
            var d = v.DistanceTo(center);
            sumRadius += d;
            if (d < minRadius) minRadius = d;
        }
        var meanRadius = originalVertices.Count > 0 ? sumRadius / originalVertices.Count : 1.0;
        var gap = thicknessScale * meanRadius;
        var cap = 0.8 * (minRadius < double.MaxValue && minRadius > 0 ? minRadius : meanRadius);
        // The gap scales with the mean radius but is capped at 0.8 of the smallest radius, or of
        // the mean if that is zero. Example: mean 1, thickness 0.2 and smallest radius 0.15 give a
        // gap of 0.2 capped to 0.12.
        if (gap > cap) gap = cap;

        var outsetAmt = 0.0;
        // With outsetAmt at 0 the outer layer stays on the original surface; only the inner layer
        // moves, opposite the normals.
        var insetAmt = -gap;

        var faceNormal = new Rhino.Geometry.Vector3d[originalFaces.Count];
        var faceCenter = new Rhino.Geometry.Point3d[originalFaces.Count];
        for (var f = 0; f < originalFaces.Count; f++)
        {
            faceNormal[f] = FaceNormal(originalVertices, originalFaces[f]);
            faceCenter[f] = mesh.Centroid(originalFaces[f]);
        }

        var vertexNormal = new Rhino.Geometry.Vector3d[originalVertices.Count];
        for (var f = 0; f < originalFaces.Count; f++)
        {
            // Vertex normals are the sum of the unit normals of the faces that use the vertex,
            // then unitized.
            foreach (var vi in originalFaces[f]) vertexNormal[vi] += faceNormal[f];
        }
        for (var i = 0; i < vertexNormal.Length; i++) vertexNormal[i].Unitize();

        var result = new ConwayMesh();
        var outsetV = new int[originalVertices.Count];
        var insetV = new int[originalVertices.Count];
        for (var i = 0; i < originalVertices.Count; i++)
        {
            outsetV[i] = result.AddVertex(originalVertices[i] + outsetAmt * vertexNormal[i]);
            insetV[i] = result.AddVertex(originalVertices[i] + insetAmt * vertexNormal[i]);
        }

        var shrinkV = new int[originalFaces.Count][];
        var insetFV = new int[originalFaces.Count][];
        for (var f = 0; f < originalFaces.Count; f++)
        {
            var face = originalFaces[f];
            shrinkV[f] = new int[face.Length];
            insetFV[f] = new int[face.Length];
            for (var i = 0; i < face.Length; i++)
            {
                var shrinkBase = originalVertices[face[i]] + amount * (faceCenter[f] - originalVertices[face[i]]);
                shrinkV[f][i] = result.AddVertex(shrinkBase + outsetAmt * faceNormal[f]);
                insetFV[f][i] = result.AddVertex(shrinkBase + insetAmt * faceNormal[f]);
            }
        }

        for (var f = 0; f < originalFaces.Count; f++)
        {
            var face = originalFaces[f];
            var degree = face.Length;
            for (var i = 0; i < degree; i++)
            {
                var next = (i + 1) % degree;
                var v1 = face[i];
                var v2 = face[next];
                // The first quad is the outer band from the original edge to the shrink ring. The
                // second is the inner band with reversed order, and the third is the wall joining
                // the two shrink rings.
                result.AddFace([outsetV[v1], outsetV[v2], shrinkV[f][next], shrinkV[f][i]]);
                result.AddFace([insetV[v1], insetFV[f][i], insetFV[f][next], insetV[v2]]);
                result.AddFace([shrinkV[f][i], shrinkV[f][next], insetFV[f][next], insetFV[f][i]]);
            }
        }

        // Skeletonize builds its own output, so it reorients directly rather than through
        // Finalize.
        result.OrientByVolume();
        return result;
    }

    /// <summary>
    /// Stellation keeps the original vertices and gives each directed edge an inner point halfway
    /// between the edge midpoint and the owning face's centroid. Each face becomes its inner
    /// polygon, one triangle per corner, and triangles spanning shared edges.
    /// </summary>
    public static ConwayMesh Stellation(ConwayMesh mesh)
    {
        var result = new ConwayMesh();
        var originalVertices = mesh.Vertices;
        var originalFaces = mesh.Faces;
        for (var i = 0; i < originalVertices.Count; i++) result.AddVertex(originalVertices[i]);

        var faceCentroid = new Rhino.Geometry.Point3d[originalFaces.Count];
        for (var f = 0; f < originalFaces.Count; f++) faceCentroid[f] = mesh.Centroid(originalFaces[f]);

        var inner = new Dictionary<long, int>(EdgeKeyComparer.Instance);
        for (var f = 0; f < originalFaces.Count; f++)
        {
            var face = originalFaces[f];
            for (var i = 0; i < face.Length; i++)
            {
                var a = face[i];
                var b = face[(i + 1) % face.Length];
                var edgeMid = (originalVertices[a] + originalVertices[b]) * 0.5;
                // Each directed edge belongs to the face that walks it, so the two faces on an
                // edge get separate inner points.
                inner[ConwayMesh.Directed(a, b)] = result.AddVertex((edgeMid + faceCentroid[f]) * 0.5);
            }
        }

        for (var f = 0; f < originalFaces.Count; f++)
        {
            var face = originalFaces[f];
            var degree = face.Length;
            var innerFace = new int[degree];
            for (var i = 0; i < degree; i++) innerFace[i] = inner[ConwayMesh.Directed(face[i], face[(i + 1) % degree])];
            result.AddFace(innerFace);
            for (var i = 0; i < degree; i++)
            {
                var previous = face[(i - 1 + degree) % degree];
                var current = face[i];
                var next = face[(i + 1) % degree];
                // The corner triangle joins the inner points of the outgoing and incoming edges to
                // the original corner vertex.
                result.AddFace([inner[ConwayMesh.Directed(current, next)], inner[ConwayMesh.Directed(previous, current)], current]);
                // Fires only if a neighbour walks the edge from current to previous. The two faces
                // then emit one triangle each, previous with both inner points and current with
                // both inner points, which together tile the quad across the shared edge.
                if (inner.TryGetValue(ConwayMesh.Directed(current, previous), out var neighborInner)) result.AddFace([previous, neighborInner, inner[ConwayMesh.Directed(previous, current)]]);
            }
        }

        result.OrientByVolume();
        return result;
    }

    /// <summary>
    /// Pulls each vertex toward the sphere whose radius is the mean distance of the vertices from
    /// the origin. A degree of 1 lands on the sphere, 0 leaves the vertex still, and other values
    /// interpolate or extrapolate.
    /// </summary>
    public static ConwayMesh Inflate(ConwayMesh mesh, double degree = 1.0)
    {
        var pos = mesh.Vertices.ToArray();
        var r = MeanRadius(pos);
        // With a zero mean radius there is no sphere to target, so the positions are returned
        // unmoved.
        if (r <= 0) return new ConwayMesh(pos, mesh.Faces);

        for (var i = 0; i < pos.Length; i++)
        {
            var len = ((Rhino.Geometry.Vector3d)pos[i]).Length;
            // A vertex at the origin has no direction to scale along and is skipped.
            if (len <= 1e-9) continue;
            var targetPos = pos[i] * (r / len);
            // Example: r = 2, a vertex at (4,0,0) and degree 0.5 give target (2,0,0) and result
            // (3,0,0).
            pos[i] = pos[i] + degree * (targetPos - pos[i]);
        }
        return new ConwayMesh(pos, mesh.Faces);
    }

    /// <summary>
    /// Randomly displaces vertices. Each one moves up to ±radial·r along its direction from the
    /// origin and up to ±spatial·r along a random unit vector, where r is the mean radius. A fixed
    /// seed repeats the same output, but only while the order of random draws is unchanged.
    /// </summary>
    public static ConwayMesh Jitter(ConwayMesh mesh, int seed = 1, double radial = 0.1, double spatial = 0.1)
    {
        var pos = mesh.Vertices.ToArray();
        var r = MeanRadius(pos);
        var rng = new Random(seed);
        for (var i = 0; i < pos.Length; i++)
        {
            var dir = (Rhino.Geometry.Vector3d)pos[i];
            // Unitize reports failure for a zero vector, so a vertex at the origin moves along +Z
            // instead.
            if (!dir.Unitize())
            {
                dir = Rhino.Geometry.Vector3d.ZAxis;
            }
            pos[i] += r * radial * (rng.NextDouble() * 2 - 1) * dir;
            // Each vertex consumes five draws in order: one here, one for the amplitude and three
            // inside RandomUnit.
            pos[i] += r * spatial * (rng.NextDouble() * 2 - 1) * RandomUnit(rng);
        }
        return new ConwayMesh(pos, mesh.Faces);
    }

    /// <summary>
    /// Works like Jitter but moves radially along averaged vertex normals instead of directions
    /// from the origin, so the result does not depend on where the origin lies.
    /// </summary>
    public static ConwayMesh Wrinkle(ConwayMesh mesh, int seed = 1, double radial = 0.1, double spatial = 0.05)
    {
        var pos = mesh.Vertices.ToArray();
        var normal = VertexNormals(mesh.Vertices, mesh.Faces);
        var r = MeanRadius(pos);
        var rng = new Random(seed);
        for (var i = 0; i < pos.Length; i++)
        {
            pos[i] += r * radial * (rng.NextDouble() * 2 - 1) * normal[i];
            pos[i] += r * spatial * (rng.NextDouble() * 2 - 1) * RandomUnit(rng);
        }
        return new ConwayMesh(pos, mesh.Faces);
    }

    /// <summary>
    /// Displaces each vertex along its normal by amplitude·r times a value-noise sample in [-1, 1].
    /// No randomness is involved: the same inputs give the same mesh. Example: scale 2, offset 0
    /// and a vertex at (0.5,0,0) sample exactly at the lattice point (1,0,0).
    /// </summary>
    public static ConwayMesh Noise(ConwayMesh mesh, double amplitude = 0.1, double scale = 2.0, double offset = 0)
    {
        var pos = mesh.Vertices.ToArray();
        var normal = VertexNormals(mesh.Vertices, mesh.Faces);
        var r = MeanRadius(pos);
        for (var i = 0; i < pos.Length; i++)
        {
            var n = ValueNoise(scale * pos[i].X + offset, scale * pos[i].Y + offset, scale * pos[i].Z + offset);
            pos[i] += amplitude * r * n * normal[i];
        }
        return new ConwayMesh(pos, mesh.Faces);
    }

    /// <summary>
    /// Subdivides every face. Each face is fanned into triangles from its first vertex, and each
    /// triangle is cut into div² smaller triangles on a barycentric grid. Grid points are welded by
    /// rounded coordinates, so vertices along shared edges, including those from neighbouring
    /// faces, are reused.
    /// </summary>
    public static ConwayMesh Trisub(ConwayMesh mesh, int divisions = 2)
    {
        var div = divisions < 1 ? 1 : divisions;
        // One division is the identity, returning the positions unchanged and without reorienting.
        if (div == 1) return new ConwayMesh(mesh.Vertices.ToArray(), mesh.Faces);

        var positions = mesh.Vertices;
        var result = new ConwayMesh();
        var weld = new Dictionary<long, int>(EdgeKeyComparer.Instance);

        foreach (var face in mesh.Faces)
        {
            for (var tri = 1; tri < face.Length - 1; tri++)
            {
                var a = positions[face[0]];
                var b = positions[face[tri]];
                var c = positions[face[tri + 1]];
                var grid = new int[div + 1, div + 1];
                for (var i = 0; i <= div; i++)
                {
                    for (var j = 0; j <= div - i; j++)
                    {
                        // Grid point (i, j) lies at fraction i/div along a→b and j/div along a→c.
                        // Only i + j ≤ div is filled, which is (div+1)(div+2)/2 points, for
                        // example 6 for div 2.
                        var p = a + (i / (double)div) * (b - a) + (j / (double)div) * (c - a);
                        grid[i, j] = WeldVertex(result, weld, p);
                    }
                }
                for (var i = 0; i < div; i++)
                {
                    for (var j = 0; j < div - i; j++)
                    {
                        result.AddFace([grid[i, j], grid[i + 1, j], grid[i, j + 1]]);
                        // Each cell gets an upward triangle, and a downward one when it is not on
                        // the diagonal. For div 2 this gives three upward and one downward, four
                        // triangles in all.
                        if (i + j < div - 1) result.AddFace([grid[i + 1, j], grid[i + 1, j + 1], grid[i, j + 1]]);
                    }
                }
            }
        }
        result.OrientByVolume();
        return result;
    }

    /// <summary>
    /// Mean distance from the origin rather than from the centroid; an empty array yields 1 so
    /// callers can still scale by it.
    /// </summary>
    private static double MeanRadius(Rhino.Geometry.Point3d[] pos)
    {
        if (pos.Length == 0) return 1.0;
        var sum = 0.0;
        foreach (var p in pos) sum += ((Rhino.Geometry.Vector3d)p).Length;
        return sum / pos.Length;
    }

    /// <summary>
    /// Sums unit face normals onto each vertex of each face and unitizes; a vertex whose sum cannot
    /// be unitized gets +Z.
    /// </summary>
    private static Rhino.Geometry.Vector3d[] VertexNormals(IReadOnlyList<Rhino.Geometry.Point3d> v, IReadOnlyList<int[]> faces)
    {
        var normals = new Rhino.Geometry.Vector3d[v.Count];
        foreach (var face in faces)
        {
            var n = FaceNormal(v, face);
            foreach (var i in face) normals[i] += n;
        }
        for (var i = 0; i < normals.Length; i++)
        {
            if (!normals[i].Unitize()) normals[i] = Rhino.Geometry.Vector3d.ZAxis;
        }
        return normals;
    }

    /// <summary>
    /// Draws each component from [-1, 1) and normalizes; a zero draw falls back to +X.
    /// </summary>
    private static Rhino.Geometry.Vector3d RandomUnit(Random rng)
    {
        var v = new Rhino.Geometry.Vector3d(rng.NextDouble() * 2 - 1, rng.NextDouble() * 2 - 1, rng.NextDouble() * 2 - 1);
        if (!v.Unitize()) v = Rhino.Geometry.Vector3d.XAxis;
        return v;
    }

    /// <summary>
    /// Returns the existing index when a point with the same rounded key was already added;
    /// otherwise adds it and records it.
    /// </summary>
    private static int WeldVertex(ConwayMesh mesh, Dictionary<long, int> weld, Rhino.Geometry.Point3d p)
    {
        var key = CoordKey(p);
        if (weld.TryGetValue(key, out var existing)) return existing;
        var index = mesh.AddVertex(p);
        weld[key] = index;
        return index;
    }

    /// <summary>
    /// Rounds each coordinate to a multiple of 1e-5 and folds the three integers into one long
    /// under unchecked, wrapping arithmetic. Points computed along different paths that differ only
    /// below that step get the same key.
    /// </summary>
    private static long CoordKey(Rhino.Geometry.Point3d p)
    {
        const double scale = 100000.0;
        var x = (long)Math.Round(p.X * scale);
        var y = (long)Math.Round(p.Y * scale);
        var z = (long)Math.Round(p.Z * scale);
        return (x * 73856093L * 19349663L + y) * 83492791L + z;
    }

    /// <summary>
    /// Trilinear value noise. The eight lattice corners around the point get hashed values in [-1,
    /// 1], which are blended with smoothstep weights. The result stays in [-1, 1] because every
    /// blend is a convex combination. At integer coordinates all weights are 0 and the corner value
    /// is returned.
    /// </summary>
    private static double ValueNoise(double x, double y, double z)
    {
        var ix = (int)Math.Floor(x);
        var iy = (int)Math.Floor(y);
        var iz = (int)Math.Floor(z);
        var fx = Smooth(x - ix);
        var fy = Smooth(y - iy);
        var fz = Smooth(z - iz);
        var n000 = HashNoise(ix, iy, iz);
        var n100 = HashNoise(ix + 1, iy, iz);
        var n010 = HashNoise(ix, iy + 1, iz);
        var n110 = HashNoise(ix + 1, iy + 1, iz);
        var n001 = HashNoise(ix, iy, iz + 1);
        var n101 = HashNoise(ix + 1, iy, iz + 1);
        var n011 = HashNoise(ix, iy + 1, iz + 1);
        var n111 = HashNoise(ix + 1, iy + 1, iz + 1);
        var n00 = Lerp(n000, n100, fx);
        var n10 = Lerp(n010, n110, fx);
        var n01 = Lerp(n001, n101, fx);
        var n11 = Lerp(n011, n111, fx);
        var n0 = Lerp(n00, n10, fy);
        var n1 = Lerp(n01, n11, fy);
        return Lerp(n0, n1, fz);
    }

    /// <summary>
    /// Smoothstep on [0, 1]: 0 gives 0, 0.5 gives 0.5 and 1 gives 1, with zero slope at both ends
    /// so the noise has no creases at cell borders.
    /// </summary>
    private static double Smooth(double t) => t * t * (3 - 2 * t);

    private static double Lerp(double a, double b, double t) => a + (b - a) * t;

    private static double HashNoise(int x, int y, int z)
    {
        var h = x * 374761393 + y * 668265263 + z * 1274126177;
        h = (h ^ (h >> 13)) * 1274126177;
        // Int arithmetic wraps without error. Masking the sign bit leaves 0 to int.MaxValue, which
        // the next line maps linearly so that 0 gives -1 and int.MaxValue gives 1.
        var value = (h ^ (h >> 16)) & 0x7FFFFFFF;
        return value / (double)int.MaxValue * 2.0 - 1.0;
    }

    /// <summary>
    /// Each pass replaces every vertex with the average of the centroids of the faces that use it.
    /// All centroids come from the positions at the start of the pass. A vertex in no face keeps
    /// its position, and fewer than one iteration runs one pass.
    /// </summary>
    public static ConwayMesh SphericalAdjustment(ConwayMesh mesh, int iterations)
    {
        var n = iterations < 1 ? 1 : iterations;
        var pos = mesh.Vertices.ToArray();
        var faces = mesh.Faces;
        for (var it = 0; it < n; it++)
        {
            var fc = new Rhino.Geometry.Point3d[faces.Count];
            for (var f = 0; f < faces.Count; f++) fc[f] = Centroid(pos, faces[f]);
            var sum = new Rhino.Geometry.Point3d[pos.Length];
            var cnt = new int[pos.Length];
            for (var f = 0; f < faces.Count; f++)
            {
                foreach (var vi in faces[f])
                {
                    sum[vi] += fc[f];
                    cnt[vi]++;
                }
            }
            for (var v = 0; v < pos.Length; v++)
            {
                if (cnt[v] > 0) pos[v] = sum[v] / cnt[v];
            }
        }
        return new ConwayMesh(pos, faces);
    }

    /// <summary>
    /// Iteratively pushes edges toward tangency with the unit sphere, recentres, and flattens
    /// faces. The loop runs iterations + 1 passes, so 0 still runs one pass and a negative count
    /// runs none. It stops early once no vertex moves 1e-8 or more in a pass.
    /// </summary>
    public static ConwayMesh Canonicalize(ConwayMesh mesh, int iterations)
    {
        var pos = mesh.Vertices.ToArray();
        var faces = mesh.Faces;
        var edges = Edges(faces);
        for (var it = 0; it <= iterations; it++)
        {
            var old = (Rhino.Geometry.Point3d[])pos.Clone();
            // The steps run in this fixed order each pass, each working on the previous step's
            // output.
            pos = Tangentify(pos, edges);
            pos = Recenter(pos, edges);
            pos = Planarize(pos, faces);
            var move = 0.0;
            for (var i = 0; i < pos.Length; i++) move = Math.Max(move, pos[i].DistanceTo(old[i]));
            if (move < 1e-8) break;
        }
        return new ConwayMesh(pos, faces);
    }

    /// <summary>
    /// Projects each vertex onto the plane of every face that uses it, through the face centroid
    /// with its Newell normal, and averages those projections. A vertex in no face stays put.
    /// </summary>
    private static Rhino.Geometry.Point3d[] Planarize(Rhino.Geometry.Point3d[] pos, IReadOnlyList<int[]> faces)
    {
        var sum = new Rhino.Geometry.Point3d[pos.Length];
        var cnt = new int[pos.Length];
        foreach (var face in faces)
        {
            var n = NewellNormal(pos, face);
            var c = Centroid(pos, face);
            foreach (var i in face)
            {
                // With two vectors, Multiply is the dot product, so d is the signed distance of
                // the vertex from the face plane along the unit normal.
                var d = Rhino.Geometry.Vector3d.Multiply(n, pos[i] - c);
                var p = pos[i] - d * n;
                sum[i] += p;
                cnt[i]++;
            }
        }
        var result = new Rhino.Geometry.Point3d[pos.Length];
        for (var i = 0; i < pos.Length; i++) result[i] = cnt[i] > 0 ? sum[i] / cnt[i] : pos[i];
        return result;
    }

    /// <summary>
    /// For each edge, the point closest to the origin is moved radially by a quarter of (1 - its
    /// distance). Both ends move equally, so edges drift toward tangency with the unit sphere; a
    /// vertex sums the moves of all its edges, and a half step made snubs overshoot and diverge.
    /// </summary>
    private static Rhino.Geometry.Point3d[] Tangentify(Rhino.Geometry.Point3d[] pos, List<int[]> edges)
    {
        var dv = new Rhino.Geometry.Vector3d[pos.Length];
        foreach (var edge in edges)
        {
            var p = TangentPoint(pos[edge[0]], pos[edge[1]]);
            // Example: a tangent point at distance 0.8 gives 0.25 × 0.2 = 0.05 times the vector, a
            // push of 0.04 outward on both ends of the edge.
            var move = 0.25 * (1 - ((Rhino.Geometry.Vector3d)p).Length) * (Rhino.Geometry.Vector3d)p;
            dv[edge[0]] += move;
            dv[edge[1]] += move;
        }
        var result = new Rhino.Geometry.Point3d[pos.Length];
        for (var i = 0; i < pos.Length; i++) result[i] = pos[i] + dv[i];
        return result;
    }

    /// <summary>
    /// Translates all vertices by minus the mean of the edge tangent points; with no edges the mean
    /// stays zero and nothing moves.
    /// </summary>
    private static Rhino.Geometry.Point3d[] Recenter(Rhino.Geometry.Point3d[] pos, List<int[]> edges)
    {
        var mean = Rhino.Geometry.Vector3d.Zero;
        foreach (var edge in edges) mean += (Rhino.Geometry.Vector3d)TangentPoint(pos[edge[0]], pos[edge[1]]);
        if (edges.Count > 0) mean /= edges.Count;
        var result = new Rhino.Geometry.Point3d[pos.Length];
        for (var i = 0; i < pos.Length; i++) result[i] = pos[i] - mean;
        return result;
    }

    /// <summary>
    /// Returns the point on the infinite line through v1 and v2 that is closest to the origin; it
    /// is not clamped to the segment. Example: v1 = (1,1,0) and v2 = (1,-1,0) give (1,0,0). A
    /// near-zero-length edge returns v1.
    /// </summary>
    private static Rhino.Geometry.Point3d TangentPoint(Rhino.Geometry.Point3d v1, Rhino.Geometry.Point3d v2)
    {
        var v12 = v2 - v1;
        var den = Rhino.Geometry.Vector3d.Multiply(v12, v12);
        if (den < 1e-12) return v1;
        return v1 - Rhino.Geometry.Vector3d.Multiply(v12, (Rhino.Geometry.Vector3d)v1) / den * v12;
    }

    /// <summary>
    /// Newell's method: summing over the polygon's edges gives a normal that follows the vertex
    /// order even for non-planar faces. Example: (0,0,0), (1,0,0), (0,1,0) gives (0,0,1).
    /// </summary>
    private static Rhino.Geometry.Vector3d NewellNormal(Rhino.Geometry.Point3d[] pos, int[] face)
    {
        var n = Rhino.Geometry.Vector3d.Zero;
        for (var i = 0; i < face.Length; i++)
        {
            var a = pos[face[i]];
            var b = pos[face[(i + 1) % face.Length]];
            n.X += (a.Y - b.Y) * (a.Z + b.Z);
            n.Y += (a.Z - b.Z) * (a.X + b.X);
            n.Z += (a.X - b.X) * (a.Y + b.Y);
        }
        n.Unitize();
        return n;
    }

    /// <summary>
    /// Plain average of the face's corner positions taken from the supplied array, not from a mesh.
    /// </summary>
    private static Rhino.Geometry.Point3d Centroid(Rhino.Geometry.Point3d[] pos, int[] face)
    {
        var c = Rhino.Geometry.Point3d.Origin;
        foreach (var i in face) c += pos[i];
        return c / face.Length;
    }

    /// <summary>
    /// Projects a point onto the unit sphere about the origin; points within 1e-12 of the origin
    /// are returned unchanged.
    /// </summary>
    private static Rhino.Geometry.Point3d Unitize(Rhino.Geometry.Point3d p)
    {
        var length = Math.Sqrt(p.X * p.X + p.Y * p.Y + p.Z * p.Z);
        if (length <= 1e-12) return p;
        return new Rhino.Geometry.Point3d(p.X / length, p.Y / length, p.Z / length);
    }

    /// <summary>
    /// The same Newell formula as NewellNormal, but it takes any read-only vertex list so mesh
    /// vertex lists can be passed directly.
    /// </summary>
    internal static Rhino.Geometry.Vector3d FaceNormal(IReadOnlyList<Rhino.Geometry.Point3d> v, int[] face)
    {
        var n = Rhino.Geometry.Vector3d.Zero;
        for (var i = 0; i < face.Length; i++)
        {
            var a = v[face[i]];
            var b = v[face[(i + 1) % face.Length]];
            n.X += (a.Y - b.Y) * (a.Z + b.Z);
            n.Y += (a.Z - b.Z) * (a.X + b.X);
            n.Z += (a.X - b.X) * (a.Y + b.Y);
        }
        n.Unitize();
        return n;
    }

    /// <summary>
    /// Lists each undirected edge once, in the order and direction of its first appearance while
    /// walking the faces.
    /// </summary>
    private static List<int[]> Edges(IReadOnlyList<int[]> faces)
    {
        var seen = new HashSet<long>(EdgeKeyComparer.Instance);
        var edges = new List<int[]>();
        foreach (var face in faces)
        {
            for (var i = 0; i < face.Length; i++)
            {
                var a = face[i];
                var b = face[(i + 1) % face.Length];
                if (seen.Add(ConwayMesh.Undirected(a, b))) edges.Add([a, b]);
            }
        }
        return edges;
    }

    /// <summary>
    /// The shared last step of the topology operators: reorients the mesh in place by volume and
    /// returns the same instance.
    /// </summary>
    private static ConwayMesh Finalize(ConwayMesh mesh)
    {
        mesh.OrientByVolume();
        return mesh;
    }
}

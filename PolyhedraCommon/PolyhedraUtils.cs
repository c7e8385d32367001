/*
 * Stateless helpers for the polyhedron catalogue and its geometry. Reflection over the assembly
 * lists the catalogue's namespaces and classes, and StrCmpLogicalW orders strings by letters and
 * numeric runs. MeshFromClosedPolylines welds polygon corners into a ConwayMesh that becomes a
 * Rhino mesh, and the Unitize pair centres and scales points into a unit ball.
 * PolylinesFromConvexHull grows a triangle hull by QuickHull through HullFace and Assign, then
 * MergeCoplanar fuses flat neighbours into closed polylines that MeshFromClosedPolylines accepts,
 * as the example program chains them.
 */
using System.Text;
using PolyhedraCommon.Geometry.Conway;
using Rhino;
using PolyhedraCommon.Library;
using Rhino.Geometry;

namespace PolyhedraCommon
{
    public static class PolyhedraUtils
    {
        /// <summary>
        /// The namespaces of the catalogue classes in this assembly, in ordinal order.
        /// </summary>
        public static string[] Namespaces() =>
            CatalogueTypes().Select(t => t.Namespace).Distinct().OrderBy(n => n, StringComparer.Ordinal).ToArray();

        /// <summary>
        /// The non-abstract Polyhedron subclasses of one namespace, by class name.
        /// </summary>
        public static Type[] Types(string namespace_) =>
            CatalogueTypes().Where(t => t.Namespace == namespace_).OrderBy(t => t.Name, StringComparer.Ordinal).ToArray();

        /// <summary>
        /// Rescanned by reflection on every call of Namespaces or Types; IsAssignableFrom admits
        /// any concrete type deriving from Polyhedron at any depth.
        /// </summary>
        private static IEnumerable<Type> CatalogueTypes() =>
            typeof(Polyhedron).Assembly.GetTypes().Where(t => !t.IsAbstract && typeof(Polyhedron).IsAssignableFrom(t));

        /// <summary>
        /// Digit runs compare by value and sort before other characters, which compare one at a
        /// time ignoring case. Example: "Item 10" against "Item9" becomes "Item10" against "Item9",
        /// the letters tie, and 10 &gt; 9 gives 1.
        /// </summary>
        public static int StrCmpLogicalW(string str0, string str1)
        {
            // A null argument, or one that is empty once spaces are removed, falls through to the
            // final 0 and so compares equal to anything.
            if (str0 != null 
                && str1 != null
                && (str0 = str0.Replace(" ", string.Empty)).Length > 0
                && (str1 = str1.Replace(" ", string.Empty)).Length > 0)
            {
                int i = 0, j = 0;

                while (i < str0.Length)
                {
                    // str0 still has characters but str1 is used up, so the longer string sorts
                    // after.
                    if (j >= str1.Length)
                        return 1;

                    if (char.IsDigit(str0[i]))
                    {
                        if (!char.IsDigit(str1[j]))
                            return -1;

                        // Each side takes its own maximal digit run, so i and j can advance by
                        // different amounts, as in "12" against "3".
                        StringBuilder sb1 = new StringBuilder();
                        while (i < str0.Length && char.IsDigit(str0[i]))
                            sb1.Append(str0[i++]);

                        StringBuilder sb2 = new StringBuilder();
                        while (j < str1.Length && char.IsDigit(str1[j]))
                            sb2.Append(str1[j++]);

                        long num1;

                        // A run too long for a long is clamped to long.MaxValue, so two such runs
                        // compare equal and the scan goes on.
                        try
                        {
                            num1 = Convert.ToInt64(sb1.ToString());
                        }
                        catch (OverflowException)
                        {
                            num1 = long.MaxValue;
                        }

                        long num2;

                        try
                        {
                            num2 = Convert.ToInt64(sb2.ToString());
                        }
                        catch (OverflowException)
                        {
                            num2 = long.MaxValue;
                        }

                        // Equal values move on to the next characters, so leading zeros do not
                        // count: "a01" against "a1" gives 0.
                        if (num1 < num2)
                            return -1;

                        if (num1 > num2)
                            return 1;
                    }
                    else
                    {
                        if (char.IsDigit(str1[j]))
                            return 1;

                        // Culture-invariant and case-insensitive, so "a" against "B" gives -1.
                        int compare = string.Compare(str0[i].ToString(), str1[j].ToString(), StringComparison.InvariantCultureIgnoreCase);

                        if (compare > 0)
                            return 1;

                        if (compare < 0)
                            return -1;

                        i++;
                        j++;
                    }
                }
                // str1 has characters left, so str0 was its prefix and sorts first.
                if (j < str1.Length)
                    return -1;
            }
            return 0;
        }

        /// <summary>
        /// One mesh of closed polylines: corners within tolerance are welded, a face of more than
        /// four sides stays one n-gon, normals are computed. Null when no face can be made.
        /// </summary>
        public static Mesh MeshFromClosedPolylines(IEnumerable<Polyline> polylines, double tolerance)
        {
            if (polylines == null)
                return null;

            var vertices = new List<Point3d>();
            var faces = new List<int[]>();
            foreach (var polyline in polylines)
            {
                if (polyline == null)
                    continue;
                // A closed polyline repeats its first point at the end; dropping that copy makes a
                // square given as five points four corners.
                var count = polyline.Count;
                if (count > 1 && polyline[0].DistanceTo(polyline[count - 1]) <= tolerance)
                    count--;
                var face = new List<int>();
                for (var i = 0; i < count; i++)
                {
                    // Linear search over all vertices found so far: a point joins the first
                    // earlier vertex within tolerance, so the cost grows with the square of the
                    // point count.
                    var index = vertices.FindIndex(v => v.DistanceTo(polyline[i]) <= tolerance);
                    if (index < 0)
                    {
                        index = vertices.Count;
                        vertices.Add(polyline[i]);
                    }
                    // A corner that welds to a vertex already in this face is skipped, removing
                    // repeated or near-coincident points.
                    if (!face.Contains(index))
                        face.Add(index);
                }
                if (face.Count >= 3)
                    faces.Add(face.ToArray());
            }

            if (faces.Count == 0)
                return null;
            var mesh = new ConwayMesh(vertices, faces).ToRhinoMesh();
            return mesh.IsValid ? mesh : null;
        }

        /// <summary>
        /// Centres a mesh on the origin and scales it so that its farthest vertex is at distance 1.
        /// </summary>
        public static void UnitizeMesh(Mesh mesh)
        {
            if (mesh != null && Unitizing(mesh.Vertices.ToPoint3dArray(), out var xform))
                mesh.Transform(xform);
        }

        /// <summary>
        /// Centres polylines on the origin and scales them so that their farthest point is at
        /// distance 1.
        /// </summary>
        public static void UnitizePolylines(Polyline[] polylines)
        {
            if (polylines != null && Unitizing(polylines.SelectMany(p => p), out var xform))
                foreach (var polyline in polylines)
                    polyline.Transform(xform);
        }

        /// <summary>
        /// The centre is the bounding box centre, not the mean of the points, and the radius is the
        /// largest distance from it. Example: points spanning (0,0,0) to (4,2,0) give centre
        /// (2,1,0), radius about 2.236 and a scale of about 0.447.
        /// </summary>
        private static bool Unitizing(IEnumerable<Point3d> points, out Transform xform)
        {
            xform = Transform.Identity;
            var box = new BoundingBox(points);
            // No points give an invalid box; false leaves the identity, and callers then leave the
            // geometry untouched.
            if (!box.IsValid)
                return false;
            var center = box.Center;
            var radius = points.Max(p => p.DistanceTo(center));
            // All points at one place would need a scale of 1/0.
            if (radius <= RhinoMath.ZeroTolerance)
                return false;
            // The right-hand transform applies first: the centre moves to the origin, then
            // everything scales about the origin.
            xform = Transform.Scale(Point3d.Origin, 1.0 / radius) * Transform.Translation(Point3d.Origin - center);
            return true;
        }

        /// <summary>
        /// The convex hull of the points (QuickHull): one closed polyline per hull face, coplanar
        /// facets merged into one polygon, wound outward. Null for fewer than four points or
        /// points that span no volume.
        /// </summary>
        public static Polyline[] PolylinesFromConvexHull(IEnumerable<Point3d> points)
        {
            // Null input becomes an empty array and so returns null below.
            var p = points?.ToArray() ?? [];
            if (p.Length < 4)
                return null;

            var box = new BoundingBox(p);
            // The tolerance follows the size of the cloud but is at least 1e-10: a diagonal of 100
            // gives 1e-8.
            var eps = 1e-10 * Math.Max(1.0, box.Diagonal.Length);

            // Initial tetrahedron from extreme points.
            int i0 = 0, i1 = 0;
            for (var i = 1; i < p.Length; i++)
            {
                if (p[i].X < p[i0].X) i0 = i;
                if (p[i].X > p[i1].X) i1 = i;
            }
            // When all points share one X the pair is too close, so i1 becomes the point farthest
            // from i0.
            if (p[i0].DistanceTo(p[i1]) <= eps)
                for (var i = 0; i < p.Length; i++)
                    if (p[i].DistanceTo(p[i0]) > p[i1].DistanceTo(p[i0])) i1 = i;
            var axis = p[i1] - p[i0];
            var i2 = -1;
            var best = eps * axis.Length;
            for (var i = 0; i < p.Length; i++)
            {
                // The cross product's length is the distance from the line through i0 and i1 times
                // the axis length, hence the threshold eps times that length; no point beyond it
                // means all are collinear.
                var d = Vector3d.CrossProduct(axis, p[i] - p[i0]).Length;
                if (d > best) { best = d; i2 = i; }
            }
            if (i2 < 0)
                return null;
            var normal = Vector3d.CrossProduct(axis, p[i2] - p[i0]);
            normal.Unitize();
            var i3 = -1;
            best = eps;
            for (var i = 0; i < p.Length; i++)
            {
                // Distance from the plane through i0, i1 and i2; none beyond eps means the points
                // are coplanar.
                var d = Math.Abs((p[i] - p[i0]) * normal);
                if (d > best) { best = d; i3 = i; }
            }
            if (i3 < 0)
                return null;

            var hull = new List<HullFace>();
            // HullFace takes its normal from (b - a) × (c - a), which for i0, i1, i2 equals
            // normal; if i3 lies on that side the base would face inward, so swapping i1 and i2
            // turns it, and the three side faces are wound to match.
            if ((p[i3] - p[i0]) * normal > 0)
                (i1, i2) = (i2, i1);
            hull.Add(new HullFace(p, i0, i1, i2));
            hull.Add(new HullFace(p, i0, i3, i1));
            hull.Add(new HullFace(p, i1, i3, i2));
            hull.Add(new HullFace(p, i2, i3, i0));
            // Each point is filed under the first face it lies outside; points inside the
            // tetrahedron, its corners included, are filed nowhere and never looked at again.
            Assign(p, hull, Enumerable.Range(0, p.Length), eps);

            // Each pass adds the farthest outside point of some face; the loop ends when no face
            // has an outside point left.
            for (var face = hull.FirstOrDefault(f => f.Outside.Count > 0); face != null; face = hull.FirstOrDefault(f => f.Outside.Count > 0))
            {
                var apex = face.Outside.OrderByDescending(i => face.Distance(p[i])).First();
                // Every face the apex lies more than eps above is removed, not only the face it
                // was filed under.
                var visible = hull.Where(f => f.Distance(p[apex]) > eps).ToList();
                var edges = new HashSet<(int, int)>();
                foreach (var f in visible)
                    for (var k = 0; k < 3; k++) edges.Add((f.V[k], f.V[(k + 1) % 3]));
                // Outside points of the removed faces are filed again against the new faces only;
                // those now inside are dropped.
                var orphans = visible.SelectMany(f => f.Outside).Where(i => i != apex).ToList();
                hull.RemoveAll(visible.Contains);
                // Edges whose reverse is not among the visible faces' edges form the horizon
                // against the kept faces; keeping each edge's direction in (a, b, apex) keeps new
                // faces wound outward. Example: an apex that sees one triangle gives three horizon
                // edges and three new faces.
                var created = edges.Where(e => !edges.Contains((e.Item2, e.Item1)))
                    .Select(e => new HullFace(p, e.Item1, e.Item2, apex)).ToList();
                hull.AddRange(created);
                Assign(p, created, orphans, eps);
            }

            return MergeCoplanar(p, hull, eps);
        }

        /// <summary>
        /// A hull triangle by point indices, with a unit normal from its winding; Distance is
        /// signed, positive on the normal's side, and Outside holds the points filed under it.
        /// </summary>
        private sealed class HullFace
        {
            public HullFace(Point3d[] p, int a, int b, int c)
            {
                V = [a, b, c];
                Normal = Vector3d.CrossProduct(p[b] - p[a], p[c] - p[a]);
                Normal.Unitize();
                Origin = p[a];
            }

            public readonly int[] V;
            public readonly Vector3d Normal;
            public readonly Point3d Origin;
            public readonly List<int> Outside = new List<int>();
            public double Distance(Point3d point) => (point - Origin) * Normal;
        }

        /// <summary>
        /// A point goes to at most one face, the first in list order that it lies more than eps
        /// above, so list order decides which face claims it.
        /// </summary>
        private static void Assign(Point3d[] p, List<HullFace> faces, IEnumerable<int> points, double eps)
        {
            foreach (var i in points)
            {
                var face = faces.FirstOrDefault(f => f.Distance(p[i]) > eps);
                face?.Outside.Add(i);
            }
        }

        /// <summary>
        /// Joins neighbouring triangles of one plane (within a thousand times the hull's tolerance)
        /// into one polygon and walks its boundary, dropping corners that lie on a straight side.
        /// </summary>
        private static Polyline[] MergeCoplanar(Point3d[] p, List<HullFace> hull, double eps)
        {
            // Union-find over face indices; Root compresses paths as it climbs.
            var group = Enumerable.Range(0, hull.Count).ToArray();
            int Root(int g) => group[g] == g ? g : group[g] = Root(group[g]);
            // owner maps each directed edge to its triangle, so looking up the reversed edge finds
            // the neighbour across it.
            var owner = new Dictionary<(int, int), int>();
            for (var f = 0; f < hull.Count; f++)
                for (var k = 0; k < 3; k++) owner[(hull[f].V[k], hull[f].V[(k + 1) % 3])] = f;
            for (var f = 0; f < hull.Count; f++)
                for (var k = 0; k < 3; k++)
                {
                    var other = owner[(hull[f].V[(k + 1) % 3], hull[f].V[k])];
                    // Neighbours join when their unit normals' dot product exceeds 1 - 1e-9, an
                    // angle under about 4.5e-5 radians, and the face's third corner lies within a
                    // thousand eps of the neighbour's plane.
                    if (hull[f].Normal * hull[other].Normal > 1 - 1e-9 && Math.Abs(hull[other].Distance(p[hull[f].V[(k + 2) % 3]])) <= eps * 1000)
                        group[Root(f)] = Root(other);
                }

            var result = new List<Polyline>();
            foreach (var members in Enumerable.Range(0, hull.Count).GroupBy(Root))
            {
                var next = new Dictionary<int, int>();
                foreach (var f in members)
                    for (var k = 0; k < 3; k++)
                    {
                        int a = hull[f].V[k], b = hull[f].V[(k + 1) % 3];
                        // An edge is on the boundary when the triangle across it is in another
                        // group; next links each boundary vertex to the following one, keeping the
                        // triangles' outward winding.
                        if (Root(owner[(b, a)]) != members.Key) next[a] = b;
                    }
                var loop = new List<int> { next.Keys.First() };
                // Follows next from any boundary vertex until the walk returns to its start,
                // taking at most one step per boundary edge.
                while (loop.Count <= next.Count && next[loop[loop.Count - 1]] != loop[0])
                    loop.Add(next[loop[loop.Count - 1]]);
                var polyline = new Polyline();
                for (var k = 0; k < loop.Count; k++)
                {
                    var prev = p[loop[(k + loop.Count - 1) % loop.Count]];
                    var here = p[loop[k]];
                    var after = p[loop[(k + 1) % loop.Count]];
                    // The cross product equals (here - prev) × (after - prev), whose length is the
                    // chord length times here's distance from the line through prev and after, so
                    // a corner stays only when it lies more than eps off that line; (0,0,0),
                    // (1,0,0), (2,0,0) drop the middle point.
                    if (Vector3d.CrossProduct(here - prev, after - here).Length > eps * (after - prev).Length)
                        polyline.Add(here);
                }
                // Repeating the first point closes the polyline, the form MeshFromClosedPolylines
                // expects and strips again.
                polyline.Add(polyline[0]);
                result.Add(polyline);
            }
            return result.ToArray();
        }
    }
}

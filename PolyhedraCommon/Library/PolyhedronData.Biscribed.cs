using PolyhedraCommon.Geometry.Conway;
using Rhino.Geometry;

namespace PolyhedraCommon.Library
{
    internal static partial class PolyhedronData
    {
        /// <summary>
        /// The biscribed form of a recipe: every corner on one sphere and every face plane touching
        /// a second sphere, both centred on the origin; null when the iteration breaks down. From
        /// the canonical form, corners are put on the sphere of their mean radius, then every face
        /// plane is moved to the mean plane distance and each corner to the least-squares meeting
        /// point of its face planes, until the faces are flat and their distances agree to 1e-10 of
        /// the radius. Each step commutes with the symmetries of the shape, so it keeps them.
        /// </summary>
        private static ConwayMesh Biscribed(string recipe)
        {
            var mesh = Canonical(recipe);
            var v = mesh.Vertices.ToArray();
            var faces = mesh.Faces;
            var normals = new Vector3d[faces.Count];
            var distances = new double[faces.Count];
            for (var pass = 0; pass < 20000; pass++)
            {
                var radius = v.Average(p => p.DistanceTo(Point3d.Origin));
                for (var i = 0; i < v.Length; i++)
                    v[i] = Point3d.Origin + radius / v[i].DistanceTo(Point3d.Origin) * (v[i] - Point3d.Origin);
                var spread = 0.0;
                for (var f = 0; f < faces.Count; f++)
                {
                    var normal = normals[f] = ConwayOperators.FaceNormal(v, faces[f]);
                    var heights = faces[f].Select(i => (v[i] - Point3d.Origin) * normal).ToArray();
                    distances[f] = heights.Average();
                    spread = Math.Max(spread, heights.Max() - heights.Min());
                }
                spread = Math.Max(spread, distances.Max() - distances.Min());
                if (spread < 1e-10 * radius)
                    return new ConwayMesh(v, faces);
                // A spread past the radius (or NaN, where planes stop meeting in a point) means the
                // iteration has broken down.
                if (!(spread < radius))
                    break;

                var distance = distances.Average();
                var sums = new Vector3d[v.Length, 4];
                for (var f = 0; f < faces.Count; f++)
                {
                    var n = normals[f];
                    foreach (var i in faces[f])
                    {
                        sums[i, 0] += n.X * n;
                        sums[i, 1] += n.Y * n;
                        sums[i, 2] += n.Z * n;
                        sums[i, 3] += distance * n;
                    }
                }
                for (var i = 0; i < v.Length; i++)
                {
                    // Cramer's rule on the normal equations, whose matrix is symmetric.
                    var (a, b, c, rhs) = (sums[i, 0], sums[i, 1], sums[i, 2], sums[i, 3]);
                    v[i] = new Point3d(rhs * Vector3d.CrossProduct(b, c), a * Vector3d.CrossProduct(rhs, c),
                        a * Vector3d.CrossProduct(b, rhs)) / (a * Vector3d.CrossProduct(b, c));
                }
            }
            return null;
        }
    }
}

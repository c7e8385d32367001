using PolyhedraCommon.Geometry.Conway;
using Rhino.Geometry;

namespace PolyhedraCommon.Library
{
    internal static partial class PolyhedronData
    {
        /// <summary>
        /// The uniform prism or antiprism {n/m} of edge 1 about the z axis, crossed when m > n/2:
        /// top corners T_k = k, bottom corners B_k = n + k, two star faces that each wind m times
        /// round their centre (T_0, T_m, T_2m, ...), and n squares or 2n triangles between them.
        /// </summary>
        private static ConwayMesh StarPrism(string fraction, bool antiprism)
        {
            var nm = fraction.Split('/').Select(int.Parse).ToArray();
            int n = nm[0], m = nm[1];
            var theta = Math.PI * m / n;
            var radius = 0.5 / Math.Sin(theta);
            var half = antiprism ? Math.Sqrt(1 - 0.25 / (Math.Cos(theta / 2) * Math.Cos(theta / 2))) / 2 : 0.5;
            var mesh = new ConwayMesh();
            for (var k = 0; k < 2 * n; k++)
            {
                var angle = k < n ? 2 * Math.PI * k / n : (2 * (k - n) + (antiprism ? m : 0)) * Math.PI / n;
                mesh.AddVertex(new Point3d(radius * Math.Cos(angle), radius * Math.Sin(angle), k < n ? half : -half));
            }
            mesh.AddFace(Enumerable.Range(0, n).Select(k => k * m % n).ToArray());
            mesh.AddFace(Enumerable.Range(0, n).Select(k => n + (n - k) * m % n).ToArray());
            for (var k = 0; k < n; k++)
            {
                var next = (k + m) % n;
                if (antiprism)
                {
                    mesh.AddFace(next, k, n + k);
                    mesh.AddFace(n + k, n + next, next);
                }
                else
                    mesh.AddFace(next, k, n + k, n + next);
            }
            return mesh;
        }
    }
}

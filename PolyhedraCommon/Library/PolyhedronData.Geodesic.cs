using System.Globalization;
using System.Numerics;
using PolyhedraCommon.Geometry.Conway;
using Rhino.Geometry;

namespace PolyhedraCommon.Library
{
    internal static partial class PolyhedronData
    {
        /// <summary>
        /// The canonical form of the Goldberg-Coxeter subdivision (a, b) of a canonical base whose
        /// faces are all triangles or all parallelograms ("I 5 3", "jD 8 0"). Each base face is laid
        /// on the triangular or square lattice as the polygon with first side a + b u, u the
        /// lattice's second unit; a lattice cell belongs to the face that holds its centre, and a
        /// corner of the cell that falls beyond a side lies in the neighbour across it, which the
        /// half turn about the middle of that side unfolds. With b on the side of u every chiral
        /// pattern has the same hand.
        /// </summary>
        private static ConwayMesh Geodesic(string arguments)
        {
            var fields = arguments.Split(' ');
            var solid = Canonical(fields[0]);
            var n = solid.Faces[0].Length;
            if (n != 3 && n != 4 || solid.Faces.Any(f => f.Length != n))
                throw new ArgumentException("A geodesic base has only triangles or only quadrilaterals.");
            var a = int.Parse(fields[1], CultureInfo.InvariantCulture);
            var b = int.Parse(fields[2], CultureInfo.InvariantCulture);

            // Lattice points are measured in units of a face's first side, a + b u, so every face is
            // the same polygon: 0, 1, u with u = e^(i pi / 3), or 0, 1, 1 + i, i with u = i.
            var corners = new Complex[n];
            for (var j = 1; j < n; j++)
                corners[j] = corners[j - 1] + Complex.FromPolarCoordinates(1, 2 * Math.PI * (j - 1) / n);
            var unit = corners[n - 1];
            var side = a + b * unit;
            int[][] cells = n == 3 ? [[0, 0, 1, 0, 0, 1], [1, 0, 1, 1, 0, 1]] : [[0, 0, 1, 0, 1, 1, 0, 1]];
            var reach = a + b + 1;

            var sideOf = new Dictionary<(int, int), (int, int)>();
            for (var f = 0; f < solid.FaceCount; f++)
                for (var j = 0; j < n; j++)
                    sideOf[(solid.Faces[f][j], solid.Faces[f][(j + 1) % n])] = (f, j);

            // A point beyond side k of face f is, by the half turn, a point of the neighbour g whose
            // side m runs that side backwards; corner j of the polygon is then corner m + j - k of g.
            Point3d Position(int f, Complex z)
            {
                var turn = 0;
                for (var k = 0; k < n && !Inside(corners, z); k++)
                {
                    var across = corners[k] + corners[(k + 1) % n] - z;
                    if (Inside(corners, across))
                    {
                        var (g, m) = sideOf[(solid.Faces[f][(k + 1) % n], solid.Faces[f][k])];
                        (f, z, turn) = (g, across, m - k + n);
                    }
                }
                if (!Inside(corners, z))
                    throw new ArgumentException("A lattice cell reaches past the faces next to its own.");
                var corner = solid.Faces[f].Select(i => solid.Vertices[i]).ToArray();
                var t = z.Imaginary / unit.Imaginary;
                var s = z.Real - t * unit.Real;
                var origin = corner[turn % n];
                return origin + s * (corner[(turn + 1) % n] - origin) + t * (corner[(turn + n - 1) % n] - origin);
            }

            var polylines = new List<Polyline>();
            for (var f = 0; f < solid.FaceCount; f++)
                for (var x = -reach; x <= reach; x++)
                    for (var y = -reach; y <= reach; y++)
                        foreach (var cell in cells)
                        {
                            var points = Enumerable.Range(0, cell.Length / 2).Select(i => (x + cell[2 * i] + (y + cell[2 * i + 1]) * unit) / side).ToArray();
                            var centre = points.Aggregate(Complex.Zero, (sum, p) => sum + p) / points.Length;
                            if (Inside(corners, centre))
                                polylines.Add(new Polyline(points.Select(p => Position(f, p))));
                        }

            // A cell whose centre lies on a side is found from both faces.
            var welded = ConwayMesh.FromPolylines(polylines, 1e-6);
            var mesh = new ConwayMesh(welded.Vertices.Select(p => p / p.DistanceTo(Point3d.Origin)),
                welded.Faces.DistinctBy(f => string.Join(" ", f.Order())));
            mesh.OrientConsistent();
            return Polished(Newton(mesh));
        }

        /// <summary>
        /// Newton's method on the canonical conditions: each edge at distance 1 from the origin,
        /// each quadrilateral flat (its corners span no volume). Each step solves the linearized
        /// conditions for the smallest move, which keeps the symmetry of the start and so the
        /// tangent points centred on the origin. Canonicalize's passes gain only a fixed fraction
        /// of the error, which for a thousand corners takes many thousands of passes.
        /// </summary>
        private static ConwayMesh Newton(ConwayMesh mesh)
        {
            var pos = mesh.Vertices.ToArray();
            var edges = new HashSet<(int, int)>();
            foreach (var face in mesh.Faces)
                for (var i = 0; i < face.Length; i++)
                    edges.Add(Edge(face[i], face[(i + 1) % face.Length]));
            var rows = edges.Select(e => new[] { e.Item1, e.Item2 }).Concat(mesh.Faces.Where(f => f.Length == 4)).ToArray();
            var gradients = rows.Select(row => new Vector3d[row.Length]).ToArray();
            var values = new double[rows.Length];
            for (var step = 0; step < 50 && Deviation(new ConwayMesh(pos, mesh.Faces)) > 1e-11; step++)
            {
                for (var k = 0; k < rows.Length; k++)
                {
                    var (row, gradient) = (rows[k], gradients[k]);
                    if (row.Length == 2)
                    {
                        // The distance of the line through u and v is |u x v| / |v - u|.
                        Vector3d u = (Vector3d)pos[row[0]], v = (Vector3d)pos[row[1]], d = v - u, c = Vector3d.CrossProduct(u, v);
                        double cross = c.Length, length = d.Length, cube = length * length * length;
                        gradient[0] = Vector3d.CrossProduct(v, c) / (cross * length) + cross / cube * d;
                        gradient[1] = Vector3d.CrossProduct(c, u) / (cross * length) - cross / cube * d;
                        values[k] = cross / length - 1;
                    }
                    else
                    {
                        Vector3d e1 = pos[row[1]] - pos[row[0]], e2 = pos[row[2]] - pos[row[0]], e3 = pos[row[3]] - pos[row[0]];
                        (gradient[1], gradient[2], gradient[3]) = (Vector3d.CrossProduct(e2, e3), Vector3d.CrossProduct(e3, e1), Vector3d.CrossProduct(e1, e2));
                        gradient[0] = -(gradient[1] + gradient[2] + gradient[3]);
                        values[k] = e1 * gradient[1];
                    }
                    // Each row scaled to a unit gradient keeps the conjugate gradients few.
                    var norm = Math.Sqrt(gradient.Sum(g => g * g));
                    for (var i = 0; i < row.Length; i++)
                        gradient[i] /= norm;
                    values[k] /= norm;
                }
                var move = LeastSquares(rows, gradients, values, pos.Length);
                for (var i = 0; i < pos.Length; i++)
                    pos[i] += move[i];
            }
            return new ConwayMesh(pos, mesh.Faces);
        }

        /// <summary>
        /// The smallest move x that makes every linear row vanish (the sum over a row's corners of
        /// gradient * x[corner] + value = 0), by conjugate gradients on the normal equations, to a
        /// thousandth of the first residual.
        /// </summary>
        private static Vector3d[] LeastSquares(int[][] rows, Vector3d[][] gradients, double[] values, int count)
        {
            var x = new Vector3d[count];
            var s = new Vector3d[count];
            var p = new Vector3d[count];
            var r = values.Select(v => -v).ToArray();
            var q = new double[rows.Length];
            var goal = 1e-6 * r.Sum(v => v * v);
            double gamma = 0, residual = double.MaxValue;
            for (var pass = 0; pass < 20 * count && residual > goal; pass++)
            {
                Array.Clear(s);
                for (var k = 0; k < rows.Length; k++)
                    for (var i = 0; i < rows[k].Length; i++)
                        s[rows[k][i]] += r[k] * gradients[k][i];
                var next = s.Sum(v => v * v);
                for (var i = 0; i < count; i++)
                    p[i] = s[i] + (gamma == 0 ? 0 : next / gamma) * p[i];
                gamma = next;
                for (var k = 0; k < rows.Length; k++)
                {
                    q[k] = 0;
                    for (var i = 0; i < rows[k].Length; i++)
                        q[k] += gradients[k][i] * p[rows[k][i]];
                }
                var alpha = gamma / q.Sum(v => v * v);
                for (var i = 0; i < count; i++)
                    x[i] += alpha * p[i];
                residual = 0;
                for (var k = 0; k < rows.Length; k++)
                {
                    r[k] -= alpha * q[k];
                    residual += r[k] * r[k];
                }
            }
            return x;
        }

        /// <summary>
        /// Whether a point lies in the convex polygon of the given counter-clockwise corners or on
        /// its boundary.
        /// </summary>
        private static bool Inside(Complex[] corners, Complex z)
        {
            for (var j = 0; j < corners.Length; j++)
            {
                var side = corners[(j + 1) % corners.Length] - corners[j];
                var to = z - corners[j];
                if (side.Real * to.Imaginary - side.Imaginary * to.Real < -1e-9)
                    return false;
            }
            return true;
        }
    }
}

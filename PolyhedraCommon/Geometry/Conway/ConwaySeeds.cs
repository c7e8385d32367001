using Rhino.Geometry;

namespace PolyhedraCommon.Geometry.Conway;

/// <summary>
/// The seed shapes of the notation: T, C, O, D, I, and a prism P, antiprism A or pyramid Y with
/// a side count (P6 is the hexagonal prism). Each is the convex hull of its vertices.
/// </summary>
public static class ConwaySeeds
{
    /// <summary>
    /// The seed of a token, or null when the token names no seed.
    /// </summary>
    public static ConwayMesh FromToken(ConwayToken token)
    {
        var phi = (1 + Math.Sqrt(5)) / 2;
        var sides = token.ArgInt(0, 0);
        switch (token.Symbol)
        {
            case 'T':
                return Hull(Signs(1, 1, 1).Where(p => p.X * p.Y * p.Z > 0));
            case 'C':
                return Hull(Signs(1, 1, 1));
            case 'O':
                return ConwayOperators.Dual(Hull(Signs(1, 1, 1)));
            case 'I':
                return Hull(Signs(0, 1, phi).SelectMany(p => new[] { p, new Point3d(p.Y, p.Z, p.X), new Point3d(p.Z, p.X, p.Y) }));
            case 'D':
                return ConwayOperators.Dual(FromToken(new ConwayToken('I', null)));
            case 'P':
            case 'A':
            case 'Y':
                if (sides < 3)
                    return null;
                var radius = 0.5 / Math.Sin(Math.PI / sides);
                var points = new List<Point3d>();
                for (var k = 0; k < sides; k++)
                {
                    var turn = 2 * Math.PI * k / sides;
                    var twist = token.Symbol == 'A' ? turn + Math.PI / sides : turn;
                    points.Add(new Point3d(radius * Math.Cos(turn), radius * Math.Sin(turn), 0.5));
                    if (token.Symbol != 'Y')
                        points.Add(new Point3d(radius * Math.Cos(twist), radius * Math.Sin(twist), -0.5));
                }
                if (token.Symbol == 'Y')
                    points.Add(new Point3d(0, 0, -0.5));
                return Hull(points);
            default:
                return null;
        }
    }

    private static IEnumerable<Point3d> Signs(double x, double y, double z) =>
        from sx in new[] { -1, 1 }
        from sy in new[] { -1, 1 }
        from sz in new[] { -1, 1 }
        select new Point3d(sx * x, sy * y, sz * z);

    private static ConwayMesh Hull(IEnumerable<Point3d> points) =>
        ConwayMesh.FromPolylines(PolyhedraUtils.PolylinesFromConvexHull(points.Distinct()), 1e-9);
}

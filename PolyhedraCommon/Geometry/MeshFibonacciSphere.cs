/*
 * Places points on the unit sphere along a golden-angle spiral. z falls evenly from top to bottom
 * while the longitude turns by 2π/φ per point. The offset keeps the first and last points off the
 * poles, and the one-argument constructor picks it from a step table by count.
 */
using Rhino.Geometry;

namespace PolyhedraCommon.Geometry;

/// <summary>
/// Builds a set of points over the unit sphere by spacing them along a
/// Fibonacci spiral.
/// </summary>
public class MeshFibonacciSphere
{
    public static readonly double GoldenRatio =
        (1.0 + Math.Sqrt(5.0)) / 2.0;

    private readonly Point3d[] m_points;

    public MeshFibonacciSphere(int count)
        : this(count, OptimalOffset(count))
    {
    }

    public MeshFibonacciSphere(int count, double offset)
    {
        if (count < 1)
        {
            m_points = Array.Empty<Point3d>();
            return;
        }

        m_points = new Point3d[count];

        double denominator = count - 1.0 + 2.0 * offset;

        for (int i = 0; i < count; i++)
        {
            double longitude = 2.0 * Math.PI * i / GoldenRatio;

            // With offset d the end points sit at z = ±(count - 1)/(count - 1 + 2d), so one point
            // with offset 0.33 gets z = 0 and lands at (1, 0, 0). A zero denominator, as for one
            // point with offset 0, also gives z = 0.
            double z = denominator == 0.0
                ? 0.0
                : 1.0 - 2.0 * (i + offset) / denominator;

            // Max keeps the square root real if z falls just outside -1..1.
            double planar = Math.Sqrt(Math.Max(0.0, 1.0 - z * z));

            double x = planar * Math.Cos(longitude);
            double y = planar * Math.Sin(longitude);

            m_points[i] = new Point3d(x, y, z);
        }
    }

    public int Count => m_points.Length;

    public Point3d this[int i] => m_points[i];

    /// <summary>
    /// Returns a copy so callers cannot change the stored points.
    /// </summary>
    public Point3d[] GetPoints() => (Point3d[])m_points.Clone();

    /// <summary>
    /// The spiral offset for a given number of points.
    /// </summary>
    public static double OptimalOffset(int count)
    {
        // Larger counts get larger offsets; for example, 100 points fall in the 24..176 band and
        // get 1.33.
        if (count >= 600000) return 214.0;
        if (count >= 400000) return 75.0;
        if (count >= 11000) return 27.0;
        if (count >= 890) return 10.0;
        if (count >= 177) return 3.33;
        if (count >= 24) return 1.33;
        return 0.33;
    }
}

/*
 * Scatters a requested number of points on or inside the unit sphere and spreads them apart by
 * repeated repulsion. The constructor places the first point at (1, 0, 0) and fills the rest by
 * rejection sampling. Each Relax call sums pairwise pushes into the Coordinate objects and then
 * moves them all together. MinMax reports the smallest half-spacing and the largest last move,
 * which a caller can compare between rounds of Relax.
 */
using Rhino.Geometry;

namespace PolyhedraCommon.Geometry;

/// <summary>
/// Builds a set of points over the unit sphere by relaxing a random set
/// under mutual repulsion.
/// </summary>
public class MeshDiffuseSphere
{
    private readonly int m_count;
    private readonly double m_limitThreshold;
    private readonly double m_jiggle;
    private readonly Random m_rnd;
    private readonly Coordinate[] m_xyz;
    private double m_max_change;
    private double m_min_radius;

    public MeshDiffuseSphere(int count, double jiggle, bool limit)
    {
        m_count = count;
        m_limitThreshold = jiggle;
        m_jiggle = jiggle;
        // Seeded from a new Guid, so each instance gives a different layout.
        m_rnd = new Random(Guid.NewGuid().GetHashCode());

        m_xyz = new Coordinate[m_count];

        if (m_count == 0)
        {
            return;
        }

        m_xyz[0] = new Coordinate(m_rnd, limit, 1.0, 0.0, 0.0);

        int index = 1;
        // A candidate closer than 0.001 to an accepted point is redrawn, so the loop runs until
        // count distinct points exist.
        while (index < m_count)
        {
            var candidate = new Coordinate(m_rnd, limit);

            bool duplicate = false;
            Point3d point = candidate.Point;
            for (int j = 0; j < index; j++)
            {
                if (Distance(m_xyz[j].Point, point) < 0.001)
                {
                    duplicate = true;
                    break;
                }
            }

            if (!duplicate)
            {
                m_xyz[index] = candidate;
                index++;
            }
        }
    }

    public int Count => m_count;

    public double LimitThreshold => m_limitThreshold;

    public Point3d this[int i] => m_xyz[i].Point;

    public Point3d[] GetPoints() =>
        m_xyz.Length == 0
            ? Array.Empty<Point3d>()
            : m_xyz.Select(x => x.Point).ToArray();

    public void Relax(int count)
    {
        // Only the first n points take part; later points neither push nor move.
        int n = count < m_count ? count : m_count;

        for (int i = 0; i < n; i++)
        {
            m_xyz[i].ZeroForce();
        }

        for (int i = 0; i < n - 1; i++)
        {
            Point3d a = m_xyz[i].Point;

            for (int j = i + 1; j < n; j++)
            {
                Point3d b = m_xyz[j].Point;

                // The push is (b - a)/|b - a|², with length 1/|b - a|, so points 0.5 apart
                // exchange a push of 2. Point i receives it toward j and j receives the reverse,
                // and MoveOverSphere subtracts it, so the two separate.
                double fx = b.X - a.X;
                double fy = b.Y - a.Y;
                double fz = b.Z - a.Z;

                double magnitude_squared = fx * fx + fy * fy + fz * fz;
                // Coincident points have no direction between them and are skipped.
                if (magnitude_squared == 0.0)
                {
                    continue;
                }

                double scale = 1.0 / magnitude_squared;
                fx *= scale;
                fy *= scale;
                fz *= scale;

                m_xyz[i].AddForce(fx, fy, fz);
                m_xyz[j].AddForce(-fx, -fy, -fz);
            }
        }

        if (n > 0)
        {
            // The first point loses its force, so it moves only by jiggle.
            m_xyz[0].ZeroForce();
        }

        // Moves happen only after all forces are summed, so every push uses positions from the
        // same step.
        for (int i = 0; i < n; i++)
        {
            m_xyz[i].MoveOverSphere(m_jiggle);
        }
    }

    public MinMaxPair MinMax(int count)
    {
        // These totals restart on each call; with fewer than two points the radius stays 1.0.
        m_min_radius = 1.0;
        m_max_change = 0.0;

        int n = count < m_count ? count : m_count;

        for (int i = 0; i < n; i++)
        {
            for (int j = 0; j < n; j++)
            {
                if (i == j)
                {
                    continue;
                }

                // Half the distance between two points, the largest radius of balls around them
                // that do not overlap. Each coordinate's Minimum keeps the smallest such value
                // over all calls, because it is never reset.
                double radius = m_xyz[i].DistanceTo(m_xyz[j]) / 2.0;

                if (radius < m_min_radius)
                {
                    m_min_radius = radius;
                }

                if (radius < m_xyz[i].Minimum)
                {
                    m_xyz[i].Minimum = radius;
                }
            }

            if (m_xyz[i].Change > m_max_change)
            {
                m_max_change = m_xyz[i].Change;
            }
        }

        return new MinMaxPair(m_min_radius, m_max_change);
    }

    private static double Distance(Point3d a, Point3d b) => a.DistanceTo(b);
}

/// <summary>
/// Holds the smallest half-spacing and the largest last move, as returned by MinMax.
/// </summary>
public struct MinMaxPair
{
    public readonly double MinRadius;
    public readonly double MaxChange;

    public MinMaxPair(double minRadius, double maxChange)
    {
        MinRadius = minRadius;
        MaxChange = maxChange;
    }
}

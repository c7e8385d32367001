/*
 * Holds one movable point for a repulsion relaxation and moves it by a summed force plus a random
 * jiggle. A caller clears the force with ZeroForce, adds pairwise pushes with AddForce, then calls
 * MoveOverSphere. MoveOverSphere either projects the point back onto the unit sphere or, when
 * limited, only pulls it back inside the unit ball. The Random comes from the owner, so all
 * coordinates draw from one sequence.
 */
using Rhino.Geometry;

namespace PolyhedraCommon.Geometry;

internal sealed class Coordinate
{
    private readonly Random m_rnd;
    private readonly bool m_limit;
    private Point3d m_point;
    private Vector3d m_force_direction;
    private Vector3d m_jiggle_direction;
    private double m_change_magnitude;
    /// <summary>
    /// Starts at 2.0, above any half-distance between points on or inside the unit sphere, so the
    /// first value MinMax measures replaces it; after that it only decreases.
    /// </summary>
    private double m_minimum = 2.0;

    public Coordinate(Random rnd, bool limit)
    {
        m_rnd = rnd;
        m_limit = limit;
        // Ordinates lie in -500..499, and normalizing turns them into a random unit direction; if
        // all three are zero the point stays at the origin.
        m_point = new Point3d(
            RandomOrdinate(), RandomOrdinate(), RandomOrdinate());
        Normalize();

        if (m_limit)
        {
            // When limited, r is the square root of 1..10, so the length shrinks to between about
            // 0.32 and 1; Next(10) = 3 gives r = 2 and a point at radius 0.5.
            double r = Math.Sqrt(m_rnd.Next(10) + 1);
            m_point = new Point3d(
                m_point.X / r, m_point.Y / r, m_point.Z / r);
        }
    }

    public Coordinate(Random rng, bool limit, double x, double y, double z)
    {
        m_rnd = rng;
        m_limit = limit;
        m_point = new Point3d(x, y, z);
    }

    private double RandomOrdinate() => m_rnd.Next(1000) - 500;

    public Point3d Point => m_point;

    public double Minimum
    {
        get => m_minimum;
        set => m_minimum = value;
    }

    public double Change => m_change_magnitude;

    public void ZeroForce() => m_force_direction = Vector3d.Zero;

    public void AddForce(double fx, double fy, double fz) =>
        m_force_direction += new Vector3d(fx, fy, fz);

    private void AddJiggle(double jiggle)
    {
        // Each component is jiggle times k/10 for k in -10..10, so it spans -jiggle..jiggle in
        // tenths; jiggle 0.05 moves in steps of 0.005.
        m_jiggle_direction = new Vector3d(
            jiggle * ((m_rnd.Next(21) - 10) / 10.0),
            jiggle * ((m_rnd.Next(21) - 10) / 10.0),
            jiggle * ((m_rnd.Next(21) - 10) / 10.0));
    }

    public double DistanceTo(Coordinate other)
    {
        double dx = other.m_point.X - m_point.X;
        double dy = other.m_point.Y - m_point.Y;
        double dz = other.m_point.Z - m_point.Z;
        return Math.Sqrt(dx * dx + dy * dy + dz * dz);
    }

    public void MoveOverSphere(double jiggle)
    {
        double x = m_point.X;
        double y = m_point.Y;
        double z = m_point.Z;

        AddJiggle(jiggle);

        // The force is subtracted: AddForce receives pushes pointing toward the other points, so
        // subtracting moves this point away from them.
        m_point = new Point3d(
            m_point.X - m_force_direction.X + m_jiggle_direction.X,
            m_point.Y - m_force_direction.Y + m_jiggle_direction.Y,
            m_point.Z - m_force_direction.Z + m_jiggle_direction.Z);

        if (m_limit)
        {
            LimitToUnitSphere();
        }
        else
        {
            Normalize();
        }

        // Change covers the whole move from the position saved before jiggling, including the
        // projection back to the sphere.
        double dx = x - m_point.X;
        double dy = y - m_point.Y;
        double dz = z - m_point.Z;
        m_change_magnitude = Math.Sqrt(dx * dx + dy * dy + dz * dz);
    }

    private void LimitToUnitSphere()
    {
        double magnitude_squared =
            m_point.X * m_point.X + m_point.Y * m_point.Y + m_point.Z * m_point.Z;

        // Points on or inside the unit sphere are left where they are; only points outside it are
        // scaled back to radius 1.
        if (magnitude_squared <= 1.0 || magnitude_squared == 0.0)
        {
            return;
        }

        double scale = 1.0 / Math.Sqrt(magnitude_squared);
        m_point = new Point3d(
            m_point.X * scale, m_point.Y * scale, m_point.Z * scale);
    }

    private void Normalize()
    {
        double magnitude_squared =
            m_point.X * m_point.X + m_point.Y * m_point.Y + m_point.Z * m_point.Z;

        // A point at the origin has no direction, so it is left unchanged rather than divided by
        // zero.
        if (magnitude_squared == 0.0)
        {
            return;
        }

        double scale = 1.0 / Math.Sqrt(magnitude_squared);
        m_point = new Point3d(
            m_point.X * scale, m_point.Y * scale, m_point.Z * scale);
    }
}

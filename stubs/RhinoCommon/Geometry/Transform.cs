// Stand-in for Rhino.Geometry.Transform of the Rhino SDK (RhinoCommon): only the members this program calls.
using System.Runtime.CompilerServices;

namespace Rhino.Geometry;

/// <summary>A 4x4 matrix acting on column vectors (x, y, z, 1).</summary>
public struct Transform
{
    [InlineArray(16)]
    private struct Entries
    {
        private double m_first;
    }

    private Entries m_entries;

    public double this[int row, int column]
    {
        get => m_entries[row * 4 + column];
        set => m_entries[row * 4 + column] = value;
    }

    public static Transform Identity
    {
        get
        {
            var xform = new Transform();
            for (int i = 0; i < 4; i++)
                xform[i, i] = 1.0;
            return xform;
        }
    }

    /// <summary>True when every entry is a finite number.</summary>
    public bool IsValid
    {
        get
        {
            for (int i = 0; i < 16; i++)
            {
                if (!RhinoMath.IsValidDouble(m_entries[i]))
                    return false;
            }
            return true;
        }
    }

    public static Transform Translation(Vector3d motion)
    {
        var xform = Identity;
        xform[0, 3] = motion.X;
        xform[1, 3] = motion.Y;
        xform[2, 3] = motion.Z;
        return xform;
    }

    /// <summary>Uniform scale about an anchor point.</summary>
    public static Transform Scale(Point3d anchor, double scaleFactor)
    {
        var xform = Identity;
        for (int i = 0; i < 3; i++)
            xform[i, i] = scaleFactor;
        xform[0, 3] = anchor.X * (1 - scaleFactor);
        xform[1, 3] = anchor.Y * (1 - scaleFactor);
        xform[2, 3] = anchor.Z * (1 - scaleFactor);
        return xform;
    }

    /// <summary>Right-handed rotation by angleRadians about the line through center along axis (Rodrigues).</summary>
    public static Transform Rotation(double angleRadians, Vector3d rotationAxis, Point3d rotationCenter)
    {
        var k = rotationAxis;
        if (!k.Unitize())
            return Identity;
        double c = Math.Cos(angleRadians), s = Math.Sin(angleRadians), t = 1 - c;
        var xform = Identity;
        xform[0, 0] = t * k.X * k.X + c;
        xform[0, 1] = t * k.X * k.Y - s * k.Z;
        xform[0, 2] = t * k.X * k.Z + s * k.Y;
        xform[1, 0] = t * k.X * k.Y + s * k.Z;
        xform[1, 1] = t * k.Y * k.Y + c;
        xform[1, 2] = t * k.Y * k.Z - s * k.X;
        xform[2, 0] = t * k.X * k.Z - s * k.Y;
        xform[2, 1] = t * k.Y * k.Z + s * k.X;
        xform[2, 2] = t * k.Z * k.Z + c;
        return Translation((Vector3d)rotationCenter) * xform * Translation(-(Vector3d)rotationCenter);
    }

    /// <summary>Maps the frame of plane0 onto the frame of plane1: origin to origin, axis to axis.</summary>
    public static Transform PlaneToPlane(Plane plane0, Plane plane1)
    {
        Vector3d[] from = { plane0.XAxis, plane0.YAxis, plane0.ZAxis };
        Vector3d[] to = { plane1.XAxis, plane1.YAxis, plane1.ZAxis };
        var xform = Identity;
        for (int r = 0; r < 3; r++)
        {
            for (int c = 0; c < 3; c++)
            {
                double sum = 0;
                for (int i = 0; i < 3; i++)
                    sum += Component(to[i], r) * Component(from[i], c);
                xform[r, c] = sum;
            }
        }
        var origin = plane0.Origin;
        origin.Transform(xform);
        return Translation(plane1.Origin - origin) * xform;
    }

    private static double Component(Vector3d v, int index) => index == 0 ? v.X : index == 1 ? v.Y : v.Z;

    /// <summary>a * b applies b first, then a.</summary>
    public static Transform operator *(Transform a, Transform b)
    {
        var product = new Transform();
        for (int r = 0; r < 4; r++)
        {
            for (int c = 0; c < 4; c++)
            {
                double sum = 0;
                for (int i = 0; i < 4; i++)
                    sum += a[r, i] * b[i, c];
                product[r, c] = sum;
            }
        }
        return product;
    }
}

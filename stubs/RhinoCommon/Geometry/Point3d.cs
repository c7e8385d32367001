// Stand-in for Rhino.Geometry.Point3d and Point3f of the Rhino SDK (RhinoCommon): only the members this program calls.
namespace Rhino.Geometry;

public struct Point3d
{
    public double X { get; set; }
    public double Y { get; set; }
    public double Z { get; set; }

    public Point3d(double x, double y, double z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    public Point3d(Point3f point) : this(point.X, point.Y, point.Z) { }

    public Point3d(Vector3d vector) : this(vector.X, vector.Y, vector.Z) { }

    public static Point3d Origin => new Point3d(0, 0, 0);

    public bool IsValid => RhinoMath.IsValidDouble(X) && RhinoMath.IsValidDouble(Y) && RhinoMath.IsValidDouble(Z);

    public double DistanceTo(Point3d other) => (this - other).Length;

    /// <summary>Applies the full 4x4 matrix, dividing by the homogeneous w.</summary>
    public void Transform(Transform xform)
    {
        double w = xform[3, 0] * X + xform[3, 1] * Y + xform[3, 2] * Z + xform[3, 3];
        if (w == 0.0)
            w = 1.0;
        double x = xform[0, 0] * X + xform[0, 1] * Y + xform[0, 2] * Z + xform[0, 3];
        double y = xform[1, 0] * X + xform[1, 1] * Y + xform[1, 2] * Z + xform[1, 3];
        double z = xform[2, 0] * X + xform[2, 1] * Y + xform[2, 2] * Z + xform[2, 3];
        X = x / w;
        Y = y / w;
        Z = z / w;
    }

    public static Point3d operator +(Point3d a, Point3d b) => new Point3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
    public static Point3d operator +(Point3d p, Vector3d v) => new Point3d(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
    public static Point3d operator -(Point3d p, Vector3d v) => new Point3d(p.X - v.X, p.Y - v.Y, p.Z - v.Z);
    public static Vector3d operator -(Point3d a, Point3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
    public static Point3d operator *(Point3d p, double t) => new Point3d(p.X * t, p.Y * t, p.Z * t);
    public static Point3d operator *(double t, Point3d p) => p * t;
    public static Point3d operator /(Point3d p, double t) => new Point3d(p.X / t, p.Y / t, p.Z / t);

    public static explicit operator Vector3d(Point3d p) => new Vector3d(p.X, p.Y, p.Z);
    public static explicit operator Point3d(Vector3d v) => new Point3d(v.X, v.Y, v.Z);

    public override string ToString() => $"{X},{Y},{Z}";
}

/// <summary>Single-precision point, as read back from a mesh vertex list.</summary>
public struct Point3f
{
    public float X { get; set; }
    public float Y { get; set; }
    public float Z { get; set; }

    public Point3f(float x, float y, float z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    public static implicit operator Point3d(Point3f p) => new Point3d(p);

    public override string ToString() => $"{X},{Y},{Z}";
}

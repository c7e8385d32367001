// Stand-in for Rhino.Geometry.Vector3d of the Rhino SDK (RhinoCommon): only the members this program calls.
namespace Rhino.Geometry;

public struct Vector3d
{
    public double X { get; set; }
    public double Y { get; set; }
    public double Z { get; set; }

    public Vector3d(double x, double y, double z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    public Vector3d(Point3d point) : this(point.X, point.Y, point.Z) { }

    public static Vector3d Zero => new Vector3d(0, 0, 0);
    public static Vector3d XAxis => new Vector3d(1, 0, 0);
    public static Vector3d ZAxis => new Vector3d(0, 0, 1);

    public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);

    /// <summary>Scales to unit length; a zero or non-finite vector is left unchanged and gives false.</summary>
    public bool Unitize()
    {
        double length = Length;
        if (!(length > RhinoMath.ZeroTolerance) || !double.IsFinite(length))
            return false;
        X /= length;
        Y /= length;
        Z /= length;
        return true;
    }

    /// <summary>1 if parallel, -1 if antiparallel, 0 otherwise, within one degree.</summary>
    public int IsParallelTo(Vector3d other)
    {
        double lengths = Length * other.Length;
        if (!(lengths > 0.0))
            return 0;
        double cosine = (this * other) / lengths;
        double limit = Math.Cos(Math.PI / 180.0);
        return cosine >= limit ? 1 : cosine <= -limit ? -1 : 0;
    }

    public static Vector3d CrossProduct(Vector3d a, Vector3d b) =>
        new Vector3d(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

    /// <summary>Dot product.</summary>
    public static double Multiply(Vector3d a, Vector3d b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

    public static Vector3d operator +(Vector3d a, Vector3d b) => new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
    public static Vector3d operator -(Vector3d a, Vector3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
    public static Vector3d operator -(Vector3d v) => new Vector3d(-v.X, -v.Y, -v.Z);
    public static Vector3d operator *(Vector3d v, double t) => new Vector3d(v.X * t, v.Y * t, v.Z * t);
    public static Vector3d operator *(double t, Vector3d v) => v * t;
    public static Vector3d operator /(Vector3d v, double t) => new Vector3d(v.X / t, v.Y / t, v.Z / t);
    public static double operator *(Vector3d a, Vector3d b) => Multiply(a, b);

    public override string ToString() => $"{X},{Y},{Z}";
}

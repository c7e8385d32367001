// Stand-in for Rhino.Geometry.Plane of the Rhino SDK (RhinoCommon): only the members this program calls.
namespace Rhino.Geometry;

/// <summary>An origin with a right-handed orthonormal frame; ZAxis is the normal.</summary>
public struct Plane
{
    public Point3d Origin { get; set; }
    public Vector3d XAxis { get; set; }
    public Vector3d YAxis { get; set; }
    public Vector3d ZAxis { get; set; }

    public Plane(Plane other) => this = other;

    /// <summary>XAxis follows xDirection; YAxis is yDirection made perpendicular to it.</summary>
    public Plane(Point3d origin, Vector3d xDirection, Vector3d yDirection)
    {
        var x = xDirection;
        x.Unitize();
        var z = Vector3d.CrossProduct(xDirection, yDirection);
        z.Unitize();
        Origin = origin;
        XAxis = x;
        YAxis = Vector3d.CrossProduct(z, x);
        ZAxis = z;
    }

    public static Plane WorldXY => new Plane
    {
        Origin = Point3d.Origin,
        XAxis = Vector3d.XAxis,
        YAxis = new Vector3d(0, 1, 0),
        ZAxis = Vector3d.ZAxis
    };

    public Vector3d Normal => ZAxis;

    /// <summary>Valid when the origin is finite and the axes are unit, mutually perpendicular and right-handed.</summary>
    public bool IsValid
    {
        get
        {
            const double tolerance = 1e-9;
            var cross = Vector3d.CrossProduct(XAxis, YAxis) - ZAxis;
            return Origin.IsValid
                && Math.Abs(XAxis.Length - 1) < tolerance
                && Math.Abs(YAxis.Length - 1) < tolerance
                && Math.Abs(XAxis * YAxis) < tolerance
                && cross.Length < tolerance;
        }
    }
}

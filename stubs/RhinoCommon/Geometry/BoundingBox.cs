// Stand-in for Rhino.Geometry.BoundingBox and Sphere of the Rhino SDK (RhinoCommon): only the members this program calls.
namespace Rhino.Geometry;

/// <summary>Axis-aligned box; a box built from no points has Min above Max and is not valid.</summary>
public struct BoundingBox
{
    public Point3d Min { get; set; }
    public Point3d Max { get; set; }

    public BoundingBox(Point3d min, Point3d max)
    {
        Min = min;
        Max = max;
    }

    public BoundingBox(IEnumerable<Point3d> points)
    {
        double inf = double.PositiveInfinity;
        var min = new Point3d(inf, inf, inf);
        var max = new Point3d(-inf, -inf, -inf);
        foreach (var p in points)
        {
            min = new Point3d(Math.Min(min.X, p.X), Math.Min(min.Y, p.Y), Math.Min(min.Z, p.Z));
            max = new Point3d(Math.Max(max.X, p.X), Math.Max(max.Y, p.Y), Math.Max(max.Z, p.Z));
        }
        Min = min;
        Max = max;
    }

    public bool IsValid => Min.IsValid && Max.IsValid && Min.X <= Max.X && Min.Y <= Max.Y && Min.Z <= Max.Z;

    public Point3d Center => 0.5 * (Min + Max);

    public Vector3d Diagonal => Max - Min;
}

public struct Sphere
{
    public Point3d Center { get; set; }
    public double Radius { get; set; }

    public Sphere(Point3d center, double radius)
    {
        Center = center;
        Radius = radius;
    }
}

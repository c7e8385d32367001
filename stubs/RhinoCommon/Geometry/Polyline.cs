// Stand-in for Rhino.Geometry.Polyline, Curve and PolylineCurve of the Rhino SDK (RhinoCommon): only the members this program calls.
namespace Rhino.Geometry;

public class Polyline : List<Point3d>
{
    public Polyline() { }

    public Polyline(int initialCapacity) : base(initialCapacity) { }

    public Polyline(IEnumerable<Point3d> collection) : base(collection) { }

    /// <summary>At least two points, all valid, and no zero-length segment.</summary>
    public bool IsValid
    {
        get
        {
            if (Count < 2)
                return false;
            for (int i = 0; i < Count; i++)
            {
                if (!this[i].IsValid || (i > 0 && this[i].DistanceTo(this[i - 1]) <= RhinoMath.ZeroTolerance))
                    return false;
            }
            return true;
        }
    }

    /// <summary>At least four points (a triangle and its closing point) with the last on the first.</summary>
    public bool IsClosed => Count >= 4 && this[0].DistanceTo(this[Count - 1]) <= RhinoMath.ZeroTolerance;

    public BoundingBox BoundingBox => new BoundingBox(this);

    public bool Transform(Transform xform)
    {
        for (int i = 0; i < Count; i++)
        {
            var p = this[i];
            p.Transform(xform);
            this[i] = p;
        }
        return true;
    }
}

public abstract class Curve : GeometryBase
{
}

/// <summary>A curve made of straight segments through its points.</summary>
public class PolylineCurve : Curve
{
    internal readonly Polyline m_polyline;

    public PolylineCurve(IEnumerable<Point3d> points) => m_polyline = new Polyline(points);

    public int PointCount => m_polyline.Count;

    public override bool Transform(Transform xform) => m_polyline.Transform(xform);

    public override BoundingBox GetBoundingBox(bool accurate) => m_polyline.BoundingBox;
}

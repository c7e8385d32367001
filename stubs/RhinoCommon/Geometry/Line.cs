// Stand-in for Rhino.Geometry.Line of the Rhino SDK (RhinoCommon): only the members this program calls.
namespace Rhino.Geometry;

/// <summary>A straight segment from From to To.</summary>
public struct Line
{
    public Line(Point3d from, Point3d to)
    {
        From = from;
        To = to;
    }

    public Point3d From { get; set; }
    public Point3d To { get; set; }

    /// <summary>The point of the line nearest the given one; on the segment when limited to it.</summary>
    public Point3d ClosestPoint(Point3d point, bool limitToFiniteSegment)
    {
        var direction = To - From;
        var length2 = direction * direction;
        var t = length2 > 0 ? (point - From) * direction / length2 : 0;
        if (limitToFiniteSegment) t = Math.Clamp(t, 0, 1);
        return From + t * direction;
    }
}

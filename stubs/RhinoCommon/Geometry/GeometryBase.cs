// Stand-in for Rhino.Geometry.GeometryBase, Point and PointCloud of the Rhino SDK (RhinoCommon): only the members this program calls.
using System.Drawing;

namespace Rhino.Geometry;

public abstract class GeometryBase
{
    /// <summary>Transforms the geometry in place.</summary>
    public abstract bool Transform(Transform xform);

    /// <summary>The box around the geometry's points; for these polygonal types it is always exact.</summary>
    public abstract BoundingBox GetBoundingBox(bool accurate);
}

public class Point : GeometryBase
{
    public Point(Point3d location) => Location = location;

    public Point3d Location { get; set; }

    public override bool Transform(Transform xform)
    {
        var p = Location;
        p.Transform(xform);
        Location = p;
        return true;
    }

    public override BoundingBox GetBoundingBox(bool accurate) => new BoundingBox(Location, Location);
}

public class PointCloud : GeometryBase
{
    private readonly List<Point3d> m_points = new List<Point3d>();
    private readonly List<Color> m_colors = new List<Color>();

    public void Add(Point3d point) => m_points.Add(point);

    public void Add(Point3d point, Color color)
    {
        m_points.Add(point);
        m_colors.Add(color);
    }

    /// <summary>True when every point has a colour.</summary>
    public bool ContainsColors => m_colors.Count > 0 && m_colors.Count == m_points.Count;

    public Point3d[] GetPoints() => m_points.ToArray();

    public Color[] GetColors() => m_colors.ToArray();

    public override bool Transform(Transform xform)
    {
        for (int i = 0; i < m_points.Count; i++)
        {
            var p = m_points[i];
            p.Transform(xform);
            m_points[i] = p;
        }
        return true;
    }

    public override BoundingBox GetBoundingBox(bool accurate) => new BoundingBox(m_points);
}

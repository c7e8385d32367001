// Stand-in for Rhino.Geometry.RTree and RTreeEventArgs of the Rhino SDK (RhinoCommon): only the members this program calls.
namespace Rhino.Geometry;

/// <summary>Spatial search over points by id; this stand-in scans every stored point.</summary>
public class RTree : IDisposable
{
    private readonly List<(Point3d Point, int Id)> m_items = new List<(Point3d, int)>();

    public bool Insert(Point3d point, int elementId)
    {
        m_items.Add((point, elementId));
        return true;
    }

    /// <summary>Calls back once for each stored point inside or on the sphere; true if any was found.</summary>
    public bool Search(Sphere sphere, EventHandler<RTreeEventArgs> callback)
    {
        bool found = false;
        foreach (var (point, id) in m_items)
        {
            if (point.DistanceTo(sphere.Center) <= sphere.Radius)
            {
                callback(this, new RTreeEventArgs(id));
                found = true;
            }
        }
        return found;
    }

    /// <summary>Drops the stored points.</summary>
    public void Dispose() => m_items.Clear();
}

public class RTreeEventArgs : EventArgs
{
    internal RTreeEventArgs(int id) => Id = id;

    public int Id { get; }
}

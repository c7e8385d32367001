// Stand-in for Rhino.Display (RhinoView, RhinoViewport, DisplayConduit, DisplayPipeline and their
// event arguments) of the Rhino SDK (RhinoCommon): only the members this program calls. There is no
// renderer: the pipeline draws nothing, but every enabled conduit is called on each redraw.
using System.Drawing;
using Rhino.Geometry;

namespace Rhino.Display;

public class RhinoView
{
    public RhinoViewport ActiveViewport { get; } = new RhinoViewport();
}

public class RhinoViewport
{
    private Plane m_construction_plane = Plane.WorldXY;

    public Plane ConstructionPlane() => m_construction_plane;
}

/// <summary>Takes draw calls; with no renderer behind it, none of them shows anything.</summary>
public class DisplayPipeline
{
    internal DisplayPipeline() { }

    public void DrawLine(Point3d from, Point3d to, Color color) { }

    public void DrawPolyline(IEnumerable<Point3d> polyline, Color color) { }

    public void DrawMeshWires(Mesh mesh, Color color) { }
}

public class DrawEventArgs : EventArgs
{
    internal DrawEventArgs(RhinoViewport viewport)
    {
        Viewport = viewport;
        Display = new DisplayPipeline();
    }

    public RhinoViewport Viewport { get; }

    public DisplayPipeline Display { get; }
}

public class CalculateBoundingBoxEventArgs : DrawEventArgs
{
    internal CalculateBoundingBoxEventArgs(RhinoViewport viewport) : base(viewport) { }

    /// <summary>The union of the boxes included so far; invalid until one is.</summary>
    public BoundingBox BoundingBox { get; private set; } = new BoundingBox(Enumerable.Empty<Point3d>());

    public void IncludeBoundingBox(BoundingBox box)
    {
        if (box.IsValid)
            BoundingBox = BoundingBox.IsValid ? new BoundingBox(new[] { BoundingBox.Min, BoundingBox.Max, box.Min, box.Max }) : box;
    }
}

/// <summary>Extra drawing that runs on each redraw while Enabled.</summary>
public abstract class DisplayConduit
{
    private static readonly List<DisplayConduit> g_enabled = new List<DisplayConduit>();

    public bool Enabled
    {
        get => g_enabled.Contains(this);
        set
        {
            g_enabled.Remove(this);
            if (value)
                g_enabled.Add(this);
        }
    }

    protected virtual void CalculateBoundingBox(CalculateBoundingBoxEventArgs e) { }

    protected virtual void CalculateBoundingBoxZoomExtents(CalculateBoundingBoxEventArgs e) { }

    protected virtual void DrawOverlay(DrawEventArgs e) { }

    /// <summary>One redraw of a viewport: each enabled conduit gives its box, then draws its overlay.</summary>
    internal static void DrawEnabled(RhinoViewport viewport)
    {
        foreach (var conduit in g_enabled.ToArray())
        {
            conduit.CalculateBoundingBox(new CalculateBoundingBoxEventArgs(viewport));
            conduit.DrawOverlay(new DrawEventArgs(viewport));
        }
    }
}

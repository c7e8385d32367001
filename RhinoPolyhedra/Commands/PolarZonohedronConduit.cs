/*
 * Draws a replaceable set of polylines as overlay feedback in Rhino viewports. Both bounding-box
 * hooks grow the view bounds to cover them, so they are neither clipped nor left out of zoom
 * extents.
 */
using System.Collections.Generic;

using System.Drawing;

using System.Linq;
using Rhino.ApplicationSettings;

using Rhino.Display;
using Rhino.Geometry;

namespace RhinoPolyhedra.Commands;

class PolarZonohedronConduit : DisplayConduit
{
    readonly List<Polyline> m_polylines = [];

    /// <summary>
    /// Read once when the conduit is built, so later feedback-color changes are not picked up.
    /// </summary>
    readonly Color m_color = AppearanceSettings.FeedbackColor;

    public void SetPolylines(IEnumerable<Polyline> polylines)
    {
        // Clearing first makes each call replace the previous set rather than append to it.
        m_polylines.Clear();
        m_polylines.AddRange(polylines.ToList());
    }

    protected override void CalculateBoundingBox(CalculateBoundingBoxEventArgs e)
    {
        foreach (var polyline in m_polylines)
        {
            e.IncludeBoundingBox(polyline.BoundingBox);
        }
    }

    protected override void CalculateBoundingBoxZoomExtents(CalculateBoundingBoxEventArgs e)
    {
        foreach (var polyline in m_polylines)
        {
            e.IncludeBoundingBox(polyline.BoundingBox);
        }
    }

    protected override void DrawOverlay(DrawEventArgs e)
    {
        foreach (var polyline in m_polylines)
        {
            e.Display.DrawPolyline(polyline, m_color);
        }
    }
}

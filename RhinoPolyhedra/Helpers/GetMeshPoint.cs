using System.Drawing;
using Rhino.Display;
using Rhino.Geometry;
using Rhino.Input.Custom;

namespace RhinoPolyhedra.Helpers
{
    /// <summary>
    /// Picks the scale factor or reference point that places a unit-sized mesh about a centre,
    /// drawing the placed mesh's wires while the point is picked.
    /// </summary>
    internal class GetMeshPoint : GetPoint
    {
        private readonly Point3d m_center;
        private Mesh m_preview;

        public GetMeshPoint(Point3d center) => m_center = center;

        /// <summary>
        /// The unit-sized mesh to place.
        /// </summary>
        public Mesh Mesh { get; set; }

        protected override void OnMouseMove(GetPointMouseEventArgs e)
        {
            base.OnMouseMove(e);
            m_preview = null;
            if (Mesh != null && CalculateTransform(e.Viewport, e.Point, out var xform))
            {
                m_preview = Mesh.Duplicate();
                m_preview.Transform(xform);
            }
        }

        protected override void OnDynamicDraw(GetPointDrawEventArgs e)
        {
            base.OnDynamicDraw(e);
            if (m_preview != null)
            {
                Color color = e.RhinoDoc.Layers.CurrentLayer.Color;
                e.Display.DrawMeshWires(m_preview, color);
            }
        }

        public bool CalculateTransform(RhinoViewport vp, Point3d pt, out Transform xform) => GetPolyhedronPoint.Placement(vp, m_center, pt, out xform);

        public bool CalculateTransform(RhinoViewport vp, double factor, out Transform xform) => GetPolyhedronPoint.Placement(vp, m_center, factor, out xform);
    }

    /// <summary>
    /// A mesh point getter whose unit mesh is a sphere of a number of subdivisions.
    /// </summary>
    internal abstract class GetMeshSpherePoint : GetMeshPoint
    {
        protected GetMeshSpherePoint(Point3d center) : base(center) { }

        /// <summary>
        /// Rebuilds Mesh as the unit sphere of that many subdivisions.
        /// </summary>
        public abstract void SetSubdivisions(int subdivisions);
    }
}

using RhinoPolyhedra.Commands;
using Rhino;
using Rhino.Display;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace RhinoPolyhedra.Helpers
{
    /// <summary>
    /// Picks the scale factor or reference point that places unit-sized outlines about a centre,
    /// previewing the placed outlines through a PolarZonohedronConduit while the point is picked.
    /// </summary>
    internal class GetPolyhedronPoint : GetPoint
    {
        private readonly Point3d m_center;
        private readonly PolarZonohedronConduit m_conduit = new PolarZonohedronConduit();
        private Polyline[] m_polylines = [];

        public GetPolyhedronPoint(Point3d center) => m_center = center;

        public void SetPolylines(IEnumerable<Polyline> polylines) => m_polylines = polylines.ToArray();

        /// <summary>
        /// The conduit shows the preview for the length of the Get alone.
        /// </summary>
        public new GetResult Get()
        {
            m_conduit.SetPolylines([]);
            m_conduit.Enabled = true;
            try
            {
                return base.Get();
            }
            finally
            {
                m_conduit.Enabled = false;
            }
        }

        protected override void OnMouseMove(GetPointMouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (CalculateTransform(e.Viewport, e.Point, out var xform))
            {
                m_conduit.SetPolylines(m_polylines.Select(polyline =>
                {
                    var placed = new Polyline(polyline);
                    placed.Transform(xform);
                    return placed;
                }));
            }
        }

        public bool CalculateTransform(RhinoViewport vp, Point3d pt, out Transform xform) => Placement(vp, m_center, pt, out xform);

        public bool CalculateTransform(RhinoViewport vp, double factor, out Transform xform) => Placement(vp, m_center, factor, out xform);

        /// <summary>
        /// Scales a unit shape by the distance from the centre to the point and orients it on the
        /// viewport's construction plane with its X axis toward the point. False when the point is
        /// on the centre.
        /// </summary>
        internal static bool Placement(RhinoViewport vp, Point3d center, Point3d pt, out Transform xform)
        {
            xform = Transform.Identity;
            if (vp is null || !pt.IsValid)
                return false;

            var plane = new Plane(vp.ConstructionPlane()) { Origin = center };
            var vector = pt - center;
            var distance = vector.Length;
            if (distance < RhinoMath.ZeroTolerance)
                return false;

            // A point along the plane's normal gives no direction in the plane, so the plane's Y axis
            // is kept.
            var yaxis = vector.IsParallelTo(plane.Normal) != 0 ? plane.YAxis : Vector3d.CrossProduct(plane.Normal, vector);
            plane = new Plane(center, vector, yaxis);
            if (!plane.IsValid)
                return false;

            xform = Transform.PlaneToPlane(Plane.WorldXY, plane) * Transform.Scale(Point3d.Origin, distance);
            return true;
        }

        /// <summary>
        /// Scales a unit shape by the factor on the construction plane at the centre. False for a
        /// factor of zero.
        /// </summary>
        internal static bool Placement(RhinoViewport vp, Point3d center, double factor, out Transform xform)
        {
            xform = Transform.Identity;
            if (vp is null || factor < RhinoMath.ZeroTolerance)
                return false;

            var plane = new Plane(vp.ConstructionPlane()) { Origin = center };
            xform = Transform.PlaneToPlane(Plane.WorldXY, plane) * Transform.Scale(Point3d.Origin, factor);
            return true;
        }
    }
}

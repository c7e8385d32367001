/*
 * Previews and builds a triangle-meshed sphere centred on a fixed origin while the user picks a
 * point. Each mouse move recomputes the mesh into a field, and the draw handler renders that field
 * as wires in the current layer's colour, so the preview always shows the mesh from the latest
 * move. The point overload aims the sphere's local X axis at the picked point. The radius overload
 * orients the sphere by the viewport's construction plane alone.
 */
using PolyhedraCommon.Geometry;
using Rhino;
using Rhino.Display;
using Rhino.Geometry;
using Rhino.Input.Custom;

namespace RhinoPolyhedra.Commands
{
  internal class GetMeshTriangleSpherePoint : GetPoint
  {
    #region Fields

    /// <summary>
    /// Null until the first mouse move, and again whenever the cursor gives no usable mesh; nothing
    /// is drawn then.
    /// </summary>
    private Mesh m_mesh;

    private readonly Point3d m_origin = Point3d.Origin;

    #endregion Fields

    #region Properties

    /// <summary>
    /// Passed to the triangulation as the edge length limit for every rebuilt sphere.
    /// </summary>
    public double MaxEdgeLength { get; set; } = 1.0;

    #endregion Properties

    #region Constructors

    public GetMeshTriangleSpherePoint(Point3d origin) => m_origin = origin;

    #endregion Constructors

    #region Methods

    protected override void OnMouseMove(GetPointMouseEventArgs args)
    {
      base.OnMouseMove(args);
      m_mesh = CalculateMesh(args.Viewport, args.Point);
    }

    protected override void OnDynamicDraw(GetPointDrawEventArgs args)
    {
      base.OnDynamicDraw(args);

      if (!(m_mesh is null))
      {
        System.Drawing.Color color = args.RhinoDoc.Layers.CurrentLayer.Color;
        args.Display.DrawMeshWires(m_mesh, color);
      }
    }

    public Mesh CalculateMesh(RhinoViewport vp, Point3d pt)
    {
      if (vp is null || !pt.IsValid)
        return null;

      Mesh mesh = null;

      Plane plane = new Plane(vp.ConstructionPlane()) { Origin = m_origin };

      Vector3d vector = pt - plane.Origin;
      double radius = vector.Length;

      if (radius >= RhinoMath.ZeroTolerance)
      {
        // Normal × vector is perpendicular to the vector, so it is a valid Y axis; when the vector
        // runs along the normal that product vanishes, so the plane's own Y axis is used instead.
        // Example: origin at zero and point (3,4,0) on world XY give radius 5 and Y axis (-4,3,0).
        Vector3d yaxis = vector.IsParallelTo(plane.Normal) != 0 ? plane.YAxis : Vector3d.CrossProduct(plane.Normal, vector);
        plane = new Plane(plane.Origin, vector, yaxis);
        if (plane.IsValid)
        {
          Mesh sphere = MeshSphere.CreateTriangleSphere(Point3d.Origin, radius, MaxEdgeLength);
          if (!(sphere is null))
          {
            // The sphere is built at world origin, and this mapping moves it onto the origin and
            // turns its X axis toward the point.
            Transform xform = Transform.PlaneToPlane(Plane.WorldXY, plane);
            sphere.Transform(xform);
            mesh = sphere;
          }
        }
      }

      return mesh;
    }

    public Mesh CalculateMesh(RhinoViewport vp, double radius)
    {
      if (vp is null || radius < RhinoMath.ZeroTolerance)
        return null;

      Mesh mesh = MeshSphere.CreateTriangleSphere(Point3d.Origin, radius, MaxEdgeLength);
      if (!(mesh is null))
      {
        Plane plane = new Plane(vp.ConstructionPlane()) { Origin = m_origin };
        Transform xform = Transform.PlaneToPlane(Plane.WorldXY, plane);
        mesh.Transform(xform);
      }

      return mesh;
    }

    #endregion Methods
  }
}

/*
 * Creates a triangle-meshed sphere from a picked centre and then a radius, while the MaxEdgeLength
 * option controls how fine the mesh is. The radius prompt previews the sphere on every mouse move.
 * A typed radius builds a sphere oriented by the construction plane. A picked point builds one
 * whose X axis points at that point. The mesh is built again from the final input rather than
 * taken from the preview, and the radius and edge length are kept for the next run.
 */
using PolyhedraCommon.Geometry;
using Rhino;
using Rhino.Commands;
using Rhino.Display;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using System;

namespace RhinoPolyhedra.Commands
{
  public class MeshTriangleSphereCommand : Command
  {
    #region Fields

    private double m_radius = 1.0;
    private double m_max_edge_length = 1.0;

    #endregion

    #region Properties

    public override string EnglishName => "MeshTriangleSphere";

    #endregion

    #region Methods

    protected override Result RunCommand(RhinoDoc doc, RunMode mode)
    {
      // Options
      OptionDouble maxEdgeLength = new OptionDouble(m_max_edge_length, true, 0.0);

      // Center
      GetPoint getPointCenter = new GetPoint();
      getPointCenter.SetCommandPrompt("Center of mesh triangle sphere");
      getPointCenter.AddOptionDouble("MaxEdgeLength", ref maxEdgeLength, "Maximum edge length");

      // Get point
      GetResult resultCenter;
      do
        resultCenter = getPointCenter.Get();
      while (resultCenter == GetResult.Option);
      if (resultCenter != GetResult.Point)
        return Result.Cancel;

      Point3d center = getPointCenter.Point();

      // Radius
      GetMeshTriangleSpherePoint getPointRadius = new GetMeshTriangleSpherePoint(center);
      getPointRadius.SetCommandPrompt("Radius");
      // Enter at the radius prompt reuses the radius from the last successful run.
      getPointRadius.SetDefaultNumber(m_radius);

      getPointRadius.SetBasePoint(center, true);
      getPointRadius.DrawLineFromPoint(center, true);
      getPointRadius.AcceptNumber(true, false);
      getPointRadius.AddOptionDouble("MaxEdgeLength", ref maxEdgeLength, "Maximum edge length");

      // Get scale factor or point, draw preview
      GetResult resultRadius;
      do
      {
        // Set before each Get, so the preview uses the edge length just chosen in the options.
        getPointRadius.MaxEdgeLength = maxEdgeLength.CurrentValue;
        resultRadius = getPointRadius.Get();
      } while (resultRadius == GetResult.Option);

      Result rc = Result.Failure;
      if (resultRadius == GetResult.Number)
      {
        // A negative typed radius is used as its absolute value.
        double radius = Math.Abs(getPointRadius.Number());
        // A missing view gives a null viewport, and then no mesh is returned.
        Mesh mesh = getPointRadius.CalculateMesh(getPointRadius.View()?.ActiveViewport, radius);
        if (!(mesh is null))
        {
          doc.Objects.AddMesh(mesh);
          doc.Views.Redraw();
          m_radius = radius;
          rc = Result.Success;
        }
      }
      else if (resultRadius == GetResult.Point)
      {
        Point3d point = getPointRadius.Point();
        Mesh mesh = getPointRadius.CalculateMesh(getPointRadius.View()?.ActiveViewport, point);
        if (!(mesh is null))
        {
          doc.Objects.AddMesh(mesh);
          doc.Views.Redraw();
          // For a picked point, the stored radius is that point's distance from the centre.
          m_radius = point.DistanceTo(center);
          rc = Result.Success;
        }
      }
      else
        return Result.Cancel;

      // Saved even when CalculateMesh returned null, because that path still falls through to
      // here.
      m_max_edge_length = maxEdgeLength.CurrentValue;
      return rc;
    }

    #endregion
  }
}

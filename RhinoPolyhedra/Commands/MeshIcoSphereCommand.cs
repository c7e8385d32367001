/*
 * Creates an icosphere mesh from a picked centre and a radius that is either typed or taken from a
 * picked point. Before each radius prompt, the Subdivisions option rebuilds the preview's mesh, so
 * option changes show at once. On acceptance, the prompt works out a transform for that same mesh.
 * The mesh is transformed in place and added to the document. The radius is stored only on
 * success, and the subdivision count is stored whenever the run is not cancelled.
 */
using PolyhedraCommon.Geometry;
using RhinoPolyhedra.Helpers;
using Rhino;
using Rhino.Commands;
using Rhino.Display;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using System;

namespace RhinoPolyhedra.Commands
{
  public class MeshIcoSphereCommand : Command
  {
    #region Fields

    private double m_radius = 1.0;
    /// <summary>
    /// Starting subdivision level; the option limits it to the range 0 to
    /// MeshIcoSphere.MaximumSubdivisions.
    /// </summary>
    private int m_subdivisions = 1;

    #endregion

    #region Properties

    public override string EnglishName => "MeshIcoSphere";

    #endregion

    #region Methods

    protected override Result RunCommand(RhinoDoc doc, RunMode mode)
    {
      // Options
      OptionInteger subdivisions = new OptionInteger(m_subdivisions, 0, MeshIcoSphere.MaximumSubdivisions);

      // Center
      GetPoint getPointCenter = new GetPoint();
      getPointCenter.SetCommandPrompt("Center of mesh icosphere");
      getPointCenter.AddOptionInteger("Subdivisions", ref subdivisions, "Number of subdivisions");

      // Get point
      GetResult resultCenter;
      do
        resultCenter = getPointCenter.Get();
      while (resultCenter == GetResult.Option);
      if (resultCenter != GetResult.Point)
        return Result.Cancel;

      Point3d center = getPointCenter.Point();

      // Radius
      GetMeshIcoSpherePoint getPointRadius = new GetMeshIcoSpherePoint(center);
      getPointRadius.SetCommandPrompt("Radius");
      // Pressing Enter at the radius prompt returns the radius from the previous successful run.
      getPointRadius.SetDefaultNumber(m_radius);

      getPointRadius.SetBasePoint(center, true);
      getPointRadius.DrawLineFromPoint(center, true);
      getPointRadius.AcceptNumber(true, false);
      getPointRadius.AddOptionInteger("Subdivisions", ref subdivisions, "Number of subdivisions");

      // Get scale factor or point, draw preview
      GetResult resultRadius;
      do
      {
        // Called before every Get, so the preview mesh always matches the current subdivision
        // level.
        getPointRadius.SetSubdivisions(subdivisions.CurrentValue);
        resultRadius = getPointRadius.Get();
      } while (resultRadius == GetResult.Option);

      Result rc = Result.Failure;
      if (resultRadius == GetResult.Number)
      {
        // A negative typed radius is used as its absolute value.
        double radius = Math.Abs(getPointRadius.Number());
        Transform xform = Transform.Identity;

        // With no view the viewport is null, and CalculateTransform fails.
        if (getPointRadius.CalculateTransform(getPointRadius.View()?.ActiveViewport, radius, out xform))
        {
          Mesh mesh = getPointRadius.Mesh;
          if (!(mesh is null))
          {
            // The preview's own mesh object is transformed and added, not a copy of it.
            mesh.Transform(xform);
            doc.Objects.AddMesh(getPointRadius.Mesh);
            doc.Views.Redraw();
            m_radius = radius;
            rc = Result.Success;
          }
        }
      }
      else if (resultRadius == GetResult.Point)
      {
        Point3d point = getPointRadius.Point();
        Transform xform = Transform.Identity;
        if (getPointRadius.CalculateTransform(getPointRadius.View()?.ActiveViewport, point, out xform))
        {
          Mesh mesh = getPointRadius.Mesh;
          if (!(mesh is null))
          {
            mesh.Transform(xform);
            doc.Objects.AddMesh(getPointRadius.Mesh);
            doc.Views.Redraw();
            // The stored radius is the distance from the centre to the picked point.
            m_radius = point.DistanceTo(center);
            rc = Result.Success;
          }
        }
      }
      else
        return Result.Cancel;

      // Saved even when no mesh was added, because the failure paths also reach this line.
      m_subdivisions = subdivisions.CurrentValue;
      return rc;
    }

    #endregion
  }

  internal class GetMeshIcoSpherePoint : GetMeshSpherePoint
  {
    public GetMeshIcoSpherePoint(Point3d origin) : base(origin) { }

    /// <summary>
    /// Each call replaces the mesh with a new icosphere at the given level.
    /// </summary>
    public override void SetSubdivisions(int subdivisions) => Mesh = MeshSphere.CreateIcoSphere(subdivisions);
  }
}

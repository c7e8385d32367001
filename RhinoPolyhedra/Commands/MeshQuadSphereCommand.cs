/*
 * Creates a quad-faced mesh sphere in two prompts: first a centre, then a radius given as a typed
 * number or as a picked point. The prompt helper holds a quad sphere mesh, which is rebuilt from
 * the Subdivisions option before every radius prompt. Once input is accepted, the helper's
 * transform is applied to that mesh in place, and the mesh is added to the document. The last
 * radius and subdivision count stay in fields for the next run.
 */
using PolyhedraCommon.Geometry;
using Rhino;
using Rhino.Commands;
using Rhino.Display;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using RhinoPolyhedra.Helpers;
using System;

namespace RhinoPolyhedra.Commands
{
  public class MeshQuadSphereCommand : Command
  {
    private double m_radius;
    private int m_subdivisions;

    /// <summary>
    /// Defaults for the first run: radius 1 and one subdivision.
    /// </summary>
    public MeshQuadSphereCommand()
    {
      m_radius = 1.0;
      m_subdivisions = 1;
    }

    public override string EnglishName => "MeshQuadSphere";

    protected override Result RunCommand(RhinoDoc doc, RunMode mode)
    {
      // Bounded from 0 up to MeshQuadSphere.MaximumSubdivisions.
      OptionInteger subdivisions = new OptionInteger(m_subdivisions, 0, MeshQuadSphere.MaximumSubdivisions);

      GetPoint getPointCenter = new GetPoint();
      getPointCenter.SetCommandPrompt("Center of mesh quad sphere");
      getPointCenter.AddOptionInteger("Subdivisions", ref subdivisions, "Number of subdivisions");
      GetResult resultCenter;
      do
        resultCenter = getPointCenter.Get();
      while (resultCenter == GetResult.Option);
      if (resultCenter != GetResult.Point)
        return Result.Cancel;

      Point3d center = getPointCenter.Point();

      GetMeshQuadSpherePoint getPointRadius = new GetMeshQuadSpherePoint(center);
      getPointRadius.SetCommandPrompt("Radius");
      getPointRadius.SetDefaultNumber(m_radius);
      getPointRadius.SetBasePoint(center, true);
      getPointRadius.DrawLineFromPoint(center, true);
      getPointRadius.AcceptNumber(true, false);
      getPointRadius.AddOptionInteger("Subdivisions", ref subdivisions, "Number of subdivisions");


      GetResult resultRadius;
      do
      {
        // The mesh is rebuilt before each prompt, so an option change redraws the preview at the
        // new level.
        getPointRadius.SetSubdivisions(subdivisions.CurrentValue);
        resultRadius = getPointRadius.Get();
      } while (resultRadius == GetResult.Option);

      Result rc = Result.Failure;
      if (resultRadius == GetResult.Number)
      {
        // A negative number is used as its absolute value.
        double radius = Math.Abs(getPointRadius.Number());
        Transform xform = Transform.Identity;

        // A missing view yields a null viewport, and the transform is then not computed.
        if (getPointRadius.CalculateTransform(getPointRadius.View()?.ActiveViewport, radius, out xform))
        {
          Mesh mesh = getPointRadius.Mesh;
          if (!(mesh is null))
          {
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
            // The stored radius for a picked point is its distance from the centre.
            m_radius = point.DistanceTo(center);
            rc = Result.Success;
          }
        }
      }
      else
        return Result.Cancel;

      // Also reached when the transform or mesh failed, so the subdivision count is kept on those
      // runs too; cancel returns earlier.
      m_subdivisions = subdivisions.CurrentValue;
      return rc;
    }
  }

  internal class GetMeshQuadSpherePoint : GetMeshSpherePoint
  {
    public GetMeshQuadSpherePoint(Point3d origin) : base(origin) { }

    /// <summary>
    /// Each call builds a new quad sphere and discards the previous mesh.
    /// </summary>
    public override void SetSubdivisions(int subdivisions) => Mesh = MeshSphere.CreateQuadSphere(subdivisions);
  }
}

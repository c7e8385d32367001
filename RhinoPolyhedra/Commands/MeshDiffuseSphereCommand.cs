/*
 * Creates a mesh sphere from point charges that are relaxed over a sphere, then wrapped in a
 * convex hull. The user picks a centre, then a scale factor or reference point, while a preview
 * mesh follows the cursor. The preview is rebuilt whenever the Count or Jiggle option changes.
 * Once a scale is accepted, the mesh is computed again from the same option values, unitized,
 * transformed and added to the document. The option values are stored in fields only after a
 * successful run, so the next run starts from them.
 */
using PolyhedraCommon;
using PolyhedraCommon.Geometry;
using Rhino;
using Rhino.Commands;
using Rhino.Display;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.UI;
using System;
using RhinoPolyhedra.Helpers;

namespace RhinoPolyhedra.Commands
{
  public class MeshDiffuseSphereCommand : Command
  {
    #region Fields

    /// <summary>
    /// Default charge count; the option gives it a lower bound of 4, the fewest points a closed
    /// hull can use.
    /// </summary>
    private int m_number = 16;
    private double m_jiggle = 0.003;
    private bool m_limit = true;

    #endregion

    #region Properties

    public override string EnglishName => "MeshDiffuseSphere";

    #endregion

    #region Methods

    protected override Result RunCommand(RhinoDoc doc, RunMode mode)
    {
      // Options
      OptionInteger optionCount = new OptionInteger(m_number, 4, int.MaxValue);
      OptionToggle optionLimit = new OptionToggle(m_limit, "Off", "On");
      // The lower bound keeps the jiggle threshold above zero.
      OptionDouble optionJiggle = new OptionDouble(m_jiggle, RhinoMath.SqrtEpsilon, double.MaxValue);

      // Center
      GetPoint getPointCenter = new GetPoint();
      getPointCenter.SetCommandPrompt("Center of mesh diffuse sphere");
      getPointCenter.AddOptionInteger("Count", ref optionCount, "Number of point charges on sphere");
      getPointCenter.AddOptionDouble("Jiggle", ref optionJiggle, "Lower limit of largest movement below which relaxation stops");

      // Get point
      GetResult resultCenter;
      // An Option result means an option was changed, so the prompt is shown again until a point
      // or a cancel arrives.
      do
        resultCenter = getPointCenter.Get();
      while (resultCenter == GetResult.Option);
      if (resultCenter != GetResult.Point)
        return Result.Cancel;

      Point3d center = getPointCenter.Point();

      // Scale factor or reference point
      GetMeshPoint getPointScale = new GetMeshPoint(center);
      getPointScale.SetCommandPrompt("Scale factor or reference point");
      // A typed number is accepted as a scale factor, but zero is refused.
      getPointScale.AcceptNumber(true, false);
      getPointScale.SetBasePoint(center, true);
      getPointScale.DrawLineFromPoint(center, true);
      getPointScale.AddOptionInteger("Count", ref optionCount, "Number of point charges on sphere");
      getPointScale.AddOptionDouble("Jiggle", ref optionJiggle, "Lower limit of largest movement below which relaxation stops");

      // Get scale factor or point, draw preview
      Transform xform = Transform.Identity;
      Result result = Result.Failure;
      Mesh mesh;
      GetResult resultScale;
      do
      {
        // Rebuilt on every pass, so the preview reflects the current Count and Jiggle values.
        mesh = GetMeshDiffuseSphere(optionCount.CurrentValue, optionJiggle.CurrentValue, doc.ModelAbsoluteTolerance);
        if (mesh is null)
        {
          RhinoApp.WriteLine("Unable to mesh diffuse sphere.");
          return Result.Failure;
        }

        PolyhedraUtils.UnitizeMesh(mesh);
        getPointScale.Mesh = mesh;
        resultScale = getPointScale.Get();
      } while (resultScale == GetResult.Option);

      if (resultScale == GetResult.Point)
      {
        // Get point
        RhinoView view = getPointScale.View();
        // With no view, or when the transform cannot be computed, the result stays Failure.
        if (!(view is null) && getPointScale.CalculateTransform(view.ActiveViewport, getPointScale.Point(), out xform))
          result = xform.IsValid ? Result.Success : Result.Failure;
      }
      else if (resultScale == GetResult.Number)
      {
        RhinoView view = getPointScale.View();
        // A negative number is taken as its absolute value.
        if (!(view is null) && getPointScale.CalculateTransform(view.ActiveViewport, Math.Abs(getPointScale.Number()), out xform))
          result = xform.IsValid ? Result.Success : Result.Failure;
      }
      else
        result = Result.Cancel;

      if (result != Result.Success)
        return result;

      // New
      Mesh newMesh = GetMeshDiffuseSphere(optionCount.CurrentValue, optionJiggle.CurrentValue, doc.ModelAbsoluteTolerance);
      if (newMesh is null)
      {
        RhinoApp.WriteLine("Unable to mesh diffuse sphere.");
        return Result.Failure;
      }

      // Unitized the same way as the preview mesh, so the transform taken from the prompt applies
      // to it in the same way.
      PolyhedraUtils.UnitizeMesh(newMesh);
      newMesh.Transform(xform);
      doc.Objects.AddMesh(newMesh);
      doc.Views.Redraw();

      // Reached only on success; failed or cancelled runs keep the old values.
      m_number = optionCount.CurrentValue;
      m_jiggle = optionJiggle.CurrentValue;
      return Result.Success;
    }

    private Mesh GetMeshDiffuseSphere(int number, double jiggle, double tolerance)
    {

      MeshDiffuseSphere meshDiffuseSphere = new MeshDiffuseSphere(number, jiggle, true);
      int count = 0;
      // The relaxation stops after 200000 passes even if the movement never drops to the
      // threshold.
      while (count < 200000)
      {
        meshDiffuseSphere.Relax(number);

        MinMaxPair minMax = meshDiffuseSphere.MinMax(number);
        count++;
        // Stops once the largest movement in a pass is at or below the threshold.
        if (minMax.MaxChange <= meshDiffuseSphere.LimitThreshold)
          break;
      }

      Point3d[] points = meshDiffuseSphere.GetPoints();
      
      // The hull needs at least four points; with fewer, null is returned.
      if (points.Length >= 4)
      {
        Polyline[] polylines = WatermanPolyhedron.CalculateConvexHull(points);
        if (polylines != null)
          return PolyhedraUtils.MeshFromClosedPolylines(polylines, tolerance);
      }
    
      return null;
    }

    #endregion
  }
}

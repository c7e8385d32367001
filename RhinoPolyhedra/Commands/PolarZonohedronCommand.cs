/*
 * Creates a polar zonohedron mesh from a picked centre, a frequency and a pitch angle. The
 * frequency and pitch come from persistent settings and can be changed as options. The shape is
 * built on world XY at unit size, unitized, and shown as polylines in the scale prompt, where it
 * is rebuilt after each option change. After a scale factor or reference point is accepted, the
 * shape is built again, meshed, transformed and added under the command's name. The settings are
 * written back only when the whole run succeeds.
 */
using System;
using RhinoPolyhedra.Helpers;
using PolyhedraCommon;
using PolyhedraCommon.Geometry;
using Rhino;
using Rhino.Commands;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace RhinoPolyhedra.Commands
{
  public class PolarZonohedronCommand : Command
  {
    /// <summary>
    /// Allowed frequency range is 3 to 100, with a default of 8; the pitch is in degrees, from 1 to
    /// 89, with a default of 35.25.
    /// </summary>
    private const int MIN_FREQUENCY = 3;
    private const int MAX_FREQUENCY = 100;
    private const int DEF_FREQUENCY = 8;
    private const double MIN_PITCH = 1.0;
    private const double MAX_PITCH = 89.0;
    private const double DEF_PITCH = 35.25;

    #region Properties

    public override string EnglishName => "PolarZonohedron";

    #endregion Properties

    #region Methods

    protected override Result RunCommand(RhinoDoc doc, RunMode mode)
    {
      GetPoint getPointCenter = new GetPoint();
      getPointCenter.SetCommandPrompt("Center of Polar Zonohedron");
      // The centre prompt offers no options, so a single Get is enough.
      getPointCenter.Get();
      if (getPointCenter.CommandResult() != Result.Success)
        return getPointCenter.CommandResult();

      Point3d center = getPointCenter.Point();
      // The stored frequency is read with the same bounds that the option uses.
      int frequency = Settings.GetInteger("Frequency", DEF_FREQUENCY, MIN_FREQUENCY, MAX_FREQUENCY);
      double pitchAngle = Settings.GetDouble("Pitch", DEF_PITCH);

      OptionInteger optionFrequency = new OptionInteger(frequency, MIN_FREQUENCY, MAX_FREQUENCY);
      OptionDouble optionPitch = new OptionDouble(pitchAngle, MIN_PITCH, MAX_PITCH);

      GetPolyhedronPoint getPointPolyhedron = new GetPolyhedronPoint(center);
      getPointPolyhedron.SetCommandPrompt("Scale factor or reference point");
      getPointPolyhedron.AcceptNumber(true, false);

      getPointPolyhedron.SetBasePoint(center, true);
      getPointPolyhedron.DrawLineFromPoint(center, true);
      getPointPolyhedron.AddOptionInteger("Frequency", ref optionFrequency, "Frequency");
      getPointPolyhedron.AddOptionDouble("Pitch", ref optionPitch, "Pitch in degrees");

      Polyline[] polylines;
      Transform xform = Transform.Identity;
      Result result = Result.Failure;
      GetResult resultPolyhedron;
      do
      {
        // The pitch is turned into radians here; the default of 35.25° becomes about 0.615.
        polylines = PolyhedraCommon.Geometry.PolarZonohedron.Create(Plane.WorldXY, optionFrequency.CurrentValue, RhinoMath.ToRadians(optionPitch.CurrentValue), 1.0);
        if (polylines is null)
        {
          RhinoApp.WriteLine("Unable to compute Polar Zonohedron.");
          return Result.Failure;
        }

        // Unitized so that the transform taken from the prompt works on a shape of known size.
        PolyhedraUtils.UnitizePolylines(polylines);
        getPointPolyhedron.SetPolylines(polylines);
        resultPolyhedron = getPointPolyhedron.Get();
      } while (resultPolyhedron == GetResult.Option);

      if (resultPolyhedron == GetResult.Point)
      {
        // Get point
        RhinoView view = getPointPolyhedron.View();
        // A missing view, or a transform that cannot be computed, leaves the result at Failure.
        if (!(view is null) && getPointPolyhedron.CalculateTransform(view.ActiveViewport, getPointPolyhedron.Point(), out xform))
          result = xform.IsValid ? Result.Success : Result.Failure;
      }
      else if (resultPolyhedron == GetResult.Number)
      {
        RhinoView view = getPointPolyhedron.View();
        // A negative scale factor is used as its absolute value.
        if (!(view is null) && getPointPolyhedron.CalculateTransform(view.ActiveViewport, Math.Abs(getPointPolyhedron.Number()), out xform))
          result = xform.IsValid ? Result.Success : Result.Failure;
      }
      else
        result = Result.Cancel;

      if (result != Result.Success)
        return result;

      // New
      polylines = PolyhedraCommon.Geometry.PolarZonohedron.Create(Plane.WorldXY, optionFrequency.CurrentValue, RhinoMath.ToRadians(optionPitch.CurrentValue), 1.0);
      if (polylines is null)
      {
        RhinoApp.WriteLine("Unable to compute Polar Zonohedron.");
        return Result.Failure;
      }

      PolyhedraUtils.UnitizePolylines(polylines);
      // Meshing uses the model's absolute tolerance; a null result ends the command without adding
      // anything.
      Mesh newMesh = PolyhedraUtils.MeshFromClosedPolylines(polylines, doc.ModelAbsoluteTolerance);
      if (newMesh is null)
      {
        RhinoApp.WriteLine("Unable to compute Polar Zonohedron.");
        return Result.Failure;
      }

      newMesh.Transform(xform);

      ObjectAttributes attributes = doc.CreateDefaultAttributes();
      // The object is named after the command.
      attributes.Name = EnglishName;
      doc.Objects.AddMesh(newMesh, attributes);

      doc.Views.Redraw();

      // Reached only on success, so cancelled or failed runs leave the stored settings unchanged.
      Settings.SetInteger("Frequency", optionFrequency.CurrentValue);
      Settings.SetDouble("Pitch", optionPitch.CurrentValue);
      return Result.Success;
    }

    #endregion Methods
  }
}

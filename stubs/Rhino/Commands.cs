// Stand-in for two of the Rhino application's own commands, Point and PointCloud, as a macro
// gives their input.
using System.Drawing;
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace RhinoHost;

/// <summary>Adds a point object at the point typed as x,y,z.</summary>
public class PointCommand : Command
{
    public override string EnglishName => "Point";

    protected override Result RunCommand(RhinoDoc doc, RunMode mode)
    {
        var gp = new GetPoint();
        gp.SetCommandPrompt("Location of point object");
        if (gp.Get() != GetResult.Point)
            return gp.CommandResult();
        doc.Objects.AddPoint(gp.Point());
        doc.Views.Redraw();
        return Result.Success;
    }
}

/// <summary>Adds a point cloud of the points typed as x,y,z or x,y,z,r,g,b, until _Enter.</summary>
public class PointCloudCommand : Command
{
    public override string EnglishName => "PointCloud";

    protected override Result RunCommand(RhinoDoc doc, RunMode mode)
    {
        var gs = new GetString();
        gs.SetCommandPrompt("Point of the cloud as x,y,z or x,y,z,r,g,b. Press Enter when done");
        gs.AcceptNothing(true);
        var cloud = new PointCloud();
        while (gs.Get() == GetResult.String)
        {
            if (!CommandLine.TryParseNumbers(gs.StringResult(), out var v) || v.Length is not (3 or 6) || v.Skip(3).Any(c => c < 0 || c > 255))
                RhinoApp.WriteLine($"{gs.StringResult()} is no point of a cloud.");
            else if (v.Length == 6)
                cloud.Add(new Point3d(v[0], v[1], v[2]), Color.FromArgb((int)v[3], (int)v[4], (int)v[5]));
            else
                cloud.Add(new Point3d(v[0], v[1], v[2]));
        }
        if (gs.CommandResult() != Result.Nothing)
            return gs.CommandResult();
        if (cloud.GetPoints().Length == 0)
            return Result.Nothing;
        doc.Objects.AddPointCloud(cloud);
        doc.Views.Redraw();
        return Result.Success;
    }
}

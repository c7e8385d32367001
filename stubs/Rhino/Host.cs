// Stand-in for the Rhino application: it loads a plug-in assembly, creates its PlugIn and its
// commands, starts the headless Eto platform, and runs macros as Rhino's command line takes them.
// After each command it prints the command's result and a line for each object the command added.
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using Eto.Headless;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.PlugIns;

namespace RhinoHost;

public class Host
{
    private readonly TextWriter m_output;
    private readonly List<Command> m_commands = [new PointCommand(), new PointCloudCommand()];

    public Host(TextWriter output, string plugInAssembly = "RhinoPolyhedra")
    {
        m_output = output;
        var types = Assembly.Load(plugInAssembly).GetTypes().Where(t => !t.IsAbstract).ToList();
        var plugIn = types.FirstOrDefault(t => t.IsSubclassOf(typeof(PlugIn))) ?? throw new InvalidOperationException($"{plugInAssembly} is no plug-in.");
        PlugIn = (PlugIn)Activator.CreateInstance(plugIn);
        m_commands.AddRange(types.Where(t => t.IsSubclassOf(typeof(Command))).Select(t => (Command)Activator.CreateInstance(t)));
        HeadlessPlatform.Start();
    }

    public PlugIn PlugIn { get; }

    public RhinoDoc Doc { get; } = new RhinoDoc();

    /// <summary>
    /// Runs a macro: tokens split by white space, double quotes grouping one. A token that names a
    /// command (with or without a leading - or _-) runs it in scripted mode, and its prompts take
    /// the tokens after it.
    /// </summary>
    public void RunScript(string macro)
    {
        RhinoApp.Output = m_output;
        RhinoDoc.ActiveDoc = Doc;
        CommandLine.Tokens.Clear();
        foreach (Match token in Regex.Matches(macro, "\"([^\"]*)\"|\\S+"))
            CommandLine.Tokens.Enqueue(token.Groups[1].Success ? token.Groups[1].Value : token.Value);

        for (var token = CommandLine.Next(); token != null; token = CommandLine.Next())
        {
            var name = token.StartsWith("_-") ? token[2..] : token.TrimStart('-');
            var command = m_commands.FirstOrDefault(c => c.EnglishName.Equals(name, StringComparison.OrdinalIgnoreCase));
            if (command is null)
            {
                m_output.WriteLine($"Unknown command: {token}");
                continue;
            }
            var count = Doc.Objects.Count;
            m_output.WriteLine($"{command.EnglishName}: {command.Run(Doc, RunMode.Scripted)}");
            foreach (var added in Doc.Objects.Skip(count))
                m_output.WriteLine(Describe(added));
        }
    }

    /// <summary>Number, type, name, group, colour, vertex and face counts, and bounding box.</summary>
    private string Describe(RhinoObject added)
    {
        var attributes = added.Attributes;
        var color = attributes.ColorSource == ObjectColorSource.ColorFromObject ? attributes.ObjectColor : Doc.Layers[attributes.LayerIndex].Color;
        var (vertices, faces) = added.Geometry switch
        {
            Mesh mesh => (mesh.Vertices.Count, mesh.GetNgonAndFacesEnumerable().Count()),
            Brep brep => (brep.Vertices.Count, brep.Faces.Count),
            PolylineCurve curve => (curve.PointCount, 0),
            PointCloud cloud => (cloud.GetPoints().Length, 0),
            _ => (1, 0)
        };
        var groups = attributes.GetGroupList();
        var box = added.Geometry.GetBoundingBox(true);
        return $"  {added.RuntimeSerialNumber} {added.ObjectType} \"{attributes.Name}\" group {(groups is null ? "-" : string.Join(",", groups))} " +
            $"colour {color.R},{color.G},{color.B} vertices {vertices} faces {faces} box {Format(box.Min)} to {Format(box.Max)}";
    }

    private static string Format(Point3d point) =>
        string.Join(",", new[] { point.X, point.Y, point.Z }.Select(x => (Math.Round(x, 3) + 0.0).ToString(CultureInfo.InvariantCulture)));
}

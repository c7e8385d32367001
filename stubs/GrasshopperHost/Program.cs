// Stand-in for the Grasshopper host's part: creates each component of the component assembly,
// sets its inputs from the arguments in order (a point as x,y,z; the defaults where none is
// given), solves it once and prints each output.
using System.Globalization;
using System.Reflection;
using Grasshopper.Kernel;
using Rhino.Geometry;

foreach (Type type in Assembly.Load("Simplex").GetTypes())
{
    if (type.IsAbstract || !type.IsSubclassOf(typeof(GH_Component)))
        continue;
    var component = (GH_Component)Activator.CreateInstance(type);
    for (int i = 0; i < component.Inputs.Count && i < args.Length; i++)
        component.Inputs[i].Value = Parse(component.Inputs[i].Type, args[i]);
    component.Solve();
    Console.WriteLine(component.Name);
    foreach (GH_Param input in component.Inputs)
        Console.WriteLine($"  {input.Name} = {input.Value}");
    foreach (GH_Param output in component.Outputs)
        Console.WriteLine($"  {output.Name}: {output.Value ?? "(not set)"}");
}

static object Parse(Type type, string text)
{
    if (type != typeof(Point3d))
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    double[] xyz = text.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
    return new Point3d(xyz[0], xyz[1], xyz[2]);
}

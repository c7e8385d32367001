namespace RhinoPolyhedra
{
    /// <summary>
    /// The plug-in that Rhino creates when it loads this assembly, before the commands.
    /// </summary>
    public class RhinoPolyhedraPlugIn : Rhino.PlugIns.PlugIn
    {
    }
}

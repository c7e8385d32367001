// Stand-in for Rhino.PlugIns.PlugIn of the Rhino SDK (RhinoCommon): the host loads an assembly as a
// plug-in only when it holds a subclass of this, and creates that class before its commands.
namespace Rhino.PlugIns;

public abstract class PlugIn
{
}

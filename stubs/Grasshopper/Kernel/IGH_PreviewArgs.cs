// Stand-in for Grasshopper.Kernel.IGH_PreviewArgs of the Grasshopper SDK: the viewport drawing
// arguments, of which the component uses none.
namespace Grasshopper.Kernel;

public interface IGH_PreviewArgs
{
}

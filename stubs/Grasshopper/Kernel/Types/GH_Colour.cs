// Stand-in for Grasshopper.Kernel.Types.GH_Colour of the Grasshopper SDK: a colour as a component outputs it.
using System.Drawing;

namespace Grasshopper.Kernel.Types;

public class GH_Colour
{
    public Color Value { get; set; }

    public GH_Colour(Color colour) { Value = colour; }

    public override string ToString() => $"{Value.R},{Value.G},{Value.B}";
}

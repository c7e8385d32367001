/*
 * Declares catalogue data for a 9-vertex, 14-face shape without notation, not placed as one solid,
 * whose dual is HeptagrammicPrism2.
 */
using PolyhedraCommon.Library.StarPrismsAntiprisms;

namespace PolyhedraCommon.Library.StarDipyramidsTrapezohedra;

[Polyhedron("Heptagrammic Dipyramid Pattern 2", null, 9, 14)]
public class HeptagrammicDipyramid2 : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.ShortEdgeLength;

    public override Type Dual => typeof(HeptagrammicPrism2);
}

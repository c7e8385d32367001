/*
 * Declares catalogue data for a 16-vertex, 14-face shape without notation, not placed as one
 * solid, whose dual is HeptagrammicAntiprism2.
 */
using PolyhedraCommon.Library.StarPrismsAntiprisms;

namespace PolyhedraCommon.Library.StarDipyramidsTrapezohedra;

[Polyhedron("Heptagrammic Trapezohedron Pattern 2", null, 16, 14)]
public class HeptagrammicTrapezohedron2 : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.ShortEdgeLength;

    public override Type Dual => typeof(HeptagrammicAntiprism2);
}

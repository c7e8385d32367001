/*
 * Declares catalogue data for a 16-vertex, 14-face shape with no uniform notation, not placed as
 * one solid, whose dual is HeptagrammicCrossedAntiprism.
 */
using PolyhedraCommon.Library.StarPrismsAntiprisms;

namespace PolyhedraCommon.Library.StarDipyramidsTrapezohedra;

[Polyhedron("Heptagrammic Concave Trapezohedron", null, 16, 14)]
public class HeptagrammicConcaveTrapezohedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.ShortEdgeLength;

    public override Type Dual => typeof(HeptagrammicCrossedAntiprism);
}

/*
 * Catalogue entry for the Pentagrammic Concave Trapezohedron: it asks for a short edge length and
 * names the Pentagrammic Crossed Antiprism as its dual.
 */
using PolyhedraCommon.Library.StarPrismsAntiprisms;

namespace PolyhedraCommon.Library.StarDipyramidsTrapezohedra;

[Polyhedron("Pentagrammic Concave Trapezohedron", null, 12, 10)]
public class PentagrammicConcaveTrapezohedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.ShortEdgeLength;

    public override Type Dual => typeof(PentagrammicCrossedAntiprism);
}

/*
 * Catalogue entry for the Pentagrammic Trapezohedron: it asks for a short edge length and names
 * the Pentagrammic Antiprism as its dual.
 */
using PolyhedraCommon.Library.StarPrismsAntiprisms;

namespace PolyhedraCommon.Library.StarDipyramidsTrapezohedra;

[Polyhedron("Pentagrammic Trapezohedron", null, 12, 10)]
public class PentagrammicTrapezohedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.ShortEdgeLength;

    public override Type Dual => typeof(PentagrammicAntiprism);
}

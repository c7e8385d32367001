/*
 * Catalogue entry for the Pentagrammic Dipyramid: it asks for a short edge length and names the
 * Pentagrammic Prism as its dual.
 */
using PolyhedraCommon.Library.StarPrismsAntiprisms;

namespace PolyhedraCommon.Library.StarDipyramidsTrapezohedra;

[Polyhedron("Pentagrammic Dipyramid", null, 7, 10)]
public class PentagrammicDipyramid : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.ShortEdgeLength;

    public override Type Dual => typeof(PentagrammicPrism);
}

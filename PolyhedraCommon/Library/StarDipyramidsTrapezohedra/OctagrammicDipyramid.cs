/*
 * Catalogue entry for the Octagrammic Dipyramid: it asks for a short edge length and names the
 * Octagrammic Prism as its dual.
 */
using PolyhedraCommon.Library.StarPrismsAntiprisms;

namespace PolyhedraCommon.Library.StarDipyramidsTrapezohedra;

[Polyhedron("Octagrammic Dipyramid", null, 10, 16)]
public class OctagrammicDipyramid : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.ShortEdgeLength;

    public override Type Dual => typeof(OctagrammicPrism);
}

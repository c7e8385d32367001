/*
 * Catalogue entry for the Octagrammic Concave Trapezohedron: it asks for a short edge length and
 * names the Octagrammic Crossed Antiprism as its dual.
 */
using PolyhedraCommon.Library.StarPrismsAntiprisms;

namespace PolyhedraCommon.Library.StarDipyramidsTrapezohedra;

[Polyhedron("Octagrammic Concave Trapezohedron", null, 18, 16)]
public class OctagrammicConcaveTrapezohedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.ShortEdgeLength;

    public override Type Dual => typeof(OctagrammicCrossedAntiprism);
}

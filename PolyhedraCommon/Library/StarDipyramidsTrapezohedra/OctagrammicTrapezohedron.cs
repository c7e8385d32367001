/*
 * Catalogue entry for the Octagrammic Trapezohedron: it asks for a short edge length and names the
 * Octagrammic Antiprism as its dual.
 */
using PolyhedraCommon.Library.StarPrismsAntiprisms;

namespace PolyhedraCommon.Library.StarDipyramidsTrapezohedra;

[Polyhedron("Octagrammic Trapezohedron", null, 18, 16)]
public class OctagrammicTrapezohedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.ShortEdgeLength;

    public override Type Dual => typeof(OctagrammicAntiprism);
}

/*
 * Create measures EdgeLength exactly as it does ShortEdgeLength, by the smallest edge, and scales
 * that edge to 1. Dual names Cuboctahedron.
 */
using PolyhedraCommon.Library.ArchimedeanSolids;

namespace PolyhedraCommon.Library.CatalanSolids;

[Polyhedron("Rhombic Dodecahedron", null, 14, 12)]
public class RhombicDodecahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

    public override Type Dual => typeof(Cuboctahedron);
}

/*
 * Declares the truncated cuboctahedron under code U11. It prompts for edge length and returns the
 * disdyakis dodecahedron as its dual type.
 */
using PolyhedraCommon.Library.CatalanSolids;

namespace PolyhedraCommon.Library.ArchimedeanSolids;

[Polyhedron("Truncated Cuboctahedron", "U11", 48, 26)]
public class TruncatedCuboctahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;
    public override Type Dual => typeof(DisdyakisDodecahedron);
}

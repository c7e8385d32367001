/*
 * Declares the truncated cube under code U9. It prompts for edge length and returns the triakis
 * octahedron as its dual type.
 */
using PolyhedraCommon.Library.CatalanSolids;

namespace PolyhedraCommon.Library.ArchimedeanSolids;

[Polyhedron("Truncated Cube", "U9", 24, 14)]
public class TruncatedCube : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;
    public override Type Dual => typeof(TriakisOctahedron);
}

/*
 * Declares the truncated dodecahedron under code U26. It prompts for edge length and returns the
 * triakis icosahedron as its dual type.
 */
using PolyhedraCommon.Library.CatalanSolids;

namespace PolyhedraCommon.Library.ArchimedeanSolids;

[Polyhedron("Truncated Dodecahedron", "U26", 60, 32)]
public class TruncatedDodecahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;
    public override Type Dual => typeof(TriakisIcosahedron);
}

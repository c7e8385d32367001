/*
 * Declares the truncated tetrahedron under code U2. It prompts for edge length and returns the
 * triakis tetrahedron as its dual type.
 */
using PolyhedraCommon.Library.CatalanSolids;

namespace PolyhedraCommon.Library.ArchimedeanSolids;

[Polyhedron("Truncated Tetrahedron", "U2", 12,8)]
public class TruncatedTetrahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;
    public override Type Dual => typeof(TriakisTetrahedron);
}

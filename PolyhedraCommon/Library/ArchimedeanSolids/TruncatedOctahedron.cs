/*
 * Declares the truncated octahedron under code U8. It prompts for edge length and returns the
 * tetrakis hexahedron as its dual type.
 */
using PolyhedraCommon.Library.CatalanSolids;

namespace PolyhedraCommon.Library.ArchimedeanSolids;

[Polyhedron("Truncated Octahedron", "U8", 24, 14)]
public class TruncatedOctahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;
    public override Type Dual => typeof(TetrakisHexahedron);
}

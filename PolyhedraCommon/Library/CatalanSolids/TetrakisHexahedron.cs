/*
 * Create scales the shape so its shortest edge is 1. Dual names the TruncatedOctahedron class.
 */
using PolyhedraCommon.Library.ArchimedeanSolids;

namespace PolyhedraCommon.Library.CatalanSolids;

[Polyhedron("Tetrakis Hexahedron", null, 14, 24)]
public class TetrakisHexahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.ShortEdgeLength;

    public override Type Dual => typeof(TruncatedOctahedron);
}

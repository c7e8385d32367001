/*
 * Create scales the shape so its shortest edge is 1. Dual names the TruncatedCube class.
 */
using PolyhedraCommon.Library.ArchimedeanSolids;

namespace PolyhedraCommon.Library.CatalanSolids;

[Polyhedron("Triakis Octahedron", null, 14, 24)]
public class TriakisOctahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.ShortEdgeLength;

    public override Type Dual => typeof(TruncatedCube);
}

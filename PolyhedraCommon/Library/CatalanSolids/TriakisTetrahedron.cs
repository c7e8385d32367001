/*
 * Create scales the shape so its shortest edge is 1. Dual names the TruncatedTetrahedron class.
 */
using PolyhedraCommon.Library.ArchimedeanSolids;

namespace PolyhedraCommon.Library.CatalanSolids;

[Polyhedron("Triakis Tetrahedron", null, 8, 12)]
public class TriakisTetrahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.ShortEdgeLength;

    public override Type Dual => typeof(TruncatedTetrahedron);
}

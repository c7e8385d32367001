/*
 * Create scales the shape so the smallest of its edge lengths becomes 1. Dual names the
 * TruncatedIcosidodecahedron class.
 */
using PolyhedraCommon.Library.ArchimedeanSolids;

namespace PolyhedraCommon.Library.CatalanSolids;

[Polyhedron("Disdyakis Triacontahedron", null, 62, 120)]
public class DisdyakisTriacontahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.ShortEdgeLength;

    public override Type Dual => typeof(TruncatedIcosidodecahedron);
}

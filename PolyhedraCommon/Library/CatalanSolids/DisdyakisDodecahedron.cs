/*
 * Create scales the shape so the smallest of its edge lengths becomes 1. Dual names the
 * TruncatedCuboctahedron class.
 */
using PolyhedraCommon.Library.ArchimedeanSolids;

namespace PolyhedraCommon.Library.CatalanSolids;

[Polyhedron("Disdyakis Dodecahedron", null, 26, 48)]
public class DisdyakisDodecahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.ShortEdgeLength;

    public override Type Dual => typeof(TruncatedCuboctahedron);
}

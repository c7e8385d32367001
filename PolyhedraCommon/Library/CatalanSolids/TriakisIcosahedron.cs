/*
 * Create scales the shape so the smallest of its edge lengths becomes 1. Dual names the
 * TruncatedDodecahedron class.
 */
using PolyhedraCommon.Library.ArchimedeanSolids;

namespace PolyhedraCommon.Library.CatalanSolids;

[Polyhedron("Triakis Icosahedron", null, 32, 60)]
public class TriakisIcosahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.ShortEdgeLength;

    public override Type Dual => typeof(TruncatedDodecahedron);
}

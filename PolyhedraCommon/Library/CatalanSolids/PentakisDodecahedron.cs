/*
 * Create scales the shape so the smallest of its edge lengths becomes 1. Dual names the
 * TruncatedIcosahedron class.
 */
using PolyhedraCommon.Library.ArchimedeanSolids;

namespace PolyhedraCommon.Library.CatalanSolids;

[Polyhedron("Pentakis Dodecahedron", null, 32, 60)]
public class PentakisDodecahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.ShortEdgeLength;

    public override Type Dual => typeof(TruncatedIcosahedron);
}

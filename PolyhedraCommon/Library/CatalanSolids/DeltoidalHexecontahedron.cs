/*
 * Create scales the shape so the smallest of its edge lengths becomes 1. Dual names the
 * Rhombicosidodecahedron class.
 */
using PolyhedraCommon.Library.ArchimedeanSolids;

namespace PolyhedraCommon.Library.CatalanSolids;

[Polyhedron("Deltoidal Hexecontahedron", null, 62, 60)]
public class DeltoidalHexecontahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.ShortEdgeLength;

    public override Type Dual => typeof(Rhombicosidodecahedron);
}

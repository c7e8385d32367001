/*
 * Create scales the shape so the smallest of its edge lengths becomes 1. Dual names the
 * Rhombicuboctahedron class.
 */
using PolyhedraCommon.Library.ArchimedeanSolids;

namespace PolyhedraCommon.Library.CatalanSolids;

[Polyhedron("Deltoidal Icositetrahedron", null, 26, 24)]
public class DeltoidalIcositetrahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.ShortEdgeLength;

    public override Type Dual => typeof(Rhombicuboctahedron);
}

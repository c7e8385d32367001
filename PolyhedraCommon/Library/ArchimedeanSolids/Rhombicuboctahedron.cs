/*
 * Declares the rhombicuboctahedron under code U10. It prompts for edge length and returns the
 * deltoidal icositetrahedron as its dual type.
 */
using PolyhedraCommon.Library.CatalanSolids;

namespace PolyhedraCommon.Library.ArchimedeanSolids;

[Polyhedron("Rhombicuboctahedron", "U10",24, 26)]
public class Rhombicuboctahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

    public override Type Dual => typeof(DeltoidalIcositetrahedron);
}

/*
 * Declares the rhombicosidodecahedron under code U27. It prompts for edge length and returns the
 * deltoidal hexecontahedron as its dual type.
 */
using PolyhedraCommon.Library.CatalanSolids;

namespace PolyhedraCommon.Library.ArchimedeanSolids;

[Polyhedron("Rhombicosidodecahedron", "U27", 60, 62)]
public class Rhombicosidodecahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

    public override Type Dual => typeof(DeltoidalHexecontahedron);
}

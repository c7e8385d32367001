/*
 * Declares the icosidodecahedron under code U24. It prompts for edge length and returns the
 * rhombic triacontahedron as its dual type.
 */
using PolyhedraCommon.Library.CatalanSolids;

namespace PolyhedraCommon.Library.ArchimedeanSolids;

[Polyhedron("Icosidodecahedron", "U24", 30, 32)]
public class Icosidodecahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;
    public override Type Dual => typeof(RhombicTriacontahedron);
}

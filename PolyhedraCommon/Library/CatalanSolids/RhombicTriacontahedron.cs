/*
 * Create measures EdgeLength by the smallest edge and scales it to 1. Dual names the
 * Icosidodecahedron class.
 */
using PolyhedraCommon.Library.ArchimedeanSolids;

namespace PolyhedraCommon.Library.CatalanSolids;

[Polyhedron("Rhombic Triacontahedron", null, 32, 30)]
public class RhombicTriacontahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

    public override Type Dual => typeof(Icosidodecahedron);
}

/*
 * Declares two solids that both prompt for edge length. The truncated icosahedron has code U25 and
 * the pentakis dodecahedron as its dual. The truncated icosidodecahedron has code U28 and the
 * disdyakis triacontahedron as its dual.
 */
using PolyhedraCommon.Library.CatalanSolids;

namespace PolyhedraCommon.Library.ArchimedeanSolids;

[Polyhedron("Truncated Icosahedron", "U25", 60, 32)]
public class TruncatedIcosahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

    public override Type Dual => typeof(PentakisDodecahedron);
}

[Polyhedron("Truncated Icosidodecahedron", "U28", 120, 62)]
public class TruncatedIcosidodecahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

    public override Type Dual => typeof(DisdyakisTriacontahedron);
}

/*
 * Declares both mirror forms of the snub dodecahedron, which share code U29 and identical
 * attribute integers and both prompt for edge length. Each names the opposite-handed pentagonal
 * hexecontahedron as its dual: dextro maps to laevo and laevo to dextro.
 */
using PolyhedraCommon.Library.CatalanSolids;

namespace PolyhedraCommon.Library.ArchimedeanSolids;

[Polyhedron("Snub Dodecahedron (dextro)", "U29", 60, 92)]
public class SnubDodecahedronDextro : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

    public override Type Dual => typeof(PentagonalHexecontahedronLaevo);
}

[Polyhedron("Snub Dodecahedron (laevo)", "U29", 60, 92)]
public class SnubDodecahedronLaevo : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

    public override Type Dual => typeof(PentagonalHexecontahedronDextro);
}

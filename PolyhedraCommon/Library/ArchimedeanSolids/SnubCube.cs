/*
 * Declares both mirror forms of the snub cube, which share code U12 and identical attribute
 * integers and both prompt for edge length. Each names the opposite-handed pentagonal
 * icositetrahedron as its dual: dextro maps to laevo and laevo to dextro.
 */
using PolyhedraCommon.Library.CatalanSolids;

namespace PolyhedraCommon.Library.ArchimedeanSolids;

[Polyhedron("Snub Cube (dextro)", "U12", 24, 38)]
public class SnubCubeDextro : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

    public override Type Dual => typeof(PentagonalIcositetrahedronLaevo);
}

[Polyhedron("Snub Cube (laevo)", "U12", 24, 38)]
public class SnubCubeLaevo : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

    public override Type Dual => typeof(PentagonalIcositetrahedronDextro);
}

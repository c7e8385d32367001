/*
 * Two mirror-image entries, each scaled by Create so its shortest edge is 1. The dextro class
 * names SnubDodecahedronLaevo as Dual and the laevo class names SnubDodecahedronDextro, so the
 * handedness flips across each pairing.
 */
using PolyhedraCommon.Library.ArchimedeanSolids;

namespace PolyhedraCommon.Library.CatalanSolids;

[Polyhedron("Pentagonal Hexecontahedron (dextro)", null, 92, 60)]
public class PentagonalHexecontahedronDextro : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.ShortEdgeLength;

    public override Type Dual => typeof(SnubDodecahedronLaevo);
}

[Polyhedron("Pentagonal Hexecontahedron (laevo)", null, 92, 60)]
public class PentagonalHexecontahedronLaevo : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.ShortEdgeLength;

    public override Type Dual => typeof(SnubDodecahedronDextro);
}

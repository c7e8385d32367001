/*
 * Two mirror-image entries, each scaled by Create so its shortest edge is 1. The dextro class
 * names SnubCubeLaevo as Dual and the laevo class names SnubCubeDextro, so the handedness flips
 * across each pairing.
 */
using PolyhedraCommon.Library.ArchimedeanSolids;

namespace PolyhedraCommon.Library.CatalanSolids;

[Polyhedron("Pentagonal Icositetrahedron (dextro)", null, 38, 24)]
public class PentagonalIcositetrahedronDextro : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.ShortEdgeLength;

    public override Type Dual => typeof(SnubCubeLaevo);
}

[Polyhedron("Pentagonal Icositetrahedron (laevo)", null, 38, 24)]
public class PentagonalIcositetrahedronLaevo : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.ShortEdgeLength;

    public override Type Dual => typeof(SnubCubeDextro);
}

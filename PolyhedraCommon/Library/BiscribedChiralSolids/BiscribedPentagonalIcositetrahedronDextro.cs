/*
 * Create scales the shape so its farthest vertex is at distance 1 from the vertex average. Dual
 * names BiscribedSnubCubeLaevo.
 */
namespace PolyhedraCommon.Library.BiscribedChiralSolids;

[Polyhedron("Biscribed Pentagonal Icositetrahedron (dextro)", null, 38, 24)]
public class BiscribedPentagonalIcositetrahedronDextro : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.CircumscribedRadius;

    public override Type Dual => typeof(BiscribedSnubCubeLaevo);
}

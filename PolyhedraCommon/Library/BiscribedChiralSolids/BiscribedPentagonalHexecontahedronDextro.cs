/*
 * Create scales the shape so its farthest vertex is at distance 1 from the vertex average. Dual
 * names BiscribedSnubDodecahedronLaevo.
 */
namespace PolyhedraCommon.Library.BiscribedChiralSolids;

[Polyhedron("Biscribed Pentagonal Hexecontahedron (dextro)", null, 92, 60)]
public class BiscribedPentagonalHexecontahedronDextro : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.CircumscribedRadius;

    public override Type Dual => typeof(BiscribedSnubDodecahedronLaevo);
}

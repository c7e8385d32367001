/*
 * Create scales the shape so its farthest vertex is at distance 1 from the vertex average. Dual
 * names BiscribedSnubTruncatedIcosahedron.
 */
namespace PolyhedraCommon.Library.BiscribedChiralSolids;

[Polyhedron("Biscribed Dual Snub Truncated Icosahedron", null, 272, 180)]
public class BiscribedDualSnubTruncatedIcosahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.CircumscribedRadius;

    public override Type Dual => typeof(BiscribedSnubTruncatedIcosahedron);
}

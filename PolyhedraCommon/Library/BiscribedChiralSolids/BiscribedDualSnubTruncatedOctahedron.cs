/*
 * Create scales the shape so its farthest vertex is at distance 1 from the vertex average. Dual
 * names BiscribedSnubTruncatedOctahedron.
 */
namespace PolyhedraCommon.Library.BiscribedChiralSolids;

[Polyhedron("Biscribed Dual Snub Truncated Octahedron", null, 110, 72)]
public class BiscribedDualSnubTruncatedOctahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.CircumscribedRadius;

    public override Type Dual => typeof(BiscribedSnubTruncatedOctahedron);
}

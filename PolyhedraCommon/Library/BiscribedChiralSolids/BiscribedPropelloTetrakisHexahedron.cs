/*
 * Create scales the shape so its farthest vertex is at distance 1 from the vertex average. Dual
 * names BiscribedPropelloTruncatedOctahedron.
 */
namespace PolyhedraCommon.Library.BiscribedChiralSolids;

[Polyhedron("Biscribed Propello Tetrakis Hexahedron", null, 86, 96)]
public class BiscribedPropelloTetrakisHexahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.CircumscribedRadius;

    public override Type Dual => typeof(BiscribedPropelloTruncatedOctahedron);
}

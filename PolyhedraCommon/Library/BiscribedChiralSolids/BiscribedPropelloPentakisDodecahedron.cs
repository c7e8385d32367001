/*
 * Create scales the shape so its farthest vertex is at distance 1 from the vertex average. Dual
 * names BiscribedPropelloTruncatedIcosahedron.
 */
namespace PolyhedraCommon.Library.BiscribedChiralSolids;

[Polyhedron("Biscribed Propello Pentakis Dodecahedron", null, 212, 240)]
public class BiscribedPropelloPentakisDodecahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.CircumscribedRadius;

    public override Type Dual => typeof(BiscribedPropelloTruncatedIcosahedron);
}

/*
 * Create scales the shape so its farthest vertex is at distance 1 from the vertex average. Dual
 * names BiscribedPropelloTruncatedIcosidodecahedron.
 */
namespace PolyhedraCommon.Library.BiscribedChiralSolids;

[Polyhedron("Biscribed Propello Disdyakis Triacontahedron", null, 422, 480)]
public class BiscribedPropelloDisdyakisTriacontahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.CircumscribedRadius;

    public override Type Dual => typeof(BiscribedPropelloTruncatedIcosidodecahedron);
}

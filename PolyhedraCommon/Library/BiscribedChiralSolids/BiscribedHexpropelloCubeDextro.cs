/*
 * Create scales the shape so the nearest face plane is at distance 1 from the vertex average. Dual
 * names BiscribedTetrakisSnubCubeLaevo.
 */
namespace PolyhedraCommon.Library.BiscribedChiralSolids;

[Polyhedron("Biscribed Hexpropello Cube (dextro)", null, 56, 30)]
public class BiscribedHexpropelloCubeDextro : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.InscribedRadius;

    public override Type Dual => typeof(BiscribedTetrakisSnubCubeLaevo);
}

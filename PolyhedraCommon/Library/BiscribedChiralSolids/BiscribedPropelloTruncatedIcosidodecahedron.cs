/*
 * Declares the biscribed propello truncated icosidodecahedron with a null second attribute
 * argument and an inscribed-radius prompt. Its dual is the biscribed propello disdyakis
 * triacontahedron.
 */
using PolyhedraCommon.Library.CatalanSolids;

namespace PolyhedraCommon.Library.BiscribedChiralSolids;

[Polyhedron("Biscribed Propello Truncated Icosidodecahedron",null,480,422)]
public class BiscribedPropelloTruncatedIcosidodecahedron: Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.InscribedRadius;
    public override Type Dual => typeof(BiscribedPropelloDisdyakisTriacontahedron);
}

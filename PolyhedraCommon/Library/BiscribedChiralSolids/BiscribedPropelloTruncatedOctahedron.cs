/*
 * Declares the biscribed propello truncated octahedron with a null second attribute argument and
 * an inscribed-radius prompt. Its dual is the biscribed propello tetrakis hexahedron.
 */
using PolyhedraCommon.Library.CatalanSolids;

namespace PolyhedraCommon.Library.BiscribedChiralSolids;

[Polyhedron("Biscribed Propello Truncated Octahedron",null,96,86)]
public class BiscribedPropelloTruncatedOctahedron: Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.InscribedRadius;
    public override Type Dual => typeof(BiscribedPropelloTetrakisHexahedron);
}

/*
 * Declares the biscribed snub truncated icosahedron with a null second attribute argument and an
 * inscribed-radius prompt. Its dual is the biscribed dual snub truncated icosahedron.
 */
using PolyhedraCommon.Library.CatalanSolids;

namespace PolyhedraCommon.Library.BiscribedChiralSolids;

[Polyhedron("Biscribed Snub Truncated Icosahedron",null,180,272)]
public class BiscribedSnubTruncatedIcosahedron: Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.InscribedRadius;
    public override Type Dual => typeof(BiscribedDualSnubTruncatedIcosahedron);
}

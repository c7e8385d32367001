/*
 * Declares the biscribed snub truncated octahedron with a null second attribute argument and an
 * inscribed-radius prompt. Its dual is the biscribed dual snub truncated octahedron.
 */
using PolyhedraCommon.Library.CatalanSolids;

namespace PolyhedraCommon.Library.BiscribedChiralSolids;

[Polyhedron("Biscribed Snub Truncated Octahedron",null,72,110)]
public class BiscribedSnubTruncatedOctahedron: Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.InscribedRadius;
    public override Type Dual => typeof(BiscribedDualSnubTruncatedOctahedron);
}

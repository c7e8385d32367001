/*
 * Declares the laevo biscribed snub cube, which prompts for inscribed radius. It names the
 * opposite-handed, dextro biscribed pentagonal icositetrahedron as its dual.
 */
using PolyhedraCommon.Library.CatalanSolids;

namespace PolyhedraCommon.Library.BiscribedChiralSolids;

[Polyhedron("Biscribed Snub Cube (laevo)",null,24,38)]
public class BiscribedSnubCubeLaevo: Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.InscribedRadius;
    public override Type Dual => typeof(BiscribedPentagonalIcositetrahedronDextro);
}

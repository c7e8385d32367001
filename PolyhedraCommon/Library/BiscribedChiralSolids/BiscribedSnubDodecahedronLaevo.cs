/*
 * Declares the laevo biscribed snub dodecahedron, which prompts for inscribed radius. It names the
 * opposite-handed, dextro biscribed pentagonal hexecontahedron as its dual.
 */
using PolyhedraCommon.Library.CatalanSolids;

namespace PolyhedraCommon.Library.BiscribedChiralSolids;

[Polyhedron("Biscribed Snub Dodecahedron (laevo)",null,60,92)]
public class BiscribedSnubDodecahedronLaevo: Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.InscribedRadius;
    public override Type Dual => typeof(BiscribedPentagonalHexecontahedronDextro);
}

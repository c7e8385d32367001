/*
 * Declares the laevo biscribed tetrakis snub cube, which prompts for circumscribed rather than
 * inscribed radius. It names the dextro biscribed hexpropello cube as its dual.
 */
using PolyhedraCommon.Library.CatalanSolids;

namespace PolyhedraCommon.Library.BiscribedChiralSolids;

[Polyhedron("Biscribed Tetrakis Snub Cube (laevo)",null,30,56)]
public class BiscribedTetrakisSnubCubeLaevo: Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.CircumscribedRadius;
    public override Type Dual => typeof(BiscribedHexpropelloCubeDextro);
}

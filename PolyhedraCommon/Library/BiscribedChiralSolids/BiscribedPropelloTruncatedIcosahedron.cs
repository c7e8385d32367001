/*
 * Declares the biscribed propello truncated icosahedron with a null second attribute argument and
 * an inscribed-radius prompt. Its dual is the biscribed propello pentakis dodecahedron.
 */
using PolyhedraCommon.Library.CatalanSolids;

namespace PolyhedraCommon.Library.BiscribedChiralSolids;

[Polyhedron("Biscribed Propello Truncated Icosahedron",null,240,212)]
public class BiscribedPropelloTruncatedIcosahedron: Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.InscribedRadius;
    public override Type Dual => typeof(BiscribedPropelloPentakisDodecahedron);
}

using PolyhedraCommon.Library.CatalanSolids;

namespace PolyhedraCommon.Library.ArchimedeanSolids;

/// <summary>
/// 12 vertices and 14 faces; the dual swaps these counts, giving 14 vertices and 12 faces.
/// </summary>
[Polyhedron("Cuboctahedron", "U7",12, 14)]
public class Cuboctahedron : Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

    /// <summary>
    /// Every Archimedean solid has a Catalan dual.
    /// </summary>
    public override Type Dual => typeof(RhombicDodecahedron);
}

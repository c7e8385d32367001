/*
 * Declares the joined truncated icosahedron, which shares its attribute integers with the joined
 * truncated dodecahedron. It prompts for unit edge length and has no dual.
 */
namespace PolyhedraCommon.Library.ArchimedeanCatalanHulls;

[Polyhedron("Joined Truncated Icosahedron",null,92,90)]
public class JoinedTruncatedIcosahedron: Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.UnitEdgeLength;
    public override Type Dual => null;
}

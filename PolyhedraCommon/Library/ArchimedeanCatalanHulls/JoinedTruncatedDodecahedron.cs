/*
 * Declares the joined truncated dodecahedron, which shares its attribute integers with the joined
 * truncated icosahedron. It prompts for unit edge length and has no dual.
 */
namespace PolyhedraCommon.Library.ArchimedeanCatalanHulls;

[Polyhedron("Joined Truncated Dodecahedron",null,92,90)]
public class JoinedTruncatedDodecahedron: Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.UnitEdgeLength;
    public override Type Dual => null;
}

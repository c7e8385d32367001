/*
 * Declares the joined truncated octahedron, which shares its attribute integers with the joined
 * truncated cube. It prompts for unit edge length and has no dual.
 */
namespace PolyhedraCommon.Library.ArchimedeanCatalanHulls;

[Polyhedron("Joined Truncated Octahedron",null,38,36)]
public class JoinedTruncatedOctahedron: Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.UnitEdgeLength;
    public override Type Dual => null;
}

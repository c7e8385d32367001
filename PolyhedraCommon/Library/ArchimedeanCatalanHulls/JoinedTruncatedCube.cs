/*
 * Declares the joined truncated cube, which shares its attribute integers with the joined
 * truncated octahedron. It prompts for unit edge length and has no dual.
 */
namespace PolyhedraCommon.Library.ArchimedeanCatalanHulls;

[Polyhedron("Joined Truncated Cube",null,38,36)]
public class JoinedTruncatedCube: Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.UnitEdgeLength;
    public override Type Dual => null;
}

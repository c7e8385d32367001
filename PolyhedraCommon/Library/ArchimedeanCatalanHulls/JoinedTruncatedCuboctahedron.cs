/*
 * Declares the joined truncated cuboctahedron with a unit-edge-length prompt, a null second
 * attribute argument and no dual type.
 */
namespace PolyhedraCommon.Library.ArchimedeanCatalanHulls;

[Polyhedron("Joined Truncated Cuboctahedron",null,74,72)]
public class JoinedTruncatedCuboctahedron: Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.UnitEdgeLength;
    public override Type Dual => null;
}

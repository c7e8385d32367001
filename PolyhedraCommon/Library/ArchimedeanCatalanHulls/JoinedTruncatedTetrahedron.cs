/*
 * Declares the joined truncated tetrahedron with a unit-edge-length prompt, a null second
 * attribute argument and no dual type.
 */
namespace PolyhedraCommon.Library.ArchimedeanCatalanHulls;

[Polyhedron("Joined Truncated Tetrahedron",null,20,18)]
public class JoinedTruncatedTetrahedron: Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.UnitEdgeLength;
    public override Type Dual => null;
}

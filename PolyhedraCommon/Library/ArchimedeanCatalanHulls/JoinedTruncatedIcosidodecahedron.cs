/*
 * Declares the joined truncated icosidodecahedron with a unit-edge-length prompt, a null second
 * attribute argument and no dual type given.
 */
namespace PolyhedraCommon.Library.ArchimedeanCatalanHulls;

[Polyhedron("Joined Truncated Icosidodecahedron",null,182,180)]
public class JoinedTruncatedIcosidodecahedron: Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.UnitEdgeLength;
    public override Type Dual => null;
}

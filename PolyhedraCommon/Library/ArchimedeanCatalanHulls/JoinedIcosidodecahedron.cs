/*
 * Declares the joined icosidodecahedron with a unit-edge-length prompt, a null second attribute
 * argument and no dual type.
 */
namespace PolyhedraCommon.Library.ArchimedeanCatalanHulls;

[Polyhedron("Joined Icosidodecahedron",null,62,60)]
public class JoinedIcosidodecahedron: Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.UnitEdgeLength;
    public override Type Dual => null;
}

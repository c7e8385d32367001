/*
 * Declares the joined rhombicuboctahedron with a unit-edge-length prompt, a null second attribute
 * argument and no dual type.
 */
namespace PolyhedraCommon.Library.ArchimedeanCatalanHulls;

[Polyhedron("Joined Rhombicuboctahedron",null,50,48)]
public class JoinedRhombicuboctahedron: Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.UnitEdgeLength;
    public override Type Dual => null;
}

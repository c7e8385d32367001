/*
 * Declares the joined rhombicosidodecahedron with a unit-edge-length prompt, a null second
 * attribute argument and no dual type.
 */
namespace PolyhedraCommon.Library.ArchimedeanCatalanHulls;

[Polyhedron("Joined Rhombicosidodecahedron",null,122,120)]
public class JoinedRhombicosidodecahedron: Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.UnitEdgeLength;
    public override Type Dual => null;
}

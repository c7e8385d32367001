/*
 * Declares the joined cuboctahedron: it prompts for unit edge length, has a null second attribute
 * argument, and names no dual type.
 */
namespace PolyhedraCommon.Library.ArchimedeanCatalanHulls;

[Polyhedron("Joined Cuboctahedron",null,26,24)]
public class JoinedCuboctahedron: Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.UnitEdgeLength;
    public override Type Dual => null;
}

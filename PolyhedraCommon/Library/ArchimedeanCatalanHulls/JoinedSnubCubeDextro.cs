/*
 * Declares the dextro joined snub cube, whose attribute integers match the laevo form. It prompts
 * for unit edge length and names no dual.
 */
namespace PolyhedraCommon.Library.ArchimedeanCatalanHulls;

[Polyhedron("Joined Snub Cube (dextro)",null,62,60)]
public class JoinedSnubCubeDextro: Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.UnitEdgeLength;
    public override Type Dual => null;
}

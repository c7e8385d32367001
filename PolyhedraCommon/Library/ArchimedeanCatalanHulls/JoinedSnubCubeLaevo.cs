/*
 * Declares the laevo joined snub cube, whose attribute integers match the dextro form. It prompts
 * for unit edge length and names no dual.
 */
namespace PolyhedraCommon.Library.ArchimedeanCatalanHulls;

[Polyhedron("Joined Snub Cube (laevo)",null,62,60)]
public class JoinedSnubCubeLaevo: Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.UnitEdgeLength;
    public override Type Dual => null;
}

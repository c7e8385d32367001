/*
 * Declares the dextro joined snub dodecahedron, whose attribute integers equal the laevo form's.
 * It prompts for unit edge length and has no dual.
 */
namespace PolyhedraCommon.Library.ArchimedeanCatalanHulls;

[Polyhedron("Joined Snub Dodecahedron (dextro)",null,152,150)]
public class JoinedSnubDodecahedronDextro: Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.UnitEdgeLength;
    public override Type Dual => null;
}

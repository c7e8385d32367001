/*
 * Declares the laevo joined snub dodecahedron, whose attribute integers equal the dextro form's.
 * It prompts for unit edge length and has no dual.
 */
namespace PolyhedraCommon.Library.ArchimedeanCatalanHulls;

[Polyhedron("Joined Snub Dodecahedron (laevo)",null,152,150)]
public class JoinedSnubDodecahedronLaevo: Polyhedron
{
    public override PolyhedronPrompt Prompt => PolyhedronPrompt.UnitEdgeLength;
    public override Type Dual => null;
}

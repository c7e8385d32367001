/*
 * Maps each one-character operator symbol to a ConwayOperatorInfo whose Apply passes a mesh and a
 * parsed token to one ConwayOperators method. The table is built once, when the static class is
 * first used, and after that it is only read through Symbols and TryGet. A caller with a token's
 * symbol gets the info from TryGet and hands the current mesh and the token to Apply, which
 * returns the mesh that method builds.
 */
namespace PolyhedraCommon.Geometry.Conway;

/// <summary>
/// One operator of the notation: its symbol, its name, whether a recipe may use it only once,
/// and how a token's arguments reach the ConwayOperators method.
/// </summary>
public sealed class ConwayOperatorInfo
{
    /// <summary>
    /// Apply calls this with the mesh and the whole token, so each lambda takes its own arguments
    /// out of the token. The constructor stores it without a check, so a null delegate fails only
    /// when Apply runs.
    /// </summary>
    private readonly Func<ConwayMesh, ConwayToken, ConwayMesh> m_apply;

    public ConwayOperatorInfo(char symbol, string name, bool singleUse, Func<ConwayMesh, ConwayToken, ConwayMesh> apply)
    {
        Symbol = symbol;
        Name = name;
        SingleUse = singleUse;
        m_apply = apply;
    }

    public char Symbol { get; }
    public string Name { get; }
    /// <summary>
    /// True only for the six upper-case entries in the table below; every lower-case entry passes
    /// false.
    /// </summary>
    public bool SingleUse { get; }

    /// <summary>
    /// Returns whatever the delegate returns. Any default for a missing argument is chosen inside
    /// the table's lambda, not here.
    /// </summary>
    public ConwayMesh Apply(ConwayMesh mesh, ConwayToken token) => m_apply(mesh, token);
}

/// <summary>
/// The operator symbols of the notation. The classic operators keep their letters; kis takes a
/// side count, so k4 raises only the squares. The final adjustments may each be used once.
/// </summary>
public static class ConwayRegistry
{
    /// <summary>
    /// Built once by the static initializer. ToDictionary throws on a repeated symbol, which makes
    /// the type fail to initialize, and all 26 lower-case letters are already used. Keys are
    /// case-sensitive chars, so 'f' (Triangular Fan) and 'F' (Inflate) are separate entries.
    /// </summary>
    private static readonly Dictionary<char, ConwayOperatorInfo> g_operators = new ConwayOperatorInfo[]
    {
        new('d', "Dual", false, (m, t) => ConwayOperators.Dual(m)),
        new('a', "Ambo", false, (m, t) => ConwayOperators.Ambo(m)),
        new('k', "Kis", false, (m, t) => ConwayOperators.Kis(m, t.ArgInt(0, 0), t.Arg(1, 0))),
        new('t', "Truncate", false, (m, t) => ConwayOperators.Truncate(m, t.Arg(0, 1.0 / 3.0))),
        new('g', "Gyro", false, (m, t) => ConwayOperators.Gyro(m)),
        new('c', "Chamfer", false, (m, t) => ConwayOperators.Chamfer(m, t.Arg(0, 1.0 / 3.0))),
        new('l', "Loft", false, (m, t) => ConwayOperators.Loft(m, t.Arg(0, 1.0 / 3.0))),
        new('q', "Quinto", false, (m, t) => ConwayOperators.Quinto(m)),
        new('p', "Propeller", false, (m, t) => ConwayOperators.Propeller(m)),
        new('w', "Whirl", false, (m, t) => ConwayOperators.Whirl(m)),
        new('j', "Join", false, (m, t) => ConwayOperators.Join(m)),
        new('n', "Needle", false, (m, t) => ConwayOperators.Needle(m)),
        new('z', "Zip", false, (m, t) => ConwayOperators.Zip(m)),
        new('o', "Ortho", false, (m, t) => ConwayOperators.Ortho(m)),
        new('e', "Expand", false, (m, t) => ConwayOperators.Expand(m)),
        new('m', "Meta", false, (m, t) => ConwayOperators.Meta(m)),
        new('b', "Bevel", false, (m, t) => ConwayOperators.Bevel(m)),
        new('s', "Snub", false, (m, t) => ConwayOperators.Snub(m)),
        new('r', "Reflect", false, (m, t) => ConwayOperators.Reflect(m)),
        new('u', "Triangulate", false, (m, t) => ConwayOperators.Triangulate(m, t.ArgInt(0, 3))),
        new('i', "Inset", false, (m, t) => ConwayOperators.InsetN(m, t.ArgInt(0, 0), t.Arg(1, 0.3), t.Arg(2, 0))),
        new('x', "Extrude", false, (m, t) => ConwayOperators.ExtrudeN(m, t.ArgInt(0, 0), t.Arg(1, 0.3))),
        new('f', "Triangular Fan", false, (m, t) => ConwayOperators.TriangularFan(m, t.ArgInt(0, 0), t.Arg(1, 0))),
        new('h', "Hollow", false, (m, t) => ConwayOperators.Hollow(m, t.Arg(0, 0.5), t.Arg(1, 0.2))),
        new('y', "Stellation", false, (m, t) => ConwayOperators.Stellation(m)),
        new('v', "Trisub", false, (m, t) => ConwayOperators.Trisub(m, t.ArgInt(0, 2))),
        new('F', "Inflate", true, (m, t) => ConwayOperators.Inflate(m, t.Arg(0, 1.0))),
        new('J', "Jitter", true, (m, t) => ConwayOperators.Jitter(m, t.ArgInt(0, 1), t.Arg(1, 0.1), t.Arg(2, 0.1))),
        new('W', "Wrinkle", true, (m, t) => ConwayOperators.Wrinkle(m, t.ArgInt(0, 1), t.Arg(1, 0.1), t.Arg(2, 0.05))),
        new('N', "Noise", true, (m, t) => ConwayOperators.Noise(m, t.Arg(0, 0.1), t.Arg(1, 2.0), t.Arg(2, 0))),
        new('S', "Spherical Adjustment", true, (m, t) => ConwayOperators.SphericalAdjustment(m, t.ArgInt(0, 1))),
        new('K', "Canonicalize", true, (m, t) => ConwayOperators.Canonicalize(m, t.ArgInt(0, 200))),
    }.ToDictionary(info => info.Symbol);

    /// <summary>
    /// Enumerates the dictionary's keys. Dictionary does not promise an order, so callers should
    /// not expect table order.
    /// </summary>
    public static IEnumerable<char> Symbols => g_operators.Keys;

    /// <summary>
    /// On an unknown symbol it returns false and leaves info null. The lookup is an exact char
    /// match with no case folding.
    /// </summary>
    public static bool TryGet(char symbol, out ConwayOperatorInfo info) => g_operators.TryGetValue(symbol, out info);
}

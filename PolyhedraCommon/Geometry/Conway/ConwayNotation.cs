using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace PolyhedraCommon.Geometry.Conway;

/// <summary>
/// A token in Conway notation: an operator or seed symbol with optional numeric
/// parameters, written inline, e.g. <c>e(0.414)gm2</c>.
/// </summary>
public sealed class ConwayToken
{
    public ConwayToken(char symbol, double[] args)
    {
        Symbol = symbol;
        Args = args ?? Array.Empty<double>();
    }

    public char Symbol { get; }
    public double[] Args { get; }

    /// <summary>The inline argument list, e.g. <c>(0.414)</c>, or empty when there are none.</summary>
    public string ArgString => Args.Length == 0
        ? ""
        : "(" + string.Join(",", Args.Select(a => a.ToString("0.###", CultureInfo.InvariantCulture))) + ")";

    public double Arg(int index, double fallback)
        => index >= 0 && index < Args.Length ? Args[index] : fallback;

    public int ArgInt(int index, int fallback)
        => index >= 0 && index < Args.Length ? (int)Math.Round(Args[index]) : fallback;

    public override string ToString() => Symbol + ArgString;
}

/// <summary>
/// Notation: zero or more operator symbols, each optionally followed by
/// parameters in parentheses, left to right, then a seed symbol, also optionally
/// parameterized (e.g. "<c>tP3</c>" for a triangular prism, "<c>T</c>" for the
/// tetrahedron). Example: "<c>oDe(0.414)gm3</c>". Operators listed in
/// <see cref="ConwayRegistry"/>.
/// </summary>
public static class ConwayNotation
{
    /// <summary>The supported operator symbols.</summary>
    public static IEnumerable<char> SupportedOperators => ConwayRegistry.Symbols;

    /// <summary>
    /// The fixed seed symbols: tetrahedron T, cube C, octahedron O, dodecahedron D,
    /// icosahedron I. A prism "P", antiprism "A" or pyramid "Y" seed is also
    /// accepted as a <c>P</c>/<c>A</c>/<c>Y</c> token with an integer side-count
    /// parameter, e.g. <c>P6</c> is the hexagonal prism (see <see cref="ConwaySeeds"/>).
    /// </summary>
    public static IEnumerable<char> SupportedSeeds => new[] { 'T', 'C', 'O', 'D', 'I' };

    // ------------------------------------------------------------------
    // Parsing
    // ------------------------------------------------------------------

    /// <summary>
    /// Splits a notation string into its ordered tokens. Separators (whitespace
    /// and '/') are ignored. A '(' directly after a token opens that token's
    /// comma-separated parameter list, which runs to the matching ')'.
    /// </summary>
    public static List<ConwayToken> Tokenize(string notation)
    {
        var tokens = new List<ConwayToken>();
        if ( string.IsNullOrEmpty(notation) )
            return tokens;

        int i = 0;
        int n = notation.Length;
        while ( i < n )
        {
            char c = notation[i];
            // The check is only for separators. Any other character, including digits or ')',
            // becomes a token symbol.
            if ( char.IsWhiteSpace(c) || c == '/' )
            {
                i++;
                continue;
            }

            i++; // consume the symbol
            var args = new List<double>();

            if ( i < n && notation[i] == '(' )
            {
                // A missing ')' makes the argument list run to the end of the string, so no
                // further tokens are read.
                int close = notation.IndexOf(')', i);
                string inner = close < 0 ? notation.Substring(i + 1) : notation.Substring(i + 1, close - i - 1);
                foreach ( var part in inner.Split(',') )
                {
                    // Parts that fail to parse are skipped, not reported, which shifts the
                    // positions of later arguments. "(1,x,3)" gives {1, 3}.
                    if ( double.TryParse(part.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out double value) )
                        args.Add(value);
                }
                i = close < 0 ? n : close + 1;
            }
            else
            {
                // Unparenthesized numbers fall back to their leading run of digits
                // (with an optional sign), so "j2" -> 2 and "a-30" -> -30.
                int start = i;
                // A '-' is allowed only at the start of the run, and several '.' are accepted. A
                // run such as "1.2.3" then fails TryParse, gives no argument, and its characters
                // are still consumed.
                while ( i < n && (char.IsDigit(notation[i]) || notation[i] == '.' || (notation[i] == '-' && i == start)) )
                    i++;
                if ( i > start && double.TryParse(notation.Substring(start, i - start), NumberStyles.Any, CultureInfo.InvariantCulture, out double value) )
                    args.Add(value);
            }

            tokens.Add(new ConwayToken(c, args.ToArray()));
        }

        return tokens;
    }

    /// <summary>Re-serialises tokens back into a notation string.</summary>
    public static string Compose(IEnumerable<ConwayToken> tokens)
    {
        var sb = new System.Text.StringBuilder();
        foreach ( var t in tokens )
            sb.Append(t);
        return sb.ToString();
    }

    /// <summary>
    /// Validates that no single-use operator appears more than once.
    /// </summary>
    public static bool TryValidateOperators(IEnumerable<ConwayToken> operators, out string error)
    {
        var seen = new HashSet<char>();
        foreach ( var token in operators )
        {
            if ( ConwayRegistry.TryGet(token.Symbol, out var info) && info.SingleUse )
            {
                if ( !seen.Add(token.Symbol) )
                {
                    // A duplicate of a single-use operator stops validation at the first repeat
                    // and reports that operator by name.
                    error = $"{info.Name} can only be used once per recipe.";
                    return false;
                }
            }
        }
        error = null;
        return true;
    }

    /// <summary>String-notation overload of <see cref="TryValidateOperators(IEnumerable{ConwayToken}, out string)"/>.</summary>
    public static bool TryValidateOperators(string operators, out string error)
        => TryValidateOperators(Tokenize(operators), out error);

    /// <summary>
    /// Applies a seed plus an operator sequence. The rightmost symbol is the
    /// seed; the remaining symbols are applied right to left, exactly like
    /// function composition and like the notation is read. Each token applies
    /// its own inline parameters, e.g. <c>"oDe(0.414)gm3"</c>.
    /// </summary>
    public static ConwayMesh Evaluate(string notation)
    {
        var tokens = Tokenize(notation);
        if ( tokens.Count == 0 )
            throw new ArgumentException("Notation is empty.", nameof(notation));

        // The seed is the last token. A trailing operator symbol is taken as the seed and rejected
        // by the check below.
        var seedToken = tokens[tokens.Count - 1];
        var mesh = ConwaySeeds.FromToken(seedToken);
        if ( mesh == null )
            throw new ArgumentException($"'{seedToken.Symbol}' is not a valid seed (expected T, C, O, D, I, or a prism P, antiprism A or pyramid Y).", nameof(notation));

        // Every operator is validated before the first one is applied, so an invalid recipe fails
        // without building anything.
        if ( !TryValidateOperators(tokens.Take(tokens.Count - 1), out string validationError) )
            throw new ArgumentException(validationError, nameof(notation));

        // Operators run from right to left, so in "dtC" the seed C is truncated first and then
        // dualized.
        for ( int k = tokens.Count - 2; k >= 0; k-- )
        {
            var token = tokens[k];
            if ( !ConwayRegistry.TryGet(token.Symbol, out var info) )
                throw new ArgumentException($"'{token.Symbol}' is not a supported operator.", nameof(notation));
            mesh = info.Apply(mesh, token);
        }

        return mesh;
    }

    /// <summary>
    /// Applies operators, given in notation order (rightmost is applied first),
    /// to an already-constructed seed mesh.
    /// </summary>
    public static ConwayMesh Evaluate(ConwayMesh seed, string operators)
    {
        // A null seed is passed straight to the first operator. With no operators, the same seed
        // instance is returned as it is.
        var mesh = seed;
        var tokens = Tokenize(operators);
        if ( !TryValidateOperators(tokens, out string validationError) )
            throw new ArgumentException(validationError, nameof(operators));

        for ( int k = tokens.Count - 1; k >= 0; k-- )
        {
            var token = tokens[k];
            if ( !ConwayRegistry.TryGet(token.Symbol, out var info) )
                throw new ArgumentException($"'{token.Symbol}' is not a supported operator.", nameof(operators));
            mesh = info.Apply(mesh, token);
        }

        return mesh;
    }
}

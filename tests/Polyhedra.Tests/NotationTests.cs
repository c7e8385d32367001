/*
 * Checks Conway notation parsing and evaluation through the corner and face counts of the results.
 * Operators apply right to left to the seed letter, seeds may take a side count, and an operator's
 * arguments follow it in parentheses or directly. Bad recipes throw ArgumentException with a
 * telling message.
 */
using PolyhedraCommon.Geometry.Conway;
using Xunit;

namespace Polyhedra.Tests;

public class NotationTests
{
    [Fact]
    public void EvaluateAppliesOperatorsRightToLeft()
    {
        var truncatedCube = ConwayNotation.Evaluate("tC");
        // t cuts each of the cube's 8 corners into 3, giving 24 corners and 8 + 6 = 14 faces. d
        // then swaps the counts to 14 and 24.
        Assert.Equal(24, truncatedCube.VertexCount);
        Assert.Equal(14, truncatedCube.FaceCount);
        var triakisOctahedron = ConwayNotation.Evaluate("dtC");
        Assert.Equal(14, triakisOctahedron.VertexCount);
        Assert.Equal(24, triakisOctahedron.FaceCount);
    }

    [Fact]
    public void SeedsTakeASideCount()
    {
        var prism = ConwayNotation.Evaluate("P6");
        // A hexagonal prism has 2 × 6 corners and 6 sides plus 2 caps. A5 has 10 corners, Y4 has 4
        // base corners plus an apex, and D has 20 corners.
        Assert.Equal(12, prism.VertexCount);
        Assert.Equal(8, prism.FaceCount);
        Assert.Equal(10, ConwayNotation.Evaluate("A5").VertexCount);
        Assert.Equal(5, ConwayNotation.Evaluate("Y4").VertexCount);
        Assert.Equal(20, ConwayNotation.Evaluate("D").VertexCount);
    }

    [Fact]
    public void ArgumentsInParenthesesAndAfterALetterReachTheOperator()
    {
        // k4 raises only the six squares of the cuboctahedron: 12 + 6 corners, 8 + 24 faces.
        var kis = ConwayNotation.Evaluate("k4aC");
        Assert.Equal(18, kis.VertexCount);
        Assert.Equal(32, kis.FaceCount);
        Assert.Equal(kis.FaceCount, ConwayNotation.Evaluate("k(4)aC").FaceCount);
        var tokens = ConwayNotation.Tokenize("e(0.5,x,3)a-30C");
        // Only numbers inside the parentheses become Args, so x is dropped, leaving 0.5 and 3.
        // "a-30" gives a the single argument -30.
        Assert.Equal(new[] { 0.5, 3 }, tokens[0].Args);
        Assert.Equal(new[] { -30.0 }, tokens[1].Args);
    }

    [Fact]
    public void InvalidRecipesAreReported()
    {
        Assert.Contains("not a valid seed", Assert.Throws<ArgumentException>(() => ConwayNotation.Evaluate("tX")).Message);
        Assert.Contains("not a valid seed", Assert.Throws<ArgumentException>(() => ConwayNotation.Evaluate("P2")).Message);
        Assert.Contains("not a supported operator", Assert.Throws<ArgumentException>(() => ConwayNotation.Evaluate("#C")).Message);
        // K may appear only once in a recipe.
        Assert.Contains("only be used once", Assert.Throws<ArgumentException>(() => ConwayNotation.Evaluate("KtKC")).Message);
        // An empty recipe throws as well.
        Assert.Throws<ArgumentException>(() => ConwayNotation.Evaluate(""));
    }
}

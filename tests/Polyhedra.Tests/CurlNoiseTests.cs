/*
 * Tests the curl noise component and the Simplex Noise functions it samples. Each Solve call
 * builds a new component, so one result cannot carry state into the next. The tests check that the
 * curl responds to each input, that a 2D curl is flat and sets the colour channels, and that the
 * raw noise repeats, stays bounded and changes little over small steps.
 */
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Simplex;
using Xunit;

namespace Polyhedra.Tests;

public class CurlNoiseTests
{
    // Solves the component once as the host does: inputs point, scale, offset, 3D.
    private static (Vector3d Curl, GH_Colour Colour) Solve(Point3d point, double scale = 1.0, double offset = 0.6, bool threeD = true)
    {
        var component = new CurlNoiseComponent();
        object[] values = { point, scale, offset, threeD };
        for (var i = 0; i < values.Length; i++)
            component.Inputs[i].Value = values[i];
        component.Solve();
        return ((Vector3d)component.Outputs[0].Value, (GH_Colour)component.Outputs[1].Value);
    }

    [Fact]
    public void CurlFollowsPointScaleAndOffset()
    {
        var point = new Point3d(1.5, -2, 0.25);
        var curl = Solve(point).Curl;
        // Solving the same point twice must give the same curl.
        Assert.Equal(curl, Solve(point).Curl);
        Assert.NotEqual(curl, Solve(new Point3d(1.6, -2, 0.25)).Curl);
        Assert.NotEqual(curl, Solve(point, scale: 2).Curl);
        Assert.NotEqual(curl, Solve(point, offset: 1.3).Curl);
        // A nonzero Z shows that the default threeD of true yields a 3D curl.
        Assert.NotEqual(0, curl.Z);
        // The offset moves every sample alike, in 3D and in 2D.
        foreach (var threeD in new[] { true, false })
            Assert.Equal(Solve(point, offset: 0.5, threeD: threeD).Curl, Solve(point + new Vector3d(0.5, 0.5, 0.5), offset: 0, threeD: threeD).Curl);
    }

    [Fact]
    public void TwoDCurlHasNoZAndColourIsTheUnitizedCurl()
    {
        var (curl, colour) = Solve(new Point3d(3, 1, -4), 0.5, 1.2, false);
        Assert.Equal(0, curl.Z);
        Assert.True(curl.Length > 0);
        curl.Unitize();
        // Each channel maps -1..1 onto 0..255, rounded down.
        Assert.Equal((curl.X + 1) * 127.5, colour.Value.R, 1.0);
        Assert.Equal((curl.Y + 1) * 127.5, colour.Value.G, 1.0);
        // A 2D curl has Z of 0, and (0 + 1) × 127.5 = 127.5 rounds down to 127.
        Assert.Equal(127, colour.Value.B);
    }

    [Fact]
    public void NoiseIsDeterministicBoundedAndContinuous()
    {
        // The fixed seed 7 makes the 20000 sampled points the same on every run.
        var random = new Random(7);
        float min = 0, max = 0;
        for (var n = 0; n < 20000; n++)
        {
            float x = random.NextSingle() * 200 - 100, y = random.NextSingle() * 200 - 100, z = random.NextSingle() * 200 - 100;
            float value3 = Noise.Generate(x, y, z), value2 = Noise.Generate(x, y);
            Assert.Equal(value3, Noise.Generate(x, y, z));
            Assert.Equal(value2, Noise.Generate(x, y));
            // A step of 1e-3 along one axis must move the value by less than 0.02.
            Assert.True(Math.Abs(Noise.Generate(x + 1e-3f, y, z) - value3) < 0.02f);
            Assert.True(Math.Abs(Noise.Generate(x, y + 1e-3f) - value2) < 0.02f);
            min = Math.Min(min, Math.Min(value3, value2));
            max = Math.Max(max, Math.Max(value3, value2));
        }
        // min and max start at 0. The ranges therefore show that the samples reach below -0.5 and
        // above 0.5, yet never pass ±1.05.
        Assert.InRange(min, -1.05f, -0.5f);
        Assert.InRange(max, 0.5f, 1.05f);
    }
}

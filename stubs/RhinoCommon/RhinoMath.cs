// Stand-in for Rhino.RhinoMath of the Rhino SDK (RhinoCommon): only the members this program calls.
namespace Rhino;

public static class RhinoMath
{
    public const double ZeroTolerance = 1.0e-12;
    public const double UnsetValue = -1.23432101234321e+308;
    public const int UnsetIntIndex = int.MinValue + 1;

    /// <summary>2^-26, the square root of the double machine epsilon.</summary>
    public const double SqrtEpsilon = 1.490116119384765625e-8;

    public static double ToRadians(double degrees) => degrees * Math.PI / 180.0;

    public static int Clamp(int value, int bound1, int bound2) =>
        Math.Min(Math.Max(value, Math.Min(bound1, bound2)), Math.Max(bound1, bound2));

    public static double Clamp(double value, double bound1, double bound2) =>
        Math.Min(Math.Max(value, Math.Min(bound1, bound2)), Math.Max(bound1, bound2));

    internal static bool IsValidDouble(double x) => double.IsFinite(x) && x != UnsetValue;
}

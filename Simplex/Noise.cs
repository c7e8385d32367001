using System;

namespace Simplex
{
/// <summary>
/// Simplex noise after Ken Perlin. Space is skewed so that it tiles into simplices (triangles in
/// 2D, tetrahedra in 3D); each corner of the simplex holding the point hashes to a gradient
/// through a permutation table, and adds the gradient's dot product with the offset to the
/// point, falling off smoothly to zero within a fixed radius. Values lie within about -1..1.
/// </summary>
public static class Noise
{
    // 0..255 shuffled once from a fixed seed, then repeated so that nested look-ups need no wrap.
    private static readonly byte[] m_perm = CreatePermutation();

    private static byte[] CreatePermutation()
    {
        byte[] perm = new byte[512];
        for (int i = 0; i < 256; i++)
            perm[i] = (byte)i;
        uint state = 2463534242;
        for (int i = 255; i > 0; i--)
        {
            state ^= state << 13;
            state ^= state >> 17;
            state ^= state << 5;
            int j = (int)(state % (uint)(i + 1));
            (perm[i], perm[j]) = (perm[j], perm[i]);
        }
        Array.Copy(perm, 0, perm, 256, 256);
        return perm;
    }

    /// <summary>2D simplex noise.</summary>
    public static float Generate(float x, float y)
    {
        const float F2 = 0.366025404f; // (sqrt(3) - 1) / 2 skews onto the square grid
        const float G2 = 0.211324865f; // (3 - sqrt(3)) / 6 unskews back
        float s = (x + y) * F2;
        int i = (int)MathF.Floor(x + s);
        int j = (int)MathF.Floor(y + s);
        float t = (i + j) * G2;
        float x0 = x - i + t;
        float y0 = y - j + t;

        // The triangle holding the point: step first along the larger of its offsets.
        int rx = x0 > y0 ? 1 : 0;
        int ry = 1 - rx;
        i &= 255;
        j &= 255;
        float n = 0;
        for (int c = 0; c <= 2; c++)
        {
            int di = rx >= 2 - c ? 1 : 0, dj = ry >= 2 - c ? 1 : 0;
            n += Corner(0.5f, x0 - di + c * G2, y0 - dj + c * G2, 0, m_perm[i + di + m_perm[j + dj]]);
        }
        return 70 * n;
    }

    /// <summary>3D simplex noise.</summary>
    public static float Generate(float x, float y, float z)
    {
        const float F3 = 1f / 3; // skews onto the cube grid
        const float G3 = 1f / 6; // unskews back
        float s = (x + y + z) * F3;
        int i = (int)MathF.Floor(x + s);
        int j = (int)MathF.Floor(y + s);
        int k = (int)MathF.Floor(z + s);
        float t = (i + j + k) * G3;
        float x0 = x - i + t;
        float y0 = y - j + t;
        float z0 = z - k + t;

        // The tetrahedron holding the point: step along the axes from its largest offset to its
        // smallest. The ranks 0..2 of the offsets (ties to x, then y) give the order.
        int rx = (x0 >= y0 ? 1 : 0) + (x0 >= z0 ? 1 : 0);
        int ry = (y0 > x0 ? 1 : 0) + (y0 >= z0 ? 1 : 0);
        int rz = 3 - rx - ry;
        i &= 255;
        j &= 255;
        k &= 255;
        float n = 0;
        for (int c = 0; c <= 3; c++)
        {
            int di = rx >= 3 - c ? 1 : 0, dj = ry >= 3 - c ? 1 : 0, dk = rz >= 3 - c ? 1 : 0;
            n += Corner(0.6f, x0 - di + c * G3, y0 - dj + c * G3, z0 - dk + c * G3,
                m_perm[i + di + m_perm[j + dj + m_perm[k + dk]]]);
        }
        return 32 * n;
    }

    /// <summary>Maps value linearly from the range from1..to1 onto from2..to2.</summary>
    public static float Remap(float value, float from1, float to1, float from2, float to2)
    {
        return (value - from1) / (to1 - from1) * (to2 - from2) + from2;
    }

    // A corner's part: (r2 - d^2)^4 times its gradient's dot product with the offset d.
    private static float Corner(float r2, float x, float y, float z, int hash)
    {
        float t = r2 - x * x - y * y - z * z;
        if (t < 0)
            return 0;
        t *= t;
        return t * t * Gradient(hash, x, y, z);
    }

    // One of the 12 directions to the cube's edge midpoints, picked by the low 4 bits of the hash.
    private static float Gradient(int hash, float x, float y, float z)
    {
        int h = hash & 15;
        float u = h < 8 ? x : y;
        float v = h < 4 ? y : h == 12 || h == 14 ? x : z;
        return ((h & 1) == 0 ? u : -u) + ((h & 2) == 0 ? v : -v);
    }
}
}

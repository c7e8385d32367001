/*
 * Builds a spiralling rhombic mesh from n unit directions spread evenly on a cone around +Z.
 * Vertex 0 is the origin and vertex 1 is the sum of all directions. Every other vertex is a
 * partial sum, added spiral by spiral, cell by cell, column by column. GetIdx maps a cell's grid
 * position to an index in that same order, reaching into the previous spiral, the origin or the
 * apex at the borders.
 */
using System;
using Rhino.Geometry;

namespace PolyhedraCommon.Geometry
{
  public static class RhombicSpirallohedron
  {
    /// <summary>
    /// Generate a Rhombic Spirallohedron mesh
    /// </summary>
    /// <param name="n">Number of cells</param>
    /// <param name="spiralStep">spiral skip factor (0 = Archimedean, k = skip k)</param>
    /// <param name="coneHalfAngle">Normal-to-apex angle in radians (NaN = golden rhombus / k=1 Archimedean default)</param>
    public static Mesh Create(int n, int spiralStep = 0, double coneHalfAngle = double.NaN)
    {
      if (n < 2)
        throw new ArgumentOutOfRangeException(nameof(n), "n must be at least 2.");
      if (spiralStep < 0 || spiralStep >= n)
        throw new ArgumentOutOfRangeException(nameof(spiralStep), "spiralStep must be in [0, n-1].");

      double alpha = coneHalfAngle;

      // The default needs sin α = 1/(sin(π/n)·√(φ+2)) ≤ 1. For n = 5 it is about 0.894 (α ≈
      // 63.4°); for n = 6 it is about 1.05, which throws.
      if (double.IsNaN(alpha))
      {
        double phi    = (1.0 + Math.Sqrt(5.0)) / 2.0;
        double sinAlpha = 1.0 / (Math.Sin(Math.PI / n) * Math.Sqrt(phi + 2.0));
        if (sinAlpha > 1.0)
          throw new ArgumentException(
              $"Default (golden-rhombus) cone angle is not feasible for n = {n} " +
              $"(valid only for 2 <= n <= 5). Pass coneHalfAngle explicitly.", nameof(n));
        alpha = Math.Asin(sinAlpha);
      }

      var directions = new Vector3d[n];
      double sinA = Math.Sin(alpha), cosA = Math.Cos(alpha);
      for (int i = 0; i < n; i++)
      {
        double phi = 2.0 * Math.PI * i / n;
        directions[i] = new Vector3d(sinA * Math.Cos(phi), sinA * Math.Sin(phi), cosA);
      }

      int P         = n;
      // A spiralStep of 0 walks like a step of 1. numSpirals = n/gcd; for example, n = 5 gives 5
      // spirals of 4 cells, so 20 faces and 22 vertices.
      int sStep     = (spiralStep == 0) ? 1 : spiralStep;
      int numSpirals = P / Gcd(P, sStep);

      // The x and y parts of the cone cancel, so the apex is (0, 0, n·cos α).
      Vector3d apex  = Vector3d.Zero;
      for (int i = 0; i < P; i++) apex += directions[i];

      var m = new Mesh();
      m.Vertices.Add(0.0, 0.0, 0.0);
      m.Vertices.Add(apex.X, apex.Y, apex.Z);

      for (int s = 0; s < numSpirals; s++)
      {
        Vector3d v = Vector3d.Zero;

        for (int i = 0; i < P - sStep; i++)
        {
          v += directions[(s * sStep + i) % P];

          Vector3d w = Vector3d.Zero;
          for (int j = 0; j < sStep; j++)
          {
            Vector3d vw = v + w;
            m.Vertices.Add(vw.X, vw.Y, vw.Z);
            // w grows after the vertex is added, so column j holds v plus the first j directions
            // just before this spiral's start.
            w += directions[PosMod((s - 1) * sStep + j, P)];

            // The cell corners run (i−1,j), (i,j), (i,j+1), (i−1,j+1). For n = 5, s = 0, i = 0
            // this gives vertices 0, 2, 19, 18: the origin, d0, d4+d0 and d4.
            int vi1 = GetIdx(P, s, sStep, numSpirals, i - 1, j);
            int vi2 = GetIdx(P, s, sStep, numSpirals, i,     j);
            int vi3 = GetIdx(P, s, sStep, numSpirals, i,     j + 1);
            int vi4 = GetIdx(P, s, sStep, numSpirals, i - 1, j + 1);
            m.Faces.AddFace(vi1, vi2, vi3, vi4);
          }
        }
      }

      // A zero angle tolerance splits the shared vertices along every edge whose faces are not
      // coplanar.
      m.Unweld(0.0, false);
      m.Normals.ComputeNormals();
      m.FaceNormals.ComputeFaceNormals();
      m.Compact();
      return m;
    }

    public static Mesh CreateKArmed(int arms, int armWidth = 2, double coneHalfAngle = double.NaN)
    {
      if (arms < 2)
        throw new ArgumentOutOfRangeException(nameof(arms), "arms must be at least 2.");
      if (armWidth < 1)
        throw new ArgumentOutOfRangeException(nameof(armWidth), "armWidth must be at least 1.");

      int P       = arms * armWidth;
      int sStep   = armWidth;
      double alpha = coneHalfAngle;

      if (double.IsNaN(alpha))
      {
        double phi    = (1.0 + Math.Sqrt(5.0)) / 2.0;
        double sinAlpha = 1.0 / (Math.Sin(Math.PI / P) * Math.Sqrt(phi + 2.0));
        // Unlike Create, an infeasible default falls back to 60° instead of throwing; for example,
        // 3 arms of width 2 give P = 6 and therefore 60°.
        alpha = sinAlpha <= 1.0 ? Math.Asin(sinAlpha) : (Math.PI / 3.0);
      }

      // gcd(arms·armWidth, armWidth) = armWidth, so Create builds exactly arms spirals.
      return Create(P, sStep, alpha);
    }

    // ── Algorithm helpers ─────────────────────────────────────────────────────

    private static int GetIdx(int P, int s, int sStep, int numSpirals, int i, int j)
    {
      // Own cells of spiral s start at s·(P−sStep)·sStep, and the final +2 skips the origin and
      // the apex. Row −1 and column sStep are looked up in spiral s−1, wrapped with PosMod. Corner
      // (−1,0) is the origin, and (P−sStep−1, sStep) is the apex.
      int idx;
      if (i < 0)
      {
        if (j == 0)
          idx = -2;
        else if (j > P - sStep)
          idx = (PosMod(s - 1, numSpirals) + 1) * (P - sStep) * sStep + j - P;
        else
          idx = PosMod(s - 1, numSpirals) * (P - sStep) * sStep + (j - 1) * sStep;
      }
      else if (j == sStep)
      {
        if (i == P - sStep - 1)
          idx = -1;
        else if (i >= P - 2 * sStep)
          idx = PosMod(s - 1, numSpirals) * (P - sStep) * sStep + (P - sStep) * sStep + i - (P - sStep - 1);
        else
          idx = PosMod(s - 1, numSpirals) * (P - sStep) * sStep + (i + j) * sStep;
      }
      else
      {
        idx = s * (P - sStep) * sStep + i * sStep + j;
      }
      return idx + 2;
    }

    private static int Gcd(int a, int b)
    {
      while (b != 0) { int t = a % b; a = b; b = t; }
      return Math.Abs(a);
    }

    /// <summary>
    /// Gives a remainder in [0, m) even for negative x; for example, PosMod(−1, 5) = 4.
    /// </summary>
    private static int PosMod(int x, int m) => ((x % m) + m) % m;
  }
}

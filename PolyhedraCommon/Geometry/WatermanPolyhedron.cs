/*
 * Generates Waterman polyhedra. It collects the integer points of a face-centered cubic lattice
 * that lie within a sphere, whose center and squared radius depend on the root and the chosen
 * origin. It returns their convex hull as face polylines, optionally unitized. GetOrigin supplies
 * the center and radius, CalculateLattice gathers the points, and Create chains the steps,
 * returning null if the lattice or the hull step returns null.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;

namespace PolyhedraCommon.Geometry
{
  /// <summary>
  /// implementacion de Waterman polyhedron
  /// </summary>
  public class WatermanPolyhedron
  {

    public static Polyline[] Create(int root)
    {
      // Defaults to the atom-center origin, without unitizing.
      return Create(root, WatermanOrigin.AtomCenter, false);
    }

    public static Polyline[] Create(int root, WatermanOrigin origin, bool unitize)
    {
      Point3d[] points = CalculateLattice(root, origin);
      if (points == null)
      {
        return null;
      }

      Polyline[] polylines = PolyhedraUtils.PolylinesFromConvexHull(points);
      if (polylines == null)
      {
        return null;
      }

      if (unitize)
      {
        PolyhedraUtils.UnitizePolylines(polylines);
      }

      return polylines;
    }

    /// <summary>
    /// The convex hull of the points, as PolyhedraUtils.PolylinesFromConvexHull gives it.
    /// </summary>
    public static Polyline[] CalculateConvexHull(IEnumerable<Point3d> points)
    {
      return PolyhedraUtils.PolylinesFromConvexHull(points);
    }

    private static void GetOrigin(WatermanOrigin origin, int root,
        out double ox, out double oy, out double oz, out double radius2)
    {
      switch (origin)
      {
        case WatermanOrigin.TouchPoint:
          ox = 1.0 / 2.0;
          oy = 1.0 / 2.0;
          oz = 0.0;
          radius2 = (2.0 + 4.0 * root) / 4.0;
          break;
        case WatermanOrigin.TriangleVoid:
          ox = 1.0 / 3.0;
          oy = 1.0 / 3.0;
          oz = 2.0 / 3.0;
          radius2 = 6.0 * (root + 1) / 9.0;
          break;
        case WatermanOrigin.TriangleVoidDual:
          ox = 1.0 / 3.0;
          oy = 1.0 / 3.0;
          oz = 1.0 / 3.0;
          radius2 = (3.0 + 6.0 * root) / 9.0;
          break;
        case WatermanOrigin.TetrahedralVoid:
          ox = 1.0 / 2.0;
          oy = 1.0 / 2.0;
          oz = 1.0 / 2.0;
          radius2 = (3.0 + 8.0 * (root - 1)) / 4.0;
          break;
        case WatermanOrigin.AtomVoidMidpoint:
          ox = 0.0;
          oy = 0.0;
          oz = 1.0 / 2.0;
          radius2 = (1.0 + 4.0 * root) / 4.0;
          break;
        case WatermanOrigin.OctahedralVoid:
          ox = 1.0;
          oy = 0.0;
          oz = 0.0;
          radius2 = 1.0 + 2.0 * (root - 1);
          break;
        // Handles AtomCenter and any other value, with the center at the lattice origin and a
        // squared radius of 2*root. Root 1 keeps the origin and its 12 neighbours at distance² 2,
        // which gives 13 points.
        default:
          ox = 0.0;
          oy = 0.0;
          oz = 0.0;
          radius2 = 2.0 * root;
          break;
      }
    }

    private static Point3d[] CalculateLattice(int root, WatermanOrigin origin)
    {

      if (root <= 0)
      {
        return null;
      }

      double ox, oy, oz, radius2;

      GetOrigin(origin, root, out ox, out oy, out oz, out radius2);

      if (radius2 <= 0.0)
      {
        return null;
      }

      double radius = System.Math.Sqrt(radius2);
      // The tolerance scales with the squared radius, so points lying exactly on the sphere are
      // not lost to rounding error.
      double tolerance = 1.0e-9 * (radius2 + 1.0);
      // Beyond radius 6, points more than 4 units inside the sphere are skipped, leaving a shell.
      // Root 20 at the atom center gives a radius of about 6.32, so points with distance² below
      // about 5.4 are dropped.
      bool hollow = radius > 6.0;
      double radius_inner = radius - 4.0;
      double rinner2 = radius_inner * radius_inner;
      int iRange = (int)System.Math.Ceiling(radius) + 2;

      // Math.Round rounds halves to even, so 0.5 becomes 0 and 2/3 becomes 1. The extra 2 in
      // iRange covers this offset between the rounded and the true center.
      int iOx = (int)System.Math.Round(ox);
      int iOy = (int)System.Math.Round(oy);
      int iOz = (int)System.Math.Round(oz);

      List<Point3d> points = new List<Point3d>();

      for (int k = iOz - iRange; k <= iOz + iRange; k++)
      {
        for (int j = iOy - iRange; j <= iOy + iRange; j++)
        {
          for (int i = iOx - iRange; i <= iOx + iRange; i++)
          {
            // Keeps only points whose coordinate sum is even, which form the face-centered cubic
            // lattice. For a negative odd sum, % gives -1, so that point is still skipped.
            if ((i + j + k) % 2 != 0) continue;

            double dx = i - ox;
            double dy = j - oy;
            double dz = k - oz;
            double distance2 = dx * dx + dy * dy + dz * dz;

            if (distance2 > radius2 + tolerance) continue;
            if (hollow && distance2 < rinner2) continue;

            // Points keep their lattice coordinates; the origin only moves the sphere's center,
            // not the points.
            points.Add(new Point3d(i, j, k));
          }
        }
      }

      return points.ToArray();
    }
  }
}

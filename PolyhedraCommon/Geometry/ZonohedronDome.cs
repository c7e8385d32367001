/*
 * Builds a dome from bands of quads hanging below an apex at height h, trimmed by the plane z = 0.
 * The inputs are clamped to the public ranges. A first ring of n vertices is placed around the
 * apex. Each band adds one quad per edge by extending a vertex of the ring above through the
 * midpoint of two ring neighbours. In the band where a quad reaches the plane, growth stops: those
 * quads are clipped and the notches between them are filled with triangles. All faces become
 * closed polylines over one vertex list.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Geometry;

namespace PolyhedraCommon.Geometry
{
  /// <summary>
  /// Zonohedron dome / cap.
  /// </summary>
  public static class ZonohedronDome
  {
    public const int MinimumCount = 3;
    public const int MaximumCount = 25;
    public const double MinimumAngleDegrees = 15.0;
    public const double MaximumAngleDegrees = 80.0;
    public const double MinimumCutProportion = 0.1;
    public const double MaximumCutProportion = 1.0;
    public const double MinimumKiteRatio = 0.8;
    public const double MaximumKiteRatio = 1.2;
    public const double MinimumHeight = 1.0;
    public const double MaximumHeight = 100.0;

    public static Mesh Create(int count, double height, double angleDegrees, double cutProportion, double kiteRatio)
    {
      return Create(count, height, angleDegrees, cutProportion, kiteRatio, out _);
    }

    public static Mesh Create(int count, double height, double angleDegrees, double cutProportion, double kiteRatio, out double suggestedCut)
    {
      suggestedCut = RhinoMath.UnsetValue;

      // Out-of-range inputs are clamped rather than rejected; for example, a count of 30 becomes
      // 25 and an angle of 10 degrees becomes 15.
      int n = RhinoMath.Clamp(count, MinimumCount, MaximumCount);
      double h = RhinoMath.Clamp(height, MinimumHeight, MaximumHeight);
      double angle = RhinoMath.ToRadians(RhinoMath.Clamp(angleDegrees, MinimumAngleDegrees, MaximumAngleDegrees));
      double proportion = RhinoMath.Clamp(cutProportion, MinimumCutProportion, MaximumCutProportion);
      double relativeSize = RhinoMath.Clamp(kiteRatio, MinimumKiteRatio, MaximumKiteRatio);

      var vertices = new List<Point3d>();
      var faces = new List<Polyline>();
      var capIndices = new List<int>();

      int rows = n - 1;
      double horizontal = Math.Cos(angle);
      double vertical = Math.Sin(angle);
      double domeHeight = h;
      // Every offset from the apex scales with cut. For example, h = 10 with proportion 0.5 gives
      // cut = 20, twice the dome height.
      double cut = domeHeight / proportion;
      double apexZ = domeHeight;

      // ratioSum is 1 + k + … + k^rows for k = kiteRatio. With k = 1 it is rows + 1 (6 for count
      // 6); with k = 1.2 it is about 9.93. This makes rhombusMajor·horizontal·ratioSum equal cut.
      double ratioSum = relativeSize == 1.0
        ? rows + 1.0
        : (1.0 - Math.Pow(relativeSize, rows + 1.0)) / (1.0 - relativeSize);
      double rhombusMajor = cut / (ratioSum * horizontal);

      // apexZ − h is zero, so the trimming plane is z = 0.
      double cutPlaneZ = apexZ - h;

      AddVertex(vertices, new Point3d(0.0, 0.0, apexZ));

      // Each ring point lies rhombusMajor from the apex. x uses Sin and y uses Cos, so vertex 1
      // sits on +Y.
      double ringRadius = rhombusMajor * vertical;
      double ringZ = rhombusMajor * horizontal;
      for (int i = 0; i < n; i++)
      {
        double angleI = i * 2.0 * Math.PI / n;
        var point = new Point3d(
          ringRadius * Math.Sin(angleI),
          ringRadius * Math.Cos(angleI),
          apexZ - ringZ);

        AddVertex(vertices, point);
      }

      double closestDistance = double.MaxValue;
      bool closed = false;
      // Points up to 0.0001 below the plane still count as on it.
      double lowestZ = cutPlaneZ - 0.0001;

      // Create the additional bands.
      for (int layer = 1; layer <= rows && !closed; layer++)
      {
        for (int edge = 0; edge < n; edge++)
        {
          // The indices assume vertex 0 is the apex and each finished ring holds n vertices in
          // edge order. On layer 1, innerPrevious is at most 0 and Max turns it into the apex; for
          // example, with n = 5 and edge 4, −5+1+0 = −4 becomes 0.
          int top = (layer - 1) * n + 1 + edge;
          int innerPrevious = Math.Max(0, (layer - 2) * n + 1 + (edge + 1) % n);
          int innerNext = (layer - 1) * n + 1 + (edge + 1) % n;

          var topPoint = vertices[top];
          var previous = vertices[innerPrevious];
          var next = vertices[innerNext];
          // With k = 1 this is top + next − previous, which completes a rhombus; other k values
          // stretch or shrink it into a kite.
          var outer = Add(previous, Mul(Sub(Mid(topPoint, next), previous), 1.0 + relativeSize));

          if (outer.Z >= lowestZ)
          {
            int outerIndex = AddVertex(vertices, outer);
            AddFace(vertices, faces, top, innerPrevious, innerNext, outerIndex);

            // An outer vertex on the plane is stored twice, so that each cap triple has the same
            // shape as in the clipped case.
            if (Math.Abs(outer.Z - cutPlaneZ) < 0.0001)
            {
              closed = true;
              capIndices.Add(outerIndex);
              capIndices.Add(outerIndex);
              capIndices.Add(innerNext);
            }
          }
          else
          {
            // top and next share a ring, and by the n-fold symmetry they have the same Z, so one
            // fraction cuts both edges at the plane.
            double fraction = (cutPlaneZ - topPoint.Z) / (outer.Z - topPoint.Z);
            var outerCut1 = Add(topPoint, Mul(Sub(outer, topPoint), fraction));
            var outerCut2 = Add(next, Mul(Sub(outer, next), fraction));

            int cut1 = AddVertex(vertices, outerCut1);
            int cut2 = AddVertex(vertices, outerCut2);
            AddFace(vertices, faces, top, innerPrevious, innerNext, cut2, cut1);

            // The flag is checked only per layer, so the remaining edges of this layer are still
            // built and clipped.
            closed = true;
            capIndices.Add(cut1);
            capIndices.Add(cut2);
            capIndices.Add(innerNext);
          }

          // Because all offsets scale with cut, (apexZ − outer.Z)/cut is the cutProportion that
          // would put this vertex exactly on the plane.
          double distance = Math.Abs(outer.Z - cutPlaneZ);
          if (distance < closestDistance)
          {
            closestDistance = distance;
            suggestedCut = (apexZ - outer.Z) / cut;
          }
        }
      }

      // Add the cap triangle fan.
      if (capIndices.Count > 0)
      {
        // Starting one past each triple's start joins the last cut point of one edge, the ring
        // vertex it shares with the next edge, and the first cut point of that next edge. The
        // modulo wraps the last triangle round to the first triple.
        for (int i = 0; i < capIndices.Count; i += 3)
        {
          int a = capIndices[(i + 1) % capIndices.Count];
          int b = capIndices[(i + 2) % capIndices.Count];
          int c = capIndices[(i + 3) % capIndices.Count];

          if (a < vertices.Count && b < vertices.Count && c < vertices.Count)
            AddFace(vertices, faces, a, b, c);
        }
      }

      return PolyhedraUtils.MeshFromClosedPolylines(faces.ToArray(), 0.001);
    }

    private static Point3d Add(Point3d a, Point3d b)
    {
      return new Point3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
    }

    private static Point3d Sub(Point3d a, Point3d b)
    {
      return new Point3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
    }

    private static Point3d Mul(Point3d a, double f)
    {
      return new Point3d(a.X * f, a.Y * f, a.Z * f);
    }

    private static Point3d Mid(Point3d a, Point3d b)
    {
      return Mul(Add(a, b), 0.5);
    }

    private static int AddVertex(List<Point3d> vertices, Point3d point)
    {
      vertices.Add(point);
      return vertices.Count - 1;
    }

    /// <summary>
    /// The first point is repeated to close the polyline; fewer than three indices, or a polyline
    /// whose IsValid is false, adds no face.
    /// </summary>
    private static void AddFace(List<Point3d> vertices, List<Polyline> faces, params int[] indices)
    {
      if (indices == null || indices.Length < 3)
        return;

      var points = new Point3d[indices.Length + 1];
      for (int i = 0; i < indices.Length; i++)
        points[i] = vertices[indices[i]];
      points[indices.Length] = vertices[indices[0]];

      var polyline = new Polyline(points);
      if (polyline.IsValid)
        faces.Add(polyline);
    }
  }
}

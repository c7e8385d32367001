/*
 * Builds a convex hull mesh around every point in the selected points, point clouds and meshes.
 * Coloured inputs also add their points and colours to a pair of parallel lists. These lists are
 * filled only when a source has one colour per point, so each index in one matches the same index
 * in the other. The hull is computed as polylines, then turned into a mesh. If any coloured inputs
 * were found, each hull vertex takes the colour of the nearest coloured input point.
 */
using PolyhedraCommon;
using PolyhedraCommon.Geometry;
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.Input;
using Rhino.Input.Custom;
using System.Collections.Generic;
using System;
using System.Drawing;

namespace RhinoPolyhedra.Commands
{
  public class QuickHullCommand : Command
  {
    public override string EnglishName => "QuickHull";

    protected override Result RunCommand(RhinoDoc doc, RunMode mode)
    {
      GetObject go = new GetObject();
      go.SetCommandPrompt("Select points, point clouds, and meshes for QuickHull generation");
      go.GeometryFilter = ObjectType.Point | ObjectType.PointSet | ObjectType.Mesh;
      // At least one object is required, with no upper limit.
      go.GetMultiple(1, 0);
      if (go.CommandResult() != Result.Success)
        return go.CommandResult();

      List<Point3d> point3ds = new List<Point3d>();
      List<Point3d> colorPoints = new List<Point3d>();
      List<Color> colorValues = new List<Color>();
      for (int n = 0; n < go.ObjectCount; n++)
      {
        GeometryBase geometry = go.Object(n).Geometry();
        // One selected object without geometry makes the whole command fail.
        if (geometry == null)
          return Result.Failure;

        Rhino.Geometry.Point point = geometry as Rhino.Geometry.Point;
        if (point != null)
        {
          point3ds.Add(point.Location);
          continue;
        }

        PointCloud pointCloud = geometry as PointCloud;
        if (pointCloud != null)
        {
          Point3d[] points = pointCloud.GetPoints();
          point3ds.AddRange(points);
          if (pointCloud.ContainsColors)
          {
            colorPoints.AddRange(points);
            colorValues.AddRange(pointCloud.GetColors());
          }
          continue;
        }

        Mesh mesh = geometry as Mesh;
        if (mesh != null)
        {
          Point3d[] meshVertices = mesh.Vertices.ToPoint3dArray();
          point3ds.AddRange(meshVertices);
          // Mesh colours are used only when there is exactly one per vertex, which keeps the two
          // colour lists in step.
          if (mesh.VertexColors.Count == meshVertices.Length)
          {
            colorPoints.AddRange(meshVertices);
            colorValues.AddRange(mesh.VertexColors);
          }
          continue;
        }
      }

      Polyline[] polylines = WatermanPolyhedron.CalculateConvexHull(point3ds);
      if (polylines == null)
      {
        RhinoApp.WriteLine("Unable to calculate QuickHull.");
        return Result.Failure;
      }

      // If meshing returns null, nothing is added, yet the command still redraws and returns
      // Success.
      Mesh newMesh = PolyhedraUtils.MeshFromClosedPolylines(polylines, doc.ModelAbsoluteTolerance);
      if (newMesh != null)
      {
        if (colorPoints.Count > 0 && colorPoints.Count == colorValues.Count)
          ApplyVertexColors(newMesh, colorPoints, colorValues, doc.ModelAbsoluteTolerance);
        doc.Objects.AddMesh(newMesh);
      }

      doc.Views.Redraw();
      return Result.Success;
    }

    /// <summary>
    /// Computes <see cref="Mesh.VertexColors"/> for each vertex by finding the nearest original point
    /// and copying its color. Convex hull vertices are a subset of the input points, so each hull
    /// vertex should match an original within floating-point error.
    /// </summary>
    private static void ApplyVertexColors(Mesh mesh, List<Point3d> colorPoints, List<Color> colorValues, double tolerance)
    {
      if (colorPoints.Count == 0 || colorPoints.Count != colorValues.Count)
        return;

      using RTree tree = new RTree();
      // Each point is stored under its list index, so a search hit leads straight to its colour.
      for (int i = 0; i < colorPoints.Count; i++)
        tree.Insert(colorPoints[i], i);

      Color[] vertexColors = new Color[mesh.Vertices.Count];
      bool any = false;
      for (int i = 0; i < mesh.Vertices.Count; i++)
      {
        Point3d vertex = mesh.Vertices.Point3dAt(i);
        double magnitude = Math.Max(Math.Abs(vertex.X), Math.Max(Math.Abs(vertex.Y), Math.Abs(vertex.Z)));
        // The radius grows with the size of the coordinates: a vertex at (250, -40, 10) with
        // tolerance 0.001 gets radius max(0.001, 250 × 1e-4) = 0.025, while near the origin the
        // tolerance sets the radius.
        double searchRadius = Math.Max(tolerance, magnitude * 1e-4);

        int nearest = -1;
        double nearestDistance = double.MaxValue;
        tree.Search(new Sphere(vertex, searchRadius), (object sender, RTreeEventArgs args) =>
        {
          double d = vertex.DistanceTo(colorPoints[args.Id]);
          // The closest hit wins; when two hits are the same distance away, the one reported first
          // is kept.
          if (d < nearestDistance)
          {
            nearestDistance = d;
            nearest = args.Id;
          }
        });

        if (nearest >= 0)
        {
          vertexColors[i] = colorValues[nearest];
          any = true;
        }
        else
          vertexColors[i] = Color.White;
      }

      // Colours are written only if at least one vertex matched; otherwise the mesh keeps no
      // vertex colours.
      if (any)
        mesh.VertexColors.SetColors(vertexColors);
    }
  }
}

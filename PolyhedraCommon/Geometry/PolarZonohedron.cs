/*
 * Builds the faces of a polar zonohedron as closed four-point polylines, or returns null when an
 * argument is out of range. Each face is a rhombus spanned by a pitched edge vector and a copy of
 * that edge turned about Z. Faces are made in frequency-1 stacked rings of frequency faces each,
 * and are then all moved from world XY onto the given plane.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;

namespace PolyhedraCommon.Geometry
{
  /// <summary>
  /// En este algoritmo se crea la polar de un zonohedron. Con "pitch" manejo la inclinacion de los caras superiores o inferiores del poliedro
  /// </summary>
  public static class PolarZonohedron
  {
    public static Polyline[] Create(Plane plane, int frequency, double pitch, double length)
    {
      // Pitch must stay below a right angle: at π/2 the edge would be vertical, and turning it
      // about Z would not change it. Frequency 3 gives 2 rings of 3 faces, 6 polylines in all.
      if (frequency < 3 || pitch < 0.0 || pitch >= System.Math.PI / 2.0 || length <= 0.0)
      {
        return null;
      }

      List<Polyline> unitpolylines = new List<Polyline>(frequency * (frequency - 1));

      Point3d[] unitpolylinepoints = new Point3d[5];
      unitpolylinepoints[0] = Point3d.Origin;

      Vector3d edge = new Vector3d(
          System.Math.Cos(pitch),
          0.0,
          System.Math.Sin(pitch));

      edge *= length;

      for (int i = 1; i < frequency; i++)
      {
        // Ring i uses the edge turned by i/frequency of a full turn about a Z axis through the
        // ring's start point.
        Transform rotate_up = Transform.Rotation(i * 2.0 * System.Math.PI / frequency, Vector3d.ZAxis, unitpolylinepoints[0]);

        unitpolylinepoints[1] = unitpolylinepoints[0] + edge;

        unitpolylinepoints[3] = unitpolylinepoints[1];
        unitpolylinepoints[3].Transform(rotate_up);

        unitpolylinepoints[2] = unitpolylinepoints[3] + edge;

        unitpolylinepoints[4] = unitpolylinepoints[0];

        for (int j = 0; j < frequency; j++)
        {
          Transform rotate_rim = Transform.Rotation(j * 2.0 * System.Math.PI / frequency, Vector3d.ZAxis, Point3d.Origin);

          Point3d[] polylinePoints = new Point3d[5];
          // The point values are copied so the rim rotation leaves this ring's unit face unchanged
          // for the next j.
          System.Array.Copy(unitpolylinepoints, polylinePoints, 5);

          for (int k = 0; k < polylinePoints.Length; k++)
          {
            polylinePoints[k].Transform(rotate_rim);
          }

          unitpolylines.Add(new Polyline(polylinePoints));
        }

        // Para que los puntos sean compartidos por los otros segmentos del mismo "frente de coordenadas"
        unitpolylinepoints[0] = unitpolylinepoints[3];

      }

      Transform world2plane = Transform.PlaneToPlane(Plane.WorldXY, plane);

      foreach (Polyline pl in unitpolylines)
      {
        pl.Transform(world2plane);
      }

      return unitpolylines.ToArray();

    }

  }
}

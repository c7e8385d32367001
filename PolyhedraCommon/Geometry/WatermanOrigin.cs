namespace PolyhedraCommon.Geometry
{
  /// <summary>
  /// The lattice point or void that a Waterman polyhedron's sphere is centred on.
  /// </summary>
  public enum WatermanOrigin
  {
    AtomCenter,
    TouchPoint,
    TriangleVoid,
    TriangleVoidDual,
    TetrahedralVoid,
    AtomVoidMidpoint,
    OctahedralVoid
  }
}

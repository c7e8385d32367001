namespace PolyhedraCommon.Geometry;

/// <summary>
/// The polyhedron whose faces a geodesic dome subdivides.
/// </summary>
public enum GeodesicBaseShape
{
    Icosahedron,
    Octahedron,
    Cube,
    Cuboctahedron,
    TruncatedOctahedron,
    Rhombicuboctahedron
}

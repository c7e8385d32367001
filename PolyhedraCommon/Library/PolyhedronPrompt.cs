/*
 * Declares named choices covering three edge lengths, several radii, a hexagon origin distance and
 * a unit edge length.
 */
using Rhino;
using Rhino.Geometry;

namespace PolyhedraCommon.Library
{
    public enum PolyhedronPrompt
    {
        /// <summary>
        /// Values are implicit, counting from zero in declared order, so inserting or reordering
        /// members changes their numbers.
        /// </summary>
        CircumscribedRadius,
        EdgeLength,
        EdgeScribedRadius,
        InscribedRadius,
        LongEdgeLength,
        MaximumVertexRadius,
        MediumEdgeLength,
        MidscribedRadius,
        Radius,
        RegularHexagonOriginDistance,
        ShortEdgeLength,
        UnitEdgeLength
    }
}

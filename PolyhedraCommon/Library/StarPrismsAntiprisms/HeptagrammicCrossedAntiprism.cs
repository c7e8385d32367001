/*
 * Declares the Polyhedron subclass "Heptagrammic Crossed Antiprism", which asks for an edge length
 * and names HeptagrammicConcaveTrapezohedron as its dual type.
 */
using System;
using PolyhedraCommon;
using PolyhedraCommon.Library.StarDipyramidsTrapezohedra;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.StarPrismsAntiprisms
{
    [Polyhedron("Heptagrammic Crossed Antiprism", null, 14, 16)]
    public class HeptagrammicCrossedAntiprism : Polyhedron
    {
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

        public override Type Dual => typeof(HeptagrammicConcaveTrapezohedron);
    }
}

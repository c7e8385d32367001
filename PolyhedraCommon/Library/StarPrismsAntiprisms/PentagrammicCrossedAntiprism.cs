/*
 * Declares the Polyhedron subclass "Pentagrammic Crossed Antiprism", which asks for an edge length
 * and names PentagrammicConcaveTrapezohedron as its dual type.
 */
using System;
using PolyhedraCommon;
using PolyhedraCommon.Library.StarDipyramidsTrapezohedra;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.StarPrismsAntiprisms
{
    [Polyhedron("Pentagrammic Crossed Antiprism", null, 10, 12)]
    public class PentagrammicCrossedAntiprism : Polyhedron
    {
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

        public override Type Dual => typeof(PentagrammicConcaveTrapezohedron);
    }
}

/*
 * Declares the Polyhedron subclass "Pentagrammic Antiprism", which asks for an edge length and
 * names PentagrammicTrapezohedron as its dual type.
 */
using System;
using PolyhedraCommon;
using PolyhedraCommon.Library.StarDipyramidsTrapezohedra;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.StarPrismsAntiprisms
{
    [Polyhedron("Pentagrammic Antiprism", null, 10, 12)]
    public class PentagrammicAntiprism : Polyhedron
    {
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

        public override Type Dual => typeof(PentagrammicTrapezohedron);
    }
}

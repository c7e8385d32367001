/*
 * Declares the Polyhedron subclass "Octagrammic Crossed Antiprism", which asks for an edge length
 * and names OctagrammicConcaveTrapezohedron as its dual type.
 */
using System;
using PolyhedraCommon;
using PolyhedraCommon.Library.StarDipyramidsTrapezohedra;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.StarPrismsAntiprisms
{
    [Polyhedron("Octagrammic Crossed Antiprism", null, 16, 18)]
    public class OctagrammicCrossedAntiprism : Polyhedron
    {
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

        public override Type Dual => typeof(OctagrammicConcaveTrapezohedron);
    }
}

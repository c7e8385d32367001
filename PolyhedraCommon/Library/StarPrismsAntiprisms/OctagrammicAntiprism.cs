/*
 * Declares the Polyhedron subclass "Octagrammic Antiprism", which asks for an edge length and
 * names OctagrammicTrapezohedron as its dual type.
 */
using System;
using PolyhedraCommon;
using PolyhedraCommon.Library.StarDipyramidsTrapezohedra;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.StarPrismsAntiprisms
{
    [Polyhedron("Octagrammic Antiprism", null, 16, 18)]
    public class OctagrammicAntiprism : Polyhedron
    {
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

        public override Type Dual => typeof(OctagrammicTrapezohedron);
    }
}

/*
 * Declares the Polyhedron subclass "Pentagrammic Prism", which asks for an edge length and names
 * PentagrammicDipyramid as its dual type.
 */
using System;
using PolyhedraCommon;
using PolyhedraCommon.Library.StarDipyramidsTrapezohedra;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.StarPrismsAntiprisms
{
    [Polyhedron("Pentagrammic Prism", null, 10, 7)]
    public class PentagrammicPrism : Polyhedron
    {
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

        public override Type Dual => typeof(PentagrammicDipyramid);
    }
}

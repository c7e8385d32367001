/*
 * Declares the Polyhedron subclass "Octagrammic Prism", which asks for an edge length and names
 * OctagrammicDipyramid as its dual type.
 */
using System;
using PolyhedraCommon;
using PolyhedraCommon.Library.StarDipyramidsTrapezohedra;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.StarPrismsAntiprisms
{
    [Polyhedron("Octagrammic Prism", null, 16, 10)]
    public class OctagrammicPrism : Polyhedron
    {
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

        public override Type Dual => typeof(OctagrammicDipyramid);
    }
}

/*
 * Declares the Polyhedron subclass "Heptagrammic Prism Pattern 1", which asks for an edge length
 * and names HeptagrammicDipyramid1 as its dual type.
 */
using System;
using PolyhedraCommon;
using PolyhedraCommon.Library.StarDipyramidsTrapezohedra;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.StarPrismsAntiprisms
{
    [Polyhedron("Heptagrammic Prism Pattern 1", null, 14, 9)]
    public class HeptagrammicPrism1 : Polyhedron
    {
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

        public override Type Dual => typeof(HeptagrammicDipyramid1);
    }
}

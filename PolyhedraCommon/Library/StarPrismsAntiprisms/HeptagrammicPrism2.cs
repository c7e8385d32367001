/*
 * Declares the Polyhedron subclass "Heptagrammic Prism Pattern 2", which asks for an edge length
 * and names HeptagrammicDipyramid2 as its dual type.
 */
using System;
using PolyhedraCommon;
using PolyhedraCommon.Library.StarDipyramidsTrapezohedra;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.StarPrismsAntiprisms
{
    [Polyhedron("Heptagrammic Prism Pattern 2", null, 14, 9)]
    public class HeptagrammicPrism2 : Polyhedron
    {
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

        public override Type Dual => typeof(HeptagrammicDipyramid2);
    }
}

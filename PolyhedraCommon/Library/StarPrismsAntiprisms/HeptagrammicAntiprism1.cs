/*
 * Declares the Polyhedron subclass "Heptagrammic Antiprism Pattern 1", which asks for an edge
 * length and names HeptagrammicTrapezohedron1 as its dual type.
 */
using System;
using PolyhedraCommon;
using PolyhedraCommon.Library.StarDipyramidsTrapezohedra;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.StarPrismsAntiprisms
{
    [Polyhedron("Heptagrammic Antiprism Pattern 1", null, 14, 16)]
    public class HeptagrammicAntiprism1 : Polyhedron
    {
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

        public override Type Dual => typeof(HeptagrammicTrapezohedron1);
    }
}

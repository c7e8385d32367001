/*
 * Declares the Polyhedron subclass "Truncated Tetrakis Hexahedron Pattern 1", which asks for a
 * long edge length and returns null as its dual.
 */
using System;
using PolyhedraCommon;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.TruncatedCatalanSolids
{
    [Polyhedron("Truncated Tetrakis Hexahedron Pattern 1", null, 72, 38, true)]
    public class TruncatedTetrakisHexahedron1 : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.LongEdgeLength;

        public override Type Dual => null;
    }
}

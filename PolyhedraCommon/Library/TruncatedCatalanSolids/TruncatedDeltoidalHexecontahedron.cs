/*
 * Declares the Polyhedron subclass "Truncated Deltoidal Hexecontahedron", which asks for a long
 * edge length and returns null as its dual.
 */
using System;
using PolyhedraCommon;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.TruncatedCatalanSolids
{
    [Polyhedron("Truncated Deltoidal Hexecontahedron", null, 200, 102, true)]
    public class TruncatedDeltoidalHexecontahedron : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.LongEdgeLength;

        public override Type Dual => null;
    }
}

/*
 * Declares the Polyhedron subclass "Truncated Triakis Icosahedron", which asks for a long edge
 * length and returns null as its dual.
 */
using System;
using PolyhedraCommon;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.TruncatedCatalanSolids
{
    [Polyhedron("Truncated Triakis Icosahedron", null, 140, 72, true)]
    public class TruncatedTriakisIcosahedron : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.LongEdgeLength;

        public override Type Dual => null;
    }
}

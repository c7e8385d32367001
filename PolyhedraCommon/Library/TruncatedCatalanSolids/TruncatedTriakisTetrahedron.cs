/*
 * Declares the Polyhedron subclass "Truncated Triakis Tetrahedron", which asks for a long edge
 * length and returns null as its dual.
 */
using System;
using PolyhedraCommon;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.TruncatedCatalanSolids
{
    [Polyhedron("Truncated Triakis Tetrahedron", null, 28, 16, true)]
    public class TruncatedTriakisTetrahedron : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.LongEdgeLength;

        public override Type Dual => null;
    }
}

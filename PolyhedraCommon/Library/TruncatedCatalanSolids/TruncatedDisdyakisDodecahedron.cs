/*
 * Declares the Polyhedron subclass "Truncated Disdyakis Dodecahedron", which asks for a long edge
 * length and returns null as its dual.
 */
using System;
using PolyhedraCommon;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.TruncatedCatalanSolids
{
    [Polyhedron("Truncated Disdyakis Dodecahedron", null, 144, 74, true)]
    public class TruncatedDisdyakisDodecahedron : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.LongEdgeLength;

        public override Type Dual => null;
    }
}

/*
 * Declares the Polyhedron subclass "Truncated Disdyakis Triacontahedron", which asks for a long
 * edge length and returns null as its dual.
 */
using System;
using PolyhedraCommon;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.TruncatedCatalanSolids
{
    [Polyhedron("Truncated Disdyakis Triacontahedron", null, 360, 182, true)]
    public class TruncatedDisdyakisTriacontahedron : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.LongEdgeLength;

        public override Type Dual => null;
    }
}

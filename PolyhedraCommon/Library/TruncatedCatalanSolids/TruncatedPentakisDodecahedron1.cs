/*
 * Declares the Polyhedron subclass "Truncated Pentakis Dodecahedron Pattern 1", which asks for a
 * long edge length and returns null as its dual.
 */
using System;
using PolyhedraCommon;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.TruncatedCatalanSolids
{
    [Polyhedron("Truncated Pentakis Dodecahedron Pattern 1", null, 180, 92, true)]
    public class TruncatedPentakisDodecahedron1 : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.LongEdgeLength;

        public override Type Dual => null;
    }
}

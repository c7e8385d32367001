/*
 * Declares the Polyhedron subclass "Truncated Pentakis Dodecahedron Pattern 2", which asks for a
 * long edge length and returns null as its dual.
 */
using System;
using PolyhedraCommon;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.TruncatedCatalanSolids
{
    [Polyhedron("Truncated Pentakis Dodecahedron Pattern 2", null, 132, 80, true)]
    public class TruncatedPentakisDodecahedron2 : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.LongEdgeLength;

        public override Type Dual => null;
    }
}

/*
 * Declares the Polyhedron subclass "Truncated Deltoidal Icositetrahedron", which asks for a long
 * edge length and returns null as its dual.
 */
using System;
using PolyhedraCommon;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.TruncatedCatalanSolids
{
    [Polyhedron("Truncated Deltoidal Icositetrahedron", null, 80, 42, true)]
    public class TruncatedDeltoidalIcositetrahedron : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.LongEdgeLength;

        public override Type Dual => null;
    }
}

/*
 * Declares the Polyhedron subclass "Truncated Truncated Cuboctahedron", which asks for an
 * edge-scribed radius and returns null as its dual.
 */
using System;
using PolyhedraCommon;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.TruncatedArchimedeanSolids
{
    [Polyhedron("Truncated Truncated Cuboctahedron", null, 144, 74, true)]
    public class TruncatedTruncatedCuboctahedron : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.EdgeScribedRadius;

        public override Type Dual => null;
    }
}

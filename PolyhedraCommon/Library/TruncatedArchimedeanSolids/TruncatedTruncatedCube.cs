/*
 * Declares the Polyhedron subclass "Truncated Truncated Cube", which asks for an edge-scribed
 * radius and returns null as its dual.
 */
using System;
using PolyhedraCommon;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.TruncatedArchimedeanSolids
{
    [Polyhedron("Truncated Truncated Cube", null, 72, 38, true)]
    public class TruncatedTruncatedCube : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.EdgeScribedRadius;

        public override Type Dual => null;
    }
}

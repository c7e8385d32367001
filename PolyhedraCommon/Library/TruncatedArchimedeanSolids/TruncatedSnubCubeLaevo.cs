/*
 * Declares the Polyhedron subclass "Truncated Snub Cube (laevo)", which asks for an edge-scribed
 * radius and returns null as its dual.
 */
using System;
using PolyhedraCommon;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.TruncatedArchimedeanSolids
{
    [Polyhedron("Truncated Snub Cube (laevo)", null, 120, 62, true)]
    public class TruncatedSnubCubeLaevo : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.EdgeScribedRadius;

        public override Type Dual => null;
    }
}

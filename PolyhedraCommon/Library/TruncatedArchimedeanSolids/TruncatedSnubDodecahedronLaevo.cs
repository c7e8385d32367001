/*
 * Declares the Polyhedron subclass "Truncated Snub Dodecahedron (laevo)", which asks for an
 * edge-scribed radius and returns null as its dual.
 */
using System;
using PolyhedraCommon;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.TruncatedArchimedeanSolids
{
    [Polyhedron("Truncated Snub Dodecahedron (laevo)", null, 300, 152, true)]
    public class TruncatedSnubDodecahedronLaevo : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.EdgeScribedRadius;

        public override Type Dual => null;
    }
}

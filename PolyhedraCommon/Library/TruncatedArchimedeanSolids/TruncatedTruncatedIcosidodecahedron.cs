/*
 * Declares the Polyhedron subclass "Truncated Truncated Icosidodecahedron", which asks for an
 * edge-scribed radius and returns null as its dual.
 */
using System;
using PolyhedraCommon;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.TruncatedArchimedeanSolids
{
    [Polyhedron("Truncated Truncated Icosidodecahedron", null, 360, 182, true)]
    public class TruncatedTruncatedIcosidodecahedron : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.EdgeScribedRadius;

        public override Type Dual => null;
    }
}

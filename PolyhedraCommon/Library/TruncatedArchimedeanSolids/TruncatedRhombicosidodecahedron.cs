/*
 * Declares the Polyhedron subclass "Truncated Rhombicosidodecahedron", which asks for an
 * edge-scribed radius and returns null as its dual type.
 */
using System;
using PolyhedraCommon;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.TruncatedArchimedeanSolids
{
    [Polyhedron("Truncated Rhombicosidodecahedron", null, 240, 122, true)]
    public class TruncatedRhombicosidodecahedron : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.EdgeScribedRadius;

        public override Type Dual => null;
    }
}

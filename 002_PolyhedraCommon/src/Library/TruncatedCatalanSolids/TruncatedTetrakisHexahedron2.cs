using System;
using PolyhedraCommon;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.TruncatedCatalanSolids
{
    /// <summary>
    /// The display Name differs from the class name, so FindByName and FindByType need different
    /// strings.
    /// </summary>
    [Polyhedron("Truncated Triakis Hexahedron Pattern 2", null, 54, 32, true)]
    public class TruncatedTetrakisHexahedron2 : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.LongEdgeLength;

        public override Type Dual => null;
    }
}

using System;
using PolyhedraCommon;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.TruncatedCatalanSolids
{
    /// <summary>
    /// "Pattern 2" keeps this Name unique, because lookup and equality go by Name.
    /// </summary>
    [Polyhedron("Truncated Tetrakis Hexahedron Pattern 2", null, 54, 32, true)]
    public class TruncatedTetrakisHexahedron2 : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.LongEdgeLength;

        public override Type Dual => null;
    }
}

using System;

namespace PolyhedraCommon.Library.JohnsonSolids
{
    /// <summary>
    /// Attribute arguments 25 and 27 are the vertex and face counts of this solid.
    /// </summary>
    [Polyhedron("Pentagonal Orthocupolarontunda (J32)",
        25, 27, true)]
    public class PentagonalOrthocupolarontunda : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.EdgeLength;

        /// <summary>
        /// Null means the solid has no dual.
        /// </summary>
        public override Type Dual => null;
    }
}

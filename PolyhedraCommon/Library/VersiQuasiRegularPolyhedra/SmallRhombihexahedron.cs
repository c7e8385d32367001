/*
 * Declares the Polyhedron subclass "Small Rhombihexahedron", which asks for an edge length and
 * whose dual, SmallRhombihexacron, names this class back as its own dual.
 */
using System;
using PolyhedraCommon;
using PolyhedraCommon.Library.VersiQuasiRegularDuals;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.VersiQuasiRegularPolyhedra
{
    [Polyhedron("Small Rhombihexahedron", "U18", 24, 18)]
    public class SmallRhombihexahedron : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.EdgeLength;

        public override Type Dual => typeof(SmallRhombihexacron);
    }
}

/*
 * Declares the Polyhedron subclass "Great Rhombihexahedron", which asks for an edge length and
 * whose dual, GreatRhombihexacron, names this class in turn.
 */
using System;
using PolyhedraCommon;
using PolyhedraCommon.Library.VersiQuasiRegularDuals;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.VersiQuasiRegularPolyhedra
{
    [Polyhedron("Great Rhombihexahedron", "U21", 24, 18)]
    public class GreatRhombihexahedron : Polyhedron
    {
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

        public override Type Dual => typeof(GreatRhombihexacron);
    }
}

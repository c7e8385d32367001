/*
 * Declares the Polyhedron subclass "Great Rhombihexacron", which asks for a unit edge length and
 * pairs with GreatRhombihexahedron, which names this class back as its dual.
 */
using System;
using PolyhedraCommon;
using PolyhedraCommon.Library.VersiQuasiRegularPolyhedra;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.VersiQuasiRegularDuals
{
    [Polyhedron("Great Rhombihexacron", null, 18, 24)]
    public class GreatRhombihexacron : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.UnitEdgeLength;

        public override Type Dual => typeof(GreatRhombihexahedron);
    }
}

/*
 * Declares the Polyhedron subclass "Small Rhombihexacron", which asks for a unit edge length and
 * pairs with SmallRhombihexahedron, which names this class back as its dual.
 */
using System;
using PolyhedraCommon;
using PolyhedraCommon.Library.VersiQuasiRegularPolyhedra;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.VersiQuasiRegularDuals
{
    [Polyhedron("Small Rhombihexacron", null, 18, 24)]
    public class SmallRhombihexacron : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.UnitEdgeLength;

        public override Type Dual => typeof(SmallRhombihexahedron);
    }
}

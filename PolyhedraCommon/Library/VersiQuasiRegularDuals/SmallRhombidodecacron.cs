/*
 * Declares the Polyhedron subclass "Small Rhombidodecacron", which asks for a unit edge length and
 * pairs with SmallRhombidodecahedron, which names this class back as its dual.
 */
using System;
using PolyhedraCommon;
using PolyhedraCommon.Library.VersiQuasiRegularPolyhedra;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.VersiQuasiRegularDuals
{
    [Polyhedron("Small Rhombidodecacron", null, 42, 60)]
    public class SmallRhombidodecacron : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.UnitEdgeLength;

        public override Type Dual => typeof(SmallRhombidodecahedron);
    }
}

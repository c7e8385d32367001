/*
 * Declares the Polyhedron subclass "Small Dodecicosacron", which asks for a unit edge length and
 * pairs with SmallDodecicosahedron, which names this class back as its dual.
 */
using System;
using PolyhedraCommon;
using PolyhedraCommon.Library.VersiQuasiRegularPolyhedra;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.VersiQuasiRegularDuals
{
    [Polyhedron("Small Dodecicosacron", null, 32, 60)]
    public class SmallDodecicosacron : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.UnitEdgeLength;

        public override Type Dual => typeof(SmallDodecicosahedron);
    }
}

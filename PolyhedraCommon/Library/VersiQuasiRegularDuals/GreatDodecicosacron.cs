/*
 * Declares the Polyhedron subclass "Great Dodecicosacron", which asks for a unit edge length and
 * pairs with GreatDodecicosahedron, which names this class back as its dual.
 */
using System;
using PolyhedraCommon;
using PolyhedraCommon.Library.VersiQuasiRegularPolyhedra;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.VersiQuasiRegularDuals
{
    [Polyhedron("Great Dodecicosacron", null, 32, 60)]
    public class GreatDodecicosacron : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.UnitEdgeLength;

        public override Type Dual => typeof(GreatDodecicosahedron);
    }
}

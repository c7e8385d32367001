/*
 * Declares the Polyhedron subclass "Small Dodecahemicosahedron", which asks for an edge length and
 * returns null as its dual.
 */
using System;
using PolyhedraCommon;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.VersiRegularPolyhedra
{
    [Polyhedron("Small Dodecahemicosahedron", "U62", 30, 22)]
    public class SmallDodecahemicosahedron : Polyhedron
    {
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

        public override Type Dual => null;
    }
}

/*
 * Declares the Polyhedron subclass "Great Dodecahemicosahedron", which asks for an edge length and
 * returns null as its dual.
 */
using System;
using PolyhedraCommon;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.VersiRegularPolyhedra
{
    [Polyhedron("Great Dodecahemicosahedron", "U65", 30, 22)]
    public class GreatDodecahemicosahedron : Polyhedron
    {
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

        public override Type Dual => null;
    }
}

/*
 * Declares the Polyhedron subclass "Cubohemioctahedron", which asks for an edge length and returns
 * null as its dual.
 */
using System;
using PolyhedraCommon;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.VersiRegularPolyhedra
{
    [Polyhedron("Cubohemioctahedron", "U15", 12, 10)]
    public class Cubohemioctahedron : Polyhedron
    {
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

        public override Type Dual => null;
    }
}

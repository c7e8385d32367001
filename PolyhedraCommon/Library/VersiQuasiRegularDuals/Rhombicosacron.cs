/*
 * Declares the Polyhedron subclass "Rhombicosacron", which asks for a unit edge length and pairs
 * with Rhombicosahedron, which names this class back as its dual.
 */
using System;
using PolyhedraCommon;
using PolyhedraCommon.Library.VersiQuasiRegularPolyhedra;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.VersiQuasiRegularDuals
{
    [Polyhedron("Rhombicosacron", null, 50, 60)]
    public class Rhombicosacron : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.UnitEdgeLength;

        public override Type Dual => typeof(Rhombicosahedron);
    }
}

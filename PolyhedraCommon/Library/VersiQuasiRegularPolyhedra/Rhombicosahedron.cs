/*
 * Declares the Polyhedron subclass "Rhombicosahedron", which asks for an edge length and whose
 * dual, Rhombicosacron, names this class in turn.
 */
using System;
using PolyhedraCommon;
using PolyhedraCommon.Library.VersiQuasiRegularDuals;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.VersiQuasiRegularPolyhedra
{
    [Polyhedron("Rhombicosahedron", "U56", 60, 50)]
    public class Rhombicosahedron : Polyhedron
    {
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

        public override Type Dual => typeof(Rhombicosacron);
    }
}

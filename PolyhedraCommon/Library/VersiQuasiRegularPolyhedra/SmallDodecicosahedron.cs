/*
 * Declares the Polyhedron subclass "Small Dodecicosahedron", which asks for an edge length and
 * whose dual, SmallDodecicosacron, names this class in turn.
 */
using System;
using PolyhedraCommon;
using PolyhedraCommon.Library.VersiQuasiRegularDuals;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.VersiQuasiRegularPolyhedra
{
    [Polyhedron("Small Dodecicosahedron", "U50", 60, 32)]
    public class SmallDodecicosahedron : Polyhedron
    {
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

        public override Type Dual => typeof(SmallDodecicosacron);
    }
}

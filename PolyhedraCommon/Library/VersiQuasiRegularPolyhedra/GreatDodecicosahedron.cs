/*
 * Declares the Polyhedron subclass "Great Dodecicosahedron", which asks for an edge length and
 * whose dual, GreatDodecicosacron, names this class in turn.
 */
using System;
using PolyhedraCommon;
using PolyhedraCommon.Library.VersiQuasiRegularDuals;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.VersiQuasiRegularPolyhedra
{
    [Polyhedron("Great Dodecicosahedron", "U63", 60, 32)]
    public class GreatDodecicosahedron : Polyhedron
    {
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

        public override Type Dual => typeof(GreatDodecicosacron);
    }
}

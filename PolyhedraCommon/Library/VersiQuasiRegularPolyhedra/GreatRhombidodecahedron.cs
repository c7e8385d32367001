/*
 * Declares the Polyhedron subclass "Great Rhombidodecahedron", which asks for an edge length and
 * whose dual, GreatRhombidodecacron, names this class in turn.
 */
using System;
using PolyhedraCommon;
using PolyhedraCommon.Library.VersiQuasiRegularDuals;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.VersiQuasiRegularPolyhedra
{
    [Polyhedron("Great Rhombidodecahedron", "U73", 60, 42)]
    public class GreatRhombidodecahedron : Polyhedron
    {
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

        public override Type Dual => typeof(GreatRhombidodecacron);
    }
}

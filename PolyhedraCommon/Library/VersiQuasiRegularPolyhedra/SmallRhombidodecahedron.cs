/*
 * Declares the Polyhedron subclass "Small Rhombidodecahedron", which asks for an edge length and
 * whose dual, SmallRhombidodecacron, names this class in turn.
 */
using System;
using PolyhedraCommon;
using PolyhedraCommon.Library.VersiQuasiRegularDuals;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.VersiQuasiRegularPolyhedra
{
    [Polyhedron("Small Rhombidodecahedron", "U39", 60, 42)]
    public class SmallRhombidodecahedron : Polyhedron
    {
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeLength;

        public override Type Dual => typeof(SmallRhombidodecacron);
    }
}

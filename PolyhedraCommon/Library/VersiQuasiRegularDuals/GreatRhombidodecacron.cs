/*
 * Declares the Polyhedron subclass "Great Rhombidodecacron", which asks for a unit edge length and
 * pairs with GreatRhombidodecahedron, which names this class back as its dual.
 */
using System;
using PolyhedraCommon;
using PolyhedraCommon.Library.VersiQuasiRegularPolyhedra;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.VersiQuasiRegularDuals
{
    [Polyhedron("Great Rhombidodecacron", null, 42, 60)]
    public class GreatRhombidodecacron : Polyhedron
    {
        public override PolyhedronPrompt Prompt =>
            PolyhedronPrompt.UnitEdgeLength;

        public override Type Dual => typeof(GreatRhombidodecahedron);
    }
}

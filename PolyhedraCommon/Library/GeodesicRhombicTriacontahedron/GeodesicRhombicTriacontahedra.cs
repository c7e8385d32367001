/*
 * Registers geodesic rhombic triacontahedron patterns as Polyhedron subclasses, each described
 * only by its attribute and two fixed overrides. Every attribute passes a name, null, two integers
 * where the first is two more than the second, and true. Every class prompts for EdgeScribedRadius
 * and reports a null Dual. The classes are ordered by name as text, so Patterns 21 to 30 come
 * before Patterns 3 to 9.
 */
using PolyhedraCommon.Library.DualGeodesicIcosahedra;
using Rhino;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.GeodesicRhombicTriacontahedron
{
    /// <summary>
    /// Pattern 21 opens the file because of text ordering. Its integers, 1232 and 1230, follow the
    /// plus-two relation held by every attribute here.
    /// </summary>
    [Polyhedron("Geodesic Rhombic Triacontahedron Pattern 21", null, 1232, 1230, true)]
    public class GeodesicRhombicTriacontahedron21 : Polyhedron
    {
        #region Public Overrides
        /// <summary>
        /// Each class in this file selects the same EdgeScribedRadius prompt as the geodesic cube
        /// classes.
        /// </summary>
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        /// <summary>
        /// No pattern here has a dual type, so callers reading Dual get null for every class in
        /// this file.
        /// </summary>
        public override System.Type Dual => null;
        #endregion
    }

    [Polyhedron("Geodesic Rhombic Triacontahedron Pattern 22", null, 1352, 1350, true)]
    public class GeodesicRhombicTriacontahedron22 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;
        #endregion
    }

    [Polyhedron("Geodesic Rhombic Triacontahedron Pattern 23", null, 1472, 1470, true)]
    public class GeodesicRhombicTriacontahedron23 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;
        #endregion
    }

    /// <summary>
    /// Patterns 24 and 25 share the integers 1502 and 1500, so only the name distinguishes them.
    /// </summary>
    [Polyhedron("Geodesic Rhombic Triacontahedron Pattern 24", null, 1502, 1500, true)]
    public class GeodesicRhombicTriacontahedron24 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;
        #endregion
    }

    /// <summary>
    /// Pattern 25 repeats Pattern 24's arguments. A change to one is not reflected in the other.
    /// </summary>
    [Polyhedron("Geodesic Rhombic Triacontahedron Pattern 25", null, 1502, 1500, true)]
    public class GeodesicRhombicTriacontahedron25 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;
        #endregion
    }

    [Polyhedron("Geodesic Rhombic Triacontahedron Pattern 26", null, 1562, 1560, true)]
    public class GeodesicRhombicTriacontahedron26 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;
        #endregion
    }

    [Polyhedron("Geodesic Rhombic Triacontahedron Pattern 27", null, 1592, 1590, true)]
    public class GeodesicRhombicTriacontahedron27 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;
        #endregion
    }

    [Polyhedron("Geodesic Rhombic Triacontahedron Pattern 28", null, 1742, 1740, true)]
    public class GeodesicRhombicTriacontahedron28 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;
        #endregion
    }

    [Polyhedron("Geodesic Rhombic Triacontahedron Pattern 29", null, 1832, 1830, true)]
    public class GeodesicRhombicTriacontahedron29 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;
        #endregion
    }

    /// <summary>
    /// Pattern 3 sits between Patterns 29 and 30 because of text ordering. Its integers, 152 and
    /// 150, are the smallest here and match those of geodesic cube Patterns 12 and 13.
    /// </summary>
    [Polyhedron("Geodesic Rhombic Triacontahedron Pattern 3", null, 152, 150, true)]
    public class GeodesicRhombicTriacontahedron3 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;
        #endregion
    }

    /// <summary>
    /// Pattern 30 has the largest integers in the file, 1922 and 1920.
    /// </summary>
    [Polyhedron("Geodesic Rhombic Triacontahedron Pattern 30", null, 1922, 1920, true)]
    public class GeodesicRhombicTriacontahedron30 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;
        #endregion
    }

    [Polyhedron("Geodesic Rhombic Triacontahedron Pattern 4", null, 242, 240, true)]
    public class GeodesicRhombicTriacontahedron4 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;
        #endregion
    }

    [Polyhedron("Geodesic Rhombic Triacontahedron Pattern 5", null, 272, 270, true)]
    public class GeodesicRhombicTriacontahedron5 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;
        #endregion
    }

    [Polyhedron("Geodesic Rhombic Triacontahedron Pattern 6", null, 302, 300, true)]
    public class GeodesicRhombicTriacontahedron6 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;
        #endregion
    }

    /// <summary>
    /// From Pattern 3 through Pattern 9, the integers rise with the pattern number. For example,
    /// they run from 392 and 390 here to 512 and 510 at Pattern 9.
    /// </summary>
    [Polyhedron("Geodesic Rhombic Triacontahedron Pattern 7", null, 392, 390, true)]
    public class GeodesicRhombicTriacontahedron7 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;
        #endregion
    }

    [Polyhedron("Geodesic Rhombic Triacontahedron Pattern 8", null, 482, 480, true)]
    public class GeodesicRhombicTriacontahedron8 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;
        #endregion
    }

    /// <summary>
    /// Pattern 9 is the last class and has the same shape as every other. Any new pattern needs its
    /// own attribute and both overrides copied in.
    /// </summary>
    [Polyhedron("Geodesic Rhombic Triacontahedron Pattern 9", null, 512, 510, true)]
    public class GeodesicRhombicTriacontahedron9 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;
        #endregion
    }
}

/*
 * Registers a set of geodesic cube patterns as Polyhedron subclasses using metadata only. Each
 * class carries a Polyhedron attribute with a display name, a null second argument, two integers
 * and a true flag. Each class also overrides Prompt and Dual in the same way. The classes hold no
 * fields, constructors or geometry code, so any difference between patterns lies entirely in the
 * attribute arguments. Classes are ordered by their names as text rather than by pattern number.
 */
using Rhino;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.GeodesicCubes
{
    /// <summary>
    /// In every attribute in this file, the first integer is exactly two more than the second. Here
    /// that is 14 against 12, and Pattern 28 gives 350 against 348. Keep that relation in mind when
    /// adding or editing a pattern.
    /// </summary>
    [Polyhedron("Geodesic Cube Pattern 1", null, 14, 12, true)]

    public class GeodesicCube1 : Polyhedron
    {
        #region Public Overrides

        /// <summary>
        /// Every class here selects EdgeScribedRadius. Changing it on one class changes how only
        /// that pattern is prompted and leaves the others as they are.
        /// </summary>
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        /// <summary>
        /// No cube pattern names a dual type. Any caller reading Dual on these classes gets null
        /// rather than a Type, and must handle that.
        /// </summary>
        public override System.Type Dual => null;

        #endregion
    }

    /// <summary>
    /// Pattern 10 comes straight after Pattern 1 because of text ordering by name. By the same
    /// rule, Pattern 2 sits after Pattern 19 further down.
    /// </summary>
    [Polyhedron("Geodesic Cube Pattern 10", null, 110, 108, true)]

    public class GeodesicCube10 : Polyhedron
    {
        #region Public Overrides

        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;

        #endregion
    }

    [Polyhedron("Geodesic Cube Pattern 11", null, 122, 120, true)]

    public class GeodesicCube11 : Polyhedron
    {
        #region Public Overrides

        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;

        #endregion
    }

    /// <summary>
    /// Patterns 12 and 13 have identical integers (152 and 150). Only the name and the class tell
    /// them apart, so the numbers alone cannot identify a pattern.
    /// </summary>
    [Polyhedron("Geodesic Cube Pattern 12", null, 152, 150, true)]

    public class GeodesicCube12 : Polyhedron
    {
        #region Public Overrides

        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;

        #endregion
    }

    /// <summary>
    /// Pattern 13 duplicates the integer arguments of Pattern 12. Editing one of the two does not
    /// update the other.
    /// </summary>
    [Polyhedron("Geodesic Cube Pattern 13", null, 152, 150, true)]

    public class GeodesicCube13 : Polyhedron
    {
        #region Public Overrides

        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;

        #endregion
    }

    [Polyhedron("Geodesic Cube Pattern 14", null, 158, 156, true)]

    public class GeodesicCube14 : Polyhedron
    {
        #region Public Overrides

        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;

        #endregion
    }

    [Polyhedron("Geodesic Cube Pattern 15", null, 176, 174, true)]

    public class GeodesicCube15 : Polyhedron
    {
        #region Public Overrides

        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;

        #endregion
    }

    [Polyhedron("Geodesic Cube Pattern 16", null, 194, 192, true)]

    public class GeodesicCube16 : Polyhedron
    {
        #region Public Overrides

        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;

        #endregion
    }

    [Polyhedron("Geodesic Cube Pattern 17", null, 206, 204, true)]

    public class GeodesicCube17 : Polyhedron
    {
        #region Public Overrides

        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;

        #endregion
    }

    [Polyhedron("Geodesic Cube Pattern 18", null, 218, 216, true)]

    public class GeodesicCube18 : Polyhedron
    {
        #region Public Overrides

        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;

        #endregion
    }

    [Polyhedron("Geodesic Cube Pattern 19", null, 224, 222, true)]

    public class GeodesicCube19 : Polyhedron
    {
        #region Public Overrides

        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;

        #endregion
    }

    /// <summary>
    /// Pattern 2 has 26 and 24, the second smallest pair in this file after Pattern 1. It still
    /// follows the same plus-two relation.
    /// </summary>
    [Polyhedron("Geodesic Cube Pattern 2", null, 26, 24, true)]

    public class GeodesicCube2 : Polyhedron
    {
        #region Public Overrides

        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;

        #endregion
    }

    [Polyhedron("Geodesic Cube Pattern 20", null, 242, 240, true)]

    public class GeodesicCube20 : Polyhedron
    {
        #region Public Overrides

        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;

        #endregion
    }

    [Polyhedron("Geodesic Cube Pattern 21", null, 248, 246, true)]

    public class GeodesicCube21 : Polyhedron
    {
        #region Public Overrides

        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;

        #endregion
    }

    [Polyhedron("Geodesic Cube Pattern 22", null, 272, 270, true)]

    public class GeodesicCube22 : Polyhedron
    {
        #region Public Overrides

        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;

        #endregion
    }

    [Polyhedron("Geodesic Cube Pattern 23", null, 296, 294, true)]

    public class GeodesicCube23 : Polyhedron
    {
        #region Public Overrides

        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;

        #endregion
    }

    /// <summary>
    /// Patterns 24 and 25 form a second pair sharing the same integers, 302 and 300.
    /// </summary>
    [Polyhedron("Geodesic Cube Pattern 24", null, 302, 300, true)]

    public class GeodesicCube24 : Polyhedron
    {
        #region Public Overrides

        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;

        #endregion
    }

    /// <summary>
    /// Pattern 25 repeats Pattern 24's arguments. Selecting either one by number alone would be
    /// ambiguous.
    /// </summary>
    [Polyhedron("Geodesic Cube Pattern 25", null, 302, 300, true)]

    public class GeodesicCube25 : Polyhedron
    {
        #region Public Overrides

        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;

        #endregion
    }

    [Polyhedron("Geodesic Cube Pattern 26", null, 314, 312, true)]

    public class GeodesicCube26 : Polyhedron
    {
        #region Public Overrides

        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;

        #endregion
    }

    [Polyhedron("Geodesic Cube Pattern 27", null, 320, 318, true)]

    public class GeodesicCube27 : Polyhedron
    {
        #region Public Overrides

        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;

        #endregion
    }

    /// <summary>
    /// Pattern 28 is the last class and carries the largest integers here. A new pattern needs its
    /// own class with an attribute and the same two overrides, since every class repeats them
    /// rather than sharing them.
    /// </summary>
    [Polyhedron("Geodesic Cube Pattern 28", null, 350, 348, true)]

    public class GeodesicCube28 : Polyhedron
    {
        #region Public Overrides

        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => null;

        #endregion
    }
}

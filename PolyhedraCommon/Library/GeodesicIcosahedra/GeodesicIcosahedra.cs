/*
 * Declares thirty Polyhedron subclasses, Patterns 1 to 30, each marked with a Polyhedron attribute
 * that holds a display name, a null second argument, two counts and true. No class adds fields or
 * logic of its own. Each one only overrides Prompt, always returning the edge-scribed radius
 * prompt, and Dual, returning the DualGeodesicIcosahedron type with the same pattern number from
 * the imported namespace. Any behaviour beyond these two answers and the attribute data must come
 * from the Polyhedron base. Adding a pattern means a new class, a new attribute whose counts
 * follow the family rule, and a dual type with the same number.
 */
using PolyhedraCommon.Library.DualGeodesicIcosahedra;
using Rhino;
using Rhino.Geometry;

namespace PolyhedraCommon.Library.GeodesicIcosahedra
{
    /// <summary>
    /// Unlike the cube and rhombic triacontahedron families, this file keeps second = 2 × (first −
    /// 2) in every attribute. Here that is 2 × (32 − 2) = 60, and for Pattern 30 it is 2 × (792 −
    /// 2) = 1580. The second count is also always a multiple of 20 (60 = 3 × 20), and a new pattern
    /// whose counts break either rule would stand apart from every other entry in the family.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 1", null, 32, 60, true)]
    public class GeodesicIcosahedron1 : Polyhedron
    {
        #region Public Overrides
        /// <summary>
        /// Every icosahedron pattern here prompts for the edge-scribed radius, the same input the
        /// cube and rhombic triacontahedron families ask for.
        /// </summary>
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        /// <summary>
        /// The dual is named by type, not by instance. Pattern 1 pairs with
        /// DualGeodesicIcosahedron1 from the namespace imported at the top of the file.
        /// </summary>
        public override System.Type Dual => typeof(DualGeodesicIcosahedron1);
        #endregion
    }

    /// <summary>
    /// Classes follow the string order of their names, so Pattern 10 sits between 1 and 11, and
    /// Pattern 2 comes after 19.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 10", null, 252, 500, true)]
    public class GeodesicIcosahedron10 : Polyhedron
    {
        #region Public Overrides
        /// <summary>
        /// Same answer as Pattern 1. Each class has its own override, so a change to the family's
        /// prompt has to be made in all thirty classes.
        /// </summary>
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        /// <summary>
        /// typeof resolves at compile time, so if DualGeodesicIcosahedron10 were renamed or
        /// removed, this file would stop building rather than fail when Dual is read.
        /// </summary>
        public override System.Type Dual => typeof(DualGeodesicIcosahedron10);
        #endregion
    }

    /// <summary>
    /// Pattern 11 keeps the family rule: 2 × (272 − 2) = 540, and 540 = 27 × 20.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 11", null, 272, 540, true)]
    public class GeodesicIcosahedron11 : Polyhedron
    {
        #region Public Overrides
        /// <summary>
        /// Returns the same edge-scribed radius prompt as every other pattern in the file.
        /// </summary>
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron11);
        #endregion
    }

    /// <summary>
    /// The first count rises only 10 from Pattern 11 (272 to 282), so the second rises 20 (540 to
    /// 560), which matches the factor of 2 in the rule.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 12", null, 282, 560, true)]
    public class GeodesicIcosahedron12 : Polyhedron
    {
        #region Public Overrides
        /// <summary>
        /// Identical to the other patterns.
        /// </summary>
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron12);
        #endregion
    }

    /// <summary>
    /// 2 × (312 − 2) = 620. In every entry, first − 2 ends in 0, which is what keeps the second
    /// count a multiple of 20.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 13", null, 312, 620, true)]
    public class GeodesicIcosahedron13 : Polyhedron
    {
        #region Public Overrides
        /// <summary>
        /// Identical to the other patterns.
        /// </summary>
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron13);
        #endregion
    }

    /// <summary>
    /// Pattern 14 makes a step of 50 in the first count (312 to 362), the largest gap between
    /// Patterns 13 and 14. Steps between neighbouring patterns are uneven and follow no fixed
    /// increment.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 14", null, 362, 720, true)]
    public class GeodesicIcosahedron14 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron14);
        #endregion
    }

    /// <summary>
    /// 2 × (372 − 2) = 740.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 15", null, 372, 740, true)]
    public class GeodesicIcosahedron15 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron15);
        #endregion
    }

    /// <summary>
    /// 2 × (392 − 2) = 780.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 16", null, 392, 780, true)]
    public class GeodesicIcosahedron16 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron16);
        #endregion
    }

    /// <summary>
    /// 2 × (432 − 2) = 860.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 17", null, 432, 860, true)]
    public class GeodesicIcosahedron17 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron17);
        #endregion
    }

    /// <summary>
    /// 2 × (482 − 2) = 960.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 18", null, 482, 960, true)]
    public class GeodesicIcosahedron18 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron18);
        #endregion
    }

    /// <summary>
    /// Patterns 19 and 20 carry identical counts (492 and 980), so the counts alone cannot tell
    /// them apart. Only the name and the class do.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 19", null, 492, 980, true)]
    public class GeodesicIcosahedron19 : Polyhedron
    {
        #region Public Overrides
        /// <summary>
        /// Every pattern, including the pair with equal counts, returns the same prompt.
        /// </summary>
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        /// <summary>
        /// Patterns 19 and 20 have identical counts, but each still names its own numbered dual
        /// type, so the two classes stay distinct through Dual as well.
        /// </summary>
        public override System.Type Dual => typeof(DualGeodesicIcosahedron19);
        #endregion
    }

    /// <summary>
    /// Pattern 2 holds the smallest counts after Pattern 1: 2 × (42 − 2) = 80, only 10 more in the
    /// first count than Pattern 1's 32.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 2", null, 42, 80, true)]
    public class GeodesicIcosahedron2 : Polyhedron
    {
        #region Public Overrides
        /// <summary>
        /// Identical to the other patterns.
        /// </summary>
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        /// <summary>
        /// Pairs with DualGeodesicIcosahedron2, not with the Pattern 20 dual that follows it in
        /// this file's order.
        /// </summary>
        public override System.Type Dual => typeof(DualGeodesicIcosahedron2);
        #endregion
    }

    /// <summary>
    /// Counts never fall as the pattern number rises in this family, but they can stay level, as
    /// they do from Pattern 19 to 20.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 20", null, 492, 980, true)]
    public class GeodesicIcosahedron20 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron20);
        #endregion
    }

    /// <summary>
    /// 2 × (522 − 2) = 1040, the first second count above 1000.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 21", null, 522, 1040, true)]
    public class GeodesicIcosahedron21 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron21);
        #endregion
    }

    /// <summary>
    /// 2 × (572 − 2) = 1140.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 22", null, 572, 1140, true)]
    public class GeodesicIcosahedron22 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron22);
        #endregion
    }

    /// <summary>
    /// 2 × (612 − 2) = 1220.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 23", null, 612, 1220, true)]
    public class GeodesicIcosahedron23 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron23);
        #endregion
    }

    /// <summary>
    /// 2 × (632 − 2) = 1260.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 24", null, 632, 1260, true)]
    public class GeodesicIcosahedron24 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron24);
        #endregion
    }

    /// <summary>
    /// 2 × (642 − 2) = 1280.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 25", null, 642, 1280, true)]
    public class GeodesicIcosahedron25 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron25);
        #endregion
    }

    /// <summary>
    /// 2 × (672 − 2) = 1340.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 26", null, 672, 1340, true)]
    public class GeodesicIcosahedron26 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron26);
        #endregion
    }

    /// <summary>
    /// 2 × (732 − 2) = 1460.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 27", null, 732, 1460, true)]
    public class GeodesicIcosahedron27 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron27);
        #endregion
    }

    /// <summary>
    /// Pattern 28 shares the second count 1500 with Rhombic Triacontahedron Patterns 24 and 25. Its
    /// first count is 752 against their 1502 because this family keeps 2 × (first − 2) = 2 × 750 =
    /// 1500, while that family keeps first − 2 = 1500.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 28", null, 752, 1500, true)]
    public class GeodesicIcosahedron28 : Polyhedron
    {
        #region Public Overrides
        /// <summary>
        /// Identical to the other patterns.
        /// </summary>
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron28);
        #endregion
    }

    /// <summary>
    /// 2 × (762 − 2) = 1520, a step of 10 in the first count after Pattern 28.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 29", null, 762, 1520, true)]
    public class GeodesicIcosahedron29 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron29);
        #endregion
    }

    /// <summary>
    /// 2 × (72 − 2) = 140. Pattern 3 follows 29 in this file because the classes are ordered by
    /// name, not by number.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 3", null, 72, 140, true)]
    public class GeodesicIcosahedron3 : Polyhedron
    {
        #region Public Overrides
        /// <summary>
        /// Identical to the other patterns.
        /// </summary>
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron3);
        #endregion
    }

    /// <summary>
    /// Pattern 30 has the largest counts in the file. Because counts never fall as the number
    /// rises, any Pattern 31 would need a first count of at least 792.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 30", null, 792, 1580, true)]
    public class GeodesicIcosahedron30 : Polyhedron
    {
        #region Public Overrides
        /// <summary>
        /// Identical to the other patterns.
        /// </summary>
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron30);
        #endregion
    }

    /// <summary>
    /// 2 × (92 − 2) = 180.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 4", null, 92, 180, true)]
    public class GeodesicIcosahedron4 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron4);
        #endregion
    }

    /// <summary>
    /// 2 × (122 − 2) = 240. Pattern 5 steps 30 from Pattern 4 in the first count.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 5", null, 122, 240, true)]
    public class GeodesicIcosahedron5 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron5);
        #endregion
    }

    /// <summary>
    /// 2 × (132 − 2) = 260.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 6", null, 132, 260, true)]
    public class GeodesicIcosahedron6 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron6);
        #endregion
    }

    /// <summary>
    /// 2 × (162 − 2) = 320.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 7", null, 162, 320, true)]
    public class GeodesicIcosahedron7 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron7);
        #endregion
    }

    /// <summary>
    /// 2 × (192 − 2) = 380.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 8", null, 192, 380, true)]
    public class GeodesicIcosahedron8 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(DualGeodesicIcosahedron8);
        #endregion
    }

    /// <summary>
    /// Pattern 9 closes the file by name order: 2 × (212 − 2) = 420. It sits between Pattern 8's
    /// 192 and Pattern 10's 252 in the first count.
    /// </summary>
    [Polyhedron("Geodesic Icosahedron Pattern 9", null, 212, 420, true)]
    public class GeodesicIcosahedron9 : Polyhedron
    {
        #region Public Overrides
        /// <summary>
        /// Identical to the other patterns.
        /// </summary>
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        /// <summary>
        /// The last pairing in the file. Like every other class here, it is matched to its dual
        /// only by the shared number in the type name.
        /// </summary>
        public override System.Type Dual => typeof(DualGeodesicIcosahedron9);
        #endregion
    }
}

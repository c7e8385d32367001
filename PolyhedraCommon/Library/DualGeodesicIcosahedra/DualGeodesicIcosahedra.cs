/*
 * Thirty catalogue classes, one for each pattern from 1 to 30. Each names the GeodesicIcosahedron
 * class with the same number as its Dual and uses EdgeScribedRadius as its Prompt. Create finds
 * each class's data by its class name, then scales the shape so the edge nearest the vertex
 * average, measured to the closest point on the edge segment, is at distance 1. Category turns the
 * last namespace segment into "Dual Geodesic Icosahedra". In every attribute the face count is
 * half the vertex count plus two, which is what Euler's formula gives when three edges meet at
 * each vertex.
 */
using PolyhedraCommon.Library.GeodesicIcosahedra;

namespace PolyhedraCommon.Library.DualGeodesicIcosahedra
{
    /// <summary>
    /// Each pattern is the reciprocal of the geodesic icosahedron with the same number: its vertex and
    /// face counts are that pattern's face and vertex counts.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 1", null, 60, 32, true)]
    public class DualGeodesicIcosahedron1 : Polyhedron
    {
        #region Public Overrides
        /// <summary>
        /// With three edges at each vertex, 60 vertices give 90 edges, and 60 - 90 + 32 = 2 as
        /// Euler's formula requires.
        /// </summary>
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron1);
        #endregion
    }

    /// <summary>
    /// Check: 500 vertices give 750 edges, and 500 - 750 + 252 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 10", null, 500, 252, true)]
    public class DualGeodesicIcosahedron10 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        /// <summary>
        /// Create looks up the data by the class name, so renaming DualGeodesicIcosahedron10
        /// changes which data it builds.
        /// </summary>
        public override System.Type Dual => typeof(GeodesicIcosahedron10);
        #endregion
    }

    /// <summary>
    /// Check: 540 vertices give 810 edges, and 540 - 810 + 272 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 11", null, 540, 272, true)]
    public class DualGeodesicIcosahedron11 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron11);
        #endregion
    }

    /// <summary>
    /// Check: 560 vertices give 840 edges, and 560 - 840 + 282 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 12", null, 560, 282, true)]
    public class DualGeodesicIcosahedron12 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron12);
        #endregion
    }

    /// <summary>
    /// Check: 620 vertices give 930 edges, and 620 - 930 + 312 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 13", null, 620, 312, true)]
    public class DualGeodesicIcosahedron13 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron13);
        #endregion
    }

    /// <summary>
    /// Check: 720 vertices give 1080 edges, and 720 - 1080 + 362 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 14", null, 720, 362, true)]
    public class DualGeodesicIcosahedron14 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron14);
        #endregion
    }

    /// <summary>
    /// Check: 740 vertices give 1110 edges, and 740 - 1110 + 372 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 15", null, 740, 372, true)]
    public class DualGeodesicIcosahedron15 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron15);
        #endregion
    }

    /// <summary>
    /// Check: 780 vertices give 1170 edges, and 780 - 1170 + 392 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 16", null, 780, 392, true)]
    public class DualGeodesicIcosahedron16 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron16);
        #endregion
    }

    /// <summary>
    /// Check: 860 vertices give 1290 edges, and 860 - 1290 + 432 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 17", null, 860, 432, true)]
    public class DualGeodesicIcosahedron17 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron17);
        #endregion
    }

    /// <summary>
    /// Check: 960 vertices give 1440 edges, and 960 - 1440 + 482 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 18", null, 960, 482, true)]
    public class DualGeodesicIcosahedron18 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron18);
        #endregion
    }

    /// <summary>
    /// Check: 980 vertices give 1470 edges, and 980 - 1470 + 492 = 2. Pattern 20 carries the same
    /// counts.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 19", null, 980, 492, true)]
    public class DualGeodesicIcosahedron19 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron19);
        #endregion
    }

    /// <summary>
    /// Check: 80 vertices give 120 edges, and 80 - 120 + 42 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 2", null, 80, 42, true)]
    public class DualGeodesicIcosahedron2 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron2);
        #endregion
    }

    /// <summary>
    /// These are the same 980 and 492 counts as pattern 19. Only the class name, which Create uses
    /// to look up the data, tells the two apart.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 20", null, 980, 492, true)]
    public class DualGeodesicIcosahedron20 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron20);
        #endregion
    }

    /// <summary>
    /// Check: 1040 vertices give 1560 edges, and 1040 - 1560 + 522 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 21", null, 1040, 522, true)]
    public class DualGeodesicIcosahedron21 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron21);
        #endregion
    }

    /// <summary>
    /// Check: 1140 vertices give 1710 edges, and 1140 - 1710 + 572 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 22", null, 1140, 572, true)]
    public class DualGeodesicIcosahedron22 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron22);
        #endregion
    }

    /// <summary>
    /// Check: 1220 vertices give 1830 edges, and 1220 - 1830 + 612 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 23", null, 1220, 612, true)]
    public class DualGeodesicIcosahedron23 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron23);
        #endregion
    }

    /// <summary>
    /// Check: 1260 vertices give 1890 edges, and 1260 - 1890 + 632 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 24", null, 1260, 632, true)]
    public class DualGeodesicIcosahedron24 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron24);
        #endregion
    }

    /// <summary>
    /// Check: 1280 vertices give 1920 edges, and 1280 - 1920 + 642 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 25", null, 1280, 642, true)]
    public class DualGeodesicIcosahedron25 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron25);
        #endregion
    }

    /// <summary>
    /// Check: 1340 vertices give 2010 edges, and 1340 - 2010 + 672 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 26", null, 1340, 672, true)]
    public class DualGeodesicIcosahedron26 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron26);
        #endregion
    }

    /// <summary>
    /// Check: 1460 vertices give 2190 edges, and 1460 - 2190 + 732 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 27", null, 1460, 732, true)]
    public class DualGeodesicIcosahedron27 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron27);
        #endregion
    }

    /// <summary>
    /// Check: 1500 vertices give 2250 edges, and 1500 - 2250 + 752 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 28", null, 1500, 752, true)]
    public class DualGeodesicIcosahedron28 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron28);
        #endregion
    }

    /// <summary>
    /// Check: 1520 vertices give 2280 edges, and 1520 - 2280 + 762 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 29", null, 1520, 762, true)]
    public class DualGeodesicIcosahedron29 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron29);
        #endregion
    }

    /// <summary>
    /// Check: 140 vertices give 210 edges, and 140 - 210 + 72 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 3", null, 140, 72, true)]
    public class DualGeodesicIcosahedron3 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron3);
        #endregion
    }

    /// <summary>
    /// This is the largest pattern here: 1580 vertices give 2370 edges, and 1580 - 2370 + 792 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 30", null, 1580, 792, true)]
    public class DualGeodesicIcosahedron30 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron30);
        #endregion
    }

    /// <summary>
    /// Check: 180 vertices give 270 edges, and 180 - 270 + 92 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 4", null, 180, 92, true)]
    public class DualGeodesicIcosahedron4 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron4);
        #endregion
    }

    /// <summary>
    /// Check: 240 vertices give 360 edges, and 240 - 360 + 122 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 5", null, 240, 122, true)]
    public class DualGeodesicIcosahedron5 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron5);
        #endregion
    }

    /// <summary>
    /// Check: 260 vertices give 390 edges, and 260 - 390 + 132 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 6", null, 260, 132, true)]
    public class DualGeodesicIcosahedron6 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron6);
        #endregion
    }

    /// <summary>
    /// Check: 320 vertices give 480 edges, and 320 - 480 + 162 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 7", null, 320, 162, true)]
    public class DualGeodesicIcosahedron7 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron7);
        #endregion
    }

    /// <summary>
    /// Check: 380 vertices give 570 edges, and 380 - 570 + 192 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 8", null, 380, 192, true)]
    public class DualGeodesicIcosahedron8 : Polyhedron
    {
        #region Public Overrides
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron8);
        #endregion
    }

    /// <summary>
    /// Check: 420 vertices give 630 edges, and 420 - 630 + 212 = 2.
    /// </summary>
    [Polyhedron("Dual Geodesic Icosahedron Pattern 9", null, 420, 212, true)]
    public class DualGeodesicIcosahedron9 : Polyhedron
    {
        #region Public Overrides
        /// <summary>
        /// Measure takes, over all 630 edges, the smallest distance from the centre to the nearest
        /// point of an edge, and Create divides every coordinate by that distance.
        /// </summary>
        public override PolyhedronPrompt Prompt => PolyhedronPrompt.EdgeScribedRadius;
        public override System.Type Dual => typeof(GeodesicIcosahedron9);
        #endregion
    }
}

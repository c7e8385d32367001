using System.Drawing;
using Rhino.Geometry;

namespace RhinoPolyhedra.Helpers
{
    /// <summary>
    /// Gives faces of one kind, the same number of sides and the same area, one colour, and each
    /// new kind the next colour of a fixed palette, starting over after its last.
    /// </summary>
    internal class ColorMap
    {
        private static readonly Color[] g_palette =
        [
            Color.FromArgb(230, 25, 75), Color.FromArgb(60, 180, 75), Color.FromArgb(255, 225, 25),
            Color.FromArgb(0, 130, 200), Color.FromArgb(245, 130, 48), Color.FromArgb(145, 30, 180),
            Color.FromArgb(70, 240, 240), Color.FromArgb(240, 50, 230), Color.FromArgb(210, 245, 60),
            Color.FromArgb(250, 190, 212), Color.FromArgb(0, 128, 128), Color.FromArgb(170, 110, 40)
        ];

        // Areas of one kind agree to this fraction of their size.
        private const double AreaTolerance = 1e-6;

        private readonly List<(int Sides, double Area)> m_kinds = [];

        /// <summary>
        /// The colour of a mesh of one polygon, whose vertices are its corners.
        /// </summary>
        public Color GetColor(Mesh mesh) => GetColor(mesh.Vertices.Count, AreaMassProperties.Compute(mesh).Area);

        /// <summary>
        /// The colour of a brep of one face, whose vertices are its corners.
        /// </summary>
        public Color GetColor(Brep brep) => GetColor(brep.Vertices.Count, AreaMassProperties.Compute(brep).Area);

        public void SetBrepFaceColor(BrepFace face) => face.PerFaceColor = GetColor(face.DuplicateFace(false));

        private Color GetColor(int sides, double area)
        {
            var kind = m_kinds.FindIndex(k => k.Sides == sides && Math.Abs(k.Area - area) <= AreaTolerance * Math.Max(k.Area, area));
            if (kind < 0)
            {
                kind = m_kinds.Count;
                m_kinds.Add((sides, area));
            }
            return g_palette[kind % g_palette.Length];
        }
    }
}

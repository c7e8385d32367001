// Stand-in for Rhino.Geometry.AreaMassProperties of the Rhino SDK (RhinoCommon): only the members this program calls.
namespace Rhino.Geometry;

public class AreaMassProperties
{
    private AreaMassProperties(double area) => Area = area;

    public double Area { get; }

    /// <summary>The summed area of the faces; a quad's is half the cross product of its diagonals.</summary>
    public static AreaMassProperties Compute(Mesh mesh)
    {
        double area = 0;
        for (int i = 0; i < mesh.Faces.Count; i++)
            area += 0.5 * mesh.Faces.AreaNormal(mesh.Faces[i]).Length;
        return new AreaMassProperties(area);
    }

    /// <summary>The summed area of the planar faces.</summary>
    public static AreaMassProperties Compute(Brep brep)
    {
        double area = 0;
        foreach (var face in brep.Faces)
        {
            // Twice a planar polygon's area is the length of the sum of its corners' cross products (Newell).
            var normal = Vector3d.Zero;
            for (int i = 0; i < face.m_loop.Length; i++)
                normal += Vector3d.CrossProduct((Vector3d)brep.m_vertices[face.m_loop[i]], (Vector3d)brep.m_vertices[face.m_loop[(i + 1) % face.m_loop.Length]]);
            area += 0.5 * normal.Length;
        }
        return new AreaMassProperties(area);
    }
}

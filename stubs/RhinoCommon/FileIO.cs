// Stand-in for Rhino.FileIO.File3dm of the Rhino SDK (RhinoCommon): only the members this program
// calls. No 3dm writer may be used here, so Write writes the file's meshes as Wavefront OBJ text
// (a group per layer, an object per mesh, one face per polygon) under the name it is given.
using System.Drawing;
using System.Globalization;
using System.Text;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace Rhino.FileIO;

public class File3dm : IDisposable
{
    private Bitmap m_preview;

    public File3dmLayerTable AllLayers { get; } = new File3dmLayerTable();

    public File3dmObjectTable Objects { get; } = new File3dmObjectTable();

    public void SetPreviewImage(Bitmap image) => m_preview = image;

    /// <summary>Writes the OBJ text; false when the file cannot be written.</summary>
    public bool Write(string path, int version)
    {
        var preview = m_preview is null ? "no preview image" : $"a {m_preview.Width}x{m_preview.Height} preview image that OBJ cannot hold";
        var text = new StringBuilder($"# Version {version} model as Wavefront OBJ text, with {preview}\n");
        var offset = 1;
        foreach (var (mesh, attributes) in Objects.m_items)
        {
            var layer = attributes.LayerIndex >= 0 && attributes.LayerIndex < AllLayers.Count ? AllLayers.m_items[attributes.LayerIndex].Name : "Default";
            text.Append(CultureInfo.InvariantCulture, $"g {layer}\no {attributes.Name ?? "Mesh"}\n");
            foreach (var v in mesh.Vertices.ToPoint3dArray())
                text.Append(CultureInfo.InvariantCulture, $"v {v.X:R} {v.Y:R} {v.Z:R}\n");
            foreach (var polygon in mesh.GetNgonAndFacesEnumerable())
                text.Append($"f {string.Join(" ", polygon.BoundaryVertexIndexList().Select(i => i + offset))}\n");
            offset += mesh.Vertices.Count;
        }
        try
        {
            File.WriteAllText(path, text.ToString());
            return true;
        }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
        {
            return false;
        }
    }

    /// <summary>Lets go of the layers, meshes and preview the file holds.</summary>
    public void Dispose()
    {
        AllLayers.m_items.Clear();
        Objects.m_items.Clear();
        m_preview = null;
    }
}

public class File3dmLayerTable
{
    internal readonly List<Layer> m_items = new List<Layer>();

    public int Count => m_items.Count;

    public void Add(Layer layer) => m_items.Add(layer);
}

public class File3dmObjectTable
{
    internal readonly List<(Mesh, ObjectAttributes)> m_items = new List<(Mesh, ObjectAttributes)>();

    /// <summary>The attributes are copied, so the caller may change its own afterwards.</summary>
    public Guid AddMesh(Mesh mesh, ObjectAttributes attributes)
    {
        m_items.Add((mesh, attributes?.Duplicate() ?? new ObjectAttributes()));
        return Guid.NewGuid();
    }
}

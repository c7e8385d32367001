// Stand-in for Rhino.DocObjects (ObjectAttributes, Layer, ObjectColorSource, ObjectType, ObjRef,
// RhinoObject) of the Rhino SDK (RhinoCommon): only the members this program calls.
using System.Drawing;
using Rhino.Geometry;

namespace Rhino.DocObjects;

public enum ObjectColorSource
{
    ColorFromLayer,
    ColorFromObject
}

[Flags]
public enum ObjectType
{
    None = 0,
    Point = 1,
    PointSet = 2,
    Curve = 4,
    Brep = 16,
    Mesh = 32
}

public class Layer
{
    public string Name { get; set; }

    public Color Color { get; set; } = Color.Black;
}

public class ObjectAttributes
{
    private List<int> m_groups = new List<int>();

    public string Name { get; set; }

    public ObjectColorSource ColorSource { get; set; }

    public Color ObjectColor { get; set; } = Color.Black;

    /// <summary>Isocurve density of surfaces; -1 draws none.</summary>
    public int WireDensity { get; set; } = 1;

    public int LayerIndex { get; set; }

    public void AddToGroup(int groupIndex)
    {
        if (!m_groups.Contains(groupIndex))
            m_groups.Add(groupIndex);
    }

    public int[] GetGroupList() => m_groups.Count > 0 ? m_groups.ToArray() : null;

    public ObjectAttributes Duplicate()
    {
        var copy = (ObjectAttributes)MemberwiseClone();
        copy.m_groups = new List<int>(m_groups);
        return copy;
    }
}

/// <summary>An object of a document: its geometry and a copy of the attributes it was added with.</summary>
public class RhinoObject
{
    internal RhinoObject(uint serialNumber, GeometryBase geometry, ObjectAttributes attributes)
    {
        RuntimeSerialNumber = serialNumber;
        Geometry = geometry;
        Attributes = attributes;
    }

    public Guid Id { get; } = Guid.NewGuid();

    /// <summary>The object's number in its document, counted from 1 in the order of adding.</summary>
    public uint RuntimeSerialNumber { get; }

    public GeometryBase Geometry { get; }

    public ObjectAttributes Attributes { get; }

    public ObjectType ObjectType => Geometry switch
    {
        Rhino.Geometry.Point => ObjectType.Point,
        PointCloud => ObjectType.PointSet,
        Curve => ObjectType.Curve,
        Brep => ObjectType.Brep,
        Mesh => ObjectType.Mesh,
        _ => ObjectType.None
    };
}

public class ObjRef
{
    private readonly RhinoObject m_object;

    public ObjRef(RhinoObject rhinoObject) => m_object = rhinoObject;

    public GeometryBase Geometry() => m_object.Geometry;
}

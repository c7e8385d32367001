// Stand-in for Rhino.RhinoDoc with its layer, object, group and view tables, and Rhino.RhinoApp, of
// the Rhino SDK (RhinoCommon): only the members this program calls. The document keeps what the
// commands add.
using System.Collections;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.DocObjects.Tables;
using Rhino.Geometry;

namespace Rhino
{
    public class RhinoDoc
    {
        public RhinoDoc()
        {
            Objects = new ObjectTable(this);
            Views = new ViewTable();
        }

        /// <summary>The document the host runs its commands on.</summary>
        public static RhinoDoc ActiveDoc { get; internal set; }

        public LayerTable Layers { get; } = new LayerTable();

        public ObjectTable Objects { get; }

        public GroupTable Groups { get; } = new GroupTable();

        public ViewTable Views { get; }

        public double ModelAbsoluteTolerance { get; set; } = 0.001;

        public ObjectAttributes CreateDefaultAttributes() => new ObjectAttributes { LayerIndex = Layers.CurrentLayerIndex };
    }

    public static class RhinoApp
    {
        /// <summary>Where the command line's messages go; the host sets it.</summary>
        internal static TextWriter Output { get; set; } = Console.Out;

        public static void WriteLine(string message) => Output.WriteLine(message);

        /// <summary>Lets the user interface handle its pending events, where an Eto application runs.</summary>
        public static void Wait() => Eto.Forms.Application.Instance?.RunIteration();
    }
}

namespace Rhino.DocObjects.Tables
{
    public class LayerTable
    {
        private readonly List<Layer> m_layers = new List<Layer> { new Layer { Name = "Default" } };

        public int CurrentLayerIndex { get; set; }

        public Layer CurrentLayer => m_layers[CurrentLayerIndex];

        public Layer this[int index] => m_layers[index];
    }

    public class GroupTable
    {
        private int m_count;

        /// <summary>Adds an unnamed group and returns its index.</summary>
        public int Add() => m_count++;
    }

    /// <summary>The document's objects in the order they were added.</summary>
    public class ObjectTable : IEnumerable<RhinoObject>
    {
        private readonly RhinoDoc m_doc;
        private readonly List<RhinoObject> m_objects = new List<RhinoObject>();

        internal ObjectTable(RhinoDoc doc) => m_doc = doc;

        public int Count => m_objects.Count;

        /// <summary>The object with this number, or null.</summary>
        public RhinoObject Find(uint runtimeSerialNumber) =>
            runtimeSerialNumber >= 1 && runtimeSerialNumber <= m_objects.Count ? m_objects[(int)runtimeSerialNumber - 1] : null;

        /// <summary>The attributes are copied, so the caller may change its own afterwards.</summary>
        private Guid Add(GeometryBase geometry, ObjectAttributes attributes)
        {
            if (geometry is null)
                return Guid.Empty;
            var added = new RhinoObject((uint)m_objects.Count + 1, geometry, attributes?.Duplicate() ?? m_doc.CreateDefaultAttributes());
            m_objects.Add(added);
            return added.Id;
        }

        public Guid AddPoint(Point3d point) => Add(new Rhino.Geometry.Point(point), null);

        public Guid AddPointCloud(PointCloud cloud) => Add(cloud, null);

        public Guid AddCurve(Curve curve, ObjectAttributes attributes) => Add(curve, attributes);

        public Guid AddMesh(Mesh mesh) => Add(mesh, null);

        public Guid AddMesh(Mesh mesh, ObjectAttributes attributes) => Add(mesh, attributes);

        public Guid AddBrep(Brep brep, ObjectAttributes attributes) => Add(brep, attributes);

        public IEnumerator<RhinoObject> GetEnumerator() => m_objects.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ViewTable
    {
        /// <summary>The one view of this host, looking at the world XY construction plane.</summary>
        public RhinoView ActiveView { get; } = new RhinoView();

        /// <summary>Redraws the active view with every enabled display conduit.</summary>
        public void Redraw() => DisplayConduit.DrawEnabled(ActiveView.ActiveViewport);
    }
}

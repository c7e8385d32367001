// Stand-in for Grasshopper.Kernel.GH_Component of the Grasshopper SDK, with its nested
// GH_InputParamManager and GH_OutputParamManager: the members the component calls, and the
// inputs, outputs and solve that the host fills, reads and runs.
using System.Drawing;
using Rhino.Geometry;

namespace Grasshopper.Kernel;

public abstract class GH_Component
{
    public string Name { get; }
    public string NickName { get; }
    public string Description { get; }
    public string Category { get; }
    public string SubCategory { get; }
    public List<GH_Param> Inputs { get; } = new List<GH_Param>();
    public List<GH_Param> Outputs { get; } = new List<GH_Param>();

    protected GH_Component(string name, string nickname, string description, string category, string subCategory)
    {
        Name = name;
        NickName = nickname;
        Description = description;
        Category = category;
        SubCategory = subCategory;
        RegisterInputParams(new GH_InputParamManager(Inputs));
        RegisterOutputParams(new GH_OutputParamManager(Outputs));
    }

    protected abstract void RegisterInputParams(GH_InputParamManager pManager);
    protected abstract void RegisterOutputParams(GH_OutputParamManager pManager);
    protected abstract void SolveInstance(IGH_DataAccess DA);
    /// <summary>
    /// DrawViewportWires and Icon are abstract here, so every component must override both;
    /// Grasshopper declares them virtual, so overriding them there is optional.
    /// </summary>
    public abstract void DrawViewportWires(IGH_PreviewArgs args);
    protected abstract Bitmap Icon { get; }
    public abstract Guid ComponentGuid { get; }

    /// <summary>Solves once: clears the outputs, then SolveInstance reads the inputs' values and sets the outputs.</summary>
    public void Solve()
    {
        foreach (GH_Param output in Outputs)
            output.Value = null;
        SolveInstance(new GH_DataAccess(Inputs, Outputs));
    }

    public class GH_InputParamManager
    {
        private readonly List<GH_Param> m_params;

        internal GH_InputParamManager(List<GH_Param> parameters) { m_params = parameters; }

        public int AddPointParameter(string name, string nickname, string description, GH_ParamAccess access, Point3d defaultValue) =>
            Add(new GH_Param(name, nickname, description, access, typeof(Point3d), defaultValue));

        public int AddNumberParameter(string name, string nickname, string description, GH_ParamAccess access, double defaultValue) =>
            Add(new GH_Param(name, nickname, description, access, typeof(double), defaultValue));

        public int AddBooleanParameter(string name, string nickname, string description, GH_ParamAccess access, bool defaultValue) =>
            Add(new GH_Param(name, nickname, description, access, typeof(bool), defaultValue));

        private int Add(GH_Param param)
        {
            m_params.Add(param);
            return m_params.Count - 1;
        }
    }

    public class GH_OutputParamManager
    {
        private readonly List<GH_Param> m_params;

        internal GH_OutputParamManager(List<GH_Param> parameters) { m_params = parameters; }

        public void Register_VectorParam(string name, string nickname, string description) =>
            m_params.Add(new GH_Param(name, nickname, description, GH_ParamAccess.item, typeof(Vector3d), null));

        public void Register_ColourParam(string name, string nickname, string description) =>
            m_params.Add(new GH_Param(name, nickname, description, GH_ParamAccess.item, typeof(Types.GH_Colour), null));
    }
}

// Stand-in for Grasshopper.Kernel.IGH_DataAccess of the Grasshopper SDK, and the data access a
// solve is given: it reads the inputs' values and collects what the solve sets on the outputs.
namespace Grasshopper.Kernel;

public interface IGH_DataAccess
{
    bool GetData<T>(int index, ref T destination);
    bool SetData(int index, object data);
}

internal class GH_DataAccess : IGH_DataAccess
{
    private readonly List<GH_Param> m_inputs;
    private readonly List<GH_Param> m_outputs;

    public GH_DataAccess(List<GH_Param> inputs, List<GH_Param> outputs)
    {
        m_inputs = inputs;
        m_outputs = outputs;
    }

    /// <summary>False, leaving the destination as it was, where the input is missing or holds no T.</summary>
    public bool GetData<T>(int index, ref T destination)
    {
        if (index < 0 || index >= m_inputs.Count || m_inputs[index].Value is not T value)
            return false;
        destination = value;
        return true;
    }

    public bool SetData(int index, object data)
    {
        if (index < 0 || index >= m_outputs.Count)
            return false;
        m_outputs[index].Value = data;
        return true;
    }
}

// Stand-in for a Grasshopper.Kernel parameter and GH_ParamAccess of the Grasshopper SDK: one input
// or output of a component with the type of its data and its value (an input's default or the
// value given, an output's value as the solve set it).
namespace Grasshopper.Kernel;

public enum GH_ParamAccess
{
    item
}

public class GH_Param
{
    public string Name { get; }
    public string NickName { get; }
    public string Description { get; }
    public GH_ParamAccess Access { get; }
    public Type Type { get; }
    public object Value { get; set; }

    public GH_Param(string name, string nickname, string description, GH_ParamAccess access, Type type, object value)
    {
        Name = name;
        NickName = nickname;
        Description = description;
        Access = access;
        Type = type;
        Value = value;
    }
}

// Stand-in for Rhino.Commands (Command, Result, RunMode, Style, CommandStyleAttribute) and
// Rhino.PersistentSettings of the Rhino SDK (RhinoCommon): only the members this program calls.
namespace Rhino.Commands
{
    public enum Result
    {
        Success,
        Cancel,
        Nothing,
        Failure
    }

    public enum RunMode
    {
        Interactive,
        Scripted
    }

    [Flags]
    public enum Style
    {
        None = 0,
        Hidden = 1
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CommandStyleAttribute : Attribute
    {
        public CommandStyleAttribute(Style styles) => Styles = styles;

        public Style Styles { get; }
    }

    /// <summary>A command the user runs by its English name; the host creates one of each.</summary>
    public abstract class Command
    {
        public abstract string EnglishName { get; }

        /// <summary>The command's own settings, kept for the life of the host.</summary>
        public PersistentSettings Settings { get; } = new PersistentSettings();

        protected abstract Result RunCommand(RhinoDoc doc, RunMode mode);

        internal Result Run(RhinoDoc doc, RunMode mode) => RunCommand(doc, mode);
    }
}

namespace Rhino
{
    /// <summary>Named values kept in memory; a stored value of another type reads as the default.</summary>
    public class PersistentSettings
    {
        private readonly Dictionary<string, object> m_values = new Dictionary<string, object>();

        private T Get<T>(string key, T defaultValue) => m_values.TryGetValue(key, out var value) && value is T t ? t : defaultValue;

        public T GetEnumValue<T>(string key, T defaultValue) where T : struct, Enum => Get(key, defaultValue);

        public void SetEnumValue<T>(string key, T value) where T : struct, Enum => m_values[key] = value;

        public bool GetBool(string key, bool defaultValue) => Get(key, defaultValue);

        public void SetBool(string key, bool value) => m_values[key] = value;

        /// <summary>The stored value when it lies within the bounds, otherwise the default.</summary>
        public int GetInteger(string key, int defaultValue, int lowerBound, int upperBound)
        {
            var value = Get(key, defaultValue);
            return value >= lowerBound && value <= upperBound ? value : defaultValue;
        }

        public void SetInteger(string key, int value) => m_values[key] = value;

        public double GetDouble(string key, double defaultValue) => Get(key, defaultValue);

        public void SetDouble(string key, double value) => m_values[key] = value;
    }
}

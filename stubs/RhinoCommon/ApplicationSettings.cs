// Stand-in for Rhino.ApplicationSettings (AppearanceSettings, FileSettings) of the Rhino SDK
// (RhinoCommon): only the members this program calls, kept for the life of the host.
using System.Drawing;

namespace Rhino.ApplicationSettings;

public static class AppearanceSettings
{
    /// <summary>The colour of dynamic previews while a point is picked.</summary>
    public static Color FeedbackColor { get; set; } = Color.Black;
}

public static class FileSettings
{
    /// <summary>The folder file dialogs open in; the host's current folder at first.</summary>
    public static string WorkingFolder { get; set; } = Environment.CurrentDirectory;
}

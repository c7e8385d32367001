// Stand-in for an Eto platform (no platform package is served here): a platform without windows
// that serves the clipboard alone, keeping its contents in memory for the life of the process.
using Eto.Forms;

namespace Eto.Headless;

public class HeadlessPlatform : Platform
{
    public HeadlessPlatform() => Add<Clipboard.IHandler>(() => new ClipboardHandler());

    public override string ID => "Headless";

    /// <summary>Makes this the platform of the process, once.</summary>
    public static void Start()
    {
        if (Instance is not HeadlessPlatform)
            Initialize(new HeadlessPlatform());
    }
}

/// <summary>One store shared by every Clipboard, as the system clipboard is: data by type name.</summary>
public class ClipboardHandler : WidgetHandler<Clipboard>, Clipboard.IHandler
{
    private const string TextType = "text/plain";
    private const string HtmlType = "text/html";
    private const string ImageType = "image";
    private const string UrisType = "text/uri-list";

    /// <summary>
    /// Nothing set here reaches other programs, and nothing they copy appears here, unlike Eto's
    /// desktop platforms, whose clipboard handlers read and write the operating system's clipboard.
    /// </summary>
    private static readonly Dictionary<string, object> g_data = new Dictionary<string, object>();

    public string[] Types => g_data.Keys.ToArray();

    public bool ContainsText => Contains(TextType);

    public bool ContainsHtml => Contains(HtmlType);

    public bool ContainsImage => Contains(ImageType);

    public bool ContainsUris => Contains(UrisType);

    public string Text
    {
        get => GetString(TextType);
        set => SetObject(value, TextType);
    }

    public string Html
    {
        get => GetString(HtmlType);
        set => SetObject(value, HtmlType);
    }

    public Drawing.Image Image
    {
        get => GetObject<Drawing.Image>(ImageType);
        set => SetObject(value, ImageType);
    }

    public Uri[] Uris
    {
        get => GetObject<Uri[]>(UrisType);
        set => SetObject(value, UrisType);
    }

    public bool Contains(string type) => g_data.ContainsKey(type);

    public void SetString(string value, string type) => SetObject(value, type);

    public string GetString(string type) => GetObject<string>(type);

    public void SetData(byte[] value, string type) => SetObject(value, type);

    public byte[] GetData(string type) => GetObject<byte[]>(type);

    public void SetObject(object value, string type)
    {
        if (value is null)
            g_data.Remove(type);
        else
            g_data[type] = value;
    }

    public object GetObject(string type) => g_data.GetValueOrDefault(type);

    public T GetObject<T>(string type) => GetObject(type) is T value ? value : default;

    public object GetObject(string type, Type objectType) => GetObject(type) is { } value && objectType.IsInstanceOfType(value) ? value : null;

    public bool TrySetObject(object value, string type)
    {
        SetObject(value, type);
        return true;
    }

    public bool TryGetObject(string type, Type objectType, out object value) => (value = GetObject(type, objectType)) != null;

    public void Clear() => g_data.Clear();
}

// Stand-in for Rhino.Input (GetResult) and Rhino.Input.Custom (GetPoint, GetObject, GetString, the
// command-line options and the GetPoint event arguments) of the Rhino SDK (RhinoCommon): only the
// members this program calls. Input is scripted: each prompt takes the next token of the macro that
// the host runs (CommandLine).
using System.Globalization;
using System.Numerics;
using Rhino.ApplicationSettings;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace Rhino.Input
{
    public enum GetResult
    {
        NoResult,
        Cancel,
        Nothing,
        Option,
        Number,
        Point,
        Object,
        String
    }

    /// <summary>The tokens of the running macro that the prompts have not yet taken.</summary>
    internal static class CommandLine
    {
        internal static Queue<string> Tokens { get; } = new Queue<string>();

        internal static string Next() => Tokens.TryDequeue(out var token) ? token : null;

        internal static bool TryParseNumbers(string text, out double[] numbers)
        {
            var parts = text.Split(',');
            numbers = new double[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                if (!double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i]))
                    return false;
            }
            return true;
        }
    }
}

namespace Rhino.Input.Custom
{
    public class CommandLineOption
    {
        internal CommandLineOption(int index, int currentListOptionIndex)
        {
            Index = index;
            CurrentListOptionIndex = currentListOptionIndex;
        }

        /// <summary>The number the Add method returned for the option.</summary>
        public int Index { get; }

        /// <summary>The position of the chosen value in a list option; -1 for other options.</summary>
        public int CurrentListOptionIndex { get; }
    }

    /// <summary>A number option that takes only values from its lower to its upper limit.</summary>
    public abstract class OptionNumber<T> where T : struct, INumber<T>
    {
        private readonly T m_lower;
        private readonly T m_upper;

        private protected OptionNumber(T initialValue, T lowerLimit, T upperLimit)
        {
            CurrentValue = initialValue;
            m_lower = lowerLimit;
            m_upper = upperLimit;
        }

        public T CurrentValue { get; set; }

        internal bool TrySet(string text)
        {
            if (!T.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) || !(value >= m_lower && value <= m_upper))
                return false;
            CurrentValue = value;
            return true;
        }
    }

    public class OptionInteger : OptionNumber<int>
    {
        public OptionInteger(int initialValue, int lowerLimit, int upperLimit) : base(initialValue, lowerLimit, upperLimit) { }
    }

    public class OptionDouble : OptionNumber<double>
    {
        public OptionDouble(double initialValue, double lowerLimit, double upperLimit) : base(initialValue, lowerLimit, upperLimit) { }

        /// <summary>The limit is the lower one when setLowerLimit is true, otherwise the upper one.</summary>
        public OptionDouble(double initialValue, bool setLowerLimit, double limit)
            : base(initialValue, setLowerLimit ? limit : double.MinValue, setLowerLimit ? double.MaxValue : limit) { }
    }

    public class OptionToggle
    {
        private readonly string m_off;
        private readonly string m_on;

        public OptionToggle(bool initialValue, string offValue, string onValue)
        {
            CurrentValue = initialValue;
            m_off = offValue;
            m_on = onValue;
        }

        public bool CurrentValue { get; set; }

        internal bool TrySet(string text)
        {
            if (!text.Equals(m_on, StringComparison.OrdinalIgnoreCase) && !text.Equals(m_off, StringComparison.OrdinalIgnoreCase))
                return false;
            CurrentValue = text.Equals(m_on, StringComparison.OrdinalIgnoreCase);
            return true;
        }
    }

    /// <summary>
    /// A prompt with its options. In scripted input each token answers it: _Cancel (or the end of
    /// the macro) cancels, _Enter answers with nothing (or the default number), Name=Value sets an
    /// option, and anything else is for the kind of prompt to take.
    /// </summary>
    public abstract class GetBaseClass
    {
        private readonly List<(string Name, Func<string, int?> TrySet)> m_options = new List<(string, Func<string, int?>)>();
        private string m_prompt;
        private bool m_accept_number;
        private bool m_accept_zero;
        private bool m_accept_nothing;
        private double? m_default_number;
        private double m_number;
        private CommandLineOption m_option;
        private GetResult m_result;

        public void SetCommandPrompt(string prompt) => m_prompt = prompt;

        public void AcceptNumber(bool enable, bool acceptZero)
        {
            m_accept_number = enable;
            m_accept_zero = acceptZero;
        }

        public void AcceptNothing(bool enable) => m_accept_nothing = enable;

        public void SetDefaultNumber(double defaultNumber) => m_default_number = defaultNumber;

        public void ClearCommandOptions() => m_options.Clear();

        /// <summary>trySet parses a typed value into the option: the list index when it takes it; null when not.</summary>
        private int AddListOption(string englishName, Func<string, int?> trySet)
        {
            m_options.Add((englishName, trySet));
            return m_options.Count;
        }

        private int AddOption(string englishName, Func<string, bool> trySet) => AddListOption(englishName, text => trySet(text) ? -1 : null);

        public int AddOptionInteger(string englishName, ref OptionInteger intValue, string prompt) => AddOption(englishName, intValue.TrySet);

        public int AddOptionDouble(string englishName, ref OptionDouble numberValue, string prompt) => AddOption(englishName, numberValue.TrySet);

        public int AddOptionToggle(string englishName, ref OptionToggle toggleValue) => AddOption(englishName, toggleValue.TrySet);

        /// <summary>A list of the include values, or of every value of T when none are given.</summary>
        public int AddOptionEnumList<T>(string englishOptionName, T defaultValue, params T[] include) where T : struct, Enum
        {
            var names = (include.Length > 0 ? include : Enum.GetValues<T>()).Select(value => value.ToString()).ToList();
            return AddListOption(englishOptionName, text => names.FindIndex(name => name.Equals(text, StringComparison.OrdinalIgnoreCase)) is var i && i >= 0 ? i : null);
        }

        public CommandLineOption Option() => m_option;

        public double Number() => m_number;

        public Commands.Result CommandResult() => m_result switch
        {
            GetResult.Cancel => Commands.Result.Cancel,
            GetResult.Nothing => Commands.Result.Nothing,
            _ => Commands.Result.Success
        };

        private protected GetResult Read()
        {
            for (var token = CommandLine.Next(); token != null && !token.Equals("_Cancel", StringComparison.OrdinalIgnoreCase); token = CommandLine.Next())
            {
                var result = token.Equals("_Enter", StringComparison.OrdinalIgnoreCase) ? Enter()
                    : m_options.Count > 0 && token.Contains('=') ? SetOption(token)
                    : Take(token);
                if (result != GetResult.NoResult)
                    return m_result = result;
            }
            return m_result = GetResult.Cancel;
        }

        private protected virtual GetResult Enter()
        {
            if (m_accept_nothing)
                return GetResult.Nothing;
            if (!m_accept_number || m_default_number is null)
                return GetResult.Cancel;
            m_number = m_default_number.Value;
            return GetResult.Number;
        }

        /// <summary>Takes a number where one is accepted; anything else is reported and the prompt waits on.</summary>
        private protected virtual GetResult Take(string token)
        {
            if (m_accept_number && double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out var number) && (m_accept_zero || number != 0))
            {
                m_number = number;
                return GetResult.Number;
            }
            return Reject(token);
        }

        private protected GetResult Reject(string token)
        {
            RhinoApp.WriteLine($"{m_prompt}: {token} is not accepted here.");
            return GetResult.NoResult;
        }

        private GetResult SetOption(string token)
        {
            var split = token.IndexOf('=');
            var index = m_options.FindIndex(option => option.Name.Equals(token[..split], StringComparison.OrdinalIgnoreCase));
            var listIndex = index >= 0 ? m_options[index].TrySet(token[(split + 1)..]) : null;
            if (listIndex is null)
                return Reject(token);
            m_option = new CommandLineOption(index + 1, listIndex.Value);
            return GetResult.Option;
        }
    }

    public class GetPoint : GetBaseClass
    {
        private Point3d m_point;
        private Point3d m_base_point;
        private Point3d? m_line_start;

        /// <summary>A point typed as @x,y,z is taken relative to the base point.</summary>
        public void SetBasePoint(Point3d basePoint, bool showDistanceInStatusBar) => m_base_point = basePoint;

        public void DrawLineFromPoint(Point3d startPoint, bool showDistanceInStatusBar) => m_line_start = startPoint;

        public GetResult Get() => Read();

        public Point3d Point() => m_point;

        /// <summary>The view the point was picked in: the host's one view.</summary>
        public RhinoView View() => RhinoDoc.ActiveDoc?.Views.ActiveView;

        protected virtual void OnMouseMove(GetPointMouseEventArgs e) { }

        protected virtual void OnDynamicDraw(GetPointDrawEventArgs e)
        {
            if (m_line_start is Point3d start)
                e.Display.DrawLine(start, e.CurrentPoint, AppearanceSettings.FeedbackColor);
        }

        /// <summary>
        /// Takes x,y or x,y,z as a point. As the cursor reaching it would, the point first moves the
        /// mouse, redraws the views and draws the dynamic preview.
        /// </summary>
        private protected override GetResult Take(string token)
        {
            var relative = token.StartsWith('@');
            if (!token.Contains(',') || !CommandLine.TryParseNumbers(token.TrimStart('@'), out var xyz) || xyz.Length > 3)
                return base.Take(token);
            m_point = new Point3d(xyz[0], xyz[1], xyz.Length > 2 ? xyz[2] : 0);
            if (relative)
                m_point += (Vector3d)m_base_point;

            var doc = RhinoDoc.ActiveDoc;
            var viewport = View().ActiveViewport;
            OnMouseMove(new GetPointMouseEventArgs(viewport, m_point));
            doc.Views.Redraw();
            OnDynamicDraw(new GetPointDrawEventArgs(doc, viewport, m_point));
            return GetResult.Point;
        }
    }

    public class GetPointMouseEventArgs : EventArgs
    {
        internal GetPointMouseEventArgs(RhinoViewport viewport, Point3d point)
        {
            Viewport = viewport;
            Point = point;
        }

        public RhinoViewport Viewport { get; }

        public Point3d Point { get; }
    }

    public class GetPointDrawEventArgs : DrawEventArgs
    {
        internal GetPointDrawEventArgs(RhinoDoc doc, RhinoViewport viewport, Point3d point) : base(viewport)
        {
            RhinoDoc = doc;
            CurrentPoint = point;
        }

        public RhinoDoc RhinoDoc { get; }

        public Point3d CurrentPoint { get; }
    }

    /// <summary>Takes object numbers, as the host lists them, until _Enter.</summary>
    public class GetObject : GetBaseClass
    {
        private readonly List<ObjRef> m_objects = new List<ObjRef>();
        private int m_minimum;
        private int m_maximum;

        public ObjectType GeometryFilter { get; set; }

        public int ObjectCount => m_objects.Count;

        public ObjRef Object(int index) => m_objects[index];

        /// <summary>Ends at _Enter, or once maximumNumber objects are taken when it is above 0.</summary>
        public GetResult GetMultiple(int minimumNumber, int maximumNumber)
        {
            m_objects.Clear();
            m_minimum = minimumNumber;
            m_maximum = maximumNumber;
            return Read();
        }

        private protected override GetResult Enter() =>
            m_objects.Count > 0 && m_objects.Count >= m_minimum ? GetResult.Object : GetResult.Nothing;

        private protected override GetResult Take(string token)
        {
            var found = uint.TryParse(token, out var number) ? RhinoDoc.ActiveDoc.Objects.Find(number) : null;
            if (found is null || (GeometryFilter != ObjectType.None && (found.ObjectType & GeometryFilter) == 0))
                return Reject(token);
            m_objects.Add(new ObjRef(found));
            return m_maximum > 0 && m_objects.Count >= m_maximum ? GetResult.Object : GetResult.NoResult;
        }
    }

    public class GetString : GetBaseClass
    {
        private string m_string;

        public GetResult Get() => Read();

        /// <summary>The whole answer, spaces included: in a macro, a token in double quotes.</summary>
        public GetResult GetLiteralString() => Read();

        public string StringResult() => m_string;

        private protected override GetResult Take(string token)
        {
            m_string = token;
            return GetResult.String;
        }
    }
}

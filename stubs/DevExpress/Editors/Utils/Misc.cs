// Stand-in for DevExpress.Utils (not the real library): format info, key shortcuts, mouse event arguments and small value types, written from the calls this project makes.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>How a value is turned into text: a format type and a .NET format string.</summary>
    public partial class FormatInfo
    {
        public event EventHandler Changed;

        private FormatType formatType;
        private string formatString = "";

        public FormatType FormatType { get { return formatType; } set { formatType = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public string FormatString { get { return formatString; } set { formatString = value ?? ""; Changed?.Invoke(this, EventArgs.Empty); } }
        public IFormatProvider Format { get; set; }

        public bool IsEmpty { get { return formatType == FormatType.None && formatString.Length == 0; } }

        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return "";
            if (formatType == FormatType.None || formatString.Length == 0) return Convert.ToString(value, CultureInfo.CurrentCulture);
            try
            {
                IFormatProvider provider = Format ?? CultureInfo.CurrentCulture;
                if (formatString.Contains("{")) return string.Format(provider, formatString, value);
                var formattable = value as IFormattable;
                return formattable != null ? formattable.ToString(formatString, provider) : value.ToString();
            }
            catch (FormatException)
            {
                return value.ToString();
            }
        }

        public void Assign(FormatInfo source)
        {
            if (source == null) return;
            formatType = source.formatType; formatString = source.formatString; Format = source.Format;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public void Reset()
        {
            formatType = FormatType.None; formatString = "";
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A keyboard shortcut.</summary>
    public partial class KeyShortcut
    {
        public static readonly KeyShortcut Empty = new KeyShortcut(Keys.None);

        public KeyShortcut() : this(Keys.None) { }
        public KeyShortcut(Keys key) { Key = key; }
        public KeyShortcut(Shortcut shortcut) { Key = (Keys)shortcut; }

        public Keys Key { get; private set; }
        public bool IsExist { get { return Key != Keys.None; } }
        public bool IsValid { get { return (Key & Keys.KeyCode) != Keys.None; } }

        public override string ToString()
        {
            return Key == Keys.None ? "" : new KeysConverter().ConvertToString(Key);
        }

        public override bool Equals(object obj)
        {
            var other = obj as KeyShortcut;
            return other != null && other.Key == Key;
        }

        public override int GetHashCode() { return Key.GetHashCode(); }
    }

    /// <summary>Mouse event arguments that can be marked as handled.</summary>
    public partial class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta) { }
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta, bool handled) : base(buttons, clicks, x, y, delta) { Handled = handled; }

        public bool Handled { get; set; }
        public bool IsHMouseWheel { get; set; }

        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            var dx = e as DXMouseEventArgs;
            return dx ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }

        public static DXMouseEventArgs GetMouseArgs(Control control, EventArgs e)
        {
            var mouse = e as MouseEventArgs;
            if (mouse != null) return GetMouseArgs(mouse);
            Point p = control != null ? control.PointToClient(Control.MousePosition) : Control.MousePosition;
            return new DXMouseEventArgs(Control.MouseButtons, 1, p.X, p.Y, 0);
        }
    }

    [Serializable]
    public partial struct PointFloat
    {
        public PointFloat(float x, float y) { X = x; Y = y; }
        public PointFloat(PointF point) { X = point.X; Y = point.Y; }
        public float X { get; set; }
        public float Y { get; set; }
        public bool IsEmpty { get { return X == 0 && Y == 0; } }
        public PointF ToPointF() { return new PointF(X, Y); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "{0}, {1}", X, Y); }
    }
}

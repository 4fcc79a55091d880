// Stand-in for DevExpress.Utils (not the real library): AppearanceObject with its options and text options, written from the calls this project makes.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils
{
    public partial class AppearanceOptions
    {
        public event EventHandler Changed;

        private bool useFont, useForeColor, useBackColor, useBorderColor, useTextOptions, useImage, useImageAlign;

        public bool UseFont { get { return useFont; } set { useFont = value; OnChanged(); } }
        public bool UseForeColor { get { return useForeColor; } set { useForeColor = value; OnChanged(); } }
        public bool UseBackColor { get { return useBackColor; } set { useBackColor = value; OnChanged(); } }
        public bool UseBorderColor { get { return useBorderColor; } set { useBorderColor = value; OnChanged(); } }
        public bool UseTextOptions { get { return useTextOptions; } set { useTextOptions = value; OnChanged(); } }
        public bool UseImage { get { return useImage; } set { useImage = value; OnChanged(); } }
        public bool UseImageAlign { get { return useImageAlign; } set { useImageAlign = value; OnChanged(); } }

        public void Assign(AppearanceOptions source)
        {
            if (source == null) return;
            useFont = source.useFont; useForeColor = source.useForeColor; useBackColor = source.useBackColor;
            useBorderColor = source.useBorderColor; useTextOptions = source.useTextOptions;
            useImage = source.useImage; useImageAlign = source.useImageAlign;
            OnChanged();
        }

        public void Reset()
        {
            useFont = useForeColor = useBackColor = useBorderColor = useTextOptions = useImage = useImageAlign = false;
            OnChanged();
        }

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public partial class TextOptions
    {
        public event EventHandler Changed;

        private HorzAlignment hAlignment;
        private VertAlignment vAlignment;
        private WordWrap wordWrap;
        private Trimming trimming;
        private HKeyPrefix hotkeyPrefix;

        public HorzAlignment HAlignment { get { return hAlignment; } set { hAlignment = value; OnChanged(); } }
        public VertAlignment VAlignment { get { return vAlignment; } set { vAlignment = value; OnChanged(); } }
        public WordWrap WordWrap { get { return wordWrap; } set { wordWrap = value; OnChanged(); } }
        public Trimming Trimming { get { return trimming; } set { trimming = value; OnChanged(); } }
        public HKeyPrefix HotkeyPrefix { get { return hotkeyPrefix; } set { hotkeyPrefix = value; OnChanged(); } }

        public void Assign(TextOptions source)
        {
            if (source == null) return;
            hAlignment = source.hAlignment; vAlignment = source.vAlignment; wordWrap = source.wordWrap;
            trimming = source.trimming; hotkeyPrefix = source.hotkeyPrefix;
            OnChanged();
        }

        public void Reset()
        {
            hAlignment = HorzAlignment.Default; vAlignment = VertAlignment.Default; wordWrap = WordWrap.Default;
            trimming = Trimming.Default; hotkeyPrefix = HKeyPrefix.Default;
            OnChanged();
        }

        /// <summary>Builds a StringFormat that follows these options.</summary>
        public StringFormat GetStringFormat()
        {
            var format = new StringFormat();
            format.Alignment = ToStringAlignment(hAlignment == HorzAlignment.Default ? HorzAlignment.Near : hAlignment);
            switch (vAlignment)
            {
                case VertAlignment.Top: format.LineAlignment = StringAlignment.Near; break;
                case VertAlignment.Bottom: format.LineAlignment = StringAlignment.Far; break;
                default: format.LineAlignment = StringAlignment.Center; break;
            }
            if (wordWrap != WordWrap.Wrap) format.FormatFlags |= StringFormatFlags.NoWrap;
            switch (trimming)
            {
                case Trimming.None: format.Trimming = StringTrimming.None; break;
                case Trimming.Character: format.Trimming = StringTrimming.Character; break;
                case Trimming.Word: format.Trimming = StringTrimming.Word; break;
                case Trimming.EllipsisWord: format.Trimming = StringTrimming.EllipsisWord; break;
                case Trimming.EllipsisPath: format.Trimming = StringTrimming.EllipsisPath; break;
                default: format.Trimming = StringTrimming.EllipsisCharacter; break;
            }
            switch (hotkeyPrefix)
            {
                case HKeyPrefix.Show: format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show; break;
                case HKeyPrefix.Hide: format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide; break;
                default: format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None; break;
            }
            return format;
        }

        internal static StringAlignment ToStringAlignment(HorzAlignment alignment)
        {
            switch (alignment)
            {
                case HorzAlignment.Center: return StringAlignment.Center;
                case HorzAlignment.Far: return StringAlignment.Far;
                default: return StringAlignment.Near;
            }
        }

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Holds the look of an element; controls read it back and apply it to themselves when it changes.</summary>
    public partial class AppearanceObject : IDisposable
    {
        private Font font;
        private Color foreColor = Color.Empty, backColor = Color.Empty, backColor2 = Color.Empty, borderColor = Color.Empty;
        private LinearGradientMode gradientMode = LinearGradientMode.Horizontal;
        private Image image;
        private int fontSizeDelta;
        private FontStyle fontStyleDelta = FontStyle.Regular;
        private ContentAlignment imageAlign = ContentAlignment.MiddleCenter;
        private int updateCount;

        public event EventHandler Changed;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
            Options.Changed += (s, e) => OnChanged();
            TextOptions.Changed += (s, e) => OnChanged();
        }

        public AppearanceObject(AppearanceObject source) : this()
        {
            Assign(source);
        }

        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }

        public Font Font
        {
            get { return font ?? DefaultFont; }
            set { font = value; Options.UseFont = value != null; OnChanged(); }
        }

        public static Font DefaultFont
        {
            get { return System.Windows.Forms.Control.DefaultFont; }
        }

        public Color ForeColor { get { return foreColor; } set { foreColor = value; Options.UseForeColor = !value.IsEmpty; OnChanged(); } }
        public Color BackColor { get { return backColor; } set { backColor = value; Options.UseBackColor = !value.IsEmpty; OnChanged(); } }
        public Color BackColor2 { get { return backColor2; } set { backColor2 = value; OnChanged(); } }
        public Color BorderColor { get { return borderColor; } set { borderColor = value; Options.UseBorderColor = !value.IsEmpty; OnChanged(); } }
        public LinearGradientMode GradientMode { get { return gradientMode; } set { gradientMode = value; OnChanged(); } }
        public Image Image { get { return image; } set { image = value; Options.UseImage = value != null; OnChanged(); } }
        public ContentAlignment ImageAlign { get { return imageAlign; } set { imageAlign = value; OnChanged(); } }
        public int FontSizeDelta { get { return fontSizeDelta; } set { fontSizeDelta = value; OnChanged(); } }
        public FontStyle FontStyleDelta { get { return fontStyleDelta; } set { fontStyleDelta = value; OnChanged(); } }

        /// <summary>The font as set, with the size and style deltas applied; null when nothing about the font was set.</summary>
        public Font GetFont()
        {
            // This returns null when no font, size delta or style delta was set, and ApplyTo and
            // DrawString rely on that null. The DevExpress AppearanceObject.GetFont always gives a
            // font to draw with.
            if (font == null && fontSizeDelta == 0 && fontStyleDelta == FontStyle.Regular) return null;
            Font baseFont = Font;
            if (fontSizeDelta == 0 && fontStyleDelta == FontStyle.Regular) return baseFont;
            return new Font(baseFont.FontFamily, Math.Max(1f, baseFont.Size + fontSizeDelta), baseFont.Style | fontStyleDelta, baseFont.Unit);
        }

        public Color GetForeColor() { return foreColor.IsEmpty ? SystemColors.ControlText : foreColor; }
        public Color GetBackColor() { return backColor.IsEmpty ? SystemColors.Control : backColor; }
        public Color GetBorderColor() { return borderColor.IsEmpty ? SystemColors.ControlDark : borderColor; }
        public StringFormat GetStringFormat() { return TextOptions.GetStringFormat(); }
        public StringFormat GetStringFormat(TextOptions defaultOptions) { return (Options.UseTextOptions || defaultOptions == null ? TextOptions : defaultOptions).GetStringFormat(); }
        public HorzAlignment HAlignment { get { return TextOptions.HAlignment; } }

        public bool IsEmpty
        {
            get { return font == null && foreColor.IsEmpty && backColor.IsEmpty && borderColor.IsEmpty && image == null; }
        }

        public void BeginUpdate() { updateCount++; }
        public void EndUpdate() { if (--updateCount <= 0) { updateCount = 0; OnChanged(); } }

        public virtual void Assign(AppearanceObject source)
        {
            if (source == null) return;
            BeginUpdate();
            font = source.font; foreColor = source.foreColor; backColor = source.backColor; backColor2 = source.backColor2;
            borderColor = source.borderColor; gradientMode = source.gradientMode; image = source.image;
            fontSizeDelta = source.fontSizeDelta; fontStyleDelta = source.fontStyleDelta; imageAlign = source.imageAlign;
            Options.Assign(source.Options);
            TextOptions.Assign(source.TextOptions);
            EndUpdate();
        }

        public virtual void Reset()
        {
            BeginUpdate();
            font = null; foreColor = backColor = backColor2 = borderColor = Color.Empty; image = null;
            fontSizeDelta = 0; fontStyleDelta = FontStyle.Regular; gradientMode = LinearGradientMode.Horizontal;
            Options.Reset();
            TextOptions.Reset();
            EndUpdate();
        }

        public virtual object Clone() { return new AppearanceObject(this); }

        public void Dispose() { }

        /// <summary>Copies what was set here onto a WinForms control.</summary>
        public void ApplyTo(System.Windows.Forms.Control control)
        {
            if (control == null) return;
            Font f = GetFont();
            if (f != null) control.Font = f;
            if (!foreColor.IsEmpty) control.ForeColor = foreColor;
            if (!backColor.IsEmpty)
            {
                try { control.BackColor = backColor; } catch (ArgumentException) { }
            }
        }

        public void DrawString(Graphics g, string text, Rectangle bounds)
        {
            using (var brush = new SolidBrush(GetForeColor()))
            using (var format = GetStringFormat())
                g.DrawString(text, GetFont() ?? Font, brush, bounds, format);
        }

        public void FillRectangle(Graphics g, Rectangle bounds)
        {
            using (var brush = new SolidBrush(GetBackColor())) g.FillRectangle(brush, bounds);
        }

        protected void OnChanged()
        {
            if (updateCount > 0) return;
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public partial class SerializableAppearanceObject : AppearanceObject
    {
        public SerializableAppearanceObject() { }
        public SerializableAppearanceObject(AppearanceObject source) : base(source) { }
        public override object Clone() { return new SerializableAppearanceObject(this); }
    }

    public partial class AppearanceDefault
    {
        public AppearanceDefault() { }
        public AppearanceDefault(Color foreColor, Color backColor) { ForeColor = foreColor; BackColor = backColor; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Font Font { get; set; }
    }
}

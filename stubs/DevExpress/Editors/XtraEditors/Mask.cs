// Stand-in for DevExpress.XtraEditors.Mask (not the real library): mask settings of text editors, checked by the editor as text is typed, written from the calls this project makes.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom, TimeSpan, DateOnly, TimeOnly }

    public enum AutoCompleteType { Default, None, Strong, Optimistic }

    /// <summary>The mask of a text editor; IsAcceptable tells whether a text may stand in the editor.</summary>
    public partial class MaskProperties
    {
        public event EventHandler Changed;

        private MaskType maskType;
        private string editMask = "";

        public MaskType MaskType { get { return maskType; } set { maskType = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public string EditMask { get { return editMask; } set { editMask = value ?? ""; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool BeepOnError { get; set; }
        public bool ShowPlaceHolders { get; set; } = true;
        public bool SaveLiteral { get; set; } = true;
        public char PlaceHolder { get; set; } = '_';
        public bool IgnoreMaskBlank { get; set; } = true;
        public AutoCompleteType AutoComplete { get; set; }
        public CultureInfo Culture { get; set; }

        /// <summary>Whether the text may stand in the editor while typing (numeric masks filter characters; others are checked with IsMatch when editing ends).</summary>
        public bool IsAcceptable(string text)
        {
            if (string.IsNullOrEmpty(text)) return true;
            // Only a numeric mask restricts typed text in this stub; every other mask type lets
            // any text through, whereas DevExpress masks of all types limit input as it is typed.
            switch (maskType)
            {
                case MaskType.Numeric:
                    return IsNumericPrefix(text);
                default:
                    return true;
            }
        }

        /// <summary>Whether the text fully matches the mask.</summary>
        public bool IsMatch(string text)
        {
            if (string.IsNullOrEmpty(text)) return IgnoreMaskBlank;
            switch (maskType)
            {
                case MaskType.Numeric:
                    decimal d;
                    return decimal.TryParse(text, NumberStyles.Number, Culture ?? CultureInfo.CurrentCulture, out d);
                case MaskType.RegEx:
                case MaskType.Regular:
                    try { return editMask.Length == 0 || Regex.IsMatch(text, "^(?:" + editMask + ")$"); }
                    catch (ArgumentException) { return true; }
                // Simple, date-time and time-span masks match any text here, while DevExpress
                // checks the text against those masks too.
                default:
                    return true;
            }
        }

        public void Assign(MaskProperties source)
        {
            if (source == null) return;
            maskType = source.maskType; editMask = source.editMask; UseMaskAsDisplayFormat = source.UseMaskAsDisplayFormat;
            BeepOnError = source.BeepOnError; ShowPlaceHolders = source.ShowPlaceHolders; SaveLiteral = source.SaveLiteral;
            PlaceHolder = source.PlaceHolder; IgnoreMaskBlank = source.IgnoreMaskBlank; AutoComplete = source.AutoComplete;
            Culture = source.Culture;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        private bool IsNumericPrefix(string text)
        {
            NumberFormatInfo nf = (Culture ?? CultureInfo.CurrentCulture).NumberFormat;
            bool allowDecimal = editMask.Length == 0 || editMask.IndexOf('.') >= 0 || editMask.StartsWith("n", StringComparison.OrdinalIgnoreCase) && !editMask.Equals("n0", StringComparison.OrdinalIgnoreCase) || editMask.StartsWith("f", StringComparison.OrdinalIgnoreCase) && !editMask.Equals("f0", StringComparison.OrdinalIgnoreCase) || editMask.StartsWith("p", StringComparison.OrdinalIgnoreCase) || editMask.StartsWith("c", StringComparison.OrdinalIgnoreCase);
            bool seenDecimal = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (char.IsDigit(c)) continue;
                string s = c.ToString();
                if (i == 0 && (s == nf.NegativeSign || s == nf.PositiveSign)) continue;
                if (s == nf.NumberGroupSeparator) continue;
                if (allowDecimal && !seenDecimal && s == nf.NumberDecimalSeparator) { seenDecimal = true; continue; }
                if (c == '%' && editMask.StartsWith("p", StringComparison.OrdinalIgnoreCase)) continue;
                if (s == nf.CurrencySymbol) continue;
                return false;
            }
            return true;
        }
    }
}

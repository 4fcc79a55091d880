// Stand-in for iTextSharp 4.x (not the real library): BaseFont, a font face with its encoding, written from the calls this project makes.
using System;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace iTextSharp.text.pdf
{
    /// <summary>
    /// A font face and how its text is encoded in the PDF. Identity-H writes Unicode (CID)
    /// text, every other encoding WinAnsi text. The font is always embedded, since PDFsharp
    /// writes fonts from their files; the standard PDF fonts are taken from font files of the
    /// system (a serif face for Times).
    /// </summary>
    public class BaseFont
    {
        public const string IDENTITY_H = "Identity-H";
        public const string CP1250 = "Cp1250";
        public const string TIMES_ROMAN = "Times-Roman";

        private static readonly object s_measureLock = new object();
        private static XGraphics s_measureContext;

        internal BaseFont(string familyName, string encoding)
        {
            FamilyName = familyName;
            Encoding = string.Equals(encoding, IDENTITY_H, StringComparison.OrdinalIgnoreCase)
                ? PdfFontEncoding.Unicode
                : PdfFontEncoding.WinAnsi;
        }

        /// <summary>Family name under which PDFsharp finds the font data.</summary>
        internal string FamilyName { get; private set; }

        internal PdfFontEncoding Encoding { get; private set; }

        /// <summary>A font given by name (a standard PDF font, a registered name or a file path).</summary>
        public static BaseFont CreateFont(string name, string encoding, bool embedded)
        {
            bool serif = name != null && name.StartsWith("Times", StringComparison.OrdinalIgnoreCase);
            return new BaseFont(FontRegistry.Resolve(name, serif), encoding);
        }

        /// <summary>Width of the text at the given size, in points.</summary>
        public float GetWidthPoint(string text, float fontSize)
        {
            if (string.IsNullOrEmpty(text) || fontSize <= 0)
                return 0;
            lock (s_measureLock)
            {
                if (s_measureContext == null)
                    s_measureContext = XGraphics.CreateMeasureContext(new XSize(1000, 1000), XGraphicsUnit.Point, XPageDirection.Downwards, null);
                return (float)s_measureContext.MeasureString(text, CreateXFont(fontSize)).Width;
            }
        }

        internal XFont CreateXFont(float size)
        {
            return new XFont(FamilyName, size, XFontStyleEx.Regular, new XPdfFontOptions(Encoding));
        }
    }
}

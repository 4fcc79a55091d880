// Stand-in for iTextSharp 4.x (not the real library): Font and FontFactory, the registry of font files, written from the calls this project makes.
using System;
using iTextSharp.text.pdf;

namespace iTextSharp.text
{
    /// <summary>A font at a size.</summary>
    public class Font
    {
        internal Font(BaseFont baseFont, float size)
        {
            BaseFont = baseFont;
            Size = size;
        }

        public BaseFont BaseFont { get; private set; }

        internal float Size { get; private set; }
    }

    /// <summary>
    /// Finds fonts by family name or file path. Register reads the names stored in a font file
    /// (.ttf, .otf, .ttc); GetFont takes a registered name, a file path or "file.ttc,index".
    /// </summary>
    public static class FontFactory
    {
        /// <summary>Registers the font file; a missing file or a file that is no font is left out.</summary>
        public static void Register(string path)
        {
            FontRegistry.Register(path);
        }

        public static bool Contains(string fontName)
        {
            return FontRegistry.Contains(fontName);
        }

        /// <summary>
        /// The font of that name or path. A font that cannot be found here is replaced by a
        /// font of the system, so that text is still written.
        /// </summary>
        public static Font GetFont(string fontName, string encoding, bool embedded)
        {
            return new Font(new BaseFont(FontRegistry.Resolve(fontName, false), encoding), 12);
        }
    }
}

// Stand-in for the SHX font classes of WoutWare CadLib (not the real library): font file lookup
// in a directory; SHX glyph parsing is not implemented, so no font is loaded. Written from the
// calls this project makes.
using System.Collections.Generic;
using System.IO;
using WW.Math;
using WW.Math.Geometry;

namespace WW.Cad.Drawing
{
    public interface IFontFileLoader
    {
        bool Exists(string filename);
        Stream Open(string filename);
    }

    /// <summary>Finds font files in one directory.</summary>
    public class FontFromDirectoryFileLoader : IFontFileLoader
    {
        private readonly string directory;

        public FontFromDirectoryFileLoader(string directory)
        {
            this.directory = directory;
        }

        public bool Exists(string filename)
        {
            return File.Exists(Path.Combine(directory, filename));
        }

        public Stream Open(string filename)
        {
            return File.OpenRead(Path.Combine(directory, filename));
        }
    }

    public class ShxShape
    {
        public short UnicodeCharIndex { get; set; }
        public Point2D HorizontalAdvance { get; set; }

        public IShape2D GetGlyphShape(bool vertical, out Point2D offset)
        {
            offset = Point2D.Zero;
            return new PolylineShape2D(new Polyline2D[0]);
        }
    }

    public class ShxFile
    {
        private ShxFile()
        {
        }

        public double Height { get; private set; }
        public double VerticalLinefeedAdvance { get; private set; }

        public ShxShape GetShape(char c)
        {
            return null;
        }

        /// <summary>
        /// SHX glyph parsing is not part of this stand-in: the call writes a trace message and
        /// gives null, so callers fall back to their normal text output.
        /// </summary>
        public static ShxFile GetShxFile(string filename, IList<IFontFileLoader> loaders)
        {
            System.Diagnostics.Trace.WriteLine("WW.Cad stand-in: SHX fonts are not supported, '" + filename + "' was not loaded.");
            return null;
        }
    }
}

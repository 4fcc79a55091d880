// Stand-in for netDxf 0.x (not the real library): the TextStyle table entry, written from the calls this project makes.
using System;

namespace netDxf.Tables
{
    /// <summary>A text style: a name and the font it uses.</summary>
    public class TextStyle
    {
        public TextStyle(string name, string font)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentException("A text style needs a name.", nameof(name));
            Name = name;
            Font = font ?? string.Empty;
        }

        internal string Name { get; private set; }

        /// <summary>Font file or family name.</summary>
        public string Font { get; private set; }
    }
}

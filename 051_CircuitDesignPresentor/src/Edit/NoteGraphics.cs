/*
 * Holds a note's text, font name and brush as three settable properties, all filled by the one
 * constructor.
 */
using System.Drawing;

namespace CircuitDesignPresentor.Edit
{
    public class NoteGraphics
    {
        public NoteGraphics(string content, string fontName, Brush brush)
        {
            this.Content = content;
            this.FontName = fontName;
            this.Brush = brush;
        }

        public string Content { get; set; }
        public string FontName { get; set; }
        public Brush Brush { get; set; }
    }
}

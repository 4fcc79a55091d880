// Written from its caller (008 ui_ColorSetting) because no file of the tree holds it:
// one row of the colour list, made from a stored ColorCodeElement (id, name, abbreviation,
// ARGB colour) and written back from it. The grid binds the properties by name (Id hidden, Name,
// Abbreviation, Color with a colour editor); a new row has an empty id and the default colour.
using System.Drawing;

namespace Gui.Library.UI
{
    public class LibraryColor
    {
        public LibraryColor(string id, string name, string abbreviation, Color color)
        {
            Id = id;
            Name = name;
            Abbreviation = abbreviation;
            Color = color;
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public string Abbreviation { get; set; }
        public Color Color { get; set; }
    }
}

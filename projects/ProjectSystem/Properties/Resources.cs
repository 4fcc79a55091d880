// Written for this build because the assembly's Resources.resx is not in the tree: the symbol
// editor's tool images (PnlNewSymbol's tile bar) read from the resource set, which tools/BuildLists
// gives empty, so the tiles show without their images.
using System.Drawing;

namespace ProjectSystem.Properties
{
    internal partial class Resources
    {
        /// <summary>
        /// Each property returns the image stored under the exact name in its string. It looks the
        /// image up through the class's ResourceManager with resourceCulture every time it is read.
        /// ResourceManager.GetObject returns null for a name that is not in the set, and casting
        /// null to Bitmap is allowed. An absent image therefore comes back as null, not as an
        /// exception, and callers must accept a null image. The property name and the lookup key
        /// are written identically, so renaming one without the other breaks the match.
        /// </summary>
        internal static Bitmap arc { get { return (Bitmap)ResourceManager.GetObject("arc", resourceCulture); } }
        /// <summary>
        /// The key keeps the "__1_" suffix exactly as written; a lookup of "arc_1" or "arc (1)"
        /// would find nothing.
        /// </summary>
        internal static Bitmap arc__1_ { get { return (Bitmap)ResourceManager.GetObject("arc__1_", resourceCulture); } }
        internal static Bitmap artist { get { return (Bitmap)ResourceManager.GetObject("artist", resourceCulture); } }
        internal static Bitmap cells { get { return (Bitmap)ResourceManager.GetObject("cells", resourceCulture); } }
        internal static Bitmap circle { get { return (Bitmap)ResourceManager.GetObject("circle", resourceCulture); } }
        internal static Bitmap diagonal { get { return (Bitmap)ResourceManager.GetObject("diagonal", resourceCulture); } }
        internal static Bitmap ellipse { get { return (Bitmap)ResourceManager.GetObject("ellipse", resourceCulture); } }
        internal static Bitmap font { get { return (Bitmap)ResourceManager.GetObject("font", resourceCulture); } }
        internal static Bitmap group { get { return (Bitmap)ResourceManager.GetObject("group", resourceCulture); } }
        internal static Bitmap image { get { return (Bitmap)ResourceManager.GetObject("image", resourceCulture); } }
        internal static Bitmap key_numbers { get { return (Bitmap)ResourceManager.GetObject("key_numbers", resourceCulture); } }
        /// <summary>
        /// Same rule as above: the lookup key must match the stored name character for character,
        /// suffix included.
        /// </summary>
        internal static Bitmap line_chart__1_ { get { return (Bitmap)ResourceManager.GetObject("line_chart__1_", resourceCulture); } }
        internal static Bitmap line_segment { get { return (Bitmap)ResourceManager.GetObject("line_segment", resourceCulture); } }
        internal static Bitmap list { get { return (Bitmap)ResourceManager.GetObject("list", resourceCulture); } }
        internal static Bitmap measure { get { return (Bitmap)ResourceManager.GetObject("measure", resourceCulture); } }
        internal static Bitmap measurement { get { return (Bitmap)ResourceManager.GetObject("measurement", resourceCulture); } }
        internal static Bitmap mirror { get { return (Bitmap)ResourceManager.GetObject("mirror", resourceCulture); } }
        internal static Bitmap move { get { return (Bitmap)ResourceManager.GetObject("move", resourceCulture); } }
        internal static Bitmap pentagon { get { return (Bitmap)ResourceManager.GetObject("pentagon", resourceCulture); } }
        internal static Bitmap pin { get { return (Bitmap)ResourceManager.GetObject("pin", resourceCulture); } }
        internal static Bitmap printer { get { return (Bitmap)ResourceManager.GetObject("printer", resourceCulture); } }
        /// <summary>
        /// Same rule as above: the lookup key must match the stored name character for character,
        /// suffix included.
        /// </summary>
        internal static Bitmap rectangle__1_ { get { return (Bitmap)ResourceManager.GetObject("rectangle__1_", resourceCulture); } }
        /// <summary>
        /// A long key is still a plain, case-sensitive resource name, so every underscore must
        /// match.
        /// </summary>
        internal static Bitmap rotating_arrow_to_the_right { get { return (Bitmap)ResourceManager.GetObject("rotating_arrow_to_the_right", resourceCulture); } }
        internal static Bitmap scale { get { return (Bitmap)ResourceManager.GetObject("scale", resourceCulture); } }
        internal static Bitmap search { get { return (Bitmap)ResourceManager.GetObject("search", resourceCulture); } }
        internal static Bitmap templates { get { return (Bitmap)ResourceManager.GetObject("templates", resourceCulture); } }
        internal static Bitmap text_tool { get { return (Bitmap)ResourceManager.GetObject("text_tool", resourceCulture); } }
        internal static Bitmap ungroup { get { return (Bitmap)ResourceManager.GetObject("ungroup", resourceCulture); } }
        /// <summary>
        /// Like all the others, this returns a Bitmap only when the resource set holds an image
        /// under this name, and null otherwise.
        /// </summary>
        internal static Bitmap vector_curve_line { get { return (Bitmap)ResourceManager.GetObject("vector_curve_line", resourceCulture); } }
    }
}

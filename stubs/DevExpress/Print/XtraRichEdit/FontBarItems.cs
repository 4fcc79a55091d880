// Stand-in for DevExpress.XtraRichEdit.UI (not the real library): the font bar items the ribbon
// designer files create (font name box, bold/italic/underline/strikeout toggles, font colour button);
// with no rich edit control in the project they are plain bar items. Written from the calls this
// project makes.
using DevExpress.XtraBars;

namespace DevExpress.XtraRichEdit.UI
{
    /// <summary>Bar item with a font name editor (its Edit is set by the designer).</summary>
    public partial class ChangeFontNameItem : BarEditItem
    {
    }

    public partial class ToggleFontBoldItem : BarCheckItem
    {
    }

    public partial class ToggleFontItalicItem : BarCheckItem
    {
    }

    public partial class ToggleFontUnderlineItem : BarCheckItem
    {
    }

    public partial class ToggleFontStrikeoutItem : BarCheckItem
    {
    }

    public partial class ChangeFontColorItem : BarButtonItem
    {
    }
}

using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.CadSytemInterface; (no file declares this namespace)
// using CadControl; (no file declares this namespace)
using CircuitDesignPackage;
using NetDataPkg;
using Localization;
using GuiLabs.Undo;
// using Common.IO; (no file declares this namespace)
using DevExpress.XtraEditors;

namespace CircuitDesignPresentor.Gui.Property.Panel
{
    /// <summary>
    /// Editors a property panel exposes for text height, colour, font and style, so shared code can
    /// drive any panel that implements it.
    /// </summary>
    interface ITextGraphicCtrl
    {
        TextEdit HeightEdit { get; set; }
        ColorPickEdit ColorEdit { get; set; }
        FontEdit FontEdit { get; set; }
        /// <summary>
        /// Each style button toggles one font style on its own, so they can be combined.
        /// </summary>
        CheckButton BoldEditBtn { get; set; }
        CheckButton ItalicEditBtn { get; set; }
        CheckButton UnderlineEditBtn { get; set; }
        CheckButton StrikeEditBtn { get; set; }
    }
}

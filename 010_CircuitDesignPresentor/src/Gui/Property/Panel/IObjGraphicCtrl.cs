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
using CircuitDesignPresentor.Gui.Graphic;

namespace CircuitDesignPresentor.Gui.Property.Panel
{
    /// <summary>
    /// Editors a property panel exposes for a drawn object's stroke and fill, so shared code can
    /// read and set them without knowing the panel.
    /// </summary>
    interface IObjGraphicCtrl
    {
        TextEdit ThicknessEdit { get; set; }
        ColorPickEdit ColorEdit { get; set; }
        /// <summary>
        /// Getter only, so callers can show or hide the label but never swap it for another
        /// control.
        /// </summary>
        LabelControl FillLabel { get; }
        ColorPickEdit FillColorEdit { get; set; }
        LineStyleComboBox DashStyleCombo { get; set; }
    }
}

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
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Gui.Property.Panel;

namespace CircuitDesignPresentor.Helper
{
    /// <summary>
    /// Tells ordinary wires from special ones.
    /// </summary>
    public enum WireType
    {
        /// <summary>
        /// Explicitly zero, so a default-initialised field counts as an ordinary wire.
        /// </summary>
        General = 0,
        /// <summary>
        /// Takes the next value, 1, from General.
        /// </summary>
        Specieal,
    }
}

using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Kernel;
// using Lemonade.Geometry; (no file declares this namespace)
// using ZenbeNex.Container; (no file declares this namespace)
// using ZenbeNex.Drawer; (no file declares this namespace)
using CircuitDesignPresentor;
// using CircuitDesignPresentor.View; (no file declares this namespace)
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;
// using CircuitDesignPresentor.Helper.Query; (no file declares this namespace)
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignCommands;
using CircuitDesignPackage;
using ZenbeNex.Helper;
// using CircuitDesignPresentor.Helper.DrawingHelper; (no file declares this namespace)

namespace CircuitDesignCommands
{
    /// <summary>
    /// Sets every given text to one absolute height, unlike the step-based size-up command.
    /// </summary>
    public class ChangeFontSizeCommand : CircuitCommand
    {
        private readonly double _fontSize;
        private ChangeTextCommand _ctc;

        public ChangeFontSizeCommand(ICircuitDesign design, List<IFigure> tfs, double fontSize)
            :base(design)
        {
            _ctc = new ChangeTextCommand(design, tfs, ChangeFontSizeTxt, null);
            _fontSize = fontSize;
        }

        public override bool Run()
        {
            bool success = _ctc.Run();
            return success;
        }

        /// <summary>
        /// The copy gets the new height while the original stays unchanged; the figure must be an
        /// IText.
        /// </summary>
        private IFigure ChangeFontSizeTxt(IFigure org)
        {           
            IFigure newfg = org.Copy();
            IText text = newfg as IText;
            text.Height = _fontSize;
            return newfg;
        }
    }
}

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
    /// Grows each given text by the application's TextGlowStep, e.g. a height of 10 with a step of
    /// 2 becomes 12.
    /// </summary>
    public class ChangeFontSizeUpCommand : CircuitCommand
    {
        private ChangeTextCommand _ctc;
        private List<IFigure> _changes;

        public ChangeFontSizeUpCommand(ICircuitDesign design, List<IFigure> tfs)
            :base(design)
        {
            _ctc = new ChangeTextCommand(design, tfs, ChangeFontSizeTxt, null);
            _changes = new List<IFigure>();
        }

        public override bool Run()
        {
            // The copies made during the run are collected in _changes so the ribbon can show
            // their new size and font name.
            bool success = _ctc.Run();

            // update ribbon font size and name
            _design.App.UpdateFontSizeAndNameMenus(_changes);

            return success;
        }

        /// <summary>
        /// Works on a copy so the original figure is left for ChangeTextCommand to swap; a figure
        /// that is not IText would fail at the cast.
        /// </summary>
        private IFigure ChangeFontSizeTxt(IFigure org)
        {
            IText orgText = org as IText;
            double orgFontSize = orgText.Height;
            double newFontSize = orgFontSize + _design.App.Settings.TextGlowStep;

            IFigure newfg = org.Copy();
            IText newText = newfg as IText;
            newText.Height = newFontSize;

            _changes.Add(newfg);
            return newfg;
        }
    }
}

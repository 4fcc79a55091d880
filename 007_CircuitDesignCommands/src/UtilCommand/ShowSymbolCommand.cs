/*
 * Opens the symbol viewer on the SYMBOL figures in the current selection, records the actions it
 * returns as one transaction, then redraws the view. An empty selection prints a prompt and
 * returns false. A selection with no symbols still reaches the viewer, with an empty list.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Gui.Property;
using CircuitDesignPresentor.Util;
using GuiLabs.Undo;
using ZenbeNex;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using LocalizationPackage;

namespace CircuitDesignCommands.UtilCommand
{
    public class ShowSymbolCommand : CircuitCommand
    {
        private IEditProperty _ep;

        public ShowSymbolCommand(IEditProperty ep, ICircuitDesign dgn) : base(dgn)
        {
            _ep = ep;
        }

        public override bool Run()
        {
            var figures = _design.Presentor.SelectionService.SelectionFigures;

            var targets = new List<IFigure>();

            if (figures.Count == 0)
            {
                _design.App.AppendOutputTxt(MenuStrings.msgSelectFigure);
                return false;
            }

            foreach (var figure in figures.Values)
            {
                if (figure.Category == (int) CircuitDesignPackage.EntityType.SYMBOL)
                    targets.Add(figure);
            }

            var sv = new SymbolViewer(_design, targets, true);

            var actionList = sv.Do();

            // A null or empty action list means nothing changed, so nothing is recorded and the
            // view is not redrawn.
            if (actionList == null) return false;

            if (actionList.Count == 0) return false;

            using (var tans = Transaction.Create(_design.ActionManager))
            {
                foreach (var action in actionList)
                {
                    _design.ActionManager.RecordAction(action);
                }
            }

            _design.Presentor.View.RenderAll(true);

            return true;
        }
    }
}

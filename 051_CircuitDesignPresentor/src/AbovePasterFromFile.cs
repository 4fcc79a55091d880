/*
 * Pastes figures loaded from a file by adding the given figure objects themselves, not copies,
 * each through an undoable creation action. All actions are recorded in one transaction, after
 * which the view is redrawn and put back in selection mode.
 */
using CircuitDesignPackage.Document;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using System.Collections.Generic;

namespace CircuitDesignPresentor
{
    public class AbovePasterFromFile : IPaste
    {
        private readonly ICircuitDesign _diagram;
        private readonly IEnumerable<IFigure> _fs;

        public AbovePasterFromFile(ICircuitDesign diagram, IEnumerable<IFigure> fs)
        {
            _diagram = diagram;
            _fs = fs;
        }

        public void Paste()
        {
            List<AbstractAction> allActions = new List<AbstractAction>();
            IFigureContainer fc = _diagram.Presentor.FigureContainer;
            ISelectionService s = _diagram.Presentor.SelectionService;
            
            // The figures keep whatever ids they already carry; no new ids are assigned here.
            foreach (IFigure v in _fs)
            {
                allActions.Add(new CreateFigureAction(v, fc, s));
            }

            ActionManager actionManager = _diagram.ActionManager;
            using (Transaction.Create(actionManager))
            {
                foreach (AbstractAction action in allActions)
                {
                    actionManager.RecordAction(action);
                }
            }
            _diagram.Presentor.View.RenderAll();
            _diagram.Presentor.View.RestoreSelectionMode();
        }
    }
}

/*
 * Pastes a list of figures into the design by making a fresh copy of each, giving it a new id and
 * wrapping its creation in an undoable action on the design's figure container. All the actions
 * are built first and then recorded inside one transaction on the design's action manager, so the
 * whole paste is undone as a single step.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using System.Collections.Generic;

namespace CircuitDesignPresentor
{
    public class AbovePasterExternal : IPaste
    {
        private readonly ICircuitDesign _diagram;
        private readonly List<IFigure> _orfs;

        public AbovePasterExternal(ICircuitDesign diagram, List<IFigure> orfs)
        {
            _diagram = diagram;
            _orfs = orfs;
        }

        public void Paste()
        {
            List<AbstractAction> allActions = new List<AbstractAction>();
            foreach(IFigure copiedOne in _orfs) 
            {
                IFigure fig = copiedOne.Copy();
                // A new id keeps each pasted copy apart from its source, which stays unchanged in
                // the list, so calling Paste again pastes another set of copies.
                fig.UniqueName = Generator.NewId();
                fig.Category = copiedOne.Category;
                fig.Tag = copiedOne.Tag;

                CreateFigureAction caf = new CreateFigureAction(
                    fig,
                    _diagram.Presentor.FigureContainer,
                    _diagram.Presentor.SelectionService);

                allActions.Add(caf);
            }

            ActionManager actionManager = _diagram.ActionManager;
            using (Transaction.Create(actionManager))
            {
                foreach (AbstractAction action in allActions)
                {
                    actionManager.RecordAction(action);
                }
            }
        }
    }
}

/*
 * Sets the line thickness of the re-selected styled figures as one undoable step. It follows the
 * same path as the line color command but compares thickness with a tolerance. Text figures are
 * skipped, and figures that AreEqual reports as equal to the target thickness add no action.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex;
using CircuitDesignPresentor.Action;
using CircuitDesignPackage.Document;
using ZenbeNex.Kernel;
using CircuitDesignPackage;

namespace CircuitDesignCommands
{
    public class ChangeLineThicknessCommand : CircuitCommand
    {
        private readonly float _lineThickness;

        public ChangeLineThicknessCommand(ICircuitDesign design, float lineThickness)
       : base(design)
        {
            _lineThickness = lineThickness;
        }

        public override bool Run()
        {
            if (_design == null)
                return false;

            var figures = CircuitDesignPackage.GraphicsUtil.ReSelectApplyStyleFigures(_design, _design.Presentor.SelectionService.SelectionFigures.Values);

            if (figures.Count == 0)
                return false;

            var actions = new List<AbstractAction>();

            // text 無法調整
            float dTolerence = (float)_design.App.Settings.Tolerence;
            foreach (var item in figures)
            {
                var txt = item as IText;
                if (txt != null)
                    continue;//不需要調整
                var strokeThickness = CircuitDesignPackage.GraphicsUtil.RealStrokeThickness(item);
                if (!CircuitDesignPackage.GraphicsUtil.AreEqual(strokeThickness, _lineThickness, dTolerence))
                    actions.Add(new ChangeLineThicknessAction(item, _lineThickness));
            }

            // No action means no transaction, no toolbar update and a false result.
            if (actions.Count > 0)
            {
                ActionManager actionManager = _design.ActionManager;
                using (Transaction tr = Transaction.Create(_design.ActionManager))
                {
                    foreach (AbstractAction action in actions)
                    {
                        actionManager.RecordAction(action);
                    }
                }

                // UpdateToolbarUIs receives every re-selected figure, including text figures and
                // unchanged ones.
                _design.App.UpdateToolbarUIs(figures);
                _design.Presentor.View.RenderAll(true);

                return true;
            }
            else
                return false;
        }
    }
}

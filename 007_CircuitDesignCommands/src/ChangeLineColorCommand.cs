/*
 * Sets the line color of the re-selected styled figures as one undoable step. Run gets the figures
 * from GraphicsUtil.ReSelectApplyStyleFigures and skips text figures and figures whose real stroke
 * color already matches. It records one ChangeLineColorAction per remaining figure in a
 * transaction, then refreshes the toolbars and redraws.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex;
using CircuitDesignPresentor.Action;
using CircuitDesignPackage.Document;
using System.Drawing;
using ZenbeNex.Kernel;
using CircuitDesignPackage;

namespace CircuitDesignCommands
{
    public class ChangeLineColorCommand : CircuitCommand
    {
        private readonly Color _lineColor;

        public ChangeLineColorCommand(ICircuitDesign design, Color lineColor)
       : base(design)
        {
            _lineColor = lineColor;
        }

        public override bool Run()
        {
            if (_design == null)
                return false;

            var figures = CircuitDesignPackage.GraphicsUtil.ReSelectApplyStyleFigures(_design, _design.Presentor.SelectionService.SelectionFigures.Values);

            // With no styled figures there is nothing to do, and false tells the caller that no
            // change was made.
            if (figures.Count == 0)
                return false;

            var actions = new List<AbstractAction>();

            foreach (var item in figures)
            {
                var txt = item as IText;
                if (txt != null)
                    continue;//不需要調整
                // Figures whose RealStrokeColor already equals the target add no action, so
                // re-applying the current color records nothing.
                var StrokeColor = CircuitDesignPackage.GraphicsUtil.RealStrokeColor(item);
                if (StrokeColor.Equals( _lineColor ))
                {
                    continue;
                }

                else
                {
                    actions.Add(new ChangeLineColorAction(item, _lineColor));
                }

            }

            // When every figure was text or already had the color, no transaction is opened and
            // Run returns false without redrawing.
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

                _design.App.UpdateToolbarUIs(figures);
                _design.Presentor.View.RenderAll(true);

                return true;
            }
            else
                return false;
        }
    }
}

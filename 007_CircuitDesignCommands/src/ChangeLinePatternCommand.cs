/*
 * Changes the dash style of the selected figures as one undoable step. Run passes the selection
 * through GraphicsUtil.ReSelectApplyStyleFigures. It skips text figures and figures whose
 * effective stroke pattern already matches. It records one ChangeLinePatternAction for each
 * remaining figure inside a single Transaction, then refreshes the toolbars and redraws the view.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Kernel;
using System.Drawing.Drawing2D;
using GuiLabs.Undo;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Action;
using CircuitDesignPackage;
using Lemonade.Mathmatics;

namespace CircuitDesignCommands
{
    public class ChangeLinePatternCommand : CircuitCommand
    {
        readonly DashStyle _linePattern;

        public ChangeLinePatternCommand(ICircuitDesign design, DashStyle linePattern) : base(design)
        {
            _linePattern = linePattern;
        }

        public override bool Run()
        {
            if (this._design == null) return false;            
            
            var tmpfs = GraphicsUtil.ReSelectApplyStyleFigures(_design, _design.Presentor.SelectionService.SelectionFigures.Values);
            if (tmpfs.Count == 0) return false;
            
            List<AbstractAction> actions = new List<AbstractAction>();

            IText text;
            DashStyle orgdstyle;
            foreach (IFigure f in tmpfs)
            {
                text = f as IText;
                if (text != null)
                {   
                    continue;
                }

                var realPattern = GraphicsUtil.RealStrokePattern(f);
                // The effective pattern from RealStrokePattern is the one compared. A figure
                // already drawn in the requested style adds no action, and if every figure
                // matches, Run returns false without touching the undo history.
                if (realPattern.Equals(_linePattern))
                {
                    continue;
                }

                actions.Add(new ChangeLinePatternAction(f, _linePattern));
            }

            if (actions.Count > 0)
            {
                // All the per-figure actions are recorded inside one Transaction, so they are
                // grouped and a single undo restores every pattern.
                using (Transaction transaction = Transaction.Create(_design.ActionManager))
                {
                    ActionManager am = _design.ActionManager;
                    foreach (GuiLabs.Undo.AbstractAction action in actions)
                    {
                        am.RecordAction(action);
                    }
                }

                _design.App.UpdateToolbarUIs(tmpfs);
                _design.Presentor.View.RenderAll(true);
                return true;
            }
            else
                return false;
        }
    }
}

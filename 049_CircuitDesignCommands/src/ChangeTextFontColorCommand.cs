/*
 * Changes the fill color of each selected text figure to one color as a single undoable step.
 * Figures that are not text, or already have that color, are skipped. Run makes one
 * ChangeFontColorAction for each remaining figure and records them all under one Transaction on
 * the design's ActionManager. It then refreshes the toolbars for the whole selection and redraws
 * the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Document;
using GuiLabs.Undo;
using CircuitDesignPresentor.Action;
using ZenbeNex.Kernel;
using ZenbeNex;

namespace CircuitDesignCommands
{
    public class ChangeTextFontColorCommand : CircuitCommand
    {
        private readonly System.Drawing.Color _fontColor;

        public ChangeTextFontColorCommand(ICircuitDesign design, System.Drawing.Color fontColor) : base(design)
        {
            _fontColor = fontColor;
        }

        public override bool Run()
        {
            if (_design == null)
                return false;
            List<IFigure> figures = new List<IFigure>(this._design.Presentor.SelectionService.SelectionFigures.Values);
            if (figures.Count == 0)
                return false;
            List<AbstractAction> actions = new List<AbstractAction>();
            foreach (IFigure f in figures)
            {
                if (!(f is IText))
                    continue;
                if ((f as IText).FillColor.Equals(_fontColor))
                    continue;
                actions.Add(new ChangeFontColorAction(f as IText, _fontColor));
            }
            // Returns false when nothing needs changing, for example when every selected text
            // already has the color, so no empty transaction is recorded and nothing is redrawn.
            if (actions.Count <= 0)
                return false;
            using (Transaction.Create(_design.ActionManager))
            {
                ActionManager am = _design.ActionManager;
                foreach (AbstractAction action in actions)
                {
                    am.RecordAction(action);
                }
            }

            _design.App.UpdateToolbarUIs(figures);
            _design.Presentor.View.RenderAll(true);
            return true;
        }
    }
}

using System;
using System.Drawing;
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
    /// Sets one fill colour on every selected text figure as a single undo step.
    /// </summary>
    public class ChangeTextFontColorCommand : CircuitCommand
    {
        private readonly Color _fontColor;

        public ChangeTextFontColorCommand(ICircuitDesign design, Color fontColor)
            :base(design)
        {
            _fontColor = fontColor;
        }

        public override bool Run()
        {
            if (_design == null)
                return false;

            // selected figures
            List<IFigure> figures = new List<IFigure>(_design.Presentor.SelectionService.SelectionFigures.Values);
            // With nothing selected no action is recorded and the toolbar is not refreshed.
            if (figures.Count == 0)
                return false;

            // action list
            List<AbstractAction> actions = new List<AbstractAction>();

            foreach (IFigure f in figures)
            {
                IText text = f as IText;
                if (text != null)
                {
                    // Texts that already have the colour are skipped, so a selection that is all
                    // the same colour records nothing and returns false.
                    if (text.FillColor.Equals(_fontColor))
                        continue;
                    else
                        actions.Add(new ChangeFontColorAction(text, _fontColor));
                }
            }

            if (actions.Count > 0)
            {
                // Recording all actions inside one transaction lets a single undo restore every
                // changed text together.
                using (Transaction transaction = Transaction.Create(_design.ActionManager))
                {
                    ActionManager m = _design.ActionManager;
                    foreach (AbstractAction action in actions)
                    {
                        m.RecordAction(action);
                    }
                }

                // update toolbar
                _design.App.UpdateToolbarUIs(figures);

                // draw
                _design.Presentor.View.RenderAll(true);

                return true;
            }

            return false;
        }
    }
}

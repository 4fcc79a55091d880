/*
 * Removes one cavity row from a manufacturing drawing, but only when another cavity row under the
 * same wire carries the same number. Run requires exactly one selected CavityRow figure and reads
 * its number text. It finds the wire through the figure's entity ParentId and counts that wire's
 * cavity figures with the same text. If there are at least two, MfgDeletorHelper fills the actions
 * for the selected row, which are recorded in one transaction before the view is redrawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using ZenbeNex;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Edit;
using ZenbeNex.Kernel;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Delete;
using GuiLabs.Undo;
using LocalizationPackage;

namespace CircuitDesignCommands.DrawingCommand.MFG
{
    public class RemoveMultibindedCavityInfoRowCommand : CircuitCommand
    {
        public RemoveMultibindedCavityInfoRowCommand(ICircuitDesign design)
            : base(design)
        { }

        public override bool Run()
        {
            var selectionFs = _design.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
            if (selectionFs == null) return false;
            // Zero or several selected figures return false without a message; only a wrong
            // category is reported to the output.
            if (selectionFs.Count != 1) return false;
            if ((EntityType)selectionFs[0].Category != EntityType.CavityRow)
            {
                _design.App.AppendOutputTxt(MenuStrings.CmdRemoveMultibindedCavInfoRowFail);
                return false;
            }
            var num = "";
            var txtFig = selectionFs[0] as IText;
            // A figure that is not text leaves num empty, so it is matched against cavity figures
            // whose text is empty.
            if (txtFig != null) num = txtFig.Text;
            var schm = FindQueries.Schm(_design, selectionFs[0].UniqueName);
            var wireId = schm.ParentId;
            var whSchmCavityFs = EditHelper.GetCavityFs(_design, wireId);
            var whSchmCavityWithNumFs = whSchmCavityFs.Where(f => f.Text.Equals(num)).ToList();
            // The selected row counts itself. With two rows numbered 5, the selected one is
            // removed and one remains; with a single row, the command refuses.
            if (whSchmCavityWithNumFs.Count < 2)
            {
                _design.App.AppendOutputTxt(MenuStrings.CmdRemoveMultibindedCavInfoRowFailWithOddRow);
                return false;
            }
            var actions = new List<AbstractAction>();
            MfgDeletorHelper.RemoveCavityRow(_design, actions, selectionFs[0].UniqueName);
            using (Transaction tr = Transaction.Create(_design.ActionManager))
            {
                ActionManager actionManager = _design.ActionManager;
                foreach (AbstractAction action in actions)
                {
                    actionManager.RecordAction(action);
                }
            }
            _design.Presentor.View.RenderAll(true);
            return true;
        }
    }
}

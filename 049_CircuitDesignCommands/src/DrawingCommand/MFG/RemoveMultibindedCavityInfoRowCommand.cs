/*
 * Deletes a selected cavity-info text row, but only when another cavity row in the same circuit
 * has the same text. It finds the circuit through the selected figure's schm record, counts
 * matching rows, then gathers removal actions and records them in one transaction before
 * redrawing.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Delete;
using CircuitDesignPresentor.Edit;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Kernel;
using LocalizationPackage;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
// using Lemonade.Geometry; (no file declares this namespace)

namespace CircuitDesignCommands.DrawingCommand.MFG
{
    public class RemoveMultibindedCavityInfoRowCommand : CircuitCommand
    {
        public RemoveMultibindedCavityInfoRowCommand(ICircuitDesign design): base(design)
        {

        }
        public override bool Run()
        {
            var selectedFigures = _design.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
            // Exactly one figure must be selected; anything else fails without a message.
            if (selectedFigures == null || selectedFigures.Count != 1)
                return false;
            if (selectedFigures[0].Category != (int)LEFigureKind.TEXT)
            {
                _design.App.AppendOutputTxt(MenuStrings.PleaseSelectTheRowYouWantToDelete);
                return false;
            }
            var text = "";
            if (selectedFigures[0] is IText)
                text = (selectedFigures[0] as IText).Text;

            var schm = FindQueries.Schm(_design, selectedFigures[0].UniqueName);
            if (schm == null)
            {
                _design.App.AppendOutputTxt(MenuStrings.PleaseSelectTheRowYouWantToDelete);
                return false;
            }
            string circuitId = schm.ParentId;
            var cavityFs = EditHelper.GetCavityFs(_design, circuitId);
            // Equals matches the selected row's text exactly, case included.
            var tuples = cavityFs.Where(f => f.Text.Equals(text)).ToList();
            // Fewer than two matches means the row is not multi-bound, so it is kept.
            if (tuples.Count < 2)
            {
                _design.App.AppendOutputTxt(MenuStrings.ThisRowCannotBeDeleted);
                return false;
            }
            var actionList = new List<AbstractAction>();
            // The helper only fills actionList; nothing changes until the actions are recorded.
            MfgDeletorHelper.RemoveCavityRow(_design, actionList, selectedFigures[0].UniqueName);
            // Recording inside one transaction makes all removals a single undo step.
            using (Transaction.Create(_design.ActionManager))
            {
                var am = _design.ActionManager;
                foreach (var action in actionList)
                {
                    am.RecordAction(action);
                }
            }
            _design.Presentor.View.RenderAll(true);
            return true;
        }
    }
}

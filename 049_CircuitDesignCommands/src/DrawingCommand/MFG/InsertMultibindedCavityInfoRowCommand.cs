/*
 * Adds a multi-bound cavity info row to one selected MFG connector. Run checks the selection and
 * gathers the connector's distinct cavity numbers from the text of its cavity figures. A dialog
 * lets the user choose among them, and CreationHelper builds the row as actions that are recorded
 * in one undoable transaction before a full redraw. A wrong selection or a cancelled dialog
 * returns false.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Gui.MFG.Component;
using CircuitDesignPresentor.Helper.MFG;
using DevExpress.XtraEditors;
using GuiLabs.Undo;
using ZenbeNex;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignCommands.DrawingCommand.MFG
{
    public class InsertMultibindedCavityInfoRowCommand : CircuitCommand
    {
        public InsertMultibindedCavityInfoRowCommand(ICircuitDesign design)
            : base(design)
        {
        }

        public override bool Run()
        {
            List<IFigure> selFs = _design.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
            if (selFs == null) return false;
            // Exactly one figure must be selected, and it must be of an MFG connector type.
            if (selFs.Count != 1) return false;
            if (!EditHelper.IsMfgConnectorType(selFs[0].Category))
            {
                _design.App.AppendOutputTxt(LocalizationPackage.MenuStrings.E0384_CselectConnector);
                return false;
            }

            var conCuid = selFs[0].UniqueName;
            var cavityFs = EditHelper.GetCavityFs(_design, conCuid);
            // Cavity numbers are compared as strings, so the sort puts "10" before "2".
            List<string> cavNos = cavityFs.Select(c => c.Text).Distinct().ToList();
            cavNos.Sort();

            FrmAddMulbindCavityRowInfo frm = new FrmAddMulbindCavityRowInfo(cavNos);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                var actions = new List<AbstractAction>();
                var colorCavNos = frm.SelectCavityNumber;

                // CreationHelper appends its actions to the list; they are recorded in the
                // transaction below.
                CreationHelper.InsertMultibindedCavityInfoRow(_design, actions, conCuid, colorCavNos, 4.5, System.Drawing.Color.Red);
                
                // RecordAction runs each action, and the transaction makes the inserted row a
                // single undo step.
                using (Transaction.Create(_design.ActionManager))
                {
                    ActionManager actionManager = _design.ActionManager;
                    foreach (var action in actions)
                    {
                        actionManager.RecordAction(action);
                    }
                }

                _design.Presentor.View.RenderAll(true);
                return true;
            }
            else
                return false;
        }
    }
}

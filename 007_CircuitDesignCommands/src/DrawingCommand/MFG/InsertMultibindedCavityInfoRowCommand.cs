/*
 * Adds a multibinded cavity info row to one selected MFG connector. Run collects the connector's
 * cavity text figures and offers their distinct, sorted texts in FrmAddMulbindCavityRowInfo. On
 * OK, CreationHelper fills an action list for the chosen cavity. Those actions are recorded inside
 * one Transaction, so the whole insertion becomes a single undo step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Document;
using ZenbeNex;
using CircuitDesignPresentor.Gui.MFG.Component;
using GuiLabs.Undo;
using LocalizationPackage;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Create;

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
           
            List<IFigure> figures = _design.Presentor.SelectionService.SelectionFigures.Values.Select(d => d).ToList();

            if (figures == null || figures.Count != 1) return false;
            if (!EditHelper.IsMfgConnectorType(figures[0].Category))
            {
                _design.App.AppendOutputTxt(MenuStrings.None_Connector);
                return false;
            }
            string _mfgConnectorId = figures[0].UniqueName;

            List<TextFigure> _cavitys = EditHelper.GetCavityFs(_design, _mfgConnectorId);
            List<string> _cavityNum = _cavitys.Select(c => c.Text).Distinct().ToList();
            
            // Sorting compares strings, so "10" comes before "2".
            _cavityNum.Sort();
            FrmAddMulbindCavityRowInfo frm = new FrmAddMulbindCavityRowInfo(_cavityNum);
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                List<AbstractAction> actions = new List<AbstractAction>();
                string selectCavityNumber = frm.SelectCavityNumber;
                // 4.5 and red are fixed values handed to CreationHelper for the new row.
                CircuitDesignPresentor.Create.CreationHelper.InsertMultibindedCavityInfoRow(_design, actions, _mfgConnectorId, selectCavityNumber, 4.5, System.Drawing.Color.Red);
                using (Transaction tr = Transaction.Create(_design.ActionManager))
                {
                    ActionManager mgr = _design.ActionManager;
                    foreach (AbstractAction item in actions)
                    {
                        mgr.RecordAction(item);
                    }
                }
                // The redraw happens after the transaction is disposed, so the recorded actions
                // are included.
                _design.Presentor.View.RenderAll(true);
                return true;
            }
            return false;
        }
    }
}

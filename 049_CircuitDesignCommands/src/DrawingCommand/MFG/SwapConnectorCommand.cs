/*
 * Starts a connector swap. With exactly one part-attachment figure selected, that figure goes
 * straight to a SwapConnectorTool. Otherwise a highlight picking tool filtered to part attachments
 * is installed, and its pick event selects the picked figure and starts the same tool.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Edit.MFG;
using DevExpress.XtraEditors;
using ZenbeNex;
using ZenbeNex.Kernel;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CircuitDesignCommands.DrawingCommand.MFG
{
    public class SwapConnectorCommand : CircuitCommand
    {
        public SwapConnectorCommand(ICircuitDesign design)
            : base(design)
        {
        }

        public override bool Run()
        {
            if (_design == null) return false;
            var selFs = _design.Presentor.SelectionService.SelectionFigures;
            var selF = CheckSelection(selFs);
            if (selF != null)
            {
                var sst = new SwapConnectorTool(_design, selF, 10, true);
                _design.Presentor.Controller = sst;
            }
            else
            {
                var tool = new HilightPickingTool(_design, EntityType.WireHarnessPartAttachement);
                _design.Presentor.Controller = tool;
                // The handler reads the tool back from Presentor.Controller, so it does nothing
                // once another controller has replaced it.
                tool.CollisionOccured += Hpt_CollisionOccured;
            }

            return true;
        }

        private void Hpt_CollisionOccured(ICollisionChecker collCheck)
        {
            HilightPickingTool hz = _design.Presentor.Controller as HilightPickingTool;
            if (hz == null) return;
            // Only a part attachment replaces the selection and starts the swap tool; any other
            // category shows a message and keeps the picking tool active.
            if (hz.CollisionChecker.CollisionFigure.Category == (int)EntityType.WireHarnessPartAttachement)
            {
                _design.Presentor.SelectionService.ClearAllSelections();
                _design.Presentor.SelectionService.Selects(new List<IFigure>() { hz.CollisionChecker.CollisionFigure });
                var sst = new SwapConnectorTool(_design, hz.CollisionChecker.CollisionFigure, 10, true);
                _design.Presentor.Controller = sst;
            }
            else
            {
                XtraMessageBox.Show("Select a connector.");
            }
        }

        /// <summary>
        /// Returns the single part-attachment figure, ignoring other categories. Two attachments
        /// give null, so Run falls back to picking.
        /// </summary>
        private IFigure CheckSelection(IDictionary<string, IFigure> ss)
        {
            IFigure selF = null;
            int selCnt = 0;
            foreach (var f in ss.Values)
            {
                if (f.Category == (int)EntityType.WireHarnessPartAttachement)
                {
                    selF = f;
                    selCnt++;
                }
                else
                {
                }
            }
            if (selCnt == 1) return selF;
            else return null;
        }
        
    }
}

/*
 * Starts a connector swap. When exactly one selected figure is a connector, SwapConnectorTool is
 * installed on it at once. Otherwise a picker limited to connectors is installed, and the picked
 * connector becomes the sole selection before the swap tool takes over.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Helper.MFG;
// using CircuitDesignPresentor.View; (no file declares this namespace)
using DevExpress.XtraEditors;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using CommPackage;
using AccessConfigService;
using CircuitDesignPresentor.Edit.MFG;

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
            if (_design == null)
                return false;

            IDictionary<string, IFigure> selFigs = _design.Presentor.SelectionService.SelectionFigures;
            IFigure conn = this.CheckSelection(selFigs);
            if (conn != null)
            {
                SwapConnectorTool sct = new SwapConnectorTool(_design, conn, 10d, true);
                _design.Presentor.Controller = sct;
            }
            else
            {
                HilightPickingTool pickTool = new HilightPickingTool(_design, CircuitDesignPackage.EntityType.MfgConnector);
                _design.Presentor.Controller = pickTool;
                pickTool.CollisionOccured += new HilightPickingTool.CollisionOccurHandler(Hpt_CollisionOccured);
            }
            return true;
        }


        void Hpt_CollisionOccured(ZenbeNex.Kernel.ICollisionChecker collCheck)
        {
            HilightPickingTool hpt = _design.Presentor.Controller as HilightPickingTool;
            if( hpt == null )
                return;
            
            // The figure is read from the picker's own collision checker rather than the event
            // argument. Anything but a connector shows a message and leaves the picker as the
            // controller.
            if (hpt.CollisionChecker.CollisionFigure.Category == (int)EntityType.MfgConnector)
            {
                // The selection is replaced so that it holds only the connector being swapped.
                _design.Presentor.SelectionService.ClearAllSelections();
                _design.Presentor.SelectionService.Selects(new List<IFigure>() { hpt.CollisionChecker.CollisionFigure });
                SwapConnectorTool sct = new SwapConnectorTool(_design, hpt.CollisionChecker.CollisionFigure, 10d, true);
                _design.Presentor.Controller = sct;
            }
            else
            {
                XtraMessageBox.Show("Select a connector.");
            }
        }

        /// <summary>
        /// Counts connector figures and ignores the rest, returning the connector only when exactly
        /// one is found. Example: a wire plus one connector returns that connector, while two
        /// connectors return null and lead to picking.
        /// </summary>
        IFigure CheckSelection(IDictionary<string, IFigure> ss)
        {
            IFigure fig = null;
            int count = 0;
            foreach (IFigure f in ss.Values)
            {
                if (f.Category != (int)EntityType.MfgConnector)
                    continue;
                fig = f;
                count += 1;
            }
            if (count == 1)
                return fig;
            return null;
        }
    }
}

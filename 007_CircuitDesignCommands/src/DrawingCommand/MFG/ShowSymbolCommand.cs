/*
 * Opens the symbol viewer on the symbol-like figures of one layer and records the viewer's actions
 * as one transaction. The layer and the figure categories both depend on the active module. The
 * design module uses the overall-connection layer and SYMBOL figures; the Mfg module uses the
 * integrated-wire layer and connector figures. Any other module leaves the layer null, so Run
 * returns false.
 */
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPresentor.Gui.Property;
using CircuitDesignPresentor.Util;
using CommPackage;
using GuiLabs.Undo;
using ZenbeNex;
using NetDataPkg;

namespace CircuitDesignCommands.DrawingCommand.MFG
{
    public class ShowSymbolCommand : CircuitCommand
    {
        private ILayer _lyr;
        private IEditProperty _ep;

        public ShowSymbolCommand(IEditProperty ep, CircuitDesignPackage.Document.ICircuitDesign design)
            : base(design)
        {
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.DSN.ToString())
                _lyr = AppHelper.GetLayer(design, CircuitLayerCategory.OverallConnection);

            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Mfg.ToString())
                _lyr = AppHelper.GetLayer(design, MfgLayerCategory.IntegratedWire);


            _ep = ep;
        }

        public override bool Run()
        {
            if (_lyr == null) return false;

            if (_lyr.Figures == null) return false;

            if (_lyr.Figures.Count() == 0) return false;

            IEnumerable<IFigure> symFigures = null;

            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.DSN.ToString())
                symFigures =
                    _lyr.Figures.Where(f => f.Category == (int) EntityType.SYMBOL);
            else if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Mfg.ToString())
                symFigures = _lyr.Figures.Where(f => (f.Category == (int) EntityType.WHP_CONNECTOR) ||
                                                     (f.Category == ((int) EntityType.WHP_CONNECTOR + 1)) ||
                                                     (f.Category == ((int) EntityType.WHP_CROSSEDCONNECTOR)));

            if (symFigures.Count() == 0) return false;

            var view = new SymbolViewer(_design, symFigures.ToList(), true);

            var actionList = view.Do();

            if (actionList.Count == 0) return false;

            using (var tans = Transaction.Create(_design.ActionManager))
            {
                foreach (var action in actionList)
                {
                    _design.ActionManager.RecordAction(action);
                }
            }

            // Redraws the whole view after recording so the viewer's changes become visible.
            _design.Presentor.View.RenderAll(true);


            return true;
        }
    }
}

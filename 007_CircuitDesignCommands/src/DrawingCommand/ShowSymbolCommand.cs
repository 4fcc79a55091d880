/*
 * Shows or hides symbols for the selected devices in the topology designer, using the flag given
 * at construction. Selected figures are filtered by category, and a SymbolViewer builds the undo
 * actions while a progress splash form is shown. The actions are recorded in one transaction
 * before the view is redrawn. Run returns false in any other module, with an empty selection, with
 * no matching figure, or when the viewer yields no actions.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using ZenbeNex;
using DevExpress.XtraSplashScreen;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Util;
using CircuitDesignPackage;
using Lemonade.Core;
using CommPackage;
using AccessConfigService;
using LocalizationPackage;
using GuiLabs.Undo;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignCommands.DrawingCommand
{
    public class ShowSymbolCommand : CircuitCommand
    {
        private bool _visible;

        public ShowSymbolCommand(ICircuitDesign design, bool visible)
            : base(design)
        {
            _visible = visible;
        }

        public override bool Run()
        {
            if (AccessConfiguration.ActiveModule != Apps.TopologyDesigner.ToString()) return false;

            var selectedFigures = _design.Presentor.SelectionService.SelectionFigures;
            if (selectedFigures.Count == 0) return false;

            // Holds the accepted figure categories as keys; a figure is kept only if its Category
            // is one of them.
            Dictionary<int, int> dic = new Dictionary<int, int>();
            dic.Add(3000, 0);   // device

            var selectedTargetFigures = new List<IFigure>();
            IFigure fig;
            foreach (KeyValuePair<string, IFigure> kp in selectedFigures)
            {
                fig = kp.Value;
                if(!dic.ContainsKey(fig.Category)){
                    continue;
                }

                selectedTargetFigures.Add(fig);
            }

            if (selectedTargetFigures.Count == 0)
            {
                _design.App.AppendOutputTxt(MenuStrings.NoDeviceSelectedOutPut);
                return false;
            }

            // Any visible splash form is closed before the progress form is shown and again after
            // the viewer finishes, so the progress form spans only SymbolViewer.Do.
            if (SplashScreenManager.Default != null)
                if (SplashScreenManager.Default.IsSplashFormVisible) SplashScreenManager.CloseForm();
            
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading));

            SymbolViewer symbolViewer = new SymbolViewer(_design, selectedTargetFigures, _visible);
            var symbolViewActions = symbolViewer.Do();

            if (SplashScreenManager.Default != null)
                if (SplashScreenManager.Default.IsSplashFormVisible) SplashScreenManager.CloseForm(false);

            if (symbolViewActions.Count == 0) return false;

            using (var transaction = Transaction.Create(_design.ActionManager))
            {
                foreach (var action in symbolViewActions)
                {
                    _design.ActionManager.RecordAction(action);
                }
            }
            // 화면 리렌더.
            _design.Presentor.View.RenderAll(true);
            
            return true;
        }
    }
}

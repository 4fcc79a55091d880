/*
 * Shows or hides symbols for the selected device figures, in the Plant module only. The selection
 * is filtered down to Device category figures. A progress form is shown while a SymbolViewer built
 * with the visibility flag produces its actions. The actions are then recorded in one transaction
 * on the design's action manager, and the whole view is re-rendered.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Util;
using CommPackage;
using DevExpress.XtraSplashScreen;
using ZenbeNex;
using LocalizationPackage;
using GuiLabs.Undo;
using AccessConfigService;

namespace CircuitDesignCommands.DrawingCommand
{
    public class ShowSymbolCommand : CircuitCommand
    {
        private bool _visible;

        public ShowSymbolCommand(ICircuitDesign design, bool visible) : base(design) { _visible = visible; }

        public override bool Run()
        {
            if (AccessConfiguration.ActiveModule != Apps.Plant.ToString()) return false;

            //1. EditPart 선택되었는지 확인
            IDictionary<string, IFigure> figs = _design.Presentor.SelectionService.SelectionFigures;
            // An empty selection, a selection with no Device figure, and a viewer that yields no
            // actions all return false without recording anything.
            if (figs.Count == 0) return false;

            // Used as a set of allowed categories: only the keys matter, and adding a key widens
            // the filter.
            var categories = new Dictionary<int, int>();

            // 현재 설비명만(category = 3000 : ExtendViews.LayerCategory.Device) 뜨인다.  category = 2000 : 커넥터
            categories.Add(LayerCategory.Device, 0);

            //2. EditPart에 해당하는 해당하는 장비들만 가져오기
            List<IFigure> devs = new List<IFigure>();
            foreach (var fig in figs)
            {
                IFigure dev = fig.Value;
                if (!categories.ContainsKey(dev.Category)) continue;

                devs.Add(dev);
            }

            if (devs.Count == 0)
            {
                _design.App.AppendOutputTxt(MenuStrings.작업할_Device를_하나만_선택하세요_);
                return false;
            }

            //2.5  work view progressbar

            if (SplashScreenManager.Default != null)
            {
                if (SplashScreenManager.Default.IsSplashFormVisible)
                    SplashScreenManager.CloseForm(); // ToolsWaitFormStart에 의해 기존 폼이 올라와 있으면 Close 한다.
            }
            SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlLoading));

            //3. SymbolViewer 만들기
            SymbolViewer viewer = new SymbolViewer(_design, devs, _visible);

            //4. Undo 처리를 위한 액션 처리
            List<AbstractAction> actions = viewer.Do();

            if (SplashScreenManager.Default != null)
            {
                if (SplashScreenManager.Default.IsSplashFormVisible)
                    SplashScreenManager.CloseForm(false);
            }

            // The progress form is closed before this check, so it is gone even when no actions
            // result.
            if (actions.Count == 0) return false;

            //5. 액션을 액션매니저에 기록
            using (Transaction.Create(_design.ActionManager))
            {
                // Recording inside one transaction groups all of the viewer's actions, so a single
                // undo reverts the whole show or hide.
                foreach (var action in actions)
                {
                    _design.ActionManager.RecordAction(action);
                }
            }

            _design.Presentor.View.RenderAll(true);
            return true;
        }
    }
}

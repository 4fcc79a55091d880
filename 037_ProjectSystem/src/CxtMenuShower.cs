/*
 * Chooses and shows a context menu for the current canvas selection. Do first requires a CAD
 * presenter and an active design whose CadControl is in selection mode. In the EIP module it
 * always uses the sub-project menu controller. Otherwise it classifies the selection with
 * ContextMenuHelper.FilteredResult and maps the category to a controller, which displays the menu
 * at the given point on the stored control.
 */
using CircuitDesignPackage.Document;
using CommPackage;
using ZenbeNex;
using System.Drawing;
using System.Windows.Forms;
using ICxtMenuController = ProjectSystem.ContextMenuController.ICxtMenuController;

namespace ProjectSystem
{
    class CxtMenuShower: ProjectAction
    {
        private readonly ICadPresentor _cad = null;
        private readonly Control _showControl = null;

        public CxtMenuShower(IApp app, ICadPresentor cad, Control showControl) : base(app)
        {
            _cad = cad;
            _showControl = showControl;
        }
        
        /// <summary>
        /// 선택된 요소에 맞는 컨텍스트 메뉴를 location 위치에 표시한다.
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        public bool Do(Point location)
        {
            if (_cad == null) return false;
            if (!CanShow()) return false;

            ICxtMenuController cxtMenuController = null;
            // This module check comes before any selection filtering, so in the EIP module the
            // menu shown does not depend on what is selected.
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.EipApp.ToString())
            {
                ContextMenuController.SubCxtMenuController subController = 
                    new ContextMenuController.SubCxtMenuController(_app);
                subController.Do(location, _showControl);
                return true;
            }

            // The filter reads the active design, but the selected figures come from the presenter
            // passed to the constructor.
            var info = Util.ContextMenuHelper.FilteredResult(_app.ActiveDesign, _cad.SelectionService.SelectionFigures);
            switch (info.Result)
            {
                case Util.FilterResult.HasNoSelection:
                    cxtMenuController = new ContextMenuController.CanvasCxtMenuController(_app);
                    break;
                case Util.FilterResult.OffPageObject:
                    // Off-page objects get the general menu with true; every other general case
                    // below, including mixed objects and single symbols, passes false.
                    cxtMenuController = new ContextMenuController.GeneralCxtMenuController(_app, true);
                    break;
                case Util.FilterResult.ContainsOriginalGeometry:
                    cxtMenuController = new ContextMenuController.GeneralCxtMenuController(_app, false);
                    break;
                case Util.FilterResult.MixedCircuitObject:
                    cxtMenuController = new ContextMenuController.GeneralCxtMenuController(_app, false);
                    break;
                case Util.FilterResult.SingleCircuitObject:
                    // Single circuit objects and single manufacturing objects are the only cases
                    // where the helper picks the controller from the filter info instead of a
                    // fixed general menu.
                    cxtMenuController = Util.ContextMenuHelper.GetCircuitObjCxtMenuController(_app, info);
                    break;
                case Util.FilterResult.MixedMfgObject:
                    cxtMenuController = new ContextMenuController.GeneralCxtMenuController(_app, false);
                    break;
                case Util.FilterResult.SingleMfgObject:
                    cxtMenuController = Util.ContextMenuHelper.GetMfgObjCxtMenuController(_app, info);
                    break;

                case Util.FilterResult.MixedSymbolObject:
                    cxtMenuController = new ContextMenuController.GeneralCxtMenuController(_app, false);
                    break;
                case Util.FilterResult.SingleSymbolObject:
                    cxtMenuController = new ContextMenuController.GeneralCxtMenuController(_app, false);
                    break;
            }

            // A category not listed in the switch, or a helper that returns no controller, leaves
            // this null, and Do returns false without showing a menu.
            if (cxtMenuController != null)
            {
                cxtMenuController.Do(location, _showControl);
                return true;
            }

            return false;
        }

        /// <summary>
        /// The menu is allowed only while the active design's presenter is a CadControl in
        /// selection mode; any other presenter type or mode blocks it.
        /// </summary>
        private bool CanShow()
        {
            if (_app.ActiveDesign == null) return false;

            CadControl cd = _app.ActiveDesign.Presentor as CadControl;
            if (cd == null) return false;
            return cd.IsSelectionMode;
        }
    }
}

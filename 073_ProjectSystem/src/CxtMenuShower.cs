/*
 * Picks and shows the context menu for the current CAD selection. Do requires a CAD presentor and
 * an active design whose presentor is a CadControl in selection mode. The selection is classified
 * by ContextMenuHelper.FilteredResult. An empty selection gets the canvas menu, and a single
 * circuit or manufacturing object gets a controller chosen by a helper. The off-page, geometry,
 * symbol and mixed-object cases each get a GeneralCxtMenuController. Do returns true only when a
 * controller was obtained and shown at the given location.
 */
using ZenbeNex;
// using Lemonade.Config; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using ProjectSystem.Util;
using ProjectSystem.ContextMenuController;
using ProjectSystem.Action;
using CircuitDesignPackage;
using CircuitDesignCommands.SharedCommand;
using ZenbeNex.Outputs;
using CircuitDesignPresentor.Util;

namespace ProjectSystem
{
    class CxtMenuShower : ProjectAction
    {
        private readonly ICadPresentor _cad;
        private readonly Control _showControl;

        public CxtMenuShower(IApp app, ICadPresentor cad, Control showControl)
            : base(app)
        {
            _cad = cad;
            _showControl = showControl;
        }
        #region func
        public bool Do(Point location)
        {
            if (_cad == null) return false;
            if (!CanShow()) return false;
            ICxtMenuController controller = null;
            // The selection comes from the _cad passed to the constructor, while CanShow checks
            // the active design's presentor.
            SelectionFilterInfo filteredInfo = ContextMenuHelper.FilteredResult(_app.ActiveDesign, _cad.SelectionService.SelectionFigures);
            switch (filteredInfo.Result)
            {
                case FilterResult.HasNoSelection:
                    controller = new CanvasCxtMenuController(_app);
                    break;
                case FilterResult.OffPageObject: 
                    // Only the off-page case passes true to GeneralCxtMenuController; the other
                    // general cases pass false.
                    controller = new GeneralCxtMenuController(_app, true);
                    break;
                case FilterResult.ContainsOriginalGeometry: 
                    controller = new GeneralCxtMenuController(_app, false);
                    break;
                case FilterResult.MixedCircuitObject: 
                    controller = new GeneralCxtMenuController(_app, false);
                    break;
                case FilterResult.SingleCircuitObject:
                    // If the helper yields null, no menu is shown and Do returns false.
                    controller = ContextMenuHelper.GetCircuitObjCxtMenuController(_app, filteredInfo);
                    break;
                case FilterResult.MixedMfgObject:
                    controller = new GeneralCxtMenuController(_app, false);
                    break;
                case FilterResult.SingleMfgObject:
                    controller = ContextMenuHelper.GetMfgObjCxtMenuController(_app, filteredInfo);
                    break;
                case FilterResult.MixedSymbolObject: 
                    controller = new GeneralCxtMenuController(_app, false);
                    break;
                case FilterResult.SingleSymbolObject:
                    controller = new GeneralCxtMenuController(_app, false);
                    break;
            }
            // Filter results not listed in the switch leave controller null, so Do returns false.
            if (controller != null)
            {
                controller.Do(location, _showControl);
                return true;
            }
            else { return false; }
        }
        #endregion /*func*/
        #region protected/private
        private bool CanShow()
        {
            if (_app.ActiveDesign == null) return false;
            CadControl cad = _app.ActiveDesign.Presentor as CadControl;
            if (cad == null) return false;
            // Outside selection mode no context menu is shown.
            return cad.IsSelectionMode;
        }
        #endregion /*protected/private*/
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPresentor.Gui.PropertyM;
// using CircuitDesignPresentor.Gui.PropertyM.Figure; (no file declares this namespace)
// using CircuitDesignPresentor.Gui.PropertyM.Projects; (no file declares this namespace)
using DevExpress.XtraBars.Docking;
using ZenbeNex;
using ZenbeNex.View;
using DevExpress.Utils.Menu;
using Localization;
using LocalizationPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPresentor.CLogic; (no file declares this namespace)

namespace ReportResult.Gui
{
    /// <summary>
    /// Its state fields are static, so every instance shares one dock panel, one property panel and
    /// one active design, and the last one constructed sets the panels.
    /// </summary>
    class SymbolReportMouseController
    {
        #region 부착(Attach) 메서드, Property Control을 찾음
        /// <summary>
        /// Property Dock Panel을 지정하고, 그 안의 Property Panel을 찾아 지정한다.
        /// </summary>
        public SymbolReportMouseController(DockPanel dockPnlProperty)
        {
            _pnlDockProperty = dockPnlProperty;
            // The panel stays null if no child named "PnlProperty" exists, and then Executable
            // keeps the handlers inactive.
            _pnlProperty = FindMainPropertyToChild(_pnlDockProperty);
        }
        #endregion

        #region Mouse Event Handling

        /// <summary>
        /// Mouse Down Event를 관리한다.
        /// </summary>
        ///<remarks>
        /// Single Click : 선택된 개체가 있는지 기억한다.
        /// Double Click - State : Property-Cad가 Hide 되어 있고, 첫 클릭 시 선택 개체가 있었으면 Show 하도록 표시한다.
        /// Right Click : 개체를 선택하고 Property 컨텍스트 메뉴를 띄운다.
        /// </remarks>
        public void DownEvent(MouseEventArgs e, ICircuitDesign design)
        {
            _activeDesign = design;
            if (_activeDesign == null) return;
            CadControl s_pnlContainer = _activeDesign.Presentor as CadControl;
            if (s_pnlContainer == null) return;

            // This is cleared on every press, so only a double click handled in this same down
            // event can set it for the next up event.
            DoubleClickedShowProperty = false;

            #region 마우스 왼쪽 버튼
            if (e.Button == MouseButtons.Left)
            {
                // A double click only asks for the panel to be shown when the dock panel is hidden
                // and the first click of the pair already had a selection.
                if (e.Clicks == 2) //Double Click
                {
                    //Document내 OutputProperty-Cad Panel(Off) and Selected Figures(On)->Show
                    if (!_pnlDockProperty.CanActivate)
                    {
                        //처음 클릭한 부분이 Selected Figure를 가지고 있어야 한다.
                        if (IsSelectedFigureOnFirstClick)
                        {
                            if (s_pnlContainer.SelectionService.SelectionFigures.Count != 0)
                                DoubleClickedShowProperty = true;
                        }

                        //Reset
                        IsSelectedFigureOnFirstClick = false;
                    }
                }
                // Remembering whether a selection existed on the single click lets the double
                // click that follows tell a click on a figure from a click on empty space.
                if (e.Clicks == 1)
                {
                    if (s_pnlContainer.SelectionService.SelectionFigures.Count != 0)//선택된게 좀있을때만 potential double click check
                        IsSelectedFigureOnFirstClick = true;
                    else IsSelectedFigureOnFirstClick = false;
                }


            }
            #endregion

            #region 마우스 오른쪽 버튼
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // The figure must be selected before the menu opens, because the menu handler acts
                // on the current selection.
                SelectByRightButton();

                MenuLocalizer localizer = LocalizerUtil.GetMenuLocalizer();
                DXPopupMenu breakWireMenu = new DXPopupMenu();
                var loc = localizer.GetMenu(MenuStrings.MENU_PROPERTY);
                breakWireMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(loc.Caption, PropertyContext_Click));

                MenuManagerHelper.ShowMenu(breakWireMenu, null, null, s_pnlContainer, e.Location);
            }
            #endregion
        }

        /// <summary>
        /// Mouse Up Event를 관리한다.
        /// </summary>
        ///<remarks>
        /// Double Click State : Property-Cad가 Hide 상태이면, Show한다.
        /// Property-Cad가 보이는 상태이면 Property Panel을 보이게 한다.
        /// </remarks>
        public void UpEvent(MouseEventArgs e, ICircuitDesign design)
        {
            _activeDesign = design;
            // Nothing happens without a selection or without both panels found.
            if (_activeDesign == null || !Executable) return;
            List<IFigure> _sf = _activeDesign.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
            if (_sf.Count == 0) return;

            #region 마우스 왼쪽 버튼            
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (DoubleClickedShowProperty)
                {
                    if (!_pnlDockProperty.CanActivate)//안보이면
                        _pnlDockProperty.Show();
                }

                //보이지 않는 상태면 무시
                if (!_pnlDockProperty.CanActivate)
                    return;

                ((Control)_pnlProperty).Visible = true;
            }
            #endregion
        }

        /// <summary>
        /// 마우스 우클릭시 컨텍스트 메뉴 동작
        /// </summary>
        private void PropertyContext_Click(object sender, EventArgs e)
        {
            if (!Executable)
                return;

            // This reads the design stored by the last mouse-down, not the design passed in, so it
            // relies on that press having set it.
            List<IFigure> _sf = _activeDesign.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
            if (_sf.Count == 0)
                return;

            if (!_pnlDockProperty.CanActivate)//안보이면
                _pnlDockProperty.Show();

            ((Control)_pnlProperty).Visible = true;
        }

        /// <summary>
        /// 마우스 우클릭시 선택
        /// </summary>
        void SelectByRightButton()
        {
            if (_activeDesign == null)
                return;

            CadControl pnl = _activeDesign.Presentor as CadControl;
            if (pnl == null)
                return;

            // Right-clicking a figure that is already selected keeps the current selection; any
            // other figure replaces the selection with just itself.
            IFigure uFig = pnl.SelectionService.CollisionFigure;
            if (uFig == null)
                return;

            string fUName = uFig.UniqueName;

            List<IFigure> selFigList = new List<IFigure>(pnl.SelectionService.SelectionFigures.Values);

            foreach (IFigure fig in selFigList)
            {
                if (fUName.Equals(fig.UniqueName))
                    return;
            }

            pnl.SelectionService.ClearAllSelections();
            pnl.SelectionService.Selects(
                new List<IFigure>() { uFig });

            // The view is redrawn only when the selection changed.
            pnl.RenderAll(true);
        }
        #endregion

        #region Helper
        /// <summary>
        /// Root 컨테이너에서 하위 컨트롤을 타고 내려가 PnlPropertyMainTab Panel을 찾아 지정해주는 함수
        /// </summary>
        private PnlPropertyMainTab FindMainPropertyToChild(Control parentCtrl)
        {
            if (parentCtrl == null)
                return null;

            PnlPropertyMainTab _pnlProperty = parentCtrl as PnlPropertyMainTab;
            if (_pnlProperty != null)
            {
                // The panel is matched by both its type and the fixed name "PnlProperty", so
                // renaming that control breaks the lookup.
                if (_pnlProperty.Name.Equals("PnlProperty"))
                    return _pnlProperty;
            }

            Control _tempCtrl;
            PnlPropertyMainTab _innerCtrl;
            // This is a depth-first search that returns the first match found.
            foreach (object ctrl in parentCtrl.Controls)
            {
                _tempCtrl = ctrl as Control;
                _innerCtrl = FindMainPropertyToChild(_tempCtrl);
                if (_innerCtrl != null)
                    return _innerCtrl;
            }

            return null;
        }
        #endregion

        #region Variable/Property
        private static bool IsSelectedFigureOnFirstClick = false;
        private static bool DoubleClickedShowProperty = false;
        private static DockPanel _pnlDockProperty;
        private static PnlPropertyMainTab _pnlProperty;
        private static ICircuitDesign _activeDesign;
        private bool Executable
        {
            get
            {
                if (_pnlDockProperty == null || _pnlProperty == null) return false;
                return true;
            }
        }

        #endregion
    }
}

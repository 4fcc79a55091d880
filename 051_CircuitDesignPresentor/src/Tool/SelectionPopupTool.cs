/*
 * Controller for the drawing canvas that shows a DevExpress context menu on right click, places an
 * optional popup control inside the canvas, and draws highlights for a list of figures supplied by
 * callers. Highlights use a green copy of the project's circuit selection pen. Pin figures are
 * highlighted as a circle at the pin center instead of with their own shape. Escape destroys the
 * popup control and drops the reference to it.
 */
using CircuitDesignPresentor.Gui;
using DevExpress.Utils.Menu;
using ZenbeNex;
using ZenbeNex.Controller;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using System.Drawing;
using ZenbeNex.View;
using System.Collections.Generic;
using CircuitDesignPresentor.Gui.CircuitMenusPackage;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.GraphicsConfig;

namespace CircuitDesignPresentor.Tool
{
    /// <summary>
    /// 빈 공간 팝업메뉴를 팝업메뉴너 객체를 이용하여 그리는 클래스
    /// </summary>
    public class SelectionPopupTool : IController
    {
        #region PRIVATE MEMBER VARIALBE
        private ICircuitDesign _diagram;
        private CadControl _cadCon;
        private IPopupController _popupControl;
        private DXPopupMenu _cxtPopupMenus;
        private List<IFigure> _highlightFigures;
        private IViewHandler _vh;
        private Pen _selectPen; // 하이라이팅 펜
        #endregion PRIVATE MEMBER VARIALBE

        #region CONSTRUCTOR
        public SelectionPopupTool(ICircuitDesign diagram, IPopupController popupControl,
            DXPopupMenu cxtPopupMenus)
        {
            _diagram = diagram;
            _cadCon = diagram.Presentor as CadControl;
            _popupControl = popupControl;
            _cxtPopupMenus = cxtPopupMenus;
            _highlightFigures = new List<IFigure>();
            _vh = diagram.Presentor.View.ViewHandler;
            this.SetPenStyle();

            if (_popupControl != null)
            {
                UserControl ctrl = _popupControl as UserControl;
                // The popup controller is added as a child control of the canvas, so it must also
                // be a UserControl.
                _cadCon.Controls.Add(ctrl);
            }
        }
        private void SetPenStyle()
        {
            // Falls back to a freshly constructed default setting when there is no project or the
            // project has no setting, so a pen can always be looked up.
            ProjectSetting setting = null;
            if (_diagram.Project == null || _diagram.Project.Setting == null)
                setting = new CircuitDesignPackage.Setting.ProjectSetting();
            else
                setting = _diagram.Project.Setting;

            Pen pen = GraphicsConfigHelper.GetPen(setting, PenTypes.CircuitSelectPenID.ToString());
            // The pen is cloned so that setting it to green does not change the pen returned by
            // the configuration helper.
            _selectPen = pen.Clone() as Pen;
            _selectPen.Color = Color.Green;
        }
        #endregion CONSTRUCTOR

        #region IMPLEMENTS IController INTERFACE
        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (_popupControl == null) return;
                _popupControl.DestroyPopup();
                // Clearing the reference makes later Escape presses return early instead of
                // destroying the popup twice.
                _popupControl = null;
            }
        }
        public void OnMouseDoubleDown(MouseEventArgs e) { }
        public void OnMouseDown(MouseEventArgs e)
        {
            if (_cxtPopupMenus == null || e.Button != MouseButtons.Right) return;
            // The menu opens at the click point in canvas coordinates, and only for the right
            // button.
            DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(_cxtPopupMenus, null, null, _cadCon, e.Location);
        }
        public void OnMouseMove(MouseEventArgs e) { }
        public void OnMouseUp(MouseEventArgs e) { }
        public void Redraw(Graphics graphics)
        {
            foreach (IFigure f in _highlightFigures)
            {
                if (f is PinFigure)
                {
                    // A temporary circle 1.5 times the configured pin pixel radius is drawn around
                    // the pin center and discarded after drawing.
                    PixelCircleFigure cFigure = new PixelCircleFigure(new PointD((f as PinFigure).CenterX, (f as PinFigure).CenterY), CircuitAppSettings.PinPixelRadius * 1.5);
                    cFigure.HighlightDraw(graphics, _vh, _selectPen, null);
                } else
                {
                    f.HighlightDraw(graphics, _vh, _selectPen, null);
                }
            }
        }
        public void HighlightDraw(List<IFigure> figures)
        {
            _highlightFigures.Clear();
            // Clear empties the previously stored list, which after the first call is the caller's
            // own list object; the new list is then kept by reference, so later changes by the
            // caller show up on the next redraw.
            _highlightFigures = figures;
            // Asks the view to refresh its dynamic drawing so that Redraw paints the new
            // highlights.
            _diagram.Presentor.View.UpdateDynamicView();
        }
        public void Update() { }
        #endregion IMPLEMENTS IController INTERFACE

        #region PROPERTIES
        public bool CanDraw
        {
            get { return true; }
        }
        #endregion PROPERTIES
    }
}

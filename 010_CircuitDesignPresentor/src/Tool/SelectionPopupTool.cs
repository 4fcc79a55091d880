/*
 * Controller that shows a context menu on right-click, hosts an optional popup control inside the
 * CadControl, and highlights a list of figures with a green pen. HighlightDraw stores the list and
 * asks the view to redraw. Redraw then draws each figure, drawing a pin as a circle around its
 * centre. Escape removes the popup for good.
 */
using CircuitDesignPackage;
// using CircuitDesignPackage.CircuitPin; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.GraphicsConfig;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using DevExpress.Utils.Menu;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace CircuitDesignPresentor.Tool
{
    public class SelectionPopupTool : IController
    {
        private ICircuitDesign _diagram;
        private CadControl _cadCon;
        private IPopupController _popupControl;

        private DXPopupMenu _cxtPopupMenus;
        private List<IFigure> _highlightFigures;
        private IViewHandler _vh;

        private Pen _selectPen;

        public SelectionPopupTool(ICircuitDesign diagram, IPopupController popupControl,
            DXPopupMenu cxtPopupMenus)
        {
            _diagram = diagram;
            // The presentor must be a CadControl, since the popup is added to its controls without
            // a null check.
            _cadCon = diagram.Presentor as CadControl;
            _popupControl = popupControl;
            _cxtPopupMenus = cxtPopupMenus;
            _highlightFigures=new List<IFigure>();
            _vh = diagram.Presentor.View.ViewHandler;
            SetPenStyle();

            if (_popupControl != null)
            {
                UserControl item = _popupControl as UserControl;
                _cadCon.Controls.Add(item);
            }
        }

        private void SetPenStyle()
        {
            ProjectSetting project=null;
            // A fresh ProjectSetting is used when the project or its setting is missing, so a
            // select pen is always available.
            if (_diagram.Project == null ||_diagram.Project.Setting==null)
                project = new ProjectSetting();
            else
                project = _diagram.Project.Setting;

            Pen tempPen = GraphicsConfigHelper.GetPen(project, "CircuitSelectPenID");
            // The configured pen is cloned before its colour is set to green, so the pen returned
            // by GraphicsConfigHelper is left unchanged.
            _selectPen = tempPen.Clone() as Pen;
            _selectPen.Color = Color.Green;
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (_popupControl == null)
                    return;
                _popupControl.DestroyPopup();
                // The reference is dropped after the popup is destroyed, so a second Escape
                // returns early.
                _popupControl = null;
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (_cxtPopupMenus == null)
                return;

            // Only the right button opens the menu, at the click position relative to the
            // CadControl.
            if (e.Button == MouseButtons.Right)
                MenuManagerHelper.ShowMenu(_cxtPopupMenus, (UserLookAndFeel)null, (IDXMenuManager)null, _cadCon, e.Location);
        }


        public void OnMouseMove(MouseEventArgs e)
        {
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void Redraw(Graphics graphics)
        {
            foreach (IFigure fig in _highlightFigures)
            {
                PinFigure pinFigure = fig as PinFigure;
                if (pinFigure != null)
                {
                    PointD p = new PointD(pinFigure.CenterX, pinFigure.CenterY);

                    // A pin is drawn as a circle 1.5 times the pin pixel radius around its centre,
                    // so a radius of 4 gives 6.
                    PixelCircleFigure circle =
                        new PixelCircleFigure(p, CircuitAppSettings.PinPixelRadius*1.5);
                    circle.HighlightDraw(graphics, _vh, _selectPen, null);
                }
                else
                {
                    fig.HighlightDraw(graphics, _vh, _selectPen, null);
                }
            }
        }

        public void HighlightDraw(List<IFigure> figures)
        {
            // The old list is emptied before the reference is replaced. The new list is stored,
            // not copied, so later changes the caller makes to it show on the next redraw.
            _highlightFigures.Clear();
            _highlightFigures = figures;
            _diagram.Presentor.View.UpdateDynamicView();
        }

        public void Update()
        {
        }

        /// <summary>
        /// Always true, so the view calls Redraw even when there is nothing to highlight.
        /// </summary>
        public bool CanDraw
        {
            get { return true; }
        }
    }
}

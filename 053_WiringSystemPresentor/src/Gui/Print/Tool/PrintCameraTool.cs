/*
 * Lets the user pick a rectangular print area on the CAD view in one of two ways: by clicking two
 * corners, or by clicking one corner and typing a width and height into a floating text box. While
 * picking, the print form found by name is minimized. When the pick ends, the form is restored and
 * its preview refreshed. In full-screen camera mode mouse picking is ignored, and each Redraw
 * resets the rectangle to the visible surface. The chosen area is read back through RectanglePixel
 * as a pixel size and through MinMaxBox in drawing coordinates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using WiringSystem.Presentor.Properties;
// using Lemonade.CollectionHelper; (no file declares this namespace)

namespace WiringSystem.Presentor.Gui.Print.Tool {
    public class PrintCameraTool : BaseDrawTool, IController {
        /// <summary>
        /// Name used to look up the print form in Application.OpenForms.
        /// </summary>
        private String _activeName;
        private bool _fullScreen;
        
        /// <summary>
        /// Overlay graphics from PrintNoteGraphics, drawn on every Redraw before the rectangle.
        /// </summary>
        private List<NoteGraphics> _ngs;

        // shape variable
        private RectangleFigure _rectFig;

        private double _width = 0.0;
        private double _height = 0.0;
        private WidthHeightParamTextBox _whParamTextBox;

        private Pen _highlightPen;
        private Brush _brush;

        //----------------------------------------------------------------
        public PrintCameraTool(ISelectionService selSvc, IFigureContainer ctner,
            IView view, Color strokeColor, PrintApp printApp) : base(selSvc, ctner, view, strokeColor) {
                _activeName = printApp.FrmName;
                // Full screen is decided once here, by comparing the CameraMode string with the
                // name of CameraArea.FullScreen; later changes to the print app's mode are not
                // picked up.
                _fullScreen = (printApp.CameraMode == WiringSystem.Presentor.Gui.Print.Etc.CameraArea.FullScreen.ToString());

                _ngs = PrintNoteGraphics.PrintArea(_fullScreen);
            SetStyle();
        }
        public PrintCameraTool(ICadPresentor cp, Color strokeColor, PrintApp printApp)
            : this(cp.SelectionService, cp.FigureContainer, cp.View, strokeColor, printApp) {
        }

        //----------------------------------------------------------------
        protected void SetStyle() {
            // Starts with a zero-size rectangle so Redraw, MakeFigure and the properties always
            // have a figure to work on.
            _rectFig = new RectangleFigure(0, 0, 0, 0);

            SetCursor(@"RectangleTool", Resources.RectangleTool);
            Control control = m_view as Control;

            _highlightPen = PrintNoteGraphics.GetPen(m_strokeColor, 1.2F);
            // The highlight colour is derived from the view control's background colour and the
            // stroke colour rather than used as given.
            _highlightPen.Color = PrintNoteGraphics.ApplyComplementaryColor(control.BackColor,
                                                                            m_strokeColor);
            _brush = Brushes.Red;
        }
        
        //----------------------------------------------------------------
        public void OnMouseDown(MouseEventArgs e) {
            if ( !e.Button.Equals(MouseButtons.Left) ) return;
            if ( FullScreenCamera == true ) return;
            // The branches below read the counter after this increment: a value of 0 handles the
            // first corner and 1 the second.
            IncreaseClickCounter();

            if ( m_clickCounter == 0 ) {
                Initialize();
                SnapUtil.SetPoint(m_view, e.Location, ref m_startPoint, false);
                m_endPoint.X = m_startPoint.X;
                m_endPoint.Y = m_startPoint.Y;
                // The print form is minimized so the CAD view can be reached while the corner is
                // picked.
                ActiveForm(FormWindowState.Minimized);

                _whParamTextBox = new WidthHeightParamTextBox();
                _whParamTextBox.Size = new Size(120, 30);
                _whParamTextBox.KeyDown += TextBox_KeyDown;
                // The text box is added only when an active CAD control exists; DestroyText later
                // removes it from the view if the view is a CadControl.
                if ( m_activeCadcontrol != null ) m_activeCadcontrol.Controls.Add(_whParamTextBox);
            }
            if ( m_clickCounter == 1 ) {
                InitClickCounter();
                // The second click snaps and fixes the opposite corner; then the text box is
                // removed and the form restored with a preview refresh.
                MakeFigure(e.Location);

                DestroyText();
                ActiveForm(FormWindowState.Normal, true);
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e) {
        }

        public void OnMouseMove(MouseEventArgs e) {
            if ( FullScreenCamera == true ) return;

            ProcessMove(e.Location);
        }

        public void OnMouseUp(MouseEventArgs e) {
        }

        public void OnKeyDown(KeyEventArgs e) {
            // Escape cancels picking: the counter is reset, the text box removed and the form
            // restored, but the rectangle keeps its last corner values.
            if ( e.KeyCode.Equals(Keys.Escape) ) {
                InitClickCounter();
                DestroyText();
                ActiveForm(FormWindowState.Normal, true);
            }
        }
        private void TextBox_KeyDown(object sender, KeyEventArgs e) {
            // Enter builds the rectangle from the typed sizes, anchored at the first clicked
            // corner.
            if ( e.KeyCode.Equals(Keys.Return) ) {
                InitClickCounter();
                MakeFigureByParameters();

                DestroyText();
                ActiveForm(FormWindowState.Normal, true);
            }
            // Escape typed in the text box also puts the view back into selection mode, which the
            // view-level Escape does not do.
            if ( e.KeyCode.Equals(Keys.Escape) ) {
                DestroyText();
                ActiveForm(FormWindowState.Normal, true);
                m_view.RestoreSelectionMode();
            }
        }
        //----------------------------------------------------------------
        public void Redraw(Graphics graphics) {
            PrintNoteGraphics.DrawNoteGraphics(graphics, _ngs);
            if ( _rectFig == null ) return;

            // In full-screen mode the rectangle is recomputed from the current surface on each
            // redraw, so it follows zooming and panning.
            FullScreenCameraMode();
            _rectFig.HighlightDraw(graphics, m_view.ViewHandler, _highlightPen, _brush);
        }
        //----------------------------------------------------------------
        protected override void Initialize() {
            _rectFig.X1 = 0;
            _rectFig.Y1 = 0;
            _rectFig.X2 = 0;
            _rectFig.Y2 = 0;
        }
        public override bool CanDraw {
            // Drawing counts as active while the counter is zero or more.
            get { return m_clickCounter >= 0; }
        }

        public void Update() {
        }

        protected override void UpdateFollowingText(Point p) {
            if ( FullScreenCamera == true ) return;
            if ( CanDraw ) {
                if ( _whParamTextBox == null ) return;
                _whParamTextBox.RefreshParameters(_rectFig.Width, _rectFig.Height);
                // The box sits 20 pixels right of the cursor and takes focus, so typed sizes go
                // into it; nothing happens while it is null.
                _whParamTextBox.Location = new Point(p.X + 20, p.Y);
                _whParamTextBox.Focus();
                _whParamTextBox.Refresh();
            }
        }

        //----------------------------------------------------------------
        protected override void MakeFigure(Point mouseLocation, bool endAction = false) {
            SnapUtil.SetPoint(m_view, mouseLocation, ref m_endPoint, false);

            _rectFig.X1 = m_startPoint.X;
            _rectFig.Y1 = m_startPoint.Y;
            _rectFig.X2 = m_endPoint.X;
            _rectFig.Y2 = m_endPoint.Y;
            // Corners are normalised so X1 ≤ X2 and Y1 ≤ Y2 in whatever direction the user
            // dragged: start (10, 5) and end (2, 8) give X1 = 2, X2 = 10, Y1 = 5, Y2 = 8.
            if ( m_startPoint.X > m_endPoint.X ) {
                _rectFig.X1 = m_endPoint.X;
                _rectFig.X2 = m_startPoint.X;
            }
            if ( m_startPoint.Y > m_endPoint.Y ) {
                _rectFig.Y1 = m_endPoint.Y;
                _rectFig.Y2 = m_startPoint.Y;
            }
        }
        //----------------------------------------------------------------
        private void MakeFigureByParameters() {
            // Both typed sizes must be positive; otherwise the rectangle is left unchanged.
            if ( SetParameters() == false ) return;

            double x1 = m_startPoint.X;
            double y1 = m_startPoint.Y;
            _rectFig.X1 = x1;
            _rectFig.Y1 = y1;
            // The typed size always extends from the first corner toward larger X and Y: start
            // (10, 5) with width 30 and height 20 gives (10, 5) to (40, 25).
            _rectFig.X2 = x1 + _width;
            _rectFig.Y2 = y1 + _height;
        }

        private bool SetParameters() {
            // Both fields are zeroed first, so a rejected input leaves 0 rather than the previous
            // size.
            _width = 0.0;
            _height = 0.0;
            double w = 0;
            double h = 0;
            _whParamTextBox.GetParameters(out w, out h);

            if ( w > 0 && h > 0 ) {
                _width = w;
                _height = h;
                return true;
            }
            return false;
        }
        private void DestroyText() {
            if ( _whParamTextBox == null ) return;

            CadControl control = m_view as CadControl;
            if ( control != null ) {
                if ( control.Controls.Contains(_whParamTextBox) ) {
                    control.Controls.Remove(_whParamTextBox);
                }
            }
            _whParamTextBox.Text = "";
            // The box is disposed and the field nulled, so later calls here and in
            // UpdateFollowingText do nothing until a new first click creates another.
            _whParamTextBox.Dispose();
            _whParamTextBox = null;
        }
        private void FullScreenCameraMode() {
            if ( _fullScreen == false ) return;

            IViewHandler vh = m_view.ViewHandler;
            // Inset of half a pixel from each edge of the surface.
            const double dd = 0.5;
            double minX = vh.XPixelToPosition(0.0 + dd);
            double minY = vh.YPixelToPosition(0.0 + dd);
            double maxX = vh.XPixelToPosition(m_view.SurfaceWidth - dd);
            double maxY = vh.YPixelToPosition(m_view.SurfaceHeight - dd);

            // The bottom pixel row's position goes to Y1 and the top row's goes to Y2.
            _rectFig.X1 = minX;
            _rectFig.Y1 = maxY;
            _rectFig.X2 = maxX;
            _rectFig.Y2 = minY;
        }

        private void ActiveForm(FormWindowState winState, bool previewRefresh = false) {
            // Only an open form of type FrmPrint is touched; otherwise nothing happens.
            if ( Application.OpenForms[_activeName] != null ) {
                FrmPrint form = Application.OpenForms[_activeName] as FrmPrint;
                if ( form == null ) return;
                form.Activate();
                form.WindowState = winState;
                if ( previewRefresh ) {
                    form.PreviewRefresh();
                }
            }
        }

        public bool FullScreenCamera {
            get { return _fullScreen; }
        }

        public Rectangle RectanglePixel {
            get {
                IViewHandler vh = m_view.ViewHandler;
                // Convert.ToInt32 rounds each pixel value to the nearest integer, with ties going
                // to even.
                int x1 = Convert.ToInt32(vh.XPositionToPixel(_rectFig.X1));
                int y1 = Convert.ToInt32(vh.YPositionToPixel(_rectFig.Y1));
                int x2 = Convert.ToInt32(vh.XPositionToPixel(_rectFig.X2));
                int y2 = Convert.ToInt32(vh.YPositionToPixel(_rectFig.Y2));
                // Only the size is kept. The box is moved so its left edge is at x 0 and its Y2
                // pixel row is at 0, giving width x2 − x1 and height y1 − y2. Pixel x 100..400,
                // with Y1 at row 500 and Y2 at row 200, gives Rectangle(0, 0, 300, 300).
                int dx = -x1;
                int dy = -y2;
                x2 += dx;
                y1 += dy;
                return new Rectangle(0, 0, x2, y1);
            }
        }

        public IMinMaxBox MinMaxBox {
            // Corners are passed in X1, X2, Y1, Y2 order, the same minX, maxX, minY, maxY order
            // that ViewPortController.DocAreaPixel uses.
            get { return new MinMaxBox(_rectFig.X1, _rectFig.X2, _rectFig.Y1, _rectFig.Y2); }
        }
    }
}

/*
 * Scales the current selection interactively in two steps. The first left click fixes a base
 * point, snapped when a snap point exists, and opens a small text box beside the cursor. After
 * that, each mouse move sets the factor to the cursor's distance from the base divided by the
 * selection's bounding-box diagonal, and the user can also type a factor into the box. Every
 * change rebuilds preview copies through ScaleAt, and Redraw paints them with a circle of the
 * current radius. A second click or Enter calls Scale, which replaces each selected figure with
 * its scaled copy inside one undo transaction. The mouse, key and text-box handlers share the
 * state in _clicks, _scaleFactor and _sgs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Util;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Edit
{
    public class CircuitScaleTool : BaseDrawTool, IController, IDisposable
    {
        #region Member Variable
        /// <summary>
        /// Factors are shown with three decimals, both in the text box and in the note line.
        /// </summary>
        private const string DecimalPlaceFormat = "0.000";

        private readonly ICircuitDesign _diagram;
        /// <summary>
        /// When true, each figure scales about its own fit-box center instead of the shared clicked
        /// base point; see GetFigureBasePoint.
        /// </summary>
        private readonly bool _eachBasePoint;

        private PointD _basePoint;
        private PointD _movePoint;

        private Color _orgColor;
        private Color _gripColor;

        private ISnapController _sc;
        #endregion

        /// <summary>
        /// Note lines painted by Redraw; the entry at index 2 is overwritten with the live factor.
        /// </summary>
        private List<NoteGraphics> _ngs;

        /// <summary>
        /// Rebuilt on every factor change; CanScale refuses to scale while this is still null.
        /// </summary>
        private List<IFigure> _sgs; // scaled figures.

        /// <summary>
        /// 0 before the base point is set, 1 while the factor is being chosen, 2 after the second
        /// click; the counter is capped at 2 and is not reset in this class.
        /// </summary>
        private int _clicks = 0;
        private double _scaleFactor = 1.0f;
        /// <summary>
        /// Diagonal of the selection's bounding box; a cursor this far from the base point means a
        /// factor of 1.
        /// </summary>
        private double _initScaleRadius = 1.0d;
        private TextBox _tbScaleFactor;


        /// <summary>
        /// Preview circle centered on the base point, with a radius of the current factor times
        /// _initScaleRadius.
        /// </summary>
        private CircleFigure _scaleShowCircle;

        #region Constructors
        public CircuitScaleTool(ICircuitDesign diagram, bool eachBasePoint = false) :
            base(diagram.Presentor.SelectionService, diagram.Presentor.FigureContainer, diagram.Presentor.View)
        {

            _diagram = diagram;
            _eachBasePoint = eachBasePoint;
            _basePoint = new PointD(0.0d, 0.0d);
            _movePoint = new PointD(0.0d, 0.0d);

            // The pen's starting color is kept so every temporary recolor for the grip or the
            // preview can be reverted.
            _orgColor = m_defaultPen.Color;
            _gripColor = Color.Red;

            _sc = diagram.Presentor.SnapController;

            // Without a project _ngs stays null, and UpdateScaleFactor then skips the note update.
            if (_diagram.Project != null) _ngs = NoteCreator.Scale(_diagram.Project.Setting);

            // The reference radius is measured from the selection only once, here, and is not
            // updated later.
            InitSet();
        }
        #endregion

        #region Implementation of IController
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            _clicks++;
            // Further clicks keep the counter at 2, so the commit branch below is entered again.
            if (_clicks > 2) _clicks = 2;

            if (_clicks == 1)
            {
                // The box shows the live factor and accepts a typed one; its events go to the
                // handlers at the end of the class.
                _tbScaleFactor = new TextBox();
                _tbScaleFactor.Size = new Size(50, 30);
                _tbScaleFactor.KeyDown += _tbScaleFactor_KeyDown;
                _tbScaleFactor.TextChanged += _tbScaleFactor_TextChanged;
                _tbScaleFactor.Tag = "ScaleFactor";

                // The box is added to the view only when the presentor is a CadControl.
                var mv = _diagram.Presentor as ZenbeNex.CadControl;
                if (mv != null) mv.Controls.Add(_tbScaleFactor);

                SetScaleBasePoint(e.Location);
            }
            if (_clicks == 2)
            {
                // The second click commits with the current factor; CanScale accepts Scale(false)
                // only when _clicks is 2.
                RemoveScaleFactorTextbox();
                Scale(false);
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // Snap detection runs on every move, so DrawSnap and the base-point click see the
            // current snap point.
            _sc.Check(e.Location);
            // Outside the factor-choosing phase, only the dynamic view is refreshed.
            if (_clicks != 1)
            {
                m_view.UpdateDynamicView();
                return;
            }

            if (_tbScaleFactor != null)
            {
                _tbScaleFactor.Location = new Point(e.X + 5, e.Y + 5);
                // Focus follows the cursor, so typed digits go into the box without clicking it.
                _tbScaleFactor.Focus();
                _tbScaleFactor.Refresh();

            }

            // The move point is the raw cursor position; unlike the base point, it is never
            // snapped.
            SetMovePoint(e.Location);
            UpdateScaleFactor();

            if (_tbScaleFactor != null)
            {
                // Setting the text raises TextChanged, and that handler returns early when the
                // parsed value equals _scaleFactor within tolerance.
                _tbScaleFactor.Text = _scaleFactor.ToString(DecimalPlaceFormat);
                // The caret is placed at the end so the shown number can be edited directly.
                _tbScaleFactor.Select(_tbScaleFactor.Text.Length, 0);

            }
            CreatePreviewScaledFigures();
            m_view.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        #region Keydown & TextBox events
        public void OnKeyDown(KeyEventArgs e)
        {
            // Keys are ignored until the base point has been set.
            if (_clicks == 0) return;
            if (e.KeyCode == Keys.Escape)
            {
                // Escape removes the box and restores the pen but leaves _clicks unchanged.
                m_defaultPen.Color = _orgColor;
                RemoveScaleFactorTextbox();
            }
            if (e.KeyCode == Keys.Return)
            {
                RemoveScaleFactorTextbox();
                // Routed here rather than through the box, Enter passes enterKey false, so
                // CanScale applies the scale only when _clicks is 2.
                Scale(false);
            }
        }

        /// <summary>
        /// Detaches the box from the CadControl, disposes it and clears the field; it does nothing
        /// when no box exists, so it may be called repeatedly.
        /// </summary>
        private void RemoveScaleFactorTextbox()
        {
            if (_tbScaleFactor != null)
            {
                var mv = _diagram.Presentor as ZenbeNex.CadControl;
                if (mv != null) mv.Controls.Remove(_tbScaleFactor);
                _tbScaleFactor.Dispose();
                _tbScaleFactor = null;
            }
        }
        #endregion

        #endregion

        #region Implementation of IController
        public void Update()
        {
        }

        /// <summary>
        /// Draw order: the notes first, then the preview while choosing, then the base-point grip
        /// and the snap marker on top.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            if (_clicks == 1) DrawPreviewScale(graphics);
            DrawScaleBasePoint(graphics);
            DrawSnap(graphics);
        }
        #endregion

        /// <summary>
        /// Example: a selection box 3 wide and 4 tall gives a reference radius of 5, so a cursor 10
        /// units from the base yields 2.000. The circle starts at the origin until
        /// SetScaleBasePoint moves its center.
        /// </summary>
        private void InitSet()
        {
            Rectangle2D boundary = CADUtil.GeometryBoundary(_diagram.Presentor.SelectionService.SelectionFigures.Values);
            _initScaleRadius = GeometryUtil.GetDistance(boundary.Left, boundary.Bottom, boundary.Right, boundary.Top);
            _scaleShowCircle = new CircleFigure(0, 0, _initScaleRadius);

        }

        private void DrawPreviewScale(Graphics graphics)
        {

            var viewHandler = _diagram.Presentor.View.ViewHandler;

            // The preview figures and the circle are drawn only once a mouse move or a typed value
            // has built _sgs.
            if (_sgs != null)
            {

                m_defaultPen.Color = Color.IndianRed;
                _scaleShowCircle.HighlightDraw(graphics, viewHandler, m_defaultPen, null);

                // The copies use the original pen color with an IndianRed fill, while the circle
                // uses an IndianRed pen.
                m_defaultPen.Color = _orgColor;
                foreach (var f in _sgs)
                {
                    f.HighlightDraw(graphics, viewHandler, m_defaultPen, Brushes.IndianRed);
                }
            }

            m_defaultPen.Color = Color.IndianRed;
            // The rubber line from the base to the cursor is drawn in pixels, so both model points
            // are converted first.
            var bpx = (float)viewHandler.XPositionToPixel(_basePoint.X);
            var bpy = (float)viewHandler.YPositionToPixel(_basePoint.Y);
            var mpx = (float)viewHandler.XPositionToPixel(_movePoint.X);
            var mpy = (float)viewHandler.YPositionToPixel(_movePoint.Y);

            graphics.DrawLine(m_defaultPen, bpx, bpy, mpx, mpy);

            m_defaultPen.Color = _orgColor;
        }

        private void DrawScaleBasePoint(Graphics graphics)
        {
            m_defaultPen.Color = _gripColor;
            var px = (float)m_view.ViewHandler.XPositionToPixel(_basePoint.X);
            var py = (float)m_view.ViewHandler.YPositionToPixel(_basePoint.Y);
            float width = 12f;
            // Despite its name, this is half the side, which centers the 12-pixel square on the
            // base point.
            float height = width / 2.0f;
            graphics.DrawRectangle(m_defaultPen, px - height, py - height, width, width);
        }

        private void DrawSnap(Graphics graphics)
        {
            if (_sc.ExistSnapPoint) _sc.Draw(graphics);
        }

        private void SetScaleBasePoint(Point mouseLocation)
        {
            double x = m_view.ViewHandler.XPixelToPosition(mouseLocation.X);
            double y = m_view.ViewHandler.YPixelToPosition(mouseLocation.Y);
            // A pending snap point overrides the raw cursor position for the base point.
            if (_sc.ExistSnapPoint)
            {
                x = _sc.SnapPointX;
                y = _sc.SnapPointY;
            }
            _basePoint.X = x;
            _basePoint.Y = y;

            _scaleShowCircle.CenterX = x;
            _scaleShowCircle.CenterY = y;
        }

        private void SetMovePoint(Point mouseLocation)
        {
            double x = m_view.ViewHandler.XPixelToPosition(mouseLocation.X);
            double y = m_view.ViewHandler.YPixelToPosition(mouseLocation.Y);
            _movePoint.X = x;
            _movePoint.Y = y;
        }

        private void UpdateScaleFactor()
        {
            double dist = GeometryUtil.GetDistance(_basePoint, _movePoint);

            _scaleShowCircle.Radius = dist;
            // The factor is linear in distance: with a reference radius of 5, a distance of 2.5
            // gives 0.500.
            _scaleFactor = dist / _initScaleRadius;

            string text = NoteCreator.GetMenuWithFollowingVal(LocalizationPackage.MenuStrings.ScaleFactor);
            if (_diagram.Project != null)
            {
                var msb = NoteCreator.ToolBrush(_diagram.Project.Setting);
                if (_ngs != null)
                {
                    // Only the third note line is rewritten, and only when the list has that
                    // index.
                    if (_ngs.IsValidIndex(2)) _ngs[2] = new NoteGraphics(text + _scaleFactor.ToString(DecimalPlaceFormat), "Arial", msb);
                }
            }
        }

        private PointD GetFigureBasePoint(IFigure f)
        {
            // A null figure, or the shared-base mode, falls back to the clicked base point.
            if (f == null || !_eachBasePoint) return _basePoint;

            return new PointD(f.FitBox.CenterX, f.FitBox.CenterY);
        }
        private void CreatePreviewScaledFigures()
        {
            //선택된 것들만 
            if (_sgs != null)
            {
                // The old preview is discarded and the originals are rescaled from scratch, so
                // successive factors do not compound.
                _sgs.Clear();
                _sgs = null;
            }
            _sgs = new List<IFigure>();

            var figures = _diagram.Presentor.SelectionService.SelectionFigures.Values;
            foreach (var curF in figures)
            {

                // Figures for which ScaleAt returns null are left out of the preview.
                var scaledF = curF.ScaleAt(_scaleFactor, GetFigureBasePoint(curF));
                if (scaledF != null) _sgs.Add(scaledF);
            }
        }

        /// <summary>
        /// enterKey tells CanScale which path called: true from Enter in the text box (needs
        /// _clicks 1), false from a click or the tool's key handler (needs _clicks 2).
        /// </summary>
        private void Scale(bool enterKey)
        {
            if (!CanScale(enterKey)) return;
            var selectSvc = _diagram.Presentor.SelectionService;

            var figures = selectSvc.SelectionFigures.Values;

            var acts = new List<IAction>();
            foreach (var curF in figures)
            {
                // The layer is looked up from the original's category before anything changes, for
                // use in the geometry-change action.
                var oldLayer = AppHelper.GetLayer(_diagram, curF.Category);

                // The selected original gets its normal dash style back before it is replaced.
                selectSvc.BackToOriginDashStyle(curF);
                var scaledF = curF.ScaleAt(_scaleFactor, GetFigureBasePoint(curF));

                if (scaledF != null)
                {
                    //Tag를 설정해준다
                    scaledF.Tag = curF.Tag;
                    scaledF.Category = curF.Category; // Copy Object -_-;

                    var act = EditHelper.GetChangeGeomAction(_diagram, oldLayer, curF, scaledF);

                    acts.Add(act);
                }
            }

            // When nothing was scaled, no transaction is opened, and the pen and view are left as
            // they are.
            if (acts.Count == 0) return;
            // RecordAction
            var am = _diagram.ActionManager;
            // All changes go into one transaction, so a single undo reverts the whole scale.
            using (var tr = GuiLabs.Undo.Transaction.Create(am))
            {
                foreach (var act in acts)
                {
                    am.RecordAction(act);
                }
            }

            m_defaultPen.Color = _orgColor;
            _diagram.Presentor.View.RenderAll();
            _diagram.Presentor.View.RestoreSelectionMode();
        }

        private bool CanScale(bool enterKey)
        {
            // The factor must pass EditHelper.ValidScaleFactor, and a preview must already exist.
            if (!EditHelper.ValidScaleFactor(_diagram, _scaleFactor)) return false;
            if (_sgs == null) return false;
            if (enterKey && _clicks == 1) return true;
            if (!enterKey && _clicks == 2) return true;
            return false;
        }


        #region Textbox Events



        private void _tbScaleFactor_KeyDown(object sender, KeyEventArgs e)
        {

            // Enter (Keydown하면 valueChanged가 실행되지 않으니까 직접 실행하고 Scale을 한다)
            if (e.KeyCode == Keys.Return)
            {
                RemoveScaleFactorTextbox();
                Scale(true);
            }

            if (e.KeyCode == Keys.Escape)
            {
                m_defaultPen.Color = _orgColor;
                RemoveScaleFactorTextbox();

                // Unlike the tool-level Escape, this one also returns the view to selection mode.
                _diagram.Presentor.View.RestoreSelectionMode();
            }
        }

        //텍스트가 바뀌었을때
        //updatePreviewScaledFigures까지
        private void _tbScaleFactor_TextChanged(object sender, EventArgs e)
        {
            double scale = 0.0d;
            // Text that does not parse as a number is ignored, and the previous factor stays in
            // effect.
            if (double.TryParse(_tbScaleFactor.Text, out scale))
            {
                var tor = _diagram.App.Settings.Tolerence;
                if (!EditHelper.ValidScaleFactor(_diagram, scale)) return;
                if (GeometryUtil.AreEqual(scale, _scaleFactor, tor)) return; // 값이 변경되어야 업데이트
                _scaleFactor = scale;
                // This is the inverse of UpdateScaleFactor: typing 1.5 with a reference radius of
                // 5 draws a circle of radius 7.5.
                _scaleShowCircle.Radius = _initScaleRadius * scale;
                string text = NoteCreator.GetMenuWithFollowingVal(LocalizationPackage.MenuStrings.ScaleFactor);

                if (_diagram.Project != null)
                {
                    var msb = NoteCreator.ToolBrush(_diagram.Project.Setting);
                    if (_ngs != null)
                    {
                        if (_ngs.IsValidIndex(2)) _ngs[2] = new NoteGraphics(text + _scaleFactor.ToString(DecimalPlaceFormat), "Arial", msb);
                    }
                }

                // The preview is rebuilt with the typed factor around the existing base point.
                CreatePreviewScaledFigures();
                m_view.UpdateDynamicView();

            }
        }
        #endregion

        #region IDisposable

        /// <summary>
        /// Explicit interface implementation, so the text box is removed only through an
        /// IDisposable reference.
        /// </summary>
        void IDisposable.Dispose()
        {
            RemoveScaleFactorTextbox();
        }
        #endregion
    }
}

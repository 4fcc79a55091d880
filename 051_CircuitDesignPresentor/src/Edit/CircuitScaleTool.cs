/*
 * Scales the current selection by a factor that the user drags out or types. The bounding-box
 * diagonal of the selection is the reference length. The first left click fixes the base point and
 * opens a factor text box. Mouse moves then set the factor to the base-to-cursor distance divided
 * by that diagonal and rebuild the scaled previews; a second click, or Return in the box, commits.
 * Committed figures replace the originals through change actions recorded as one undo transaction.
 * With eachBasePoint, each figure scales about its own centre instead of the shared base point.
 */
using CircuitDesignPackage.Document;
using DevExpress.Data.Extensions;
using GuiLabs.Undo;
using ZenbeNex;
// using ZenbeNex.CompositeReferenced; (no file declares this namespace)
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Edit
{
    public class CircuitScaleTool : BaseDrawTool, IController, IDisposable
    {
        private readonly ICircuitDesign _diagram;
        /// <summary>
        /// When true, each figure scales about its own FitBox centre; otherwise all figures scale
        /// about _basePoint.
        /// </summary>
        private readonly bool _eachBasePoint;
        private PointD _basePoint;
        private PointD _movePoint;
        private Color _orgColor;
        private Color _gripColor;
        private ISnapController _sc;
        private double _scaleFactor = 1.0;
        /// <summary>
        /// Diagonal length of the selection's bounding box, set by InitSet; the factor is measured
        /// relative to it.
        /// </summary>
        private double _initScaleRadius = 1.0;
        private List<NoteGraphics> _ngs;
        /// <summary>
        /// Scaled preview copies, rebuilt on each factor change. The list is null until the first
        /// preview is built, and CanScale treats that as nothing to commit.
        /// </summary>
        private List<IFigure> _sgs;
        private TextBox _tbScaleFactor;
        private const string DecimalPlaceFormat = "0.000";

        /// <summary>
        /// Circle centred on the base point whose radius tracks the factor, drawn as a visual
        /// guide.
        /// </summary>
        private CircleFigure _scaleShowCircle;
        /// <summary>
        /// 0 before the first click, 1 while the factor is being chosen, 2 after the second click;
        /// capped at 2.
        /// </summary>
        private int _clicks = 0;

        public CircuitScaleTool(ICircuitDesign diagram, bool eachBasePoint = false) :
            base(diagram.Presentor.SelectionService, diagram.Presentor.FigureContainer, diagram.Presentor.View)
        {
            _diagram = diagram;
            _eachBasePoint = eachBasePoint;
            _basePoint = new PointD(0, 0);
            _movePoint = new PointD(0, 0);
            _orgColor = m_defaultPen.Color;
            _gripColor = Color.Red;

            _sc = diagram.Presentor.SnapController;

            if (_diagram.Project != null)
                _ngs = NoteCreator.Scale(_diagram.Project.Setting);
            else
            {
                CircuitDesignPackage.Setting.ProjectSetting setting = new CircuitDesignPackage.Setting.ProjectSetting();
                _ngs = NoteCreator.Scale(setting);
            }

            // InitSet reads the selection as it is now, so the reference diagonal stays fixed for
            // the tool's life.
            InitSet();
        }

        #region IController
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            _clicks++;
            // Extra clicks stay at 2 and run the second-click branch again.
            if (_clicks > 2) _clicks = 2;

            if (_clicks == 1)
            {
                _tbScaleFactor = new TextBox();
                _tbScaleFactor.Size = new Size(50, 30);   // fix size of standard
                _tbScaleFactor.KeyDown += new KeyEventHandler(_tbScaleFactor_KeyDown);
                _tbScaleFactor.TextChanged += new EventHandler(_tbScaleFactor_TextChanged);
                _tbScaleFactor.Tag = "ScaleFactor";
                CadControl cad = _diagram.Presentor as CadControl;
                // If the presenter is not a CadControl, the box is created but never added to a
                // control.
                if (cad != null) cad.Controls.Add(_tbScaleFactor);

                SetScaleBasePoint(e.Location);
            }
            if (_clicks == 2)
            {
                // The second click commits with enterKey false, which CanScale accepts only at
                // _clicks 2. If no mouse move has built a preview yet, nothing is scaled.
                RemoveScaleFactorTextbox();
                Scale(false);
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // Snap is checked on every move so the snap marker tracks the cursor in every state,
            // but only SetScaleBasePoint uses the snap point.
            _sc.Check(e.Location);
            if (_clicks != 1)
            {
                m_view.UpdateDynamicView();
                return;
            }

            if (_tbScaleFactor != null)
            {
                // The box trails the cursor 5 pixels down and to the right.
                _tbScaleFactor.Location = new Point(e.X + 5, e.Y + 5);
                // Keep the keyboard focus on the scale factor textbox while the mouse moves.
                _tbScaleFactor.Focus();
                _tbScaleFactor.Refresh();   // scale factor 보이도록 리프레시
            }

            // The move point is not snapped; the factor follows the raw cursor.
            SetMovePoint(e.Location);
            UpdateScaleFactor();
            if (_tbScaleFactor != null)
            {
                // Assigning Text raises TextChanged. That handler returns early when the parsed
                // value equals _scaleFactor within the app tolerance; otherwise it adopts the
                // rounded three-decimal value.
                _tbScaleFactor.Text = _scaleFactor.ToString(DecimalPlaceFormat);
                // The caret moves to the end so that typed characters are appended.
                _tbScaleFactor.Select(_tbScaleFactor.Text.Length, 0);
            }

            CreatePreviewScaledFigures();
            m_view.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (_clicks == 0) return;

            if (e.KeyCode == Keys.Escape)
            {
                m_defaultPen.Color = _orgColor;
                RemoveScaleFactorTextbox();
            }
            // Scale(false) proceeds only at _clicks 2, so in the first-click state this branch
            // only removes the box. While the box has focus, its own KeyDown handler commits with
            // enterKey true instead.
            if (e.KeyCode == Keys.Return)
            {
                RemoveScaleFactorTextbox();
                Scale(false);
            }
        }

        #endregion


        #region Draw
        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);
            // Previews are drawn only while the factor is being chosen.
            if (_clicks == 1) DrawPreviewScale(graphics);
            DrawScaleBasePoint(graphics);
            DrawSnap(graphics);
        }

        private void InitSet()
        {
            ZenbeNex.Kernel.Rectangle2D bounds = CircuitDesignPresentor.Util.CADUtil.GeometryBoundary(_diagram.Presentor.SelectionService.SelectionFigures.Values);
            // Distance between opposite corners of the bounds, i.e. the diagonal: a 30 by 40
            // selection gives 50.
            _initScaleRadius = GeometryUtil.GetDistance(bounds.Left, bounds.Bottom, bounds.Right, bounds.Top);
            // Created at the origin; SetScaleBasePoint moves its centre to the first click.
            _scaleShowCircle = new ZenbeNex.CircleFigure(0, 0, _initScaleRadius);
        }

        private void DrawPreviewScale(Graphics graphics)
        {
            IViewHandler ivh = _diagram.Presentor.View.ViewHandler;

            // draw scaled graphics
            if (_sgs != null)
            {
                // draw scale base circle
                m_defaultPen.Color = Color.IndianRed;
                _scaleShowCircle.HighlightDraw(graphics, ivh, m_defaultPen, null);

                m_defaultPen.Color = _orgColor;
                foreach (IFigure fig in _sgs)
                {
                    fig.HighlightDraw(graphics, ivh, m_defaultPen, Brushes.IndianRed);
                }
            }

            // line from base point to move point
            m_defaultPen.Color = Color.IndianRed;
            float x0 = (float)ivh.XPositionToPixel(_basePoint.X);
            float y0 = (float)ivh.YPositionToPixel(_basePoint.Y);
            float x1 = (float)ivh.XPositionToPixel(_movePoint.X);
            float y1 = (float)ivh.YPositionToPixel(_movePoint.Y);
            graphics.DrawLine(m_defaultPen, x0, y0, x1, y1);
            m_defaultPen.Color = _orgColor;
        }

        private void DrawScaleBasePoint(Graphics graphics)
        {
            m_defaultPen.Color = _gripColor;
            float pixelx = (float)m_view.ViewHandler.XPositionToPixel(_basePoint.X);
            float pixely = (float)m_view.ViewHandler.YPositionToPixel(_basePoint.Y);
            float length = 12;
            float halfLength = length / 2;
            graphics.DrawRectangle(m_defaultPen, pixelx - halfLength, pixely - halfLength, length, length);
        }

        private void DrawSnap(Graphics graphics)
        {
            // The snap marker is drawn for every selection type here.
            if (_sc.ExistSnapPoint) _sc.Draw(graphics);
        }
        #endregion


        #region Scale
        private void SetScaleBasePoint(Point mouseLocation)
        {
            double x = m_view.ViewHandler.XPixelToPosition(mouseLocation.X);
            double y = m_view.ViewHandler.YPixelToPosition(mouseLocation.Y);

            // A snap point wins over the raw cursor; no grid rounding is applied.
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
            double currD = GeometryUtil.GetDistance(_basePoint, _movePoint);
            _scaleShowCircle.Radius = currD;
            // Example: a diagonal of 50 and a cursor 100 units from the base give 2.000. A zero
            // diagonal makes this a floating-point division by zero, which yields infinity or NaN
            // rather than an exception.
            _scaleFactor = currD / _initScaleRadius;

            string head = NoteCreator.GetMenuWithFollowingVal(MenuStrings.도형비율);
            if (_diagram.Project != null)
            {
                System.Drawing.SolidBrush sb = NoteCreator.ToolBrush(_diagram.Project.Setting);
                if (_ngs != null)
                {
                    // Slot 2 of the note list holds the factor line. It is replaced only when that
                    // index exists and a project supplies the brush.
                    if (_ngs.IsValidIndex(2))
                        _ngs[2] = new NoteGraphics(head + _scaleFactor.ToString(DecimalPlaceFormat), "Arial", sb);
                }
            }
        }

        private PointD GetFigureBasePoint(IFigure f)
        {
            // A null figure, or the shared-point mode, falls back to the clicked base point.
            if (f == null || _eachBasePoint == false) return _basePoint;
            return new PointD(f.FitBox.CenterX, f.FitBox.CenterY);
        }

        private void CreatePreviewScaledFigures()
        {
            if (_sgs != null) { _sgs.Clear(); _sgs = null; }
            _sgs = new List<IFigure>();

            ICollection<IFigure> sfs = _diagram.Presentor.SelectionService.SelectionFigures.Values;
            foreach (IFigure fig in sfs)
            {
                IFigure resGeom = fig.ScaleAt(_scaleFactor, GetFigureBasePoint(fig));
                // Figures whose ScaleAt returns null get no preview.
                if (resGeom != null) _sgs.Add(resGeom);
            }
        }

        private void Scale(bool enterKey)
        {
            if (!CanScale(enterKey)) return;

            ISelectionService ss = _diagram.Presentor.SelectionService;
            ICollection<IFigure> fs = ss.SelectionFigures.Values;
            List<IAction> actions = new List<IAction>();

            #region Record Action
            foreach (IFigure fig in fs)
            {
                // The layer is looked up from the original figure's category before the change
                // action is built.
                ILayer oldLayer = CircuitDesignPackage.AppHelper.GetLayer(_diagram, fig.Category);

                ss.BackToOriginDashStyle(fig);

                // Scale
                IFigure newScaledFig = fig.ScaleAt(_scaleFactor, GetFigureBasePoint(fig));
                // Figures that cannot be scaled are left unchanged and get no action.
                if (newScaledFig == null) continue;
                if (fig is CompoundFigure)
                {
                    double originScaleFactor = (fig as CompoundFigure).ScaleFactor;
                    // A stored factor of 0 counts as unset. Otherwise factors accumulate: a stored
                    // 2 scaled by 1.5 becomes 3.
                    if (originScaleFactor == 0) (newScaledFig as CompoundFigure).ScaleFactor = _scaleFactor;
                    else (newScaledFig as CompoundFigure).ScaleFactor = originScaleFactor * _scaleFactor;
                }
                // Compound figures of category -8000 whose tag contains Table or Symbol get the
                // same accumulation rule as above.
                if (fig.Category == -8000)
                {
                    string tag = fig.Tag == null ? string.Empty : fig.Tag.ToString();
                    if (tag.Contains("Table") || tag.Contains("Symbol"))
                    {
                        if (fig is CompoundFigure)
                        {
                            double originScaleFactor = (fig as CompoundFigure).ScaleFactor;
                            (newScaledFig as CompoundFigure).ScaleFactor = originScaleFactor == 0 ? _scaleFactor : originScaleFactor * _scaleFactor;
                        }
                    }
                }
                // Tag and Category are copied so the replacement keeps the values that the layer
                // lookup and the -8000 check read.
                newScaledFig.Tag = fig.Tag;
                newScaledFig.Category = fig.Category;

                IAction anAction = EditHelper.GetChangeGeomAction(_diagram, oldLayer, fig, newScaledFig);
                actions.Add(anAction);
            }
            #endregion

            if (actions.Count == 0) return;

            ActionManager am = _diagram.ActionManager;
            // All change actions share one transaction, so a single undo restores every figure.
            using (Transaction.Create(am))
            {
                foreach (IAction action in actions)
                {
                    am.RecordAction(action);
                }
            }

            m_defaultPen.Color = _orgColor;
            _diagram.Presentor.View.RenderAll(true);
            // The view returns to selection mode after a committed scale.
            _diagram.Presentor.View.RestoreSelectionMode();
        }

        private bool CanScale(bool enterKey)
        {
            // An invalid factor blocks both commit paths. A missing preview means the mouse never
            // moved after the first click.
            if (!EditHelper.ValidScaleFactor(_diagram, _scaleFactor)) return false;
            if (_sgs == null) return false;
            // Return commits only while the factor is being chosen; a click commits only as the
            // second click.
            if (enterKey && _clicks == 1) return true;
            if (!enterKey && _clicks == 2) return true;      
            return false;
        }
        #endregion


        #region Scale Factor control
        private void _tbScaleFactor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                RemoveScaleFactorTextbox();
                // Return in the box commits the factor currently held, whether it was typed or
                // dragged.
                Scale(true);
            }
            if (e.KeyCode == Keys.Escape)
            {
                m_defaultPen.Color = _orgColor;
                RemoveScaleFactorTextbox();
                // Escape here also returns the view to selection mode, which the Escape branch in
                // OnKeyDown does not.
                _diagram.Presentor.View.RestoreSelectionMode();
            }
        }

        private void _tbScaleFactor_TextChanged(object sender, EventArgs e)
        {
            double value = 0;
            // Text that does not parse, such as an empty box, is ignored and the last factor is
            // kept.
            bool parsed = double.TryParse(_tbScaleFactor.Text, out value);

            if (parsed)
            {
                double tolerence = _diagram.App.Settings.Tolerence;
                if (EditHelper.ValidScaleFactor(_diagram, value) == false ||
                    GeometryUtil.AreEqual(value, _scaleFactor, tolerence)) return;
                _scaleFactor = value;

                // The radius keeps the same ratio as in the dragged case: a factor of 2 with a
                // diagonal of 50 gives 100.
                _scaleShowCircle.Radius = _initScaleRadius * value;

                string head = NoteCreator.GetMenuWithFollowingVal(MenuStrings.도형비율);
                if (_diagram.Project != null)
                {
                    System.Drawing.SolidBrush sb = NoteCreator.ToolBrush(_diagram.Project.Setting);
                    if (_ngs != null)
                    {
                        if (_ngs.IsValidIndex(2))
                            _ngs[2] = new NoteGraphics(head + _scaleFactor.ToString(DecimalPlaceFormat), "Arial", sb);
                    }
                }
                CreatePreviewScaledFigures();
                m_view.UpdateDynamicView();
            }
        }
        private void RemoveScaleFactorTextbox()
        {
            // The null check and the reset below make repeated calls from the click, key and
            // Dispose paths do nothing after the first.
            if (_tbScaleFactor != null)
            {
                CadControl cad = _diagram.Presentor as CadControl;
                if (cad != null) cad.Controls.Remove(_tbScaleFactor);
                _tbScaleFactor.Dispose();
                // Clearing the field also stops OnMouseMove from moving or writing to the box.
                _tbScaleFactor = null;
            }
        }

        void IDisposable.Dispose()
        {
            // Disposing the tool removes the box if it is still present.
            RemoveScaleFactorTextbox();
        }
        #endregion
    }
}

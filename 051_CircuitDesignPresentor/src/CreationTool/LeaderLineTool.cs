/*
 * Draws a leader line in three clicks: the first fixes the start, the second the bend point and
 * the third the end. Between clicks, mouse moves show ghost segments and an arrowhead built from
 * the first segment. Enter after the second click finishes with the first segment only. The
 * segments and arrow are grouped in one compound figure and recorded as an undoable creation.
 * Control then passes to a MultiLineTextTool placed at the bend point and turned to the second
 * segment's angle. Holding Ctrl snaps cursor points to the grid, and Shift makes segments
 * orthogonal.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Edit;
using GuiLabs.Undo;
using CircuitDesignPackage.Setting;
using LocalizationPackage;
using CircuitDesignPresentor.GraphicsConfig;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Command;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using ZenbeNex.View;

namespace CircuitDesignPresentor.CreationTool
{
    public class LeaderLineTool : CreateHarnessTool, IController
    {
        PointD _clickPoint;
        PointD _movePoint;
        /// <summary>
        /// Bend point between the two segments; the text tool is also started here.
        /// </summary>
        PointD _middlePoint;

        SegmentFigure _fstSeg;
        SegmentFigure _secSeg;
        FillPolylineFigure _arrowFig;

        /// <summary>
        /// Compound of the finished segments and arrow, built by MakeDimLeaderFigure and recorded
        /// by ExecuteLeaderLine.
        /// </summary>
        CompoundFigure _leaderLineF;

        List<NoteGraphics> _ngs;

        /// <summary>
        /// Set by GetPoint while Ctrl is held; clicks and moves then use the grid-snapped _point
        /// instead of the raw cursor position.
        /// </summary>
        bool _ctrlSnap;

        ISnapController _snapController;
        /// <summary>
        /// Grid-snapped point computed at the end of each mouse move, so a click or move reads the
        /// value left by the previous move event.
        /// </summary>
        PointD _point = PointD.Empty;

        public LeaderLineTool(ICircuitDesign design)
            : base(design)
        {
            _movePoint = new PointD(0, 0);
            _clickPoint = new PointD(0, 0);
            _middlePoint = new PointD(0, 0);

            // Falls back to default settings when the design has no project or no project setting.
            ProjectSetting setting = new ProjectSetting();
            if (_design.Project != null && _design.Project.Setting != null) { setting = _design.Project.Setting; }
            _ngs = NoteCreator.CreateSymbolLeaderLine(setting, MenuStrings.SelectLeaderLine);

            _snapController = design.Presentor.SnapController;
        }

        #region IController Memebers

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (_ctrlSnap) _clickPoint = _point;
                else SetPoint(e.Location, ref _clickPoint);

                // The click is counted first, so the stage checks below see the counter for this
                // click: 0 after the first, 1 after the second, 2 after the third.
                IncreaseClickCounter();

                if (IsOneClick)
                {
                    _startPoint = new PointD(_clickPoint);

                    // A snap point found during mouse moves overrides the start point.
                    if (_snapController.ExistSnapPoint)
                    {
                        _startPoint.X = _snapController.SnapPointX;
                        _startPoint.Y = _snapController.SnapPointY;
                    }
                }

                if (IsTwoClick)
                {
                    _middlePoint = new PointD(_clickPoint);
                    _fstSeg = new SegmentFigure(_startPoint, _middlePoint);

                    // Only Shift on its own counts, since ModifierKeys is compared for equality.
                    // The bend point then takes the end of the straightened segment.
                    if (Control.ModifierKeys == Keys.Shift)
                    {
                        EditHelper.MakeOrthogonal(_fstSeg, true);
                        _middlePoint.X = _fstSeg.X2;
                        _middlePoint.Y = _fstSeg.Y2;
                    }
                }

                if (IsThreeClick)
                {
                    _endPoint = _clickPoint;
                    _secSeg = new SegmentFigure(_middlePoint, _clickPoint);

                    if (Control.ModifierKeys == Keys.Shift)
                    {
                        EditHelper.MakeOrthogonal(_secSeg, true);
                        _endPoint = new PointD(_secSeg.X2, _secSeg.Y2);
                    }

                    MakeDimLeaderFigure();
                    // The line is recorded only when the arrow and both segments exist.
                    if (_arrowFig != null && _fstSeg != null && _secSeg != null)
                    {
                        ExecuteLeaderLine();
                    }
                }
            }
        }


        public void OnMouseDoubleDown(MouseEventArgs e) { }

        public void OnMouseMove(MouseEventArgs e)
        {
            _mouseHoverDetector.SetMouseMovePosition(e.X, e.Y);

            if (_ctrlSnap) _movePoint = _point;
            else SetPoint(e.Location, ref _movePoint);

            // Before the second click, the first segment follows the cursor and the arrow is
            // rebuilt from it. After that only the second segment moves, so the arrow stays as
            // last built.
            if (IsOneClick)
            {
                _fstSeg = new SegmentFigure(_startPoint, _movePoint);

                if (Control.ModifierKeys == Keys.Shift) EditHelper.MakeOrthogonal(_fstSeg, true);

                MakeBaseArrowFigure();
            }

            if (IsTwoClick)
            {
                _secSeg = new SegmentFigure(_middlePoint, _movePoint);
                if (Control.ModifierKeys == Keys.Shift)
                {
                    EditHelper.MakeOrthogonal(_secSeg, true);
                }
            }

            // The snap controller is reset and checked after the redraw, so its result is used on
            // the next click or move.
            _design.Presentor.View.UpdateDynamicView();
            _snapController.Init(e.X, e.Y);
            _snapController.Check(e.Location);

            _point = GetPoint(e.Location);
        }

        public void OnMouseUp(MouseEventArgs e) { }

        #endregion

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter after the second click drops the second segment, so the leader is the
                // first segment plus the arrow, and the text angle becomes 0.
                if (IsTwoClick && _fstSeg != null)
                {
                    _secSeg = null;
                    if (MakeDimLeaderFigure())
                    {
                        ExecuteLeaderLine();
                        _design.Presentor.View.UpdateDynamicView();
                    }
                }
            }
        }

        public void Update() { }

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            Color gColor = GraphicsHelper.GetComplementaryColor(_design.Presentor.View.SurfaceColor);
            // _defaultPen is shared through the base class, so it is recoloured to the
            // background's complement for the ghosts and restored afterwards.
            Color defaultPenColor = _defaultPen.Color;
            _defaultPen.Color = gColor;
            DrawGhost(graphics, _fstSeg, _defaultPen);
            DrawGhost(graphics, _secSeg, _defaultPen);
            DrawGhost(graphics, _arrowFig, _defaultPen);
            _defaultPen.Color = defaultPenColor;

            if (_ctrlSnap)
            {
                ProjectSetting projectSetting = _design.Project?.Setting ?? new ProjectSetting();
                Pen pen = GraphicsConfigHelper.GetPen(projectSetting, "CircuitDrawPenID");
                // An 8-pixel square is centred on the snapped grid point: with a = 4 it spans x-4
                // to x+4 and y-4 to y+4.
                float x = (float)CadView.XPositionToPixel(_point.X);
                float y = (float)CadView.YPositionToPixel(_point.Y);
                float size = 8f;
                float a = size / 2f;
                graphics.DrawRectangle(pen, x - a, y - a, size, size);
            }
        }

        void MakeBaseArrowFigure()
        {
            _arrowFig = EditHelper.MakeDimensionArrow(_design.Presentor.View, _fstSeg, true, true);
        }

        void ExecuteLeaderLine()
        {
            List<AbstractAction> actions = new List<AbstractAction>();

            actions.Add(new CreateFigureAction(_leaderLineF, _design.Presentor.FigureContainer, _design.Presentor.SelectionService));

            // Recording inside one transaction makes the creation a single undo step.
            using (Transaction.Create(_design.ActionManager))
            {
                foreach (AbstractAction action in actions)
                {
                    _design.ActionManager.RecordAction(action);
                }
            }

            _design.Presentor.View.RenderAll();
            _design.Presentor.View.RestoreSelectionMode();

            // Angle from the bend point to the end point; it is forced to 0 when the line was
            // finished without a second segment.
            double angle = GeometryUtil.GetAngle(_middlePoint, _endPoint);
            if (_secSeg == null) angle = 0;

            // Assigning the new controller hands further input to the text tool at the bend point.
            MultiLineTextTool localSpecificationTool = new MultiLineTextTool(_design, _middlePoint, angle);
            _design.Presentor.Controller = localSpecificationTool;
        }

        bool MakeDimLeaderFigure()
        {
            // Returns false only when no arrow exists, and none is built until a move after the
            // first click. Otherwise it groups whichever segments exist into a compound tagged
            // "Leaderline".
            if (_arrowFig == null) return false;

            List<IFigure> figures = new List<IFigure>();
            Color linesColor = GraphicsHelper.GetComplementaryColor(_design.Presentor.View.SurfaceColor);

            if (_fstSeg != null)
            {
                _fstSeg.StrokeColor = linesColor;
                figures.Add(_fstSeg);
            }
            if (_secSeg != null)
            {
                _secSeg.StrokeColor = linesColor;
                figures.Add(_secSeg);
            }
            if (_arrowFig != null)
            {
                figures.Add(_arrowFig);
            }

            _leaderLineF = new CompoundFigure(figures);
            _leaderLineF.Tag = "Leaderline";

            return true;
        }
        PointD GetPoint(Point mouseLocation)
        {
            double x = CadView.XPixelToPosition(mouseLocation.X);
            double y = CadView.YPixelToPosition(mouseLocation.Y);

            // This is a bitwise test, so Ctrl counts even with other modifiers held, unlike the
            // Shift checks, which need Shift alone.
            bool ctrl = (Keys.Control & Control.ModifierKeys) == Keys.Control;
            if(ctrl)
            {
                double gridX = Grid;
                double gridY = Grid;
                x = GeometryUtil.SnapToGrid(x, gridX);
                y = GeometryUtil.SnapToGrid(y, gridY);
                _ctrlSnap = true;
            }
            else
            {
                _ctrlSnap = false;
            }

            return new PointD(x, y);
        }

        /// <summary>
        /// These read the counter that the base class advances in IncreaseClickCounter.
        /// </summary>
        bool IsOneClick { get { return _clickCounter == 0; } }
        bool IsTwoClick { get { return _clickCounter == 1; } }
        bool IsThreeClick { get { return _clickCounter == 2; } }
    }
}

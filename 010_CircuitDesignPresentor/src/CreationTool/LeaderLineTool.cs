/*
 * Lets the user draw a leader line in up to three left clicks and then hands off to text entry.
 * The first click fixes the start point, using the snap point when one exists. The second click
 * fixes the bend point, and the third click fixes the end. Return after the second click finishes
 * with only the first segment. While the mouse moves, the current segment and the arrowhead on the
 * first segment are rebuilt and drawn as ghosts. On finishing, the segments and arrow are grouped
 * into one compound figure and recorded as a create action. Control then passes to a
 * MultiLineTextTool placed at the bend point.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Edit;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using LocalizationPackage;

namespace CircuitDesignPresentor.CreationTool
{
    public class LeaderLineTool : CreateHarnessTool, IController
    {
        #region Field
        private PointD _clickPoint;
        private PointD _movePoint;
        private PointD _middlePoint;
        private SegmentFigure _fstSeg;
        private SegmentFigure _secSeg;
        private FillPolylineFigure _arrowFig;
        private CompoundFigure _leaderLineF;
        /// <summary>
        /// Built once in the constructor and drawn first on every Redraw.
        /// </summary>
        private List<NoteGraphics> _ngs;
        #endregion

        #region Constructor
        public LeaderLineTool(ICircuitDesign design)
            : base(design)
        {
            _movePoint = new PointD(0, 0);
            _clickPoint = new PointD(0, 0);
            _middlePoint = new PointD(0, 0);
            // A fresh setting is used when the design has no project or the project has no
            // setting, so NoteCreator always receives a non-null setting.
            ProjectSetting setting = new ProjectSetting();
            if (_design.Project != null && _design.Project.Setting != null)
            {
                setting = _design.Project.Setting;
            }

            _ngs = NoteCreator.Create(setting, MenuStrings.MFG_LEADERLINE, false);
        }
        #endregion

        #region IController Members

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                SetPoint(e.Location, ref _clickPoint);
                // The counter is advanced before the checks below, so they see the count that
                // includes this click; the three counts differ, so at most one branch runs per
                // click.
                IncreaseClickCounter();

                if (IsOneClick)
                {
                    _startPoint = new PointD(_clickPoint);
                    // A snap point found during the last OnMouseMove replaces the raw click as the
                    // start.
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
                    // Equality means Shift held alone; Shift combined with Ctrl or Alt does not
                    // constrain the segment.
                    if (System.Windows.Forms.Control.ModifierKeys == Keys.Shift)
                    {
                        EditHelper.MakeOrthogonal(_fstSeg, true);
                        // The bend point is taken from the constrained segment's end, so the
                        // second segment starts exactly where the straightened first one stops.
                        _middlePoint.X = _fstSeg.X2;
                        _middlePoint.Y = _fstSeg.Y2;
                    }
                }

                if (IsThreeClick)
                {
                    _endPoint = _clickPoint;
                    _secSeg = new SegmentFigure(_middlePoint, _clickPoint);
                    if (System.Windows.Forms.Control.ModifierKeys == Keys.Shift)
                    {
                        EditHelper.MakeOrthogonal(_secSeg, true);
                        // With Shift held, the end point comes from the constrained segment rather
                        // than the raw click.
                        _endPoint = new PointD(_secSeg.X2, _secSeg.Y2);
                    }

                    //3. Command Register
                    MakeDimLeaderFigure();
                    // The arrow exists only if the mouse moved after the first click, because only
                    // OnMouseMove builds it; without it nothing is recorded.
                    if (_arrowFig != null && _fstSeg != null && _secSeg != null)
                    {
                        ExecuteLeaderLine();
                    }
                }
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }


        public void OnMouseMove(MouseEventArgs e)
        {
            _mouseHoverDetector.SetMouseMovePosition(e.X, e.Y);
            SetPoint(e.Location, ref _movePoint);
            // Between the first and second click, the first segment follows the cursor and the
            // arrow is rebuilt on each move.
            if (IsOneClick)
            {
                _fstSeg = new SegmentFigure(_startPoint, _movePoint);
                if (System.Windows.Forms.Control.ModifierKeys == Keys.Shift) EditHelper.MakeOrthogonal(_fstSeg, true);
                MakeBaseArrowFigure();
            }

            // Between the second and third click, only the second segment follows the cursor; the
            // arrow stays on the first segment.
            if (IsTwoClick)
            {
                _secSeg = new SegmentFigure(_middlePoint, _movePoint);
                if (System.Windows.Forms.Control.ModifierKeys == Keys.Shift)
                {
                    EditHelper.MakeOrthogonal(_secSeg, true);
                }
            }

            _design.Presentor.View.UpdateDynamicView();
            // Snap state is recomputed after the redraw from this cursor position and is read on
            // the next first click.
            _snapController.Init(e.X, e.Y);
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Return finishes early only after the second click; clearing the second segment
                // leaves a figure made of the first segment and the arrow.
                if (IsTwoClick && _fstSeg != null)
                {
                    _secSeg = null;

                    //3. Command Register
                    if (MakeDimLeaderFigure())
                    {
                        ExecuteLeaderLine();

                        _design.Presentor.View.UpdateDynamicView();
                    }
                }
            }
        }
        #endregion

        #region Graphics Redraw
        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            // Notes are drawn first, so the ghosts appear on top of them.
            EditHelper.DrawNoteGraphics(graphics, _ngs);
            Color inverted = GraphicsHelper.GetComplementaryColor(_design.Presentor.View.SurfaceColor);
            Color origin = _defaultPen.Color;
            // The shared pen is recoloured to contrast with the view surface for the ghosts, then
            // restored so other users of the pen keep its colour.
            _defaultPen.Color = inverted;
            DrawGhost(graphics, _fstSeg, _defaultPen);
            DrawGhost(graphics, _secSeg, _defaultPen);
            DrawGhost(graphics, _arrowFig, _defaultPen);
            _defaultPen.Color = origin;
        }
        #endregion

        #region Implementation

        private void MakeBaseArrowFigure()
        {
            _arrowFig = EditHelper.MakeDimensionArrow(
                        _design.Presentor.View, 
                        _fstSeg, true, true);
            
        }

        private void ExecuteLeaderLine()
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            actions.Add(new CreateFigureAction(_leaderLineF, _design.Presentor.FigureContainer, _design.Presentor.SelectionService));
            // The create action is recorded inside a transaction on the action manager, so the
            // whole leader line is grouped as one undo step.
            using (Transaction.Create(_design.ActionManager))
            {
                foreach (AbstractAction action in actions)
                {
                    _design.ActionManager.RecordAction(action);
                }
            }

            _design.Presentor.View.RenderAll(true);
            _design.Presentor.View.RestoreSelectionMode();

            double angle = GeometryUtil.GetAngle(_middlePoint,_endPoint);
            // When Return finished the line there is no second segment, so the text stays
            // unrotated.
            if (_secSeg == null) angle = 0;
            // Replacing the controller opens the text dialog at once, because that constructor
            // shows it modally.
            MultiLineTextTool multiLineTextTool = new MultiLineTextTool(_design,_middlePoint,angle);
            _design.Presentor.Controller = multiLineTextTool;
        }

        private bool MakeDimLeaderFigure()
        {
            // This is the only failure case; without an arrow, no compound figure is built.
            if (_arrowFig == null) return false;
            List<IFigure> figures = new List<IFigure>();
            // Segment strokes get the surface's complementary colour, matching the ghost colour
            // used in Redraw.
            Color inverted = GraphicsHelper.GetComplementaryColor(_design.Presentor.View.SurfaceColor);
            if (_fstSeg != null)
            {
                _fstSeg.StrokeColor = inverted;
     
                figures.Add(_fstSeg);
            
            }
            if (_secSeg != null)
            {
                _secSeg.StrokeColor = inverted;
                
                figures.Add(_secSeg);

            }
            
            if (_arrowFig != null)
            {
                figures.Add(_arrowFig);
            }
            // The compound figure holds, in order, the first segment, the second segment if
            // present, and the arrow.
            _leaderLineF = new CompoundFigure(figures);
            _leaderLineF.Tag = "Leaderline";

            return true;
            
        }
        #endregion

        #region Properties
        /// <summary>
        /// Counts 0, 1 and 2 mean that one, two or three points have been clicked.
        /// </summary>
        bool IsOneClick { get { return _clickCounter == 0; } }

        bool IsTwoClick { get { return _clickCounter == 1; } }

        bool IsThreeClick { get { return _clickCounter == 2; } }
        #endregion
    }
}

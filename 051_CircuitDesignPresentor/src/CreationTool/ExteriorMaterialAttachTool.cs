/*
 * Draws a leader line attached to a figure on a given layer: an arrowhead plus one or two line
 * segments placed in up to three left clicks. Before the first click, hovering highlights whatever
 * the collision checker hits. The first click must hit a figure, the second fixes a bend point,
 * and the third fixes the end. Holding Shift snaps either segment to horizontal or vertical. When
 * the leader is complete, MakeDimLeaderFigure builds the compound figure and raises Completed, so
 * a listener can read CollisionFigure and LeaderFigure. Pressing Return after two clicks finishes
 * the leader with the first segment only.
 */
using CircuitDesignPresentor.Create.Text.MFG;
using CircuitDesignPresentor.Edit;
using LocalizationPackage;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex.Command;

namespace CircuitDesignPresentor.CreationTool
{
    public class ExteriorMaterialAttachTool : CreateHarnessTool, IController
    {
        public delegate void CompleteActionHandler();
        /// <summary>
        /// Raised each time MakeDimLeaderFigure builds a leader, after LeaderFigure has been set.
        /// </summary>
        public event CompleteActionHandler Completed;

        /// <summary>
        /// Arrowhead size in model units: the arrow is 2.5 long, and 0.425 is half its base width.
        /// </summary>
        public const double ArrowLength = 2.5;
        public const double HalfWidth = 4.25 / 10.0;
        private PointD _clickPoint;
        private PointD _movePoint;
        private PointD _middlePoint;

        /// <summary>
        /// Semi-transparent red pen, 10 wide with round caps, used to highlight the figure under
        /// the cursor or under the first click.
        /// </summary>
        private readonly Pen _hilightPen;
        private readonly ICollisionChecker _collCheck;

        private SegmentFigure _fstSeg;
        private SegmentFigure _secSeg;
        private FillPolylineFigure _arrowFig;
        private CompoundFigure _leaderLineF;
        private IFigure _collisionF;

        List<NoteGraphics> _ngs;

        public IFigure CollisionFigure { get { return _collisionF; } }
        public IFigure LeaderFigure { get { return _leaderLineF; } }

        public ExteriorMaterialAttachTool(CircuitDesignPackage.Document.ICircuitDesign design, string collCheckLayer)
            : base(design)
        {
            _movePoint = new PointD(0.0, 0.0);
            _clickPoint = new PointD(0.0, 0.0);
            _middlePoint = new PointD(0.0, 0.0);

            _hilightPen = GraphicsFactory.GetPen("HilightPen_200Round");
            _hilightPen.Color = Color.FromArgb(200, Color.Red);
            _hilightPen.Width = 10;
            _hilightPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            _collCheck = new ZenbeNex.Kernel.CollisionChecker2(
                    design.Presentor.View,
                    design.Presentor.SelectionService,
                    CircuitDesignPackage.AppHelper.GetLayer(design, collCheckLayer), null);

            // Note graphics built for the checked layer; Redraw paints them on every refresh.
            _ngs = NoteCreator.CreateSelection(_design.Project.Setting, MenuStrings.KBL, collCheckLayer);
        }

        /// <summary>
        /// Resets the click counter and clears the preview and leader figures so the tool can draw
        /// a new leader.
        /// </summary>
        public void Init()
        {
            Initialize();
            InitClickCounter();
            _fstSeg = null;
            _secSeg = null;
            _arrowFig = null;
            _leaderLineF = null;
        }

        #region IController Members
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            SetPoint(e.Location, ref _clickPoint);

            // The counter is advanced first, so IsOneClick here means the click just made is the
            // first one.
            IncreaseClickCounter();

            if (IsOneClick)
            {
                _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);

                _collCheck.Execute(_clickPoint);
                // A first click that hits nothing is not counted: the counter is stepped back, so
                // the tool keeps waiting for a click on a figure of the layer.
                if (!_collCheck.Success)
                {
                    DecreaseClickCounter();
                    return;
                }

                _collisionF = _collCheck.CollisionFigure;
                ILineSegment line = _collCheck.CollisionFigure as ILineSegment;
                // When the hit figure is a line segment, the start point moves to the closest
                // point on it, so the arrow tip sits exactly on the line.
                if (line != null)
                {
                    PointD closestPoint = GeometryUtil.ClosestPointOnLineSegment(_clickPoint.X, _clickPoint.Y,
                                                                line.X1, line.Y1, line.X2, line.Y2);
                    _startPoint = closestPoint;
                }
                else
                {
                    _startPoint = new PointD(_clickPoint);
                }
            }

            if (IsTwoClick)
            {
                _middlePoint = new PointD(_clickPoint);
                _fstSeg = new SegmentFigure(_startPoint, _middlePoint);

                // With Shift held, the first segment is made axis-aligned and the bend point is
                // moved to its new end so the second segment starts there.
                if (Control.ModifierKeys == Keys.Shift)
                {
                    MakeOrthogonal(_fstSeg);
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
                    MakeOrthogonal(_secSeg);
                }

                MakeDimLeaderFigure();
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        /// <summary>
        /// Rubber-band feedback: before any click it only hit-tests for highlighting. After one
        /// click it previews the first segment and arrow, and after two clicks it previews the
        /// second segment.
        /// </summary>
        public void OnMouseMove(MouseEventArgs e)
        {
            SetPoint(e.Location, ref _movePoint);

            if (IsNoneClick)
            {
                _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
                _collCheck.Execute(_movePoint);
            }
            if (IsOneClick)
            {
                _fstSeg = new SegmentFigure(_startPoint, _movePoint);
                if (Control.ModifierKeys == Keys.Shift) MakeOrthogonal(_fstSeg);

                // The arrow is rebuilt on every move from the current first segment;
                // MakeDimLeaderFigure later refuses to finish when this left _arrowFig null.
                MakeBaseArrowFigure();
            }

            if (IsTwoClick)
            {
                _secSeg = new SegmentFigure(_middlePoint, _movePoint);

                if (Control.ModifierKeys == Keys.Shift)
                {
                    MakeOrthogonal(_secSeg);
                }
            }

            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e) { }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Return after the second click finishes the leader without a second segment by
                // clearing the rubber-band _secSeg before building.
                if (IsTwoClick)
                {
                    if (_fstSeg != null)
                    {
                        _secSeg = null;
                        if (MakeDimLeaderFigure()) _design.Presentor.View.UpdateDynamicView();
                    }
                }
            }
        }
        #endregion

        #region IController Members

        public void Update()
        {
        }


        public void Redraw(Graphics graphics)
        {
            //***** note view mode
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            var v = _design.Presentor.View.ViewHandler;

            //***** draw figure to canvas
            if (_collCheck.Success) _collCheck.CollisionFigure.HighlightDraw(graphics, v, _hilightPen, null);
            if (_arrowFig != null) _arrowFig.HighlightDraw(graphics, v, _defaultPen, null);
            if (_fstSeg != null) _fstSeg.HighlightDraw(graphics, v, _ghostPen, null);
            if (_secSeg != null) _secSeg.HighlightDraw(graphics, v, _ghostPen, null);
        }
        #endregion

        #region Private Member Functions
        /// <summary>
        /// Builds a triangle arrowhead with its tip at the first segment's start. The segment must
        /// be at least 3.125 long (2.5 × 1.25). For example, for (0,0)→(10,0) the direction is
        /// (1,0), the base centre is (2.5,0), and the perpendicular offsets give the points (0,0),
        /// (2.5,0.425) and (2.5,-0.425).
        /// </summary>
        private void MakeBaseArrowFigure()
        {
            double totalLength = _fstSeg.Length;
            double need = ArrowLength * 1.25;
            if (totalLength < need)
            {
                _arrowFig = null;
                return;
            }

            double x0 = _fstSeg.X1;
            double y0 = _fstSeg.Y1;
            Vector2D dxy = new Vector2D(_fstSeg.X2 - _fstSeg.X1, _fstSeg.Y2 - _fstSeg.Y1);
            dxy.ToNormalize();

            double x1 = x0 + (dxy.X * ArrowLength);
            double y1 = y0 + (dxy.Y * ArrowLength);

            Vector2D dd = new Vector2D(-dxy.Y, dxy.X);
            Vector2D d = new Vector2D(-dd.X, -dd.Y);

            double x2 = x1 + (dd.X * HalfWidth);
            double y2 = y1 + (dd.Y * HalfWidth);

            double x3 = x1 + (d.X * HalfWidth);
            double y3 = y1 + (d.Y * HalfWidth);

            List<PointD> points = new List<PointD>() { new PointD(x0, y0), new PointD(x2, y2), new PointD(x3, y3) };

            // The complementary colour of the view surface keeps the arrow visible on any
            // background.
            Color lineColor = GraphicsHelper.GetComplementaryColor(_design.Presentor.View.SurfaceColor);

            _arrowFig = new FillPolylineFigure(points.ToArray(), lineColor)
            { StrokeColor = lineColor };
        }

        /// <summary>
        /// Gathers the existing segments and the arrow into a compound tagged "Leaderline" and
        /// notifies Completed. It returns false and builds nothing when the first segment was too
        /// short for an arrow.
        /// </summary>
        private bool MakeDimLeaderFigure()
        {
            if (_arrowFig == null) return false;

            List<IFigure> figList = new List<IFigure>();
            Color _lineColor = GraphicsHelper.GetComplementaryColor(_design.Presentor.View.SurfaceColor);

            if (_fstSeg != null)
            {
                _fstSeg.StrokeColor = _lineColor;
                figList.Add(_fstSeg);
            }
            if (_secSeg != null)
            {
                _secSeg.StrokeColor = _lineColor;
                figList.Add(_secSeg);
            }
            if (_arrowFig != null)
            {
                figList.Add(_arrowFig);
            }

            _leaderLineF = new CompoundFigure(figList) { Tag = "Leaderline" };

            if (Completed != null)
            {
                Completed();
            }

            return true;
        }

        /// <summary>
        /// Snaps the segment's second end to the dominant axis through its first end. For
        /// (0,0)→(3,5), deltaX 3 &lt; deltaY 5, so X2 becomes 0 and the segment turns vertical.
        /// Equal deltas make it horizontal.
        /// </summary>
        private void MakeOrthogonal(SegmentFigure sf)
        {
            if (sf == null) return;

            double deltaX = Math.Abs(sf.X2 - sf.X1);
            double deltaY = Math.Abs(sf.Y2 - sf.Y1);
            if (deltaX < deltaY) { sf.X2 = sf.X1; }
            else { sf.Y2 = sf.Y1; }
        }
        /// <summary>
        /// A negative counter means no click has been counted yet; this is the state in which
        /// hovering only hit-tests.
        /// </summary>
        private bool IsNoneClick { get { return _clickCounter < 0; } }
        private bool IsOneClick { get { return _clickCounter == 0; } }
        private bool IsTwoClick { get { return _clickCounter == 1; } }
        private bool IsThreeClick { get { return _clickCounter == 2; } }
        #endregion
    }
}

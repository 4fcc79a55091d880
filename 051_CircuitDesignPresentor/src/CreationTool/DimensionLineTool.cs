/*
 * Builds a dimension line between two points in three left clicks and commits it as one undoable
 * step. The first click sets the start point and the second sets the end point; each snaps to a
 * node's centre when it lands near one. While the cursor moves after the second click,
 * DrawFigureList rebuilds a preview. The preview holds a dimension segment offset toward the
 * cursor, two extension lines, two arrowheads and a length label. The third click runs
 * ExecuteDimension, which records creation of the label and dimension. When both clicked nodes
 * share a schematic segment, it also links the dimension to that segment.
 */
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing;

namespace CircuitDesignPresentor.CreationTool
{
    public class DimensionLineTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Filled from each left mouse-down by SetPoint; the tool reads the start and end points
        /// instead of this value.
        /// </summary>
        PointD _clickPoint = new PointD(0, 0);
        PointD _movePoint = new PointD(0, 0);
        Font _font = null;

        //draw property
        IFigure _text = null;
        /// <summary>
        /// Preview line, drawn with the default pen: it follows the cursor after the first click
        /// and becomes the start-to-end segment after the second.
        /// </summary>
        SegmentFigure _guideLine = null;
        /// <summary>
        /// Compound preview built by DrawFigureList; the third click commits only when this is
        /// non-null, so a third click with no prior mouse move does nothing.
        /// </summary>
        CompoundFigure _dimension = null;

        /// <summary>
        /// Set only when a click lands on a node; GetSegmentSchm needs both this and _endNode to
        /// find the shared segment.
        /// </summary>
        CircuitDesignPackage.Connectivity.SchmConn _startNode = null;
        CircuitDesignPackage.Connectivity.SchmConn _endNode = null;
        /// <summary>
        /// Hit radius for node snapping, 1.2 times the design's node radius, so a click slightly
        /// outside a node still snaps to it.
        /// </summary>
        double _nodeRadius = 0.0;

        public DimensionLineTool(CircuitDesignPackage.Document.ICircuitDesign design)
           : base(design)
        {
            _font = new Font("Arial", 15, FontStyle.Regular);

            _nodeRadius = CircuitDesignPackage.AppHelper.GetNodeRadius(_design) * 1.2f;
        }

        public void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // The counter is advanced before the checks, so each Is...Click property describes
                // the click just made: a reading of 0 means the first click, 1 the second, 2 the
                // third.
                SetPoint(e.Location, ref _clickPoint);
                IncreaseClickCounter();

                // The first and second clicks both go through SetClickPoint, which uses the
                // counter to decide whether to fill the start or the end point.
                if (IsOneClick) SetClickPoint(e.Location);
                if (IsTwoClick) SetClickPoint(e.Location);

                if (IsThreeClick)
                {
                    if (_dimension != null)
                    {
                        ExecuteDimension();
                    }
                }
            }
        }

        public void OnMouseDoubleDown(System.Windows.Forms.MouseEventArgs e) { }

        public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            _mouseHoverDetector.SetMouseMovePosition(e.X, e.Y);
            SetPoint(e.Location, ref _movePoint);

            // After one click, the guide line is rebuilt from the start point to the cursor on
            // every move.
            if (IsOneClick) _guideLine = new SegmentFigure(new PointD(_startPoint.X, _startPoint.Y), new PointD(_movePoint.X, _movePoint.Y));
            // After two clicks, the cursor position sets the offset of the dimension preview.
            if (IsTwoClick) DrawFigureList(e.Location);

            // Refreshes the dynamic layer, which calls Redraw to paint the guide, label and
            // preview.
            _design.Presentor.View.UpdateDynamicView();

            _snapController.Init(e.X, e.Y);
        }

        public void OnMouseUp(System.Windows.Forms.MouseEventArgs e) { }

        public void OnKeyDown(System.Windows.Forms.KeyEventArgs e) { }

        public void Update() {}

        public void Redraw(Graphics graphics)
        {
            if (_guideLine != null) _guideLine.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _defaultPen, null);

            if (_text != null)
            {
                // The label needs a white brush; a new brush is created only when none exists or
                // the current one has another colour.
                if (_brush == null || _brush.Color.ToArgb() != Color.White.ToArgb()) _brush = new SolidBrush(Color.White);
                _text.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, _brush);
            }
            if (_dimension != null) _dimension.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _drawPen, null);
        }

        /// <summary>
        /// Resolves a click to a model point. When the check within _nodeRadius hits a node, the
        /// point snaps to that circle's centre and the node's connection is looked up by the
        /// figure's UniqueName. On a miss the raw point is used and the stored node is left
        /// unchanged.
        /// </summary>
        private void SetClickPoint(System.Drawing.Point mousePoint)
        {
            CircuitDesignPresentor.Collision.NodeCollisionChecker collisionCheck = new CircuitDesignPresentor.Collision.NodeCollisionChecker(_design, _nodeRadius);
            PointD tmpPoint = new PointD(0.0f, 0.0f);
            SetPoint(mousePoint, ref tmpPoint);
            collisionCheck.Execute(tmpPoint);

            if (collisionCheck.Success)
            {
                IFigure collisionFigure = collisionCheck.CollisionFigure;
                ICircle collisionCircle = collisionFigure as ICircle;

                if (IsOneClick)
                {
                    _startNode = CircuitDesignPackage.FindQueries.Schm(_design, collisionFigure.UniqueName);

                    _startPoint.X = collisionCircle.CenterX;
                    _startPoint.Y = collisionCircle.CenterY;
                }

                if (IsTwoClick)
                {
                    _endNode = CircuitDesignPackage.FindQueries.Schm(_design, collisionFigure.UniqueName);

                    _endPoint.X = collisionCircle.CenterX;
                    _endPoint.Y = collisionCircle.CenterY;
                }
            }
            else
            {
                if (IsOneClick) _startPoint = tmpPoint;
                if (IsTwoClick) _endPoint = tmpPoint;
            }
        }

        /// <summary>
        /// Searches the start node's glue points for a glue entry whose SchemSegmentId also appears
        /// on one of the end node's glue points. It looks up that segment's connection and returns
        /// it. The first match ends both loops, so when several segments link the nodes, the first
        /// one in the start node's glue order is used. Returns null when either node was not hit.
        /// </summary>
        private CircuitDesignPackage.Connectivity.SchmConn GetSegmentSchm()
        {
            string segId = string.Empty;

            if (_startNode == null || _endNode == null) return null;

            foreach (var gp in _startNode.GluePoints)
            {
                foreach (var ge in gp.Glueiers)
                {
                    CircuitDesignPackage.Schematic.GluePoint _gp = _endNode.GluePoints.Find(egp => egp.Glueiers.Exists(ege => ege.SchemSegmentId == ge.SchemSegmentId));
                    if (_gp != null)
                    {
                        segId = ge.SchemSegmentId;
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(segId))
                {
                    break;
                }
            }

            CircuitDesignPackage.Connectivity.SchmConn segmentSchm = CircuitDesignPackage.FindQueries.Schm(_design, segId);
            return segmentSchm != null ? segmentSchm : null;
        }

        /// <summary>
        /// Rebuilds the whole dimension preview from the start point, the end point and the cursor.
        /// For example, with start (0,0) and end (10,0), the label reads "10" (rounded to one
        /// decimal place) and the rotation angle comes from the start-to-end direction.
        /// </summary>
        private void DrawFigureList(System.Drawing.Point mousePoint)
        {
            SetPoint(mousePoint, ref _movePoint);
            _guideLine = new SegmentFigure(_startPoint, _endPoint);

            //기존 치수선 그리기
            List<IFigure> figList = new List<IFigure>();
            double angle = GeometryUtil.GetAngle(_startPoint.X, _startPoint.Y, _endPoint.X, _endPoint.Y);
            PointD mp = new PointD(_movePoint.X, _movePoint.Y);
            double distance = System.Math.Round(GeometryUtil.GetDistance(_startPoint, _endPoint), 1);
            // The sign of this distance picks the side: zero or positive offsets the segment
            // upward by that amount; negative offsets it downward by its absolute value. This
            // keeps the dimension on the cursor's side.
            double perpDist = GeometryUtil.GetPerpendicularDistance(new LineSegment(_startPoint, _endPoint), mp);
            PointD midPoint = new PointD(0.0, 0.0);
            SegmentFigure tmpSeg = new SegmentFigure(_startPoint, _endPoint);
            SegmentFigure dimSeg = new SegmentFigure();

            if (perpDist >= 0.0)
            {
                ILineSegment offset = GeometryUtil.GetOffsetLineSegmentOnUpper(tmpSeg, perpDist);
                dimSeg = new SegmentFigure(offset);
            }
            else
            {
                ILineSegment offset = GeometryUtil.GetOffsetLineSegmentOnLower(tmpSeg, System.Math.Abs(perpDist));
                dimSeg = new SegmentFigure(offset);
            }

            midPoint = GeometryUtil.GetCenterPoint(dimSeg.X1, dimSeg.Y1, dimSeg.X2, dimSeg.Y2);
            dimSeg.StrokeColor = Color.Blue;

            // Extension lines join each measured point to the matching end of the offset dimension
            // segment.
            SegmentFigure line1 = new SegmentFigure(_startPoint,
                                                    new PointD(dimSeg.X1, dimSeg.Y1))
            { StrokeColor = Color.Aqua };
            SegmentFigure line2 = new SegmentFigure(_endPoint,
                                                    new PointD(dimSeg.X2, dimSeg.Y2))
            { StrokeColor = Color.Aqua };
            CircuitDesignPresentor.Create.Text.MFG.MFGTextCreator mfg = new Create.Text.MFG.MFGTextCreator(_design, "Length");

            // Bounding the label by the dimension segment's fit box places the text along the
            // dimension line.
            mfg._bnd = dimSeg.FitBox;
            _text = mfg.Create(distance.ToString(), null);
            _text.Category = (int)FigureCategory.Text;

            //기존 치수선 화살표 그리기
            if (_text != null) _text.StrokeColor = Color.White;

            // Each arrowhead starts as a thin triangle with its tip at the segment end and its
            // base 4 units along +X (for example, a tip at (0,3) gives (4,4) and (4,2)). It is
            // then rotated about the tip. The start arrow uses the line angle, and the end arrow
            // adds 180 so that the two point outward in opposite directions.
            List<PointD> list = new List<PointD>();
            list.Add(new PointD(dimSeg.X1, dimSeg.Y1));
            list.Add(new PointD(dimSeg.X1 + 4, dimSeg.Y1 + 1));
            list.Add(new PointD(dimSeg.X1 + 4, dimSeg.Y1 - 1));
            FillPolylineFigure arrFigSt = new FillPolylineFigure(list.ToArray(), Color.Blue) { StrokeColor = Color.Blue };
            arrFigSt = arrFigSt.RotateAt(angle, new PointD(dimSeg.X1, dimSeg.Y1)) as FillPolylineFigure;
            arrFigSt.SetBoundBoxes();

            List<PointD> list2 = new List<PointD>();
            list2.Add(new PointD(dimSeg.X2, dimSeg.Y2));
            list2.Add(new PointD(dimSeg.X2 + 4, dimSeg.Y2 + 1));
            list2.Add(new PointD(dimSeg.X2 + 4, dimSeg.Y2 - 1));
            FillPolylineFigure arrFigEd = new FillPolylineFigure(list2.ToArray(), Color.Blue) { StrokeColor = Color.Blue };
            arrFigEd = arrFigEd.RotateAt(angle + 180, new PointD(dimSeg.X2, dimSeg.Y2)) as FillPolylineFigure;
            arrFigEd.SetBoundBoxes();

            figList.Add(arrFigSt);
            figList.Add(arrFigEd);
            figList.Add(dimSeg);
            figList.Add(line1);
            figList.Add(line2);

            // The arrows, dimension segment and extension lines become one compound figure. The
            // label is kept apart and created as its own figure.
            _dimension = new CompoundFigure(figList);
            _dimension.Category = -11000;
            _dimension.SetBoundBoxes();
        }

        /// <summary>
        /// Collects every change and records it inside a single transaction, so one undo removes
        /// the label, the dimension and any segment link together.
        /// </summary>
        private void ExecuteDimension()
        {
            List<AbstractAction> execute = new List<AbstractAction>();

            CircuitDesignPackage.Connectivity.SchmConn segmentSchm = GetSegmentSchm();
            if (segmentSchm != null)
            {
                // The update action receives the segment's current connection and a modified copy.
                // The copy's "DimensionLine" entry is added or overwritten with the dimension's
                // UniqueName, so a segment refers to at most one dimension.
                CircuitDesignPackage.Connectivity.SchmConn tmpConn = new CircuitDesignPackage.Connectivity.SchmConn(segmentSchm);
                if (tmpConn.FollowSchms.ContainsKey("DimensionLine") == false) tmpConn.FollowSchms.Add("DimensionLine", _dimension.UniqueName);
                else tmpConn.FollowSchms["DimensionLine"] = _dimension.UniqueName;

                execute.Add(new CircuitDesignPresentor.Action.UpdateEntityAction(_design.CDocument.SchematicConnMgr, segmentSchm, tmpConn));
            }

            execute.Add(new ZenbeNex.Command.CreateFigureAction(_text, _design.Presentor.FigureContainer, _design.Presentor.SelectionService));
            execute.Add(new ZenbeNex.Command.CreateFigureAction(_dimension, _design.Presentor.FigureContainer, _design.Presentor.SelectionService));

            using (var t = Transaction.Create(_design.ActionManager))
            {
                foreach (var executeAction in execute)
                {
                    _design.ActionManager.RecordAction(executeAction);
                }
            }

            // Renders the view again and returns to selection mode, which ends this tool's use.
            _design.Presentor.View.RenderAll(true);
            _design.Presentor.View.RestoreSelectionMode();
        }

        private bool IsOneClick { get { return _clickCounter == 0; } }
        private bool IsTwoClick { get { return _clickCounter == 1; } }
        private bool IsThreeClick { get { return _clickCounter == 2; } }
    }
}

/*
 * An interactive tool that dimensions the distance between two points in three click stages,
 * tracked by the inherited click counter. At stage 0 a click fixes the start point, snapping to a
 * node centre when a node is under the cursor, and mouse moves draw a guide line from it. At stage
 * 1 a click fixes the end point, and each move rebuilds a preview made of an offset dimension
 * line, arrows, extension lines and a length text. At stage 2 a click commits the text and
 * dimension in one transaction. When both ends are nodes that share a segment, that segment's
 * schematic record is also linked to the dimension.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Create.Text.MFG;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.CreationTool
{
    public class DimensionLineTool : CreateHarnessTool, IController
    {
        private PointD _clickPoint;
        private PointD _movePoint;

        private Font _font;

        private IFigure _text;
        private SegmentFigure _guideLine;
        /// <summary>
        /// Preview compound rebuilt on each move in stage 1; it is drawn by Redraw and committed by
        /// ExecuteDimension.
        /// </summary>
        private CompoundFigure _dimension;

        private SchmConn _startNode;
        private SchmConn _endNode;

        private double _nodeRadius;

        public DimensionLineTool(ICircuitDesign design) : base(design)
        {
            _clickPoint = new PointD(0, 0);
            _movePoint = new PointD(0, 0);
            _font = new Font("Arial", 15, FontStyle.Regular);
            // The pick radius is 1.2 times the node radius, so clicks slightly outside a node
            // still snap to its centre.
            _nodeRadius = AppHelper.GetNodeRadius(_design)* 1.2f;
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                SetPoint(e.Location, ref _clickPoint);
                IncreaseClickCounter();

                // The stage properties are read after IncreaseClickCounter has run, so each click
                // acts on the stage the counter has just reached.
                if (IsOneClick) SetClickPoint(e.Location);
                if (IsTwoClick) SetClickPoint(e.Location);

                if(IsThreeClick)
                {
                    if (_dimension != null)
                    {
                        ExecuteDimension();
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
            // During stage 0 the guide line runs from the fixed start point to the cursor and is
            // replaced on every move.
            if (IsOneClick) _guideLine = new SegmentFigure(new PointD(_startPoint.X, _startPoint.Y), new PointD(_movePoint.X, _movePoint.Y));
            if (IsTwoClick) DrawFigureList(e.Location);

            _design.Presentor.View.UpdateDynamicView();

            _snapController.Init(e.X, e.Y);
        }

        public void OnMouseUp(MouseEventArgs e)
        {

        }

        public void OnKeyDown(KeyEventArgs e)
        {
  
        }

        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            if (_guideLine != null) _guideLine.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _defaultPen, null);
            if(_text != null)
            {
                // A new white brush is made only when none exists or the current one is another
                // colour, so a normal redraw reuses it.
                if (_brush == null || _brush.Color.ToArgb() != System.Drawing.Color.White.ToArgb()) _brush = new SolidBrush(System.Drawing.Color.White);
                _text.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, _brush);
            }
            if (_dimension != null) _dimension.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _drawPen, null);
        }

        /// <summary>
        /// On a node hit, the point becomes the circle's centre and the node's schematic record is
        /// kept as the start or end node. On a miss, the converted mouse point is used as it is.
        /// </summary>
        private void SetClickPoint(Point mousePoint)
        {
            NodeCollisionChecker nc = new NodeCollisionChecker(_design, _nodeRadius);

            PointD pd = new PointD(0, 0);
            SetPoint(mousePoint, ref pd);

            nc.Execute(pd);
            if (nc.Success)
            {
                IFigure nodeFig = nc.CollisionFigure;
                ICircle circle = nodeFig as ICircle;
                if(IsOneClick) 
                { 
                    _startNode = FindQueries.Schm(_design, nodeFig.UniqueName);
                    _startPoint.X = circle.CenterX;
                    _startPoint.Y = circle.CenterY;
                }

                if (IsTwoClick) 
                { 
                    _endNode = FindQueries.Schm(_design, nodeFig.UniqueName); 
                    _endPoint.X = circle.CenterX;
                    _endPoint.Y = circle.CenterY;
                }
            }
            else
            {
                if (IsOneClick) _startPoint = pd;
                if (IsTwoClick) _endPoint = pd;
            }

        }

        /// <summary>
        /// Returns the schematic record of the first segment glued at both the start and end nodes,
        /// or null when either node is missing. For example, if the start node's glue elements name
        /// segments A and B and the end node's name B, the result is B's record.
        /// </summary>
        private SchmConn GetSegmentSchm()
        {
            string schmId = string.Empty;
            if(_startNode == null || _endNode == null) return null;
            foreach(GluePoint gp in _startNode.GluePoints)
            {
                foreach(GlueElement ge in gp.Glueiers)
                {
                    GluePoint egp = _endNode.GluePoints.Find(endGp => endGp.Glueiers.Exists(ege => ege.SchemSegmentId == ge.SchemSegmentId));
                    if(egp != null)
                    {
                        schmId = ge.SchemSegmentId;
                        break;
                    }
                }

                // The inner break only leaves the glue-element loop, so this check stops the outer
                // loop as soon as a shared segment is found.
                if(!string.IsNullOrEmpty(schmId))
                {
                    break;
                }
            }

            SchmConn sc = FindQueries.Schm(_design, schmId);
            if (sc != null) return sc;

            return null;
        }

        private void DrawFigureList(Point mousePoint)
        {
            SetPoint(mousePoint, ref _movePoint);
            _guideLine = new SegmentFigure(_startPoint, _endPoint);
            List<IFigure> figList = new List<IFigure>();

            // The angle of start to end is used below to turn both arrowheads along the line.
            double angle = GeometryUtil.GetAngle(_startPoint.X, _startPoint.Y, _endPoint.X, _endPoint.Y);
            PointD movePoint = new PointD(_movePoint.X, _movePoint.Y);
            // The length is rounded to one decimal place, so a distance of 12.34 is shown as 12.3.
            double lenghth = System.Math.Round(GeometryUtil.GetDistance(_startPoint, _endPoint),1);

            // The signed perpendicular distance of the cursor decides the side of the dimension
            // line. A value of zero or more offsets it on the upper side; a negative value offsets
            // it on the lower side by its absolute size.
            double perpendicularDist = GeometryUtil.GetPerpendicularDistance(new LineSegment(_startPoint, _endPoint), movePoint);

            PointD middle = new PointD(0, 0);

            SegmentFigure originalLine = new SegmentFigure(_startPoint, _endPoint);
            SegmentFigure dimensionLine = new SegmentFigure();

            if (perpendicularDist >= 0)
            {
                ILineSegment onUpperLineSegment = GeometryUtil.GetOffsetLineSegmentOnUpper(originalLine, perpendicularDist);
                dimensionLine = new SegmentFigure(onUpperLineSegment);
            }
            else
            {
                ILineSegment onLowerLineSegment = GeometryUtil.GetOffsetLineSegmentOnLower(originalLine, Math.Abs(perpendicularDist));
                dimensionLine = new SegmentFigure(onLowerLineSegment);
            }

            middle = GeometryUtil.GetCenterPoint(dimensionLine.X1, dimensionLine.Y1, dimensionLine.X2, dimensionLine.Y2);

            dimensionLine.StrokeColor = Color.Blue;

            // The extension lines join each measured end to the matching end of the offset line.
            SegmentFigure exLine1 = new SegmentFigure(_startPoint, new PointD(dimensionLine.X1, dimensionLine.Y1)) {StrokeColor = Color.Aqua };
            SegmentFigure exLine2 = new SegmentFigure(_endPoint, new PointD(dimensionLine.X2, dimensionLine.Y2)) { StrokeColor = Color.Aqua };
            

            MFGTextCreator creator = new MFGTextCreator(_design, "Length");

            // The creator's _bnd is set to the dimension line's box before Create, so the text is
            // built against that box.
            creator._bnd = dimensionLine.FitBox;

            _text = creator.Create(lenghth.ToString(), null);
            _text.Category = -86;
            if (_text != null) _text.StrokeColor = Color.White;

            // The arrowhead is a triangle with its tip at the line end and its base 4 units along
            // X, spanning plus and minus 1 in Y. Rotating it about the tip by the line angle lays
            // it along the line. The right arrow is turned a further 180 so it faces the opposite
            // way.
            FillPolylineFigure leftArrow = new FillPolylineFigure(new List<PointD>() { new PointD(dimensionLine.X1, dimensionLine.Y1), new PointD(dimensionLine.X1 + 4, dimensionLine.Y1 + 1), new PointD(dimensionLine.X1 + 4, dimensionLine.Y1 - 1) }.ToArray(), Color.Blue);
            leftArrow.StrokeColor = Color.Blue;
            leftArrow = leftArrow.RotateAt(angle, new PointD(dimensionLine.X1, dimensionLine.Y1)) as FillPolylineFigure;
            leftArrow.SetBoundBoxes();

            FillPolylineFigure rightArrow = new FillPolylineFigure(new List<PointD>() { new PointD(dimensionLine.X2, dimensionLine.Y2), new PointD(dimensionLine.X2 + 4, dimensionLine.Y2 + 1), new PointD(dimensionLine.X2 + 4, dimensionLine.Y2 - 1) }.ToArray(), Color.Blue);
            rightArrow.StrokeColor = Color.Blue;
            rightArrow = rightArrow.RotateAt(angle + 180, new PointD(dimensionLine.X2, dimensionLine.Y2)) as FillPolylineFigure;
            rightArrow.SetBoundBoxes();

            figList.Add(leftArrow);
            figList.Add(rightArrow);
            figList.Add(dimensionLine);
            figList.Add(exLine1);
            figList.Add(exLine2);
            // Arrows, dimension line and extension lines are grouped so they are drawn and
            // committed as one figure.
            _dimension = new CompoundFigure(figList);
            _dimension.Category = -11000;
            _dimension.SetBoundBoxes();
        }

        /// <summary>
        /// Queues the segment link first, then creation of the text, then creation of the
        /// dimension. All of them are recorded inside one transaction on the action manager.
        /// </summary>
        private void ExecuteDimension()
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            SchmConn schm = GetSegmentSchm();
            if(schm != null)
            {
                SchmConn followerSchm = new SchmConn(schm);
                // The "DimensionLine" entry is added or overwritten, so a segment names at most
                // one dimension.
                if (!followerSchm.FollowSchms.ContainsKey("DimensionLine")) followerSchm.FollowSchms.Add("DimensionLine", _dimension.UniqueName);
                else followerSchm.FollowSchms["DimensionLine"] = _dimension.UniqueName;

                actions.Add(new UpdateEntityAction(_design.CDocument.SchematicConnMgr, schm, followerSchm));
            }
            actions.Add(new CreateFigureAction(_text, _design.Presentor.FigureContainer, _design.Presentor.SelectionService));
            actions.Add(new CreateFigureAction(_dimension, _design.Presentor.FigureContainer, _design.Presentor.SelectionService));
            using (Transaction.Create(_design.ActionManager))
            {
                foreach (AbstractAction aa in actions)
                {
                    _design.ActionManager.RecordAction(aa);
                }
            }

            // After the commit the whole view is rendered and selection mode is restored.
            _design.Presentor.View.RenderAll(true);
            _design.Presentor.View.RestoreSelectionMode();
        }

        /// <summary>
        /// Counter values 0, 1 and 2 map to the three stages.
        /// </summary>
        private bool IsOneClick
        {
            get
            {
                return _clickCounter == 0;
            }
        }

        private bool IsTwoClick
        {
            get
            {
                return _clickCounter == 1;
            }
        }

        private bool IsThreeClick
        {
            get
            {
                return _clickCounter == 2;
            }
        }

    }

}

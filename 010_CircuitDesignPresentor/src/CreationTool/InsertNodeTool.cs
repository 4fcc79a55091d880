/*
 * Splits a wire segment in two by inserting a node at a point chosen with the mouse. On each mouse
 * move, Split hit-tests the cursor. A hit must be a line segment whose schematic connection has
 * exactly two match ids and that is not a selection-service controller. The cursor is projected
 * onto that segment, the left length is snapped, and the right length is derived from the bundle's
 * stored length. Split then places ghost wires, a ghost node and two length labels, and
 * _canInsertNode records whether it succeeded. A left click re-runs Split on the click point. It
 * passes the hit segment name, both lengths and the node point to InsertNodeCreator, then executes
 * the result and adds a marker at the new node.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Create.MFG;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Edit;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Document;
using LocalizationPackage;

namespace CircuitDesignPresentor.CreationTool
{
    public class InsertNodeTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Grid step passed to SnapToGrid when the left length is rounded.
        /// </summary>
        const double OneStepLength = 1.0;
        PointD _movePoint;

        /// <summary>
        /// Written in place by each Split and read by OnMouseDown and by the ghost figures.
        /// </summary>
        PointD _intervalPoint = new PointD(0, 0);

        List<IFigure> _hitSegments = new List<IFigure>();

        SegmentFigure _ghostLf; // ghost left wire
        SegmentFigure _ghostRf; // ghost right wire
        CircleFigure _ghostNf; // ghost node
        BackFillTextFigure _lenBftL; // texts length of left wire
        BackFillTextFigure _lenBftR; // texts length of right wire

        DefaultCollisionChecker _dcc;

        List<NoteGraphics> _ngs;

        Pen _hilightPen_nodes;

        double _lLen = 0;
        double _rLen = 0;

        /// <summary>
        /// True only while the last Split from a mouse move succeeded, and it gates drawing of the
        /// ghost wires, ghost node and labels.
        /// </summary>
        bool _canInsertNode = false; 

        /// <summary>
        /// Ring markers at component centres, filled in the constructor and extended after each
        /// successful insert.
        /// </summary>
        List<IFigure> _ghodtNodeFs = new List<IFigure>();

        public InsertNodeTool(ICircuitDesign design)
            : base(design)
        {
            this._movePoint = new PointD(0, 0);

            this._ghostLf = new SegmentFigure(0, 0, 0, 0);
            this._ghostRf = new SegmentFigure(0, 0, 0, 0);

            // The ghost node uses six times the node radius, while the markers use four times.
            this._ghostNf = new CircleFigure(0,0, AppHelper.GetNodeRadius(design) * 6);
            this._dcc = new DefaultCollisionChecker(design, -6999);

            this._ngs = NoteCreator.Create(_design.Project.Setting, MenuStrings.InsertNode, false);

            SetPen();

            CreateGhostNodeFigures();
        }

        private void SetPen()
        {
            _hilightPen_nodes = GraphicsFactory.GetPen("HilightPen_nodes");
            // Alpha 200 makes the red marker outline partly transparent.
            _hilightPen_nodes.Color = Color.FromArgb(200, Color.Red);
            _hilightPen_nodes.Width = 3.0f;
            _hilightPen_nodes.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen_nodes.EndCap = System.Drawing.Drawing2D.LineCap.Round;
        }

        private void CreateGhostNodeFigures()
        {
            ILayer layer = AppHelper.GetLayer(this._design, MfgLayerCategory.Comp);

            foreach (IFigure figure in layer.Figures)
            {
                // Adds one marker per figure on the Comp layer, at the centre of its fit box.
                AddGhostNode(new PointD(figure.FitBox.CenterX, figure.FitBox.CenterY));
            }
        }

        private void AddGhostNode(PointD pt)
        {
            CircleFigure fig = new CircleFigure(pt, AppHelper.GetNodeRadius(this._design) * 4);
            fig.SetBoundBoxes();
            _ghodtNodeFs.Add(fig);
        }

        #region IController Members

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            // Split is run again on the click location, so the insert does not rely on state left
            // by the last mouse move.
            bool res = Split(e.Location);
            if (res == false) return;

            InsertNodeCreator creator = new InsertNodeCreator(_design, this._hitSegments[0].UniqueName, _lLen, _rLen, _intervalPoint);
            EntityOperationInfo info = creator.Operate();

            // Nothing is executed or marked when the creator returns null.
            if (info == null) return; // create 조건을 만족하지 못 했음

            CircuitComponentCreation ccc = new CircuitComponentCreation(_design, info);
            ccc.Execute();

            // The new node gets the same marker as the existing components.
            AddGhostNode(this._intervalPoint);

            _design.Presentor.View.RenderAll(true);
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        { }

        public void OnMouseMove(MouseEventArgs e)
        {
            _canInsertNode = Split(e.Location);

            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnKeyDown(KeyEventArgs e)
        { }

        public void Update()
        { }

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            if(_canInsertNode){
                IViewHandler vh = _design.Presentor.View.ViewHandler;

                // The pen colour is switched to YellowGreen only for the ghost node and then
                // restored, so the wires and labels keep the original colour on every redraw.
                Color tempColor = _ghostPen.Color;

                _ghostLf.HighlightDraw(graphics, vh, _ghostPen, null);
                _ghostRf.HighlightDraw(graphics, vh, _ghostPen, null);
                _ghostPen.Color = Color.YellowGreen;
                _ghostNf.HighlightDraw(graphics, vh, _ghostPen, null);
                _ghostPen.Color = tempColor;

                
                // The labels stay null until the first successful Split.
                if(_lenBftL!=null) _lenBftL.HighlightDraw(graphics, vh, _ghostPen, Brushes.Magenta);
                if(_lenBftR!=null) _lenBftR.HighlightDraw(graphics, vh, _ghostPen, Brushes.Magenta);
            }

            if (this._ghodtNodeFs != null)
            {
                foreach (IFigure fig in this._ghodtNodeFs)
                {
                    fig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_nodes, this._brush);
                }
            }
        }
        #endregion

        protected override void Initialize()
        {
            // Resets the lengths and flag and replaces the ghost segments; _intervalPoint, the
            // ghost node and the labels keep their last values.
            _canInsertNode = false;
            this._ghostLf = new SegmentFigure(0, 0, 0, 0);
            this._ghostRf = new SegmentFigure(0, 0, 0, 0);
            this._lLen = 0;
            this._rLen = 0;
        }

        private bool Split(Point point)
        {
            _hitSegments = this._dcc.Execute(point);  // hit되지 않았을 경우 null return

            if (_hitSegments == null || _hitSegments.Count == 0) return false;
            ILineSegment ls = _hitSegments[0] as ILineSegment;
            if (ls == null) return false;

            // 선택한 mfg가 이동하는게 아니라 inter wire를 할 수 있는 위치를 찾았는지 체크
            SchmConn schmConn = FindQueries.Schm(_design, _hitSegments[0]);
            // The segment must link exactly two matches to qualify for a node insert.
            if (schmConn.MatchIds.Count != 2) return false;

            // 선택한 것이 심볼 내부에 있으면 안 됨
            if (_design.Presentor.SelectionService.FigureControllers.ContainsKey(_hitSegments[0].UniqueName)) return false; // panel에 있는 심볼(module structure symbol) 위치에서는 wire사 되지 않는다.

            // The screen point is converted into CAD coordinates, reusing _movePoint.
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, point, ref _movePoint);

            // The cursor is projected onto the segment, and the left length is the distance from
            // the segment start to that projection.
            PointD closestPt = GeometryUtil.ClosestPointOnLineSegment(_movePoint.X, _movePoint.Y, ls.X1, ls.Y1, ls.X2, ls.Y2, 0.00000001);
            this._lLen = GeometryUtil.GetDistance(closestPt.X, closestPt.Y, ls.X1, ls.Y1);
            this._lLen = GeometryUtil.SnapToGrid(this._lLen, OneStepLength);

            // The bundle's stored length is read from its WhtBundle model, as the 051 copy does.
            WhtBundle wht = _design.CDocument.EntityMgr.Find<WhtBundle>(this._hitSegments[0].UniqueName);

            // The right part uses the bundle's stored length, not the drawn length; for example,
            // Length 10 with a snapped left length of 3 gives 7.
            _rLen = wht.Length - _lLen;

            double finalTolerance = 0.001f;

            // This rejects points at either end. A snapped left length larger than the stored
            // length makes _rLen negative and is rejected here too.
            if (_lLen < finalTolerance || _rLen < finalTolerance)
            { return false; }

            // Unit direction from the start toward the projection. The node goes at the snapped
            // length along it, so on a segment along x from the origin, a projection at 3.4
            // snapped to 3 puts the node at (3, 0).
            Vector2D v = new Vector2D(closestPt.X - ls.X1, closestPt.Y - ls.Y1);
            v.ToNormalize();

            this._intervalPoint.X = ls.X1 + _lLen * v.X;
            this._intervalPoint.Y = ls.Y1 + _lLen * v.Y;

            // The left ghost runs from the segment start to the node, and the right ghost runs
            // from the node to the segment end.
            this._ghostLf.X1 = ls.X1;
            this._ghostLf.Y1 = ls.Y1;
            this._ghostLf.X2 = this._intervalPoint.X;
            this._ghostLf.Y2 = this._intervalPoint.Y;

            this._ghostRf.X1 = this._intervalPoint.X;
            this._ghostRf.Y1 = this._intervalPoint.Y;
            this._ghostRf.X2 = ls.X2;
            this._ghostRf.Y2 = ls.Y2;

            this._ghostNf.CenterX = _intervalPoint.X;
            this._ghostNf.CenterY = _intervalPoint.Y;

            _lenBftL = this.CreateLenText(_lLen, v, _ghostLf);
            _lenBftR = this.CreateLenText(_rLen, v, _ghostRf);

            return true;
        }

        private BackFillTextFigure CreateLenText(double len, Vector2D v, ILineSegment ls)
        {
            IView view = _design.Presentor.View;

            // Label text has one decimal place, size 7, and is filled with the view's surface
            // colour.
            BackFillTextFigure bftext = new BackFillTextFigure(len.ToString("0.0"), new PointD(0, 0), 7, view.SurfaceColor);
            Rectangle2D textbbox = FigureItemUtil.GetTextBoundBox(bftext, view.ViewHandler);
            bftext.SetBoundBoxes(textbbox);
            // Moves the text box centre to half of len along v from the segment start; for
            // example, start (0,0), v (1,0) and len 4 centre it at (2,0).
            Vector2D affine_v = new Vector2D(ls.X1 + len * 0.5 * v.X - textbbox.CenterX, ls.Y1 + len * 0.5 * v.Y - textbbox.CenterY);
            bftext.Move(affine_v);
            bftext.Tag = "SegmentLength";
            return bftext;
        }
    }
}

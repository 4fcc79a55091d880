/*
 * Previews and commits a scale of the selected figures about a pivot, where the scale factor comes
 * from an angle dragged around that pivot. The constructor keeps only the figures that
 * NotRotateFigureCheck lets through and starts the pivot at the center of their visible boxes; a
 * left click moves the pivot. Each mouse move rebuilds m_scaledFigureMap from the untouched
 * originals. Redraw draws the angle gauge, which stores m_sweepAngle, and then the previews. Enter
 * records one ChangeGeometryAction per original inside a single transaction, so it commits only
 * after at least one move and one redraw with a nonzero angle.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Core;
using Lemonade.Mathmatics;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CreationTool
{
    public class ConnectorSacleTool : CreateHarnessTool, IController
    {
        private readonly IHarnessDesign m_design;
        /// <summary>
        /// Originals that passed the filter, keyed as in the constructor's selection map; they are
        /// never changed here, so each preview is scaled from the original and scales do not pile
        /// up across moves.
        /// </summary>
        private IDictionary<string, IFigure> m_copySelectedFigure;
        /// <summary>
        /// Latest preview copies, keyed by each original's UniqueName; Enter looks them up by the
        /// selection key, so the two keys are expected to match.
        /// </summary>
        private IDictionary<string, IFigure> m_scaledFigureMap;
        private PointD m_movePoint;
        private PointD m_clickPoint;
        private double m_sweepAngle;
        public bool cavityBox = false;
        public ConnectorSacleTool(IHarnessDesign design, IDictionary<string, IFigure> selectedFigureMap)
            : base(design)
        {
            m_design = design;
            m_copySelectedFigure = new Dictionary<string, IFigure>();
            m_scaledFigureMap = new Dictionary<string, IFigure>();
            var selectedfigurelist = new List<IFigure>();
            // Figures for which NotRotateFigureCheck returns true are left out, so they get
            // neither a preview nor a geometry change.
            foreach (var pair in selectedFigureMap.Where(figure => !NotRotateFigureCheck(figure.Value)))
            {
                m_copySelectedFigure.Add(pair.Key, pair.Value);
                selectedfigurelist.Add(pair.Value);
            }

            m_movePoint = new PointD(0, 0);
            m_clickPoint = CenterPtFromFigures(selectedfigurelist);
            m_sweepAngle = 0;
        }

        /// <summary>
        /// Returns the center of the union of the figures' visible boxes: minx ends as the largest
        /// Right, maxx as the smallest Left, maxy as the largest Top and miny as the smallest
        /// Bottom. Example: boxes spanning X 0..10 and 5..20 give minx 20, maxx 0 and a center X of
        /// 10.
        /// </summary>
        public PointD CenterPtFromFigures(List<IFigure> figures)
        {
            if (figures.Count == 0) return new PointD(0, 0);

            double minx = figures[0].VisibleBox.Right;
            double maxy = figures[0].VisibleBox.Top;
            double maxx = figures[0].VisibleBox.Left;
            double miny = figures[0].VisibleBox.Bottom;

            foreach (var f in figures)
            {
                if(f.VisibleBox.Left < maxx)
                    maxx = f.VisibleBox.Left;
                if(f.VisibleBox.Right > minx)
                    minx = f.VisibleBox.Right;
                if (f.VisibleBox.Top > maxy)
                    maxy = f.VisibleBox.Top;
                if (f.VisibleBox.Bottom < miny)
                    miny = f.VisibleBox.Bottom;
            }

            var width = minx - maxx;
            var height = maxy - miny;
            var centerX = (minx + maxx) / 2;
            var centerY = (maxy + miny) / 2;

            var point = new PointD(centerX, centerY);
            return point;
        }

        /// <summary>
        /// Returns true for figures the scale must leave out: categories 1030 and 1027 always, and
        /// -9982 when its one-to-one parent lies on the Segment layer, or lies on the Annotation
        /// layer and that annotation's own parent lies on the Segment layer. Any other figure,
        /// including a -9982 figure with no relation entry, returns false.
        /// </summary>
        public bool NotRotateFigureCheck(IFigure figure)
        {
            switch (figure.Category)
            {
                case 1030:
                    return true;
                case 1027:
                    return true;
                case -9982:
                    var olist = m_design.RelationContainer.OneToOneRelations;
                    if (olist.ContainsKey(figure.UniqueName))
                    {
                        var pfigure = AppHelper.GetLayer(m_design, HarnessLayerType.Segment).FindFigure(olist[figure.UniqueName].ParentRelationId);
                        if (pfigure != null) return true;
                        var pfigure1 = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation).FindFigure(olist[figure.UniqueName].ParentRelationId);
                        if (pfigure1 != null && olist.ContainsKey(pfigure1.UniqueName))
                        {
                            // The annotation's unique name is used as a relation key once it is
                            // known to exist in the relation map.
                            var pfigure2 = AppHelper.GetLayer(m_design, HarnessLayerType.Segment).FindFigure(olist[pfigure1.UniqueName].ParentRelationId);
                            if (pfigure2 != null) return true;
                        }
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// Draws the gauge in pixel space: an arc for the angle from pivot to move point, a
        /// 100-pixel reference line, a second line turned by that angle, and the factor as text; it
        /// also stores the sweep that Enter tests.
        /// </summary>
        public void AngleHighlightDraw(Graphics gfx, IViewHandler vh)
        {
            double sweepAngle = GeometryUtil.GetAngle(m_clickPoint.X, m_clickPoint.Y, m_movePoint.X, m_movePoint.Y);
            Debug.WriteLine("ang : " + sweepAngle.ToString("0.000"));
            var arc = new ArcFigure(m_clickPoint.X, m_clickPoint.Y, m_design.SheetInformation.GridStepX * 1.5, 0, sweepAngle);
            var arcDrawer = DrawingConverter.GetArcDrawer(arc, vh);
            // Pen is a reference type, so the color and caps set here change the shared
            // m_highlightPen itself, and later users of it see them.
            Pen hightlightPen = m_highlightPen;
            hightlightPen.Color = Color.Red;
            hightlightPen.CustomStartCap = GraphicsFactory.CustomArrowCap;
            hightlightPen.CustomEndCap = GraphicsFactory.CustomArrowCap;

            float x0 = (float)vh.XPositionToPixel(arc.CenterX);
            float y0 = (float)vh.YPositionToPixel(arc.CenterY);

            var sp = arc.StartPoint;
            float x1 = (float)vh.XPositionToPixel(sp.X);
            float y1 = (float)vh.YPositionToPixel(sp.Y);

            var ep = arc.EndPoint;
            float x2 = (float)vh.XPositionToPixel(ep.X);
            float y2 = (float)vh.YPositionToPixel(ep.Y);

            x1 = x0 + 100;
            y1 = y0;
            float xPos = (float)vh.XPixelToPosition(x1);
            float yPos = (float)vh.YPixelToPosition(y1);

            // The second line keeps the world length of the 100-pixel reference line and is turned
            // about the pivot by the sweep angle in radians.
            var rsp = GeometryUtil.GetRotatePoint(m_clickPoint, xPos - m_clickPoint.X, MathUtil.DegreeToRadian(sweepAngle));
            x2 = (float)vh.XPositionToPixel(rsp.X);
            y2 = (float)vh.YPositionToPixel(rsp.Y);

            // The arc sits in a fixed 140-pixel square around the pivot, so its size does not
            // follow the zoom; only its start and sweep come from the arc drawer.
            gfx.DrawArc(hightlightPen, x0 - 70, y0 - 70, 140, 140, (float)arcDrawer.StartAngle, (float)arcDrawer.SweepAngle);
            hightlightPen.StartCap = LineCap.NoAnchor;
            hightlightPen.EndCap = LineCap.NoAnchor;
            gfx.DrawLine(hightlightPen, x0, y0, x1, y1);
            gfx.DrawLine(hightlightPen, x0, y0, x2, y2);

            float xValue = x0 + 6;
            float yValue = y0 + 33;
            var fontname = GraphicsFactory.GetFont("Arial");
            // The label is placed 6 pixels right of and 33 below the pivot under a 30x scale;
            // ResetTransform afterwards keeps that scale from reaching later drawing.
            gfx.TranslateTransform(xValue, yValue);
            gfx.ScaleTransform(30, 30);

            // The factor is the sweep divided by 90: 45 degrees reads 0.5, 90 reads 1.0 and 180
            // reads 2.0.
            double degree = arc.SweepAngle / 90;
            gfx.DrawString(degree.ToString("∠0.0 times"), fontname, Brushes.Beige, 0, 0);
            gfx.ResetTransform();
            m_sweepAngle = arc.SweepAngle;
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A left click moves the pivot to the clicked world position; the previews are not
                // rebuilt until the next mouse move.
                m_clickPoint.X = m_design.Presentor.View.ViewHandler.XPixelToPosition(e.X);
                m_clickPoint.Y = m_design.Presentor.View.ViewHandler.YPixelToPosition(e.Y);
                m_design.Presentor.View.RenderAll(true);
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e) { }

        public void OnMouseMove(MouseEventArgs e)
        {
            AppHelper.SetPoint(m_design, e.Location, ref m_movePoint);
            // A move point on top of the pivot gives no direction, so the previous preview is
            // kept.
            if (GeometryUtil.GetDistance(m_clickPoint, m_movePoint) < 0.0001) return;

            RotateParameter param = GeometryUtil.GetUnitRotateAngleParam(m_clickPoint.X, m_clickPoint.Y, m_movePoint.X, m_movePoint.Y);
            m_movePoint.X = param.LocationX;
            m_movePoint.Y = param.LocationY;
            double sweepAngle = param.Angle;

            Dictionary<string, IFigure> swapList = new Dictionary<string, IFigure>();
            foreach (var figure in m_copySelectedFigure.Values)
            {
                // Each original is scaled by angle/90 about the pivot, e.g. 270 degrees gives 3.0;
                // a duplicate UniqueName would make Add throw.
                var figure0 = figure.ScaleAt(sweepAngle / 90, m_clickPoint);
                swapList.Add(figure.UniqueName, figure0);
            }
            m_scaledFigureMap.Clear();
            m_scaledFigureMap = swapList;
            m_design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e) { }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (m_sweepAngle != 0 && m_scaledFigureMap.Count == m_copySelectedFigure.Count)
                {
                    // Every original must have an entry in m_scaledFigureMap, so at least one
                    // mouse move must come before Enter. Without one, nothing is committed.
                    var actionList = m_copySelectedFigure.Select(oldfigure => new ChangeGeometryAction(oldfigure.Value, m_scaledFigureMap[oldfigure.Key])).Cast<IAction>().ToList();
                    // The actions are recorded inside one transaction of the action manager, so
                    // the whole scale forms one unit.
                    using (Transaction.Create(m_design.ActionManager))
                    {
                        foreach (var action in actionList)
                        {
                            m_design.ActionManager.RecordAction(action);
                        }
                    }
                    m_design.Presentor.View.RenderAll(true);
                    m_design.Presentor.View.RestoreSelectionMode();
                }
            }
        }

        public void Update()
        {
        }

        /// <summary>
        /// The gauge is drawn first, then each preview with the preview pen; before any mouse move
        /// the map is empty and only the gauge appears.
        /// </summary>
        public void Redraw(System.Drawing.Graphics graphics)
        {
            AngleHighlightDraw(graphics, this.m_design.Presentor.View.ViewHandler);
            if (m_copySelectedFigure != null)
            {
                foreach (var figure in m_scaledFigureMap.Values)
                {
                    ViewInfo viewinfo = new ViewInfo
                    {
                        Stroke = GraphicsFactory.GetPen("PreViewPenID"),
                        RenderGraphics = graphics
                    };
                    figure.Draw(viewinfo, m_design.Presentor.View.ViewHandler);
                }
            }
            if (cavityBox)
            {
                PointD clickpoint = new PointD(m_clickPoint.X, m_clickPoint.Y);
                // Example: a pivot at (100, 50) gives a 14.4 square with corners (100, 50),
                // (114.4, 50), (114.4, 35.6) and (100, 35.6), and a circle of radius 7.2 centered
                // at (107.2, 42.8).
                PointD[] points = { new PointD(clickpoint.X, clickpoint.Y), new PointD(clickpoint.X + 14.4, clickpoint.Y), new PointD(clickpoint.X + 14.4, clickpoint.Y - 14.4), new PointD(clickpoint.X, clickpoint.Y - 14.4) };
                PolylineFigure squareF = new PolylineFigure(points, true);
                var ConnnectorF = new CircleFigure(new PointD(clickpoint.X + 7.2, clickpoint.Y - 7.2), 7.2);
                Pen pen = new System.Drawing.Pen(Color.Yellow) { Width = 3 };
                ConnnectorF.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, pen, new SolidBrush(Color.Yellow));
                squareF.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, pen, new SolidBrush(Color.Yellow));
            }
        }

		public override bool CanDraw
		{
			get
			{
				return m_clickCounter >= -1;
			}
		}

        private bool CanCreate
        {
            get
            {
                return m_clickCounter == 0;
            }
        }
    }
}

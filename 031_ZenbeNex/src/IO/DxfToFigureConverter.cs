/*
 * Converts a netDxf DxfDocument into figures in two passes. First, each block's supported entities
 * are gathered into one CompoundFigure per block; a block with none adds nothing. Second, the
 * document's top-level collections are added as separate figures, in the fixed order solids,
 * points, arcs, circles, ellipses, lines, polylines, NURBS curves, texts. Per-entity Get methods
 * map geometry to the matching figure type and share GetStrokeColor. Text figures get their bound
 * boxes from the view handler before joining a container, so m_cadView must be set when text is
 * present.
 */
using System.Collections.Generic;
using System.Drawing;
using ZenbeNex.IO;
using Lemonade.Mathmatics;
using netDxf;
using netDxf.Entities;
using netDxf.Tables;
using IPolyline = netDxf.Entities.IPolyline;
using Polyline = netDxf.Entities.Polyline;
using Text = netDxf.Entities.Text;
using ZenbeNex.Kernel;


namespace ZenbeNex.IO
{
    public class DxfToFigureConverter : IFigureConverter
    {
        private ZenbeNex.View.IView m_cadView;
        private DxfDocument m_dxfDoc;

        public DxfToFigureConverter(ZenbeNex.View.IView cadView, DxfDocument dxfDoc)
        {
            this.m_cadView = cadView;
            this.m_dxfDoc = dxfDoc;
        }

        public IList<IFigure> Convert()
        {
            // A null document gives an empty list.
            if (this.m_dxfDoc == null)
                return new List<IFigure>();
            var figureCollection = new List<IFigure>();

            foreach (var blockItem in m_dxfDoc.Blocks)
            {
                var list = new List<IFigure>();
                foreach (var entityItem in blockItem.Entities)
                {
                    // Entity types without a case here are skipped inside blocks.
                    switch (entityItem.Type)
                    {
                        case EntityType.Line:
                            list.Add(this.GetLine(entityItem as netDxf.Entities.Line));
                            break;
                        case EntityType.Point:
                            list.Add(this.GetPoint(entityItem as netDxf.Entities.Point));
                            break;
                        case EntityType.Circle:
                            list.Add(this.GetCircle(entityItem as netDxf.Entities.Circle));
                            break;
                        case EntityType.Arc:
                            list.Add(this.GetArc(entityItem as netDxf.Entities.Arc));
                            break;
                        case EntityType.Ellipse:
                            list.Add(this.GetEllipse(entityItem as netDxf.Entities.Ellipse));
                            break;
                        case EntityType.LightweightPolyline:
                            list.Add(this.GetPolyline(entityItem as netDxf.Entities.LightWeightPolyline));
                            break;
                        case EntityType.Polyline:
                            list.Add(this.GetPolyline(entityItem as netDxf.Entities.Polyline));
                            break;
                        case EntityType.NurbsCurve:
                            list.Add(this.GetCurve(entityItem as netDxf.Entities.NurbsCurve));
                            break;
                        case EntityType.Solid:
                            list.Add(this.GetSolid(entityItem as Solid));
                            break;
                        case EntityType.Text:
                            var textF = this.GetText(entityItem as Text);
                            // Text bounds are set before the figure is added to the compound
                            // figure.
                            FigureItemUtil.SetTextBoundBoxesBeforeAddContainer(textF,this.m_cadView.ViewHandler);
                            list.Add(textF);
                            break;
                    }
                }
                if (list.Count > 0)
                {
                    var compoundF = new CompoundFigure(list);
                    figureCollection.Add(compoundF);
                }
            }

            foreach (var solid in m_dxfDoc.Solids)
            {
                figureCollection.Add(this.GetSolid(solid));
            }
            foreach (var point in m_dxfDoc.Points)
            {
                figureCollection.Add(this.GetPoint(point));
            }
            foreach (var arc in m_dxfDoc.Arcs)
            {
                figureCollection.Add(this.GetArc(arc));
            }
            foreach (var circle in m_dxfDoc.Circles)
            {
                figureCollection.Add(this.GetCircle(circle));
            }
            foreach (var ellipse in m_dxfDoc.Ellipses)
            {
                figureCollection.Add(this.GetEllipse(ellipse));
            }
            foreach (var line in m_dxfDoc.Lines)
            {
                figureCollection.Add(this.GetLine(line));
            }
            foreach (var polyline in m_dxfDoc.Polylines)
            {
                BaseFigure f = null;
                // The two checks are independent. A polyline matching neither type leaves f null
                // and is skipped.
                if (polyline is Polyline)
                {
                    f = this.GetPolyline(polyline as Polyline);
                }
                if (polyline is netDxf.Entities.LightWeightPolyline)
                {
                    f = this.GetPolyline(polyline as netDxf.Entities.LightWeightPolyline);
                }
                if (f != null)
                    figureCollection.Add(f);
            }
            foreach (var curve in m_dxfDoc.NurbsCurves)
            {
                figureCollection.Add(this.GetCurve(curve));
            }
            foreach (var text in m_dxfDoc.Texts)
            {
                var fText = this.GetText(text);
                FigureItemUtil.SetTextBoundBoxesBeforeAddContainer(fText, this.m_cadView.ViewHandler);
                figureCollection.Add(fText);
            }

            return figureCollection;
        }

        private BaseFigure GetPoint(netDxf.Entities.Point point)
        {
            var f = new PointFigure(point.Location.X, point.Location.Y);
            f.StrokeColor = this.GetStrokeColor(point);
            return f;
        }

        /// <summary>
        /// Vertices are taken in order 1, 2, 4, 3, because DXF solids store their last two corners
        /// crossed. Example: corners stored as (0,0), (1,0), (0,1), (1,1) become the polygon (0,0),
        /// (1,0), (1,1), (0,1).
        /// </summary>
        private BaseFigure GetSolid(Solid solid)
        {
            var lst = new List<PointD>();
            lst.Add(new PointD(solid.FirstVertex.X, solid.FirstVertex.Y));
            lst.Add(new PointD(solid.SecondVertex.X, solid.SecondVertex.Y));
            lst.Add(new PointD(solid.FourthVertex.X, solid.FourthVertex.Y));
            lst.Add(new PointD(solid.ThirdVertex.X, solid.ThirdVertex.Y));
            return new FillPolylineFigure(lst.ToArray(), this.GetStrokeColor(solid), false);
        }

        private BaseFigure GetLine(netDxf.Entities.Line line)
        {
            var f = new SegmentFigure(
                new PointD(line.StartPoint.X, line.StartPoint.Y),
                new PointD(line.EndPoint.X, line.EndPoint.Y));
            f.StrokeColor = this.GetStrokeColor(line);
            return f;
        }

        /// <summary>
        /// Only each vertex's X and Y are read, and the figure keeps the entity's closed flag.
        /// </summary>
        private BaseFigure GetPolyline(Polyline polyline)
        {
            var lst = new List<PointD>();
            foreach (var vertex in polyline.Vertexes)
            {
                var p = vertex.Location;
                lst.Add(new PointD(p.X, p.Y));
            }
            var f = new PolylineFigure(lst.ToArray(), polyline.IsClosed);
            f.StrokeColor = this.GetStrokeColor(polyline);
            return f;
        }

        private BaseFigure GetPolyline(netDxf.Entities.LightWeightPolyline polyline)
        {
            var lst = new List<PointD>();
            foreach (var vertex in polyline.Vertexes)
            {
                var p = vertex.Location;
                lst.Add(new PointD(p.X, p.Y));
            }
            var f = new PolylineFigure(lst.ToArray(), polyline.IsClosed);
            f.StrokeColor = this.GetStrokeColor(polyline);
            return f;
        }

        private BaseFigure GetCircle(netDxf.Entities.Circle circle)
        {
            var f = new CircleFigure(circle.Center.X, circle.Center.Y, circle.Radius);
            f.StrokeColor = this.GetStrokeColor(circle);
            return f;
        }

        private BaseFigure GetArc(netDxf.Entities.Arc arc)
        {
            var f = new ArcFigure(arc.Center.X, arc.Center.Y, arc.Radius, arc.StartAngle, arc.EndAngle);
            f.StrokeColor = this.GetStrokeColor(arc);
            return f;
        }

        private BaseFigure GetEllipse(netDxf.Entities.Ellipse ellipse)
        {
            var f = new EllipseFigure(ellipse.Center.X, ellipse.Center.Y, ellipse.MajorAxis, ellipse.MinorAxis, ellipse.Rotation);
            f.StrokeColor = this.GetStrokeColor(ellipse);
            return f;
        }

        /// <summary>
        /// Only the control point locations are read; they become the spline's points.
        /// </summary>
        private BaseFigure GetCurve(netDxf.Entities.NurbsCurve curve)
        {
            var lst = new List<PointD>();
            foreach (var vertex in curve.ControlPoints)
            {
                lst.Add(new PointD(vertex.Location.X, vertex.Location.Y));
            }
            var f = new BezierSplineFigure(lst.ToArray());
            f.StrokeColor = this.GetStrokeColor(curve);
            return f;
        }

        /// <summary>
        /// The entity color goes to FillColor, not StrokeColor. The font comes from the text style,
        /// always in regular style.
        /// </summary>
        private BaseFigure GetText(Text text)
        {
            var f = new TextFigure(text.Value, text.Style.Font, FontStyle.Regular, new PointD(text.BasePoint.X, text.BasePoint.Y), text.Height);
            f.FillColor = this.GetStrokeColor(text);
            return f;
        }

        /// <summary>
        /// An ACI index below 256 is the entity's own color. 256 (ByLayer) and above fall back to
        /// the layer's color, so index 1 uses the entity color and index 256 uses the layer color.
        /// </summary>
        private Color GetStrokeColor(netDxf.Entities.IEntityObject entity)
        {
            if (entity.Color.Index < 256)
            {
                return entity.Color.ToColor();
            }
            return entity.Layer.Color.ToColor();
        }
    }
}

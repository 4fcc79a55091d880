/*
 * Turns a netDxf document into a flat list of figures for the view. Each block's supported
 * entities become one CompoundFigure per block. Entities outside blocks are then appended one by
 * one, grouped by type in a fixed order: solids, points, arcs, circles, ellipses, lines,
 * polylines, NURBS curves and texts. Every figure takes its colour from GetStrokeColor. Text
 * figures also get their bounding boxes from the view's handler before they are added, so the view
 * must be set when the drawing has text.
 */
using System.Collections.Generic;
using System;
using netDxf;
using netDxf.Entities;
using netDxf.Blocks;

using Lemonade.Mathmatics;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Circle = netDxf.Entities.Circle;
using Arc = netDxf.Entities.Arc;

namespace ZenbeNex.IO
{
    public class DxfToFigureConverter : IFigureConverter
    {
        /// <summary>
        /// Read only for its ViewHandler, which text figures need for their bounding boxes.
        /// </summary>
        private IView m_cadView;
        private DxfDocument m_dxfDoc;
        public DxfToFigureConverter(IView cadView, DxfDocument dxfDoc)
        {
            m_cadView = cadView;
            m_dxfDoc = dxfDoc;
        }
        #region IFigureConverter 成员

        public IList<IFigure> Convert()
        {
            // No document gives an empty list rather than null, so callers can always iterate.
            if (m_dxfDoc == null) return new List<IFigure>();
            List<IFigure> figures = new List<IFigure>();
            // Block entities are kept as units, so each block's figures stay grouped and separate
            // from the loose entities collected below.
            foreach (Block block in m_dxfDoc.Blocks)
            {
                List<IFigure> blkFigures = new List<IFigure>();
                foreach (var child in block.Entities)
                {
                    // Entity types without a case here are silently skipped.
                    switch (child.Type)
                    { 
                        case EntityType.LINE:
                            blkFigures.Add(GetLine(child as Line));
                            break;
                        case EntityType.POINT:
                            blkFigures.Add(GetPoint(child as Point)); 
                            break;
                        case EntityType.CIRCLE:
                            blkFigures.Add(GetCircle(child as Circle));
                            break;
                        case EntityType.ARC:
                            blkFigures.Add(GetArc(child as Arc));
                            break;
                        case EntityType.ELLIPSE:
                            blkFigures.Add(GetEllipse(child as Ellipse));
                            break;
                        case EntityType.LWPOLYLINE:
                            blkFigures.Add(GetPolyline(child as LightWeightPolyline));
                            break;
                        case EntityType.POLYLINE:
                            blkFigures.Add(GetPolyline(child as Polyline));
                            break;
                        case EntityType.SPLINE:
                            blkFigures.Add(GetCurve(child as NurbsCurve));
                            break;
                        case EntityType.SOLID:
                            blkFigures.Add(GetSolid(child as Solid));
                            break;
                        case EntityType.TEXT:
                            var tf = GetText(child as Text);
                            // Bounding boxes are set before the figure joins a compound or the
                            // result list.
                            FigureItemUtil.SetTextBoundBoxesBeforeAddContainer(tf, m_cadView.ViewHandler);
                            blkFigures.Add(tf);
                            break;
                        default:
                            break;
                    }
                }
                // Blocks with no supported entities add nothing, so no empty compound figure is
                // created.
                if (blkFigures.Count > 0)
                {
                    var blkFigure = new CompoundFigure(blkFigures);
                    figures.Add(blkFigure);
                }
            }

            //处理图块外的实体
            foreach (Solid child in m_dxfDoc.Solids)
            {
                figures.Add(GetSolid(child));
            }

            // These loops add loose entities after all block compounds, so the list order depends
            // on entity type, not on file order.
            foreach (Point child in m_dxfDoc.Points)
            {
                figures.Add(GetPoint(child));
            }

            foreach (Arc child in m_dxfDoc.Arcs)
            {
                figures.Add(GetArc(child));
            }

            foreach (Circle child in m_dxfDoc.Circles)
            {
                figures.Add(GetCircle(child));
            }

            foreach (Ellipse child in m_dxfDoc.Ellipses)
            {
                figures.Add(GetEllipse(child));
            }

            foreach (Line child in m_dxfDoc.Lines)
            {
                figures.Add(GetLine(child));
            }

            foreach (IPolyline child in m_dxfDoc.Polylines)
            {
                // Any other polyline implementation leaves f null and is not added.
                BaseFigure f = null;
                if (child is Polyline) f = GetPolyline(child as Polyline);
                if (child is LightWeightPolyline) f = GetPolyline(child as LightWeightPolyline);
                if (f != null) figures.Add(f);
            }

            foreach (NurbsCurve child in m_dxfDoc.NurbsCurves)
            {
                figures.Add(GetCurve(child));
            }

            foreach (Text child in m_dxfDoc.Texts)
            {
                var tf = GetText(child);
                FigureItemUtil.SetTextBoundBoxesBeforeAddContainer(tf, m_cadView.ViewHandler);
                figures.Add(tf);
            }

            // Z coordinates are dropped throughout; every figure is built from X and Y only.
            return figures;
        }
        #endregion IFigureConverter 成员
        BaseFigure GetPoint(netDxf.Entities.Point point)
        {
            return new PointFigure(point.Location.X, point.Location.Y)
            {
                StrokeColor = GetStrokeColor(point)
            };
        }
        /// <summary>
        /// DXF stores a solid's third and fourth corners crosswise, so they are swapped here to
        /// give a closed outline. The false argument is passed on as given.
        /// </summary>
        BaseFigure GetSolid(netDxf.Entities.Solid solid)
        {
            return new FillPolylineFigure(new List<PointD> 
                                              { 
                                                 new PointD(solid.FirstVertex.X,solid.FirstVertex.Y),
                                                 new PointD(solid.SecondVertex.X,solid.SecondVertex.Y),
                                                 new PointD(solid.FourthVertex.X,solid.FourthVertex.Y),
                                                 new PointD(solid.ThirdVertex.X,solid.ThirdVertex.Y)
                                              }.ToArray(), GetStrokeColor(solid), false);
        }

        BaseFigure GetLine(Line line)
        {
            return new SegmentFigure(new PointD(line.StartPoint.X, line.StartPoint.Y), new PointD(line.EndPoint.X, line.EndPoint.Y))
            {
                StrokeColor = GetStrokeColor(line)
            };
        }
        /// <summary>
        /// Vertex positions are copied in order; closure comes from IsClosed, not from a repeated
        /// point.
        /// </summary>
        BaseFigure GetPolyline(Polyline polyline)
        {
            List<PointD> points = new List<PointD>();
            foreach (var child in polyline.Vertexes)
            {
                Vector2f p = child.Location;
                points.Add(new PointD(p.X, p.Y));
            }
            return new PolylineFigure(points.ToArray(), polyline.IsClosed)
            {
                StrokeColor = GetStrokeColor(polyline)
            };
        }

        BaseFigure GetPolyline(LightWeightPolyline polyline)
        {
            List<PointD> points = new List<PointD>();
            foreach (var child in polyline.Vertexes)
            {
                var p = child.Location;
                points.Add(new PointD(p.X, p.Y));
            }
            return new PolylineFigure(points.ToArray(), polyline.IsClosed)
            {
                StrokeColor = GetStrokeColor(polyline)
            };
        }

        BaseFigure GetCircle(Circle circle)
        {
            return new CircleFigure(circle.Center.X, circle.Center.Y, circle.Radius)
            {
                StrokeColor = GetStrokeColor(circle)
            };
        }
        /// <summary>
        /// Angles are passed on exactly as netDxf stores them, with no conversion.
        /// </summary>
        BaseFigure GetArc(Arc arc)
        {
            return new ArcFigure(arc.Center.X, arc.Center.Y, arc.Radius, arc.StartAngle, arc.EndAngle)
            {
                StrokeColor = GetStrokeColor(arc)
            };
        }

        BaseFigure GetEllipse(Ellipse ellipse)
        {
            return new EllipseFigure(ellipse.Center.X, ellipse.Center.Y, ellipse.MajorAxis, ellipse.MinorAxis, ellipse.Rotation)
            {
                StrokeColor = GetStrokeColor(ellipse)
            };
        }
        /// <summary>
        /// Only the control point positions reach the Bezier figure; the curve's other data is not
        /// used.
        /// </summary>
        BaseFigure GetCurve(NurbsCurve curve)
        {
            List<PointD> points = new List<PointD>();
            foreach (var child in curve.ControlPoints)
            {
                points.Add(new PointD(child.Location.X, child.Location.Y));
            }
            return new BezierSplineFigure(points.ToArray()) { StrokeColor = GetStrokeColor(curve) };
        }

        /// <summary>
        /// Text always uses a regular font style and sets FillColor rather than StrokeColor.
        /// </summary>
        BaseFigure GetText(Text text)
        {
           return new TextFigure(text.Value, text.Style.Font, System.Drawing.FontStyle.Regular,
                    new PointD(text.BasePoint.X, text.BasePoint.Y), text.Height)
           {
               FillColor = GetStrokeColor(text)
           };
        }

        /// <summary>
        /// DXF colour indices below 256 are explicit colours; index 256 means by layer, so the
        /// entity's layer colour is used instead.
        /// </summary>
        System.Drawing.Color GetStrokeColor(IEntityObject entity)
        {
            if (entity.Color.Index < 256)
            {
                return entity.Color.ToColor();
            }
            return entity.Layer.Color.ToColor();
        }
    }
}

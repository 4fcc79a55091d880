/*
 * Base for converters that turn DXF entities into figures. It explodes a DXF model into scaled
 * wireframe polylines and copies colour and line pattern from DXF entities onto figures. Dash
 * patterns are cached in the presentor's figure container under the line-type name, so the values
 * for a name are built once and then reused. Colour follows the layer-0, ByLayer and ByBlock
 * rules, and compound figures pass the colour on to their direct children.
 */
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Linq;
using WW.Cad.Base;
using WW.Cad.Drawing;
using WW.Cad.Drawing.GDI;
using WW.Cad.IO;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Math;
using WW.Math.Geometry;
using WW.Text;
using WW.Drawing;


using WW.Cad.Drawing;
using WW.Cad.Drawing.GDI;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WW.Cad.Interface.Generic;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Cad.Model.Tables;
using WW.Cad.Model;

namespace ZenbeNex.IO
{
    public abstract class EntityConvertor
    {
        /// <summary>
        /// Entities on this layer inside an insert take their colour from the insert in
        /// SetStrokeColor.
        /// </summary>
        public const string DXF_ZERO_LAYER = "0";

        public const string DXF_NEWLINE_SEPARATOR = "\\P";

        protected ICadPresentor m_cadPresentor = null;
        protected EntityConvertor(ICadPresentor cp)
        {
            m_cadPresentor = cp;
        }

        #region 公用函数
        public void SetFigureProperties(IFigure figure, DxfInsert insert, DxfEntity entity)
        {
            SetStrokeColor(figure, insert, entity);
            SetStrokePattern(figure, entity);
        }


        /// <summary>
        /// Each exploded polyline has its vertices scaled by sx and sy. A polyline with one point
        /// becomes a dot at that point, and the others become polylines that keep their closed
        /// flag. Everything is returned in a single compound figure.
        /// </summary>
        protected BaseFigure GetExplodeSegments(DxfModel model, DxfMLine mLine, double sx, double sy)
        {
            List<Polyline2D> polylines = PolygonWireframeGraphicsFactory.ConvertModelToPolylines(model,
                new GraphicsConfig(ArgbColor.FromRgb(0, 0, 0)));

            List<IFigure> addedFigures = new List<IFigure>();
            foreach (Polyline2D poly in polylines)
            {
                int ptCnt = poly.Count;
                List<PointD> vts = new List<PointD>();
                for (int i = 0; i < ptCnt; i++)
                {
                    Point2D p = poly[i];
                    vts.Add(new PointD(p.X * sx, p.Y * sy));
                }

                if (ptCnt < 2)
                {
                    addedFigures.Add(new DotPointFigure(vts[0].X,vts[0].Y));
                }
                else
                {
                    addedFigures.Add(new PolylineFigure(vts.ToArray(),poly.Closed));
                }
            }

            // The cap segments are appended after the polyline figures, scaled like them.
            AddSegmentsByMultiline(addedFigures, polylines, mLine, sx, sy);

            return new CompoundFigure(addedFigures);
        }

        /// <summary>
        /// Adds cap segments that join the first and last polylines at the multiline's first and
        /// last segment index. It adds nothing when mLine is null, when its style is named
        /// ONE_LINE, or when there are fewer than two polylines. For example, with 3 polylines and
        /// 5 segments, the caps join vertex 0 and vertex 4 of polylines[0] and polylines[2].
        /// </summary>
        private void AddSegmentsByMultiline(List<IFigure> addedFigures, List<Polyline2D> polylines, DxfMLine mLine, double sx, double sy)
        {
            if (mLine != null)
            {
                if (!mLine.Style.Name.Equals("ONE_LINE"))
                {
                    int cntOfPolylines = polylines.Count;
                    if (cntOfPolylines > 1)
                    {
                        int cntOfSeg = mLine.Segments.Count;
                        int start = 0;
                        int end = cntOfSeg - 1;

                        // The first and last polylines are the two edges that get joined, and
                        // middle polylines get no cap.
                        Polyline2D innerPoly = polylines[0];
                        Polyline2D outerPoly = polylines[cntOfPolylines - 1];

                        SegmentFigure startSeg = GetSegmentOnMultiLine(innerPoly, outerPoly, start, sx, sy);
                        if (startSeg != null) addedFigures.Add(startSeg);

                        SegmentFigure endSeg = GetSegmentOnMultiLine(innerPoly, outerPoly, end, sx, sy);
                        if (endSeg != null) addedFigures.Add(endSeg);
                    }
                }
            }
        }

        private SegmentFigure GetSegmentOnMultiLine(Polyline2D poly1, Polyline2D poly2, int pointIdx, double sx, double sy)
        {
            // If either polyline has too few vertices for the index, this returns null and the
            // caller adds nothing.
            if (poly1.Count > pointIdx && poly2.Count > pointIdx)
            {
                return new SegmentFigure(poly1[pointIdx].X * sx, poly1[pointIdx].Y * sy, poly2[pointIdx].X * sx, poly2[pointIdx].Y * sy);
            }

            return null;
        }

        /// <summary>
        /// Vertices of every exploded polyline go into one flat array in order, so the boundaries
        /// between polylines are lost. For example, vertex (2, 3) with SX=2 and SY=0.5 becomes (4,
        /// 1.5).
        /// </summary>
        protected PointD[] GetExplodePolygon(DxfModel model, InsertTransformInfo iti)
        {
            double sx = iti.SX;
            double sy = iti.SY;

            List<Polyline2D> polylines = PolygonWireframeGraphicsFactory.ConvertModelToPolylines(model,
                new GraphicsConfig(ArgbColor.FromRgb(0, 0, 0)));

            List<PointD> vertices = new List<PointD>();
            foreach (Polyline2D poly in polylines)
            {
                int ptCnt = poly.Count;
                for (int i = 0; i < ptCnt; i++)
                {
                    Point2D p = poly[i];
                    vertices.Add(new PointD(p.X * sx, p.Y * sy));
                }
            }

            return vertices.ToArray();
        }



        /// <summary>
        /// 设置设备的画笔颜色
        /// </summary>
        /// <param name="figure"></param>
        /// <param name="insert"></param>
        /// <param name="entity"></param>
        private void SetStrokeColor(IFigure figure, DxfInsert insert, DxfEntity entity)
        {
            Color color;

            // An entity on layer 0 inside an insert takes the insert's colour. Children of a
            // compound figure get that colour only if the insert is on layer 0 as well, and
            // otherwise only the top figure is coloured.
            if (insert != null && entity.Layer.Name.Equals(DXF_ZERO_LAYER))
            {
                color = GetStrokeColor(insert);
                figure.StrokeColor = color;

                if (insert.Layer.Name.Equals(DXF_ZERO_LAYER))
                {
                    SetCompoundFigureStrokeColor(figure, color);
                }
            }
            else
            {
                // In every other case the entity's own resolved colour goes to the figure and to
                // its direct children.
                color = GetStrokeColor(entity);
                figure.StrokeColor = color;

                SetCompoundFigureStrokeColor(figure, color);
            }
        }

        /// <summary>
        /// A WithHoleCompoundFigure is left unchanged, and so is any child of that type. The loop
        /// sets StrokeColor only on the direct children of a compound figure.
        /// </summary>
        private void SetCompoundFigureStrokeColor(IFigure figure, Color color)
        {
            CompoundFigure compoundFigure = figure as CompoundFigure;
            WithHoleCompoundFigure withHoleCompoundFigure = figure as WithHoleCompoundFigure;

            if (withHoleCompoundFigure != null)
                return;

            if (compoundFigure != null)
            {
                foreach (IFigure item in compoundFigure.Figures)
                {
                    WithHoleCompoundFigure innerFigure = item as WithHoleCompoundFigure;
                    if (innerFigure != null)
                    {
                    }
                    else
                        item.StrokeColor = color;
                }
            }
        }

        protected Color GetStrokeColor(DxfEntity entity)
        {
            Color color;
            int c;
            // ByLayer and ByBlock both resolve to the entity's layer colour through the classic
            // AutoCAD index palette, and any other colour type uses the entity's own colour.
            if (entity.Color.ColorType == ColorType.ByLayer ||
                entity.Color.ColorType == ColorType.ByBlock)
            {
                c = entity.Layer.Color.ToArgb(DxfIndexedColorSet.AcadClassicIndexedColors);
                color = Color.FromArgb(c);
            }
            else
            {
                c = entity.Color.ToArgb(DxfIndexedColorSet.AcadClassicIndexedColors);
                color = Color.FromArgb(c);
            }

            return color;
        }

        protected void SetStrokePattern(IFigure figure, DxfEntity entity)
        {
            // A line type with no elements is continuous, so DashPattern is left unchanged.
            int cntOfElements = entity.LineType.Elements.Count;

            if (cntOfElements == 0)
                return;

            string patName = entity.LineType.Name;

            float[] patValues = new float[cntOfElements];
            // A cached pattern with the same line-type name is reused, and its stored values are
            // not rebuilt from this entity.
            if (m_cadPresentor.FigureContainer.DashPatterns.ContainsKey(patName))
            {
                figure.DashPattern = m_cadPresentor.FigureContainer.GetDashPattern(patName);
            }
            else
            {
                for (int i = 0; i < cntOfElements; i++)
                {
                    // DXF gives gaps as negative lengths, so absolute values are taken. For
                    // example, elements 0.5 and -0.25 become 0.5 and 0.25.
                    patValues[i] = (float)Math.Abs(entity.LineType.Elements[i].Length);
                }

               // The new pattern is cached so that later entities with this line-type name reuse
               // it.
               m_cadPresentor.FigureContainer.AddDashPattern(patName, patValues);
                figure.DashPattern = patValues;
            }
        }

        /// <summary>
        /// Returns false for a null path. Otherwise it returns true only when every vertex bulge is
        /// within tolerance of zero, which means every edge is straight, so a path with no vertices
        /// gives true.
        /// </summary>
        protected bool IsClosedPolygonBoundary(DxfHatch.BoundaryPath bndPath)
        {
            if (bndPath == null)
                return false;

            foreach (DxfHatch.BoundaryPath.Polyline.Vertex vertex in bndPath.PolylineData.Vertices)
            {
                if (!GeometryUtil.CloseToTolerance(vertex.Bulge))
                    return false;
            }


            return true;
        }

        #endregion


    }
}

/*
 * Rebuilds a WW.Cad dimension as one CompoundFigure made from the entities inside its block. Lines
 * become white segments, solids become white filled polygons, points are dropped, and MText
 * becomes a TextFigure. Before that, an angle is worked out from the block geometry for diametric
 * and rotated dimensions. The text is then rotated by that angle about its own fit-box center.
 * Text bounds are measured through the presentor's view handler, so m_cadPresentor and its View
 * must be set when the block holds MText.
 */
using System;
// using ZenbeNex.Control; (no file declares this namespace)
using ZenbeNex.Kernel;
using ZenbeNex.Util;
// using Lemonade.Geometry.Boolean; (no file declares this namespace)
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing;
using WW.Cad.Model.Entities;
using WW.Cad.Model;
using Color = System.Drawing.Color;



namespace ZenbeNex.IO
{
    public class DimensionConvertor : EntityConvertor, ICadEntityConvertor
    {
        public DimensionConvertor(ICadPresentor cp)
            : base(cp)
        {
        }

        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            var list = new List<IFigure>();
            var dimension = entity as DxfDimension;

            // Set only on the rotated-dimension path; the diametric path works from the min and
            // max points instead.
            DxfLine line = null;//used for rotated
            double minX = double.MaxValue;
            double maxX = double.MinValue;
            double minY = double.MaxValue;
            double maxY = double.MinValue;
            double angle = 0.0;
            // The class is matched by exact string. Any other dimension class keeps angle 0, so
            // its text is not rotated.
            if (dimension.AcClass == "AcDbDiametricDimension")
            {
                // isFirstPoint means a line has already been seen. The first line sets both ends,
                // ordered by X. A later line with Start.X < End.X replaces only the max end, and a
                // later line pointing the other way replaces only the min end. Example: first
                // (0,0)-(10,0) gives min (0,0) and max (10,0); a next line from (20,5) to (12,5)
                // sets min to (12,5).
                bool isFirstPoint = false;
                foreach (var en in dimension.Block.Entities)
                {
                    var lineItem = en as DxfLine;
                    if (lineItem == null)
                        continue;
                    if (lineItem.Start.X < lineItem.End.X)
                    {
                        if (!isFirstPoint)
                        {
                            minX = lineItem.Start.X;
                            minY = lineItem.Start.Y;
                            maxX = lineItem.End.X;
                            maxY = lineItem.End.Y;
                        }
                        else
                        {
                            maxX = lineItem.End.X;
                            maxY = lineItem.End.Y;
                        }
                        isFirstPoint = true;
                    }
                    else
                    {
                        if (!isFirstPoint)
                        {
                            minX = lineItem.End.X;
                            minY = lineItem.End.Y;
                            maxX = lineItem.Start.X;
                            maxY = lineItem.Start.Y;
                        }
                        else
                        {
                            minX = lineItem.End.X;
                            minY = lineItem.End.Y;
                        }
                        isFirstPoint = true;
                    }
                }
                // The angle runs from the min end to the max end as chosen above.
                angle = GeometryUtil.GetAngle(minX, minY, maxX, maxY);
            }

            else if (dimension.AcClass == "AcDbRotatedDimension")
            {
                // The third entity of the block is taken as the dimension line, so the block must
                // hold at least three entities. If that entity is not a DxfLine, angle stays 0.
                line = dimension.Block.Entities[2] as DxfLine;
                if (line != null)
                {
                    angle = GeometryUtil.GetAngle(line.Start.X, line.Start.Y, line.End.X, line.End.Y);
                    // Exact 180 and 270 are folded to 0 and 90, so a line pointing left or down
                    // gives the same text angle as one pointing right or up.
                    if (angle == 180)
                        angle = 0.0;
                    else if (angle == 270)
                        angle = 90.0;
                }
            }
            foreach (var entityItem in dimension.Block.Entities)
            {
                if (entityItem is DxfLine)
                {
                    var lineItem = entityItem as DxfLine;
                    var p1 = new PointD(lineItem.Start.X, lineItem.Start.Y);
                    var p2 = new PointD(lineItem.End.X, lineItem.End.Y);
                    var f = new SegmentFigure(p1, p2);
                    // Segments and fills are forced to white whatever the entity color is. Only
                    // MText keeps its own color.
                    f.StrokeColor = Color.White;
                    f.SetBoundBoxes();
                    list.Add(f);
                }
                else if (entityItem is DxfSolid)
                {
                    var fillLine = entityItem as DxfSolid;
                    var fillPoints = new List<PointD>();
                    foreach (var p3d in fillLine.Points)
                    {
                        var pointD = new PointD(p3d.X, p3d.Y);
                        fillPoints.Add(pointD);
                    }
                    var fillFigure = new FillPolylineFigure(fillPoints.ToArray(), Color.White);
                    fillFigure.SetBoundBoxes();
                    list.Add(fillFigure);
                }
                else if (entityItem is DxfPoint)
                {
                    continue;
                }
                else if (entityItem is DxfMText)
                {
                    var textItem = entityItem as DxfMText;
                    var fText = new TextFigure();
                    fText.Text = textItem.SimplifiedText;
                    // The text is placed from the insertion point, half a box width to the left
                    // and a box height down, then 10 units up. Example: insertion (100,50) with a
                    // 40×8 box gives X 80 and Y 52.
                    fText.X = textItem.InsertionPoint.X - textItem.BoxWidth / 2;
                    fText.Y = textItem.InsertionPoint.Y - textItem.BoxHeight + 10;
                    fText.Height = textItem.BoxHeight;
                    fText.FontWidthRatio = (float)textItem.Style.WidthFactor;
                    fText.FontFamilyName = textItem.Style.FontFilename;

                    // The color is resolved through the classic indexed color table. Pure black
                    // (R, G and B all 0) becomes white; any other color is kept.
                    var argbColor = textItem.Color.ToArgb(DxfIndexedColorSet.AcadClassicIndexedColors);
                    var fColor = Color.FromArgb(argbColor);
                    if (fColor.R == 0 && fColor.G == 0 && fColor.B == 0)
                    {
                        fColor = Color.White;
                    }
                    fText.FillColor = fColor;
                    // Bounds are set before rotating because RotateAt uses the fit-box center.
                    // They are measured again afterwards, because rotation changes them.
                    var fBoundBox = FigureItemUtil.GetTextBoundBox(fText, this.m_cadPresentor.View.ViewHandler);
                    fText.SetBoundBoxes(fBoundBox);

                    if (!GeometryUtil.CloseToTolerance(angle))
                    {
                        fText = fText.RotateAt(angle, new PointD(fText.FitBox.CenterX, fText.FitBox.CenterY)) as TextFigure;
                        fBoundBox = FigureItemUtil.GetTextBoundBox(fText, this.m_cadPresentor.View.ViewHandler);
                        fText.SetBoundBoxes(fBoundBox);
                    }
                    list.Add(fText);
                }
            }
            // The container's stroke is also white, matching its parts.
            var container = new CompoundFigure(list);
            container.StrokeColor = Color.White;
            return container;
        }
    }
}

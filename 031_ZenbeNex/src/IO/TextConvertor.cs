/*
 * Converts single-line DXF text into a TextFigure placed at the first alignment point, with height
 * scaled by the insert transform's Y factor and bounds measured through the presentor's view
 * handler. The font name comes from the style's font file with its extension removed, falling back
 * to the style name and then a fixed default. Two private helpers compute a pivot point from the
 * alignment points and a move vector that lines the text's bounds up with that pivot for each
 * horizontal and vertical alignment.
 */
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using WW.Cad.Model.Entities;

namespace ZenbeNex.IO
{
    public class TextConvertor : EntityConvertor, ICadEntityConvertor
    {
        public TextConvertor(ICadPresentor cp) : base(cp) { }

        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            DxfText dxfText = entity as DxfText;
            Color strokeColor = GetStrokeColor(dxfText);
            // The entity's stroke color is passed on as the figure's fill color.
            return GetText(dxfText, dxfText.SimplifiedText, strokeColor, iti, dbgFigures);
        }

        public BaseFigure GetText(DxfText txt, string showText, Color fillColor, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            double sx = iti.SX;
            double sy = iti.SY;

            double x = txt.AlignmentPoint1.X * sx;
            double y = txt.AlignmentPoint1.Y * sy;
            double textHeight = txt.Height * iti.SY;

            string fontFamilyName = txt.Style.FontFilename;
            // The name is cut at the first dot only when the dot is not the first character:
            // "txt.shx" becomes "txt", while ".shx" stays whole.
            int extIndex = fontFamilyName.IndexOf(".");
            if (extIndex > 0) fontFamilyName = txt.Style.FontFilename.Substring(0, extIndex);

            if (string.IsNullOrEmpty(fontFamilyName))
            {
                if (!string.IsNullOrEmpty(txt.Style.Name))
                    fontFamilyName = txt.Style.Name;
                else
                    fontFamilyName = "굴림체";
            }

            double widthRatio = txt.Style.WidthFactor;
            TextFigure textguter = new TextFigure(showText, fontFamilyName, new PointD(x, y), textHeight);
            textguter.FontWidthRatio = (float)widthRatio;
            Rectangle2D txtRectBound = FigureItemUtil.GetTextBoundBox(textguter, m_cadPresentor.View.ViewHandler);
            textguter.SetBoundBoxes(txtRectBound);

            // Negative angles wrap by adding 360, so -30 becomes 330; rotation and a second bound
            // measurement happen only when CloseToTolerance rejects the angle.
            double radianAngle = MathUtil.RadianToDegree(txt.Rotation);
            if (radianAngle < 0)
            {
                radianAngle = 360 + radianAngle;
            }
            if (!GeometryUtil.CloseToTolerance(radianAngle))
            {
                textguter.RotationAngle = radianAngle;
                txtRectBound = FigureItemUtil.GetTextBoundBox(textguter, m_cadPresentor.View.ViewHandler);
                textguter.SetBoundBoxes(txtRectBound);
            }
            textguter.FillColor = fillColor;
            return textguter;
        }


        private Vector2D GetTextMoveVector(DxfText dxfText, Rectangle2D txtBound, double sx, double sy, List<IFigure> dbgFigures)
        {
            Vector2D moveVector = new Vector2D(0, 0);
            PointD alignPtCor = GetAlignPivotPoint(dxfText, txtBound, sx, sy, dbgFigures);

            // Left-aligned text keeps X unchanged; Center and Middle move the bound center onto
            // the pivot and Right moves the right edge onto it, so pivot X 10 with bound center 7
            // gives an X move of 3.
            if (dxfText.HorizontalAlignment == TextHorizontalAlignment.Center || dxfText.HorizontalAlignment == TextHorizontalAlignment.Middle)
            {
                moveVector.X = alignPtCor.X - txtBound.CenterX;
            }
            else if (dxfText.HorizontalAlignment == TextHorizontalAlignment.Right)
            {
                moveVector.X = alignPtCor.X - txtBound.Right;
            }
            // Vertical offsets are taken as bound minus pivot, the reverse order from X; Baseline
            // and any alignment not listed leave Y at zero.
            if (dxfText.VerticalAlignment == TextVerticalAlignment.Top)
            {
                moveVector.Y = txtBound.Top - alignPtCor.Y;
            }
            else if (dxfText.VerticalAlignment == TextVerticalAlignment.Middle)
            {
                moveVector.Y = txtBound.CenterY - alignPtCor.Y;
            }
            else if (dxfText.VerticalAlignment == TextVerticalAlignment.Baseline)
            {
                moveVector.Y = 0;
            }

            return moveVector;
        }

        private PointD GetAlignPivotPoint(DxfText txt, Rectangle2D txtBound, double sx, double sy, List<IFigure> dbgFigures)
        {
            double x = txt.AlignmentPoint1.X * sx;
            double y = txt.AlignmentPoint1.Y * sy;

            // With a second alignment point, the pivot X comes from it; for Middle the Y is
            // halfway between both points, so Y 0 and 4 give 2, and otherwise the second point's Y
            // is used.
            if (txt.AlignmentPoint2 != null)
            {
                double x2 = txt.AlignmentPoint2.Value.X * sx;
                double y2 = txt.AlignmentPoint2.Value.Y * sy;
                if (txt.VerticalAlignment == TextVerticalAlignment.Middle)
                {
                    double h = y2 - y;
                    return new PointD(x2, y + h * 0.5);
                }
                else
                {
                    return new PointD(x2, y2);
                }
            }
            else
            {
                // Without a second point, Middle and Baseline raise the pivot by half the distance
                // from the first point to the bound center: Y 0 with center 6 gives 3; other
                // alignments use the first point as is.
                if (txt.VerticalAlignment == TextVerticalAlignment.Middle || txt.VerticalAlignment == TextVerticalAlignment.Baseline)
                {
                    // 정확하게는 thtBound로 계산은 했지만 높이의 중심이 아래로 쏠려 보이기에 두배로 계산함.
                    double h = Math.Abs(txtBound.CenterY - y);
                    return new PointD(x, y + h * 0.5);
                }
                else
                {
                    return new PointD(x, y);
                }
            }
        }
    }
}

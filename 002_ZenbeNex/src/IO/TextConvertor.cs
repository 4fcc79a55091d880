/*
 * Turns a DXF TEXT entity into a TextFigure placed and rotated like the source text. Convert reads
 * the entity's stroke color and GetText uses it as the fill color. GetText scales the first
 * alignment point and the height by the insert transform, places the figure there and measures its
 * bounds. It then moves the figure by the vector from GetTextMoveVector, which compares those
 * bounds with the pivot from GetAlignPivotPoint according to the horizontal and vertical
 * alignment. Rotation is applied last, and the bounds are measured again when it is applied.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using ZenbeNex.IO;
using ZenbeNex.Util;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using System.Windows.Forms;

namespace ZenbeNex.IO
{
	public class TextConvertor : EntityConvertor, ICadEntityConvertor
	{
		public TextConvertor(ICadPresentor cp) : base(cp) {}

		#region CadEntity의 TEXT 그리기 처리 루틴

		public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
		{
			// Expects a DxfText; its simplified text is the text shown.
			DxfText dxfText = entity as DxfText;
			Color strokeColor = GetStrokeColor(dxfText);
			return GetText(dxfText, dxfText.SimplifiedText, strokeColor, iti, dbgFigures);
		}

		public BaseFigure GetText(DxfText txt, string showText, Color fillColor, InsertTransformInfo iti, List<IFigure> dbgFigures)
		{
			/* Align 관련 : DxfTextHorizontalAlignment, DxfTextWrapVerticalAlignment
					수정했을 경우 Alignment에 관한 값들은 바뀌지 않지만 SimpleText는 변경된다. SimpleText에 기준점을 설정.
					insert point : TextFigure 이동시 기준점
					start point : 아래 글 일 경우 기준점 (소수점 3자리 조건문), 변하는 대상은 min box -y
			 */
			double sx = iti.SX;
			double sy = iti.SY;
			double dbp_x = txt.AlignmentPoint1.X * sx;
			double dbp_y = txt.AlignmentPoint1.Y * sy;
			// The height is scaled by SY alone.
			double txtHeight = txt.Height * iti.SY;

			string fontName = txt.Style.FontFilename;
            // The name is cut at its first dot unless the dot is the first character, e.g.
            // "abc.ttf" becomes "abc".
            int findExtension = fontName.IndexOf(".");
            if (findExtension > 0)                // 확장자 all delete
                fontName = txt.Style.FontFilename.Substring(0, findExtension);

            // With no file name left, the style name is used, and a fixed fallback font name when
            // that is empty as well.
            if (string.IsNullOrEmpty(fontName))
            {
                if(!string.IsNullOrEmpty(txt.Style.Name))
                    fontName = txt.Style.Name;
                else
                    fontName = "굴림체";
            }

			double charWidth = txt.Style.WidthFactor;

			TextFigure tf = new TextFigure(showText, fontName, new PointD(dbp_x, dbp_y), txtHeight);

			tf.FontWidthRatio = (float)charWidth;
			// Measured before moving, so the move vector is based on the unrotated box at the
			// first alignment point.
			Rectangle2D txtBound = FigureItemUtil.GetTextBoundBox(tf, m_cadPresentor.View.ViewHandler);

			tf.SetBoundBoxes(txtBound);

			Vector2D v = GetTextMoveVector(txt, txtBound, sx, sy, dbgFigures);
			tf.Move(v);

			//For Text Rotation
			double angle = MathUtil.RadianToDegree(txt.Rotation);
			// Maps a negative angle into 0 to 360, e.g. -90 becomes 270.
			if (angle < 0.0)
			{
				angle = 360 + angle;
			}

			// Near-zero angles leave the text unrotated; otherwise the bounds are measured again
			// because rotation changes the box.
			if (!GeometryUtil.CloseToTolerance(angle))
			{
				tf.RotationAngle = angle;
				txtBound = FigureItemUtil.GetTextBoundBox(tf, m_cadPresentor.View.ViewHandler);
				tf.SetBoundBoxes(txtBound);
			}
            tf.FillColor = fillColor;

			return tf;
		}

		private Vector2D GetTextMoveVector(DxfText dxfText, Rectangle2D txtBound, double sx, double sy, List<IFigure> dbgFigures)
		{
			Vector2D v = new Vector2D(0.0, 0.0);
			PointD alignPoint = GetAlignPivotPoint(dxfText, txtBound, sx, sy, dbgFigures);
			
			// Center and Middle put the box center on the pivot X and Right puts the right edge
			// there; e.g. pivot X 10 and right edge 14 give X = -4. Other horizontal alignments
			// leave X at 0.
			if (dxfText.HorizontalAlignment == TextHorizontalAlignment.Center
				|| dxfText.HorizontalAlignment == TextHorizontalAlignment.Middle)
			{
				v.X = alignPoint.X - txtBound.CenterX;
			}
			else if (dxfText.HorizontalAlignment == TextHorizontalAlignment.Right)
			{
				v.X = alignPoint.X - txtBound.Right;
			}

			// Y is box minus pivot for Top and Middle, and stays 0 for Baseline and any other
			// vertical alignment.
			if (dxfText.VerticalAlignment == TextVerticalAlignment.Top)
			{
				v.Y = txtBound.Top - alignPoint.Y;
			}
			else if (dxfText.VerticalAlignment == TextVerticalAlignment.Middle)
			{
				v.Y = txtBound.CenterY - alignPoint.Y;
			}
			else if (dxfText.VerticalAlignment == TextVerticalAlignment.Baseline)
			{
				v.Y = 0.0;
			}

			return v;
		}

		private PointD GetAlignPivotPoint(DxfText txt, Rectangle2D txtBound, double sx, double sy, List<IFigure> dbgFigures)
		{
			double dbp1_x = txt.AlignmentPoint1.X * sx;
			double dbp1_y = txt.AlignmentPoint1.Y * sy;
			double x, y, height;
		
			// With a second point, its X is used; Y is its own, or for Middle halfway between both
			// points' Y.
			if (txt.AlignmentPoint2.HasValue)
			{
				x = txt.AlignmentPoint2.Value.X * sx;
				y = txt.AlignmentPoint2.Value.Y * sy;
				
				if (txt.VerticalAlignment == TextVerticalAlignment.Middle)
				{
					height = y - dbp1_y;
					return new PointD(x, dbp1_y + height * 0.5); 
				}
				else
				{
					return new PointD(x, y);
				}
			}

			else
			{
				// Without one, Middle and Baseline raise the first point by half its distance to
				// the box center, e.g. Y 0 and center 4 give 2.
				if (txt.VerticalAlignment == TextVerticalAlignment.Middle
					|| txt.VerticalAlignment == TextVerticalAlignment.Baseline)
				{
					height = Math.Abs(txtBound.CenterY - dbp1_y);
					return new PointD(dbp1_x, dbp1_y + height * 0.5d); 
				}
				else
				{
					return new PointD(dbp1_x, dbp1_y);
				}
			}
		}

		#endregion CadEntity의 TEXT 그리기 처리 루틴
	}
}

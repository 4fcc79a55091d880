/*
 * Converts a DXF multiline text entity into a compound figure with one text figure per line. Lines
 * are laid out downward from the scaled insertion point, then each is shifted so the attachment
 * point lines up with its fit box. When the text's X axis gives a positive angle, every line is
 * rotated about a pivot taken from the first line's fit box. Rich text, meaning text with a font
 * code or a brace, is kept as one simplified line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex.Kernel;
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Geometry.Graphic; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.MathUtil; (no file declares this namespace)
using System.Drawing;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using DxfConstValue = WW.Cad.Base.DxfConstantValue;
using Tuple = System.Tuple;
using ConstValue = ZenbeNex.Resource.ConstValueResource;
using CadConst = ZenbeNex.Resource.CadConstValueResource;
using ZenbeNex.Util;
using RectangleF = System.Drawing.RectangleF;

namespace ZenbeNex.IO
{
    using Pair = Lemonade.Pair<HoriAlign, VertAlign>;

    public class MultiTextConvertor : EntityConvertor, ICadEntityConvertor
	{
		public MultiTextConvertor(ICadPresentor cp)
			: base(cp)
		{
		}
        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            var dxfMText = entity as DxfMText;

            // Nothing is produced only when both the raw and the simplified text are empty.
            if (string.IsNullOrEmpty(dxfMText.Text) && string.IsNullOrEmpty(dxfMText.SimplifiedText))
                return null;

            double sx = iti.SX;
            double sy = iti.SY;

            string fontFamilyName = FontFamilyName(dxfMText);

            // A found font name or a brace in the text forces the single simplified line, without
            // splitting.
            string[] strs = GetMultilineStrings(dxfMText, !string.IsNullOrEmpty(fontFamilyName));
            Color strokeColor = GetStrokeColor(dxfMText);
            List<IFigure> textFigures = new List<IFigure>();
            int len = strs.Length;

            // The insertion point is scaled by the insert's X and Y factors. Height and line
            // spacing use the Y factor only.
            double textPosX = dxfMText.InsertionPoint.X * sx
                , textPosY = dxfMText.InsertionPoint.Y * sy
                , fontSize = dxfMText.Height * sy
                , lineSpace = fontSize * dxfMText.LineSpacingFactor;
            
            // The rotation comes from the text's X axis direction measured from the origin.
            double angle = GeometryUtil.GetAngle(0, 0, dxfMText.XAxis.X, dxfMText.XAxis.Y);

            for (int i = 0; i < len; i++)
            {
                // Each line moves down by font size plus line space. With height 2.5, Y scale 1
                // and spacing factor 1, line i sits at insertion Y minus 5 times i.
                var textFigure = new TextFigure(strs[i], fontFamilyName, new PointD(textPosX, textPosY - i * (fontSize + lineSpace)), fontSize);
                textFigure.FillColor = strokeColor;
                // The bound box comes from the view handler, so it is measured with the rendered
                // font.
                var textBoundBox = FigureItemUtil.GetTextBoundBox(textFigure, m_cadPresentor.View.ViewHandler);
                textFigure.SetBoundBoxes(textBoundBox);
                textFigures.Add(textFigure);
            }

            List<IFigure> moveTextFigures = new List<IFigure>();
            Pair aligns = Aligns(dxfMText.AttachmentPoint);
            foreach (var textFigure in textFigures)
            {
                // Alignment is applied per line using that line's own fit box, so centered lines
                // of different widths each center on the insertion X.
                var move = MoveVector(aligns, textFigure.FitBox);
                textFigure.Move(move);
                if (angle > 0) {
                    // The pivot comes from the first line's box, so all lines rotate together
                    // about one point. The rotated copy keeps the original unique name.
                    var ptPivot = PivotPoint(aligns, textFigures[0].FitBox);
                    var figure = textFigure.RotateAt(angle, ptPivot);
                    figure.UniqueName = textFigure.UniqueName;
                    moveTextFigures.Add(figure);
                } else {
                    moveTextFigures.Add(textFigure);
                }
            }

            return new CompoundFigure(moveTextFigures);
        }

        /// <summary>
        /// Maps the nine attachment points onto horizontal and vertical alignment. Left and bottom
        /// are the defaults for anything not listed.
        /// </summary>
        private Pair Aligns(AttachmentPoint ap)
        {
            HoriAlign horiAlign = HoriAlign.Left;
            VertAlign vertAlign = VertAlign.Bottom;
            if (ap == AttachmentPoint.TopCenter || ap == AttachmentPoint.MiddleCenter || ap == AttachmentPoint.BottomCenter)
            {
                horiAlign = HoriAlign.Center;
            }
            else if (ap == AttachmentPoint.TopRight || ap == AttachmentPoint.MiddleRight || ap == AttachmentPoint.BottomRight)
            {
                horiAlign = HoriAlign.Right;
            }

            if (ap == AttachmentPoint.MiddleLeft || ap == AttachmentPoint.MiddleCenter || ap == AttachmentPoint.MiddleRight)
            {
                vertAlign = VertAlign.Middle;
            }
            else if (ap == AttachmentPoint.TopLeft || ap == AttachmentPoint.TopCenter || ap == AttachmentPoint.TopRight)
            {
                vertAlign = VertAlign.Top;
            }

            return new Pair(horiAlign, vertAlign);
        }

        /// <summary>
        /// Shifts the box so the chosen anchor lands on its current origin. Center and width 10
        /// give x of -5, and Top with height 4 gives y of -4.
        /// </summary>
        private Vector2D MoveVector(Pair aligns, IRectangle2D r)
        {
            double x = 0, y = 0;
            if (aligns.FirstItem == HoriAlign.Center)
            {
                x = -r.Width * 0.5;
            }
            else if (aligns.FirstItem == HoriAlign.Right)
            {
                x = -r.Width;
            }

            if (aligns.SecondItem == VertAlign.Middle)
            {
                y = -r.Height * 0.5;
            }
            else if (aligns.SecondItem == VertAlign.Top)
            {
                y = -r.Height;
            }
            return new Vector2D(x, y);
        }

        /// <summary>
        /// Picks the box point that matches the alignment. Right and bottom are the fallbacks.
        /// </summary>
        private PointD PivotPoint(Pair aligns, IRectangle2D r)
        {
            double x = 0, y = 0;
            if (aligns.FirstItem == HoriAlign.Left)
            {
                x = r.Left;
            }
            else if (aligns.FirstItem == HoriAlign.Center)
            {
                x = r.CenterX;
            }
            else
            {
                x = r.Right;
            }

            if (aligns.SecondItem == VertAlign.Top)
            {
                y = r.Top;
            }
            else if (aligns.SecondItem == VertAlign.Middle)
            {
                y = r.CenterY;
            }
            else
            {
                y = r.Bottom;
            }
            return new PointD(x, y);
        }
        

        private string[] GetMultilineStrings(DxfMText dxfMText, bool existFontName)
        {
            string[] result;
            string strText = dxfMText.Text;
            if (existFontName || strText.Contains("{"))
            {
                result = new string[] { dxfMText.SimplifiedText };
                return result;
            } else {
                // Empty entries are kept, so blank lines still take up a line slot in the layout.
                result = strText.Split(new string[]{DXF_NEWLINE_SEPARATOR}, StringSplitOptions.None);
                return result;
            }
        }

        /// <summary>
        /// Returns the text after the first font code up to the first '|', or the whole remainder
        /// when there is no '|'. For "{\fArial|b0;Hi}" it gives "Arial". Without a font code it
        /// returns an empty string.
        /// </summary>
        private string FontFamilyName(DxfMText dxfMText)
        {
            string strText = dxfMText.Text;
            // The name follows the first font code and ends at the first '|'.
            if (strText.Contains("\\f"))
            {
                strText = strText.Substring(strText.IndexOf("\\f") + 2);
                string[] words = strText.Split('|');
                if (words.Length > 0)
                {
                    return words[0];
                }
            }
            return "";
        }
    }
}

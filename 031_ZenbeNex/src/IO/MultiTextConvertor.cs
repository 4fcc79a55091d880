/*
 * Converts an MTEXT entity into a compound of text figures, one per line. The simplified text is
 * split on two newline separators, and each line is placed below the last one at the scaled
 * insertion point. Each line is measured through the view handler and colored with the stroke
 * color. Multi-line middle-centre text is then centred on its widest line. Each line is shifted by
 * the attachment point unless the simplified text holds the second separator, and lines are
 * rotated about the first line's pivot when the X-axis angle is positive. Aligns, MoveVector and
 * PivotPoint turn the attachment point into those shifts and pivots.
 */
namespace ZenbeNex.IO
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using ZenbeNex.Kernel;
    using ZenbeNex.Util;
    using Lemonade;
    using Lemonade.Mathmatics;
    using WW.Cad.Model.Entities;
    using WW.Math.Geometry;

    /// <summary>
    /// MTEXT는 집합 TEXT로 여러 줄 글자의 정렬 형식이 지정된다.
    /// 글자의 시작점이 주어지는 식으로 되어 있는데, 렌더링 입장에서는
    /// TEXT의 형식인 좌하단으로 주어지는 특성이 더 유리하다.
    /// 그리고 회전 정도, 회전의 기본 행렬 계산이 2중으로 존재하는 데서
    /// 텍스트 사용자(설계자)의 의도와 관련이 없을 수 있다.
    /// </summary>
    public class MultiTextConvertor : EntityConvertor, ICadEntityConvertor
    {
        public MultiTextConvertor(ICadPresentor cp)
            : base(cp)
        {

        }

        /// <summary>
        /// Returns null only when both the raw and the simplified text are null or empty.
        /// </summary>
        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            DxfMText mText = entity as DxfMText;
            
            if (string.IsNullOrEmpty(mText.Text) && string.IsNullOrEmpty(mText.SimplifiedText))
                return null;


            double sx = iti.SX;
            double sy = iti.SY;
            // The font name is taken from the raw text's \f code and is empty when there is none.
            string fontFamilyName = FontFamilyName(mText);
            string[] strings = GetMultilineStrings(mText, !string.IsNullOrEmpty(fontFamilyName));
            Color strokeColor = this.GetStrokeColor(mText);
            List<IFigure> figures = new List<IFigure>();
            int n = strings.Length;
            double x = mText.InsertionPoint.X * sx;
            double y = mText.InsertionPoint.Y * sy;
            // Text height follows only the Y scale factor.
            double fs = mText.Height * sy;
            // 위치 설정 참조 URL https://www.autodesk.com/techpubs/autocad/acadr14/dxf/mtext_lspc.htm
            double ls = fs * mText.LineSpacingFactor;
            double angle = GeometryUtil.GetAngle(0, 0, mText.XAxis.X, mText.XAxis.Y);
            // Lines step down by one and a half heights, e.g. height 10 puts line i at y - 15 × i.
            double yOffset = fs / 2;

            // 여러줄은 왼쪽 중앙으로 배열됨
            if (!(n < 2))
            {
                // BoxWidth is multiplied by SX, as x already is.
                x -= mText.BoxWidth * sx / 2;
            }

            Rectangle2D maxBnd = new Rectangle2D();
            for (int i = 0; i < n; i++)
            {
                TextFigure item = new TextFigure(strings[i], fontFamilyName, new PointD(x, y - (i * (fs + yOffset)))/*basePt*/, fs/*pxHeight*/);
                item.FillColor = strokeColor;
                Rectangle2D subBnd = FigureItemUtil.GetTextBoundBox(item, m_cadPresentor.View.ViewHandler);
                item.SetBoundBoxes(subBnd);
                figures.Add(item);
                // maxBnd ends up as the bound box of the widest line; it starts empty, so the
                // first line with positive width replaces it.
                if (subBnd.Width > maxBnd.Width)
                    maxBnd = subBnd;
            }

            // M-Leader에서 붙여말하기 중앙 정렬에는 이런 처리가 안들어감. 
            // 해봤는데, 처리 들어가면 잘못됨.
            if (!(n < 2))
            {
                // Centring runs only for MiddleCenter with two or more lines. Each line moves
                // sideways so its fit box centre meets the widest line's centre, and then it is
                // measured again.
                if (mText.AttachmentPoint == AttachmentPoint.MiddleCenter)
                {
                    foreach (TextFigure item in figures)
                    {
                        Vector2D moveVector = new Vector2D();
                        moveVector.X = maxBnd.CenterX - item.FitBox.CenterX;
                        item.Move(moveVector);
                        Rectangle2D bnd = FigureItemUtil.GetTextBoundBox(item, m_cadPresentor.View.ViewHandler);
                        item.SetBoundBoxes(bnd);
                    }
                }
            }

            // rotation이 적용되기 때문에 w, h는 문자 행렬의 전체 치수로 보인다.
            // Paragraph는 angle(MText의 Xaxis값으로 나오는 각도)이 0인 경우만 유의하다.
            List<IFigure> stackFigures = new List<IFigure>();
            Pair<HoriAlign, VertAlign> aligns = this.Aligns(mText.AttachmentPoint);
            // When the simplified text holds the second separator, no line gets the attachment
            // shift, though rotation below still applies.
            bool dntRotate = mText.SimplifiedText.Contains(DXF_NEWLINE_SEPARATOR2);
            foreach (IFigure figure in figures)
            {
                if (!dntRotate)
                {
                    Vector2D moveVector = this.MoveVector(aligns, figure.FitBox);
                    figure.Move(moveVector);
                }
                // Only positive angles rotate, and every line is turned about the pivot of the
                // first line, so the lines keep their places relative to each other.
                if (angle > 0)
                {
                    PointD pivot = this.PivotPoint(aligns, figures[0].FitBox);
                    // The rotated copy is a new figure, so the original's unique name is copied
                    // onto it.
                    IFigure tmpFigure = figure.RotateAt(angle, pivot);    // 글자 그대로 회전(텍스트 회전과 다소 다름)
                    tmpFigure.UniqueName = figure.UniqueName;    
                    stackFigures.Add(tmpFigure);
                }
                else
                {
                    stackFigures.Add(figure);
                }
            }

            return new CompoundFigure(stackFigures);
        }



        /// <summary>
        /// Maps the attachment point onto a horizontal and a vertical alignment. Points not listed
        /// as centre or right count as left, and those not listed as middle or top count as bottom.
        /// </summary>
        private Pair<HoriAlign, VertAlign> Aligns(AttachmentPoint ap)
        {
            HoriAlign hAlign = HoriAlign.Left;
            VertAlign vAlign = VertAlign.Bottom;
            if (ap == AttachmentPoint.TopCenter || ap == AttachmentPoint.MiddleCenter ||
                ap == AttachmentPoint.BottomCenter)
            {
                hAlign = HoriAlign.Center;
            }
            else if (ap == AttachmentPoint.TopRight || ap == AttachmentPoint.MiddleRight ||
                ap == AttachmentPoint.BottomRight)
            {
                hAlign = HoriAlign.Right;
            }

            if (ap == AttachmentPoint.MiddleLeft || ap == AttachmentPoint.MiddleCenter ||
                ap == AttachmentPoint.MiddleRight)
            {
                vAlign = VertAlign.Middle;
            }
            else if (ap == AttachmentPoint.TopLeft || ap == AttachmentPoint.TopCenter ||
                ap == AttachmentPoint.TopRight)
            {
                vAlign = VertAlign.Top;
            }

            return new Pair<HoriAlign, VertAlign>(hAlign, vAlign);
        }

        /// <summary>
        /// Shifts left by half or all of the width for centre or right, and down by half or all of
        /// the height for middle or top. E.g. a centre/middle box 40 wide and 10 high moves by
        /// (-20, -5), and left/bottom gives (0, 0).
        /// </summary>
        private Vector2D MoveVector(Pair<HoriAlign, VertAlign> aligns, IRectangle2D r)
        {
            double x = 0;
            double y = 0;

            if (aligns.FirstItem == HoriAlign.Center)
            {
                x = -(r.Width * 0.5);
            }
            else if (aligns.FirstItem == HoriAlign.Right)
            {
                x = -r.Width;
            }

            if (aligns.SecondItem == VertAlign.Middle)
            {
                y = -(r.Height * 0.5);
            }
            else if (aligns.SecondItem == VertAlign.Top)
            {
                y = -r.Height;
            }

            return new Vector2D(x, y);
        }

        /// <summary>
        /// Picks the box point matching the alignments, e.g. centre/middle gives (CenterX, CenterY)
        /// and right/top gives (Right, Top).
        /// </summary>
        private PointD PivotPoint(Pair<HoriAlign, VertAlign> aligns, IRectangle2D r)
        {
            double x = 0;
            double y = 0;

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


        /// <summary>
        /// Both separators end a line and empty entries are kept, so two separators in a row give
        /// an empty line.
        /// </summary>
        private string[] GetMultilineStrings(DxfMText dxfMText, bool existFontName)
        {
            string str = dxfMText.SimplifiedText;
            string[] strs = str.Split(new string[] { DXF_NEWLINE_SEPARATOR,
                        DXF_NEWLINE_SEPARATOR2 }, StringSplitOptions.None);
            return strs;
        }

        /// <summary>
        /// Reads the font name from the first \f code: the text after the code up to the first '|'
        /// is taken.
        /// </summary>
        private string FontFamilyName(DxfMText dxfMText)
        {
            // Without a \f code the result is empty. Split always returns at least one piece, so
            // the text after the code is taken whole when no '|' follows.
            string str = dxfMText.Text;
            if (str.Contains("\\f"))
            {
                str = str.Substring(str.IndexOf("\\f") + 2);
                string[] textStyle = str.Split('|');
                if (textStyle.Length >= 1)
                {
                    return textStyle[0];
                }
            }
            return "";
        }
    }
}

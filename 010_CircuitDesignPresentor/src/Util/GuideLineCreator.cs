/*
 * Builds a guide frame for a view area of the given size as one compound figure. The frame is a
 * dotted outline, a dotted center cross, thick corner ticks, and a caption with the size and unit.
 * Coordinates run from (0, 0) to (width, height), and the CAD view is used only to measure the
 * caption's bounding box. Create returns null for any dimension below 1.
 */
namespace CircuitDesignPresentor.Util
{
    using CircuitDesignPresentor.ExtendFigure;
    using CircuitDesignPresentor.ExtendLayer;
    using ZenbeNex;
    using ZenbeNex.Kernel;
    using Lemonade.Mathmatics;
    using System.Collections.Generic;
    using System.Drawing;

    public class GuideLineCreator
    {
        //--------------------------------------------------------
        // 인스턴스 멤버
        //--------------------------------------------------------

        #region [인스턴스 멤버-초기화]

        /// <summary>
        /// 지시선을 그리기 위한 CAD Controller 입니다.
        /// </summary>
        private readonly ICadPresentor _cad;
        /// <summary>
        /// 폭(mm)입니다.
        /// </summary>
        private double _width;
        /// <summary>
        /// 높이(mm)입니다.
        /// </summary>
        private double _height;
        /// <summary>
        /// Appended to the caption text only; width and height are not converted.
        /// </summary>
        private string _unit;

        /// <summary>
        /// Used for the corner ticks and the caption; the outline and the cross are drawn in
        /// SkyBlue.
        /// </summary>
        private readonly Color _color;

        /// <summary>
        /// GuideLineCreator 컨스트럭터
        /// </summary>
        /// <param name="cad"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public GuideLineCreator(ICadPresentor cad, double width, double height, string unit = "mm")
        {
            _cad = cad;
            _width = width;
            _height = height;
            _unit = unit;
            _color = Color.Cyan;
        }
        #endregion

        /// <summary>
        /// 지시선 생성
        /// </summary>
        public CompoundFigure Create()
        {
            double wd = _width;
            double hi = _height;
            if (wd < 1 || hi < 1) return null;
            // The corner tick length is 7.5% of the smaller side. For 200 x 100 the two values are
            // 15 and 7.5, so 7.5 is used.
            double tmpCornerD = wd * 0.075;
            double tmpCornerD2 = hi * 0.075;
            if (tmpCornerD2 > tmpCornerD) tmpCornerD2 = tmpCornerD;
            float axisWD = 1;

            float borderWD = 3;

            PointD ltPt = new PointD(0, 0);
            PointD lbPt = new PointD(0, hi);
            PointD rtPt = new PointD(wd, 0);
            PointD rbPt = new PointD(wd, hi);

            // Each cross arm extends a quarter of the size on both sides of the center, so the
            // cross spans half the width and half the height; for 200 x 100 the horizontal arm is
            // 100 long.
            double centerW = wd / 4;
            double centerH = hi / 4;

            List<IFigure> figs = new List<IFigure>();

            RectangleFigure borderFig = new RectangleFigure(ltPt.X, ltPt.Y, rbPt.X, rbPt.Y);
            borderFig.StrokeColor = Color.SkyBlue;
            borderFig.StrokeThickness = axisWD;
            borderFig.StrokeDashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            figs.Add(borderFig);

            IRectangle2D viewFitBox = borderFig.FitBox;
            figs.Add(new SegmentFigure(new PointD(viewFitBox.CenterX - centerW, viewFitBox.CenterY),
                new PointD(viewFitBox.CenterX + centerW, viewFitBox.CenterY)) { StrokeColor = Color.SkyBlue, StrokeThickness = axisWD, StrokeDashStyle = System.Drawing.Drawing2D.DashStyle.Dot });
            figs.Add(new SegmentFigure(new PointD(viewFitBox.CenterX, viewFitBox.CenterY - centerH),
                new PointD(viewFitBox.CenterX, viewFitBox.CenterY + centerH)) { StrokeColor = Color.SkyBlue, StrokeThickness = axisWD, StrokeDashStyle = System.Drawing.Drawing2D.DashStyle.Dot });

            // Each corner gets two ticks that run inward along its two edges, and their signs
            // depend on which corner it is.
            figs.Add(new SegmentFigure(ltPt, new PointD(ltPt.X + tmpCornerD2, ltPt.Y)) { StrokeColor = _color, StrokeThickness = borderWD });
            figs.Add(new SegmentFigure(ltPt, new PointD(ltPt.X, ltPt.Y + tmpCornerD2)) { StrokeColor = _color, StrokeThickness = borderWD });
            figs.Add(new SegmentFigure(lbPt, new PointD(lbPt.X + tmpCornerD2, lbPt.Y)) { StrokeColor = _color, StrokeThickness = borderWD });
            figs.Add(new SegmentFigure(lbPt, new PointD(lbPt.X, lbPt.Y - tmpCornerD2)) { StrokeColor = _color, StrokeThickness = borderWD });
            figs.Add(new SegmentFigure(rtPt, new PointD(rtPt.X - tmpCornerD2, rtPt.Y)) { StrokeColor = _color, StrokeThickness = borderWD });
            figs.Add(new SegmentFigure(rtPt, new PointD(rtPt.X, rtPt.Y + tmpCornerD2)) { StrokeColor = _color, StrokeThickness = borderWD });
            figs.Add(new SegmentFigure(rbPt, new PointD(rbPt.X - tmpCornerD2, rbPt.Y)) { StrokeColor = _color, StrokeThickness = borderWD });
            figs.Add(new SegmentFigure(rbPt, new PointD(rbPt.X, rbPt.Y - tmpCornerD2)) { StrokeColor = _color, StrokeThickness = borderWD });

            // Default number formatting is used, for example "View area: 200 X 100 mm".
            string txt = "View area: " + wd + " X " + hi + " " + _unit;

            // The text size is the tick length divided by 2.5, with 0.1 as the lower limit; a tick
            // of 7.5 gives 3.
            double textDelt = tmpCornerD2 / 2.5;
            if (textDelt < 0.1) textDelt = 0.1;

            TextFigure text = new TextFigure(txt, new PointD(0, 0), textDelt);

            text.FillColor = _color;
            text.FontFamilyName = "Times New Roman";

            //3. 텍스트 영역
            Rectangle2D txtBox = FigureItemUtil.GetTextBoundBox(text, _cad.View.ViewHandler);
            // The offset is the top-right corner minus the measured box size. For a box measured
            // at the origin, this puts the text's right edge at x = width and its bottom edge at y
            // = 0.
            double dx = rtPt.X - txtBox.Width;
            double dy = rtPt.Y - txtBox.Height;
            Vector2D vec = new Vector2D(dx, dy);

            text.SetBoundBoxes(txtBox);
            text.Move(vec);

            figs.Add(text);

            CompoundFigure guideLine = new CompoundFigure(figs);
            return guideLine;
        }
    }
}

/*
 * Builds a guide overlay for a drawing area of a given width and height: a dotted sky-blue cross
 * whose two segments meet at the area's center. Each segment spans half of the width or half of
 * the height. The constructor only stores the values. Create does the work on each call and
 * returns the segments wrapped in a new CompoundFigure, or null when either size is below 1.
 */
using CircuitDesignPackage;
using ZenbeNex;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Util
{
    public class GuideLineCreator
    {
        private readonly ICadPresentor _cad;
        private double _width;
        private double _height;
        private string _unit;
        private readonly System.Drawing.Color _color = System.Drawing.Color.Cyan;

        public GuideLineCreator(ICadPresentor cad, double width, double height, string unit = "mm")
        {
            _cad = cad;
            _width = width;
            _height = height;
            _unit = unit;
        }

        public CompoundFigure Create()
        {
            double width = _width;
            double height = _height;
            // Sizes below 1 yield null instead of a figure, so callers must handle a null result.
            if (width < 1 || height < 1)
                return null;
            const double MARGIN_RATIO = 0.075; 

            // The margin starts at 7.5% of the width and is lowered to 7.5% of the height when
            // that is smaller; for example, a 200 by 100 area gives 15 and 7.5, so tmp ends at
            // 7.5.
            var minLength = width * MARGIN_RATIO;
            var tmp = height * MARGIN_RATIO;
            if (tmp > minLength)
                tmp = minLength;

            float thickness = 1f;
            float lineThickness = 3f;

            var pBL = new Lemonade.Mathmatics.PointD(0, 0);
            var pTL = new Lemonade.Mathmatics.PointD(0, height);
            var pBR = new Lemonade.Mathmatics.PointD(width, 0);
            var pTR = new Lemonade.Mathmatics.PointD(width, height);
            // Quarter sizes are each segment's half-length, so a 200 by 100 area gives a
            // horizontal segment from x=50 to 150 and a vertical one from y=25 to 75, both through
            // the center (100, 50).
            var cX = width / 4.0;
            var cY = height / 4.0;

            var list = new List<IFigure>();
            /* 점선 */
            var border = new RectangleFigure(pBL.X, pBL.Y, pTR.X, pTR.Y)
            {
                StrokeColor = System.Drawing.Color.SkyBlue,
                StrokeThickness = thickness,
                StrokeDashStyle = System.Drawing.Drawing2D.DashStyle.Dot,
            };
            // The center is read from the dotted border rectangle's fit box, which spans (0,0) to
            // (width, height).
            var area = border.FitBox;
            list.Add(new SegmentFigure(
                new Lemonade.Mathmatics.PointD(area.CenterX - cX, area.CenterY),
                new Lemonade.Mathmatics.PointD(area.CenterX + cX, area.CenterY))
            {
                StrokeColor = System.Drawing.Color.SkyBlue,
                StrokeThickness = thickness,
                StrokeDashStyle = System.Drawing.Drawing2D.DashStyle.Dot,
            });
            list.Add(new SegmentFigure(
                new Lemonade.Mathmatics.PointD(area.CenterX, area.CenterY - cY),
                new Lemonade.Mathmatics.PointD(area.CenterX, area.CenterY + cY))
            {
                StrokeColor = System.Drawing.Color.SkyBlue,
                StrokeThickness = thickness,
                StrokeDashStyle = System.Drawing.Drawing2D.DashStyle.Dot,
            });

            var ret = new CompoundFigure(list);
            return ret;
        }
    }
}

/*
 * Draws ROMANS text as plain line segments by reading stroke glyphs from romans.shx through the
 * WW.Cad ShxFile API. The constructor loads the font once. RomansTest lays the characters out in
 * glyph units, moving right per character and down per line feed, and AddChar turns each glyph's
 * LineTo segments into scaled, placed and rotated SegmentFigures. An empty result tells the caller
 * to draw the text normally.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using WW.Cad.Model.Entities;
using WW.Math;
using WW.Drawing;
using Lemonade;
using ZenbeNex;
using System.Collections.Generic;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
using WW.Cad.Drawing;
using Point2D = WW.Math.Point2D;
using PointD = Lemonade.Mathmatics.PointD;

namespace CircuitDesignPresentor.Gui.Print.Tool
{
    /// <summary>
    /// AutoCAD쪽의 폰트를 사용하지 않기 때문에 SHX파일을 자체적으로 읽어서 그리도록 한다.
    /// SHX에 대한 정보는 CAD파일 포맷정보를 참고한다.
    /// </summary>
    public class ShxFontConvertor
    {
        // SHX파일을 가지고 있음
        ShxFile _shx;

        public ShxFontConvertor()
        {
            LoadShxFont();
        }
        
        /// <summary>
        /// When romans.shx is missing from the base directory, _shx stays null and every conversion
        /// returns an empty list.
        /// </summary>
        private void LoadShxFont()
        {
            string path = System.AppDomain.CurrentDomain.BaseDirectory; 
            IFontFileLoader loaders = new FontFromDirectoryFileLoader(path);
            if (loaders.Exists("romans.shx") == false) return;
            List<IFontFileLoader> loaderList = new List<IFontFileLoader>() { loaders };
            _shx = ShxFile.GetShxFile("romans.shx", loaderList);
        }

        /// <summary>
        /// All or nothing: a character with no glyph, other than a carriage return, discards the
        /// whole result. The scale is the text height over the font height, so height 5 with font
        /// height 10 gives 0.5 model units per glyph unit, and the width scale also takes
        /// FontWidthRatio. tfig is used without a null check, so the figure must be a TextFigure.
        /// </summary>
        public List<IFigure> RomansTest(IFigure tf)
        {
            List<IFigure> figs = new List<IFigure>();
            if (_shx == null) return figs;

            TextFigure tfig = tf as TextFigure;
            int len = tfig.Text.Length;
            double height = tfig.Height / _shx.Height;

            float widthRatio = tfig.FontWidthRatio;
            double x = 0;
            double y = 0;
            for (int i = 0; i < len; i++)
            {
                char c = tfig.Text[i];
                ShxShape sh = _shx.GetShape(c);
                if (sh == null)
                {
                    if (c == '\r') continue;
                    return new List<IFigure>();
                }
                // A line feed resets x to the line start and moves y by the font's line-feed
                // advance, without drawing anything.
                if (sh.UnicodeCharIndex == System.Convert.ToInt16(10))
                {
                    x = 0;
                    y = y + _shx.VerticalLinefeedAdvance;
                }
                else
                {
                    figs.AddRange(AddChar(sh, new Point2D(tfig.X, tfig.Y),
                    x, y, height * widthRatio, height, tfig.RotationAngle, tfig.FillColor));
                    // Only the X part of the glyph's advance is used, so the characters stay on
                    // one baseline.
                    x += sh.HorizontalAdvance.X;
                }
            }
            return figs;
        }

        /// <summary>
        /// Walks the glyph path as a pen. MoveTo sets the pen point, and each LineTo emits a
        /// segment from the pen point to its target, which then becomes the pen point; other
        /// segment types emit nothing. A glyph point becomes pos + (point + offset) * scale. For
        /// example, pos (100, 50), tx 3, ty 0, point (2, 4) and scale 0.5 give (102.5, 52).
        /// Segments are then rotated about pos unless the angle is within 0.0001 of zero.
        /// </summary>
        private List<IFigure> AddChar(ShxShape sh, Point2D pos, double tx, double ty,
           double scaleW, double scaleH, double angle, System.Drawing.Color color)
        {
            // get glyph shape
            List<IFigure> figures = new List<IFigure>();
            if (sh == null) return figures;
            Point2D offset;
            WW.Math.Geometry.IShape2D shape = sh.GetGlyphShape(false, out offset);
            WW.Math.Geometry.ISegment2DIterator iter = shape.CreateIterator();

            // iterate over glyph shape
            bool cont = iter.MoveNext();
            PointD _lastNonLinePt = new PointD(0, 0);
            PointD lastPt = new PointD(0, 0);
            PointD next = new PointD(0, 0);
            PointD outPt = new PointD(0, 0);
            Point2D[] pt = new Point2D[3];
            WW.Math.Geometry.SegmentType lastType = WW.Math.Geometry.SegmentType.MoveTo; 
            while (cont)
            {
                // transform next segment
                WW.Math.Geometry.SegmentType type = iter.CurrentType;
                // Only pt[0] is read for both MoveTo and LineTo.
                iter.Current(pt, 0);

                if (type == WW.Math.Geometry.SegmentType.MoveTo)
                {
                    _lastNonLinePt.X = pt[0].X;
                    _lastNonLinePt.Y = pt[0].Y;
                }

                if (type == WW.Math.Geometry.SegmentType.LineTo)
                {
                    lastPt.X = pt[0].X;
                    lastPt.Y = pt[0].Y;

                    next.X = pos.X + (_lastNonLinePt.X + tx) * scaleW;
                    next.Y = pos.Y + (_lastNonLinePt.Y + ty) * scaleH;

                    outPt.X = pos.X + (lastPt.X + tx) * scaleW;
                    outPt.Y = pos.Y + (lastPt.Y + ty) * scaleH;
                    
                    SegmentFigure sf = new SegmentFigure(next, outPt);
                    sf.StrokeColor = color;

                    bool isAngleZero = GeometryUtil.AreEqual(angle, 0, 0.0001);
                    if (!isAngleZero)
                    {
                        PointD center = new PointD(pos.X, pos.Y);
                        sf = sf.RotateAt(angle, center) as SegmentFigure;
                    }
                    figures.Add(sf);
                }

                // next segment
                lastType = type;
                cont = iter.MoveNext();
                // Moving the pen to the end of the last line joins consecutive LineTo segments
                // into one connected stroke.
                if (lastType == WW.Math.Geometry.SegmentType.LineTo)
                {
                    _lastNonLinePt.X = lastPt.X;
                    _lastNonLinePt.Y = lastPt.Y;
                }
            }
            return figures;
        }
    }
}

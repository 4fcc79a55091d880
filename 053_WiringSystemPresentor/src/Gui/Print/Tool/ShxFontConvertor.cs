/*
 * Turns a text figure into straight segment figures by tracing the glyph outlines of the
 * romans.shx font, which each instance loads once from the application's base directory.
 * RomansTest walks the characters and advances a pen position in font units. AddChar converts each
 * glyph's path into segments, scales them to the text height and width ratio, places them at the
 * text position and rotates them about it. If the font file is absent, every conversion returns an
 * empty list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Util;
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Drawing;
using WW.Drawing;
using WW.Math;
using WW.Math.Geometry;

namespace WiringSystem.Presentor.Gui.Print.Tool {
    public class ShxFontConvertor {
        private ShxFile _shx;

        public ShxFontConvertor() {
            LoadShxFont();
        }

        private void LoadShxFont() {
            String exePath = AppDomain.CurrentDomain.BaseDirectory;
            IFontFileLoader loader = new FontFromDirectoryFileLoader(exePath);

            // Without the font file, _shx stays null.
            if ( loader.Exists("romans.shx") == false ) return;

            List<IFontFileLoader> loaders = new List<IFontFileLoader> { loader };
            _shx = ShxFile.GetShxFile("romans.shx", loaders);
        }

        public List<IFigure> RomansTest(IFigure tf) {
            List<IFigure> figs = new List<IFigure>();
            if ( _shx == null ) return figs;

            // tf must be a TextFigure; otherwise tft is null and reading Text throws.
            TextFigure tft = tf as TextFigure;
            int count = tft.Text.Length;

            // Font units are scaled to the text height, and widths also by FontWidthRatio: text
            // height 5 over font height 10 gives 0.5 vertically, and a width ratio of 0.8 makes
            // that 0.4 horizontally.
            double ratio = tft.Height / _shx.Height;
            float thinCoef = tft.FontWidthRatio;
            double tx = 0;
            double ty = 0;
            for ( int i = 0; i < count; i++ ) {
                char c = tft.Text[i];
                ShxShape sh = _shx.GetShape(c);
                if ( sh == null ) {
                    if ( c == '\r' ) continue;
                    // A carriage return without a glyph is skipped. Any other character missing
                    // from the font discards everything built so far and returns an empty list.
                    return new List<IFigure>();
                }

                if ( sh.UnicodeCharIndex == '\n' ) {
                    tx = 0;
                    // A line feed returns the pen to the start of the line and moves it by the
                    // font's line advance, still in unscaled font units.
                    ty += _shx.VerticalLinefeedAdvance;
                    continue;
                }

                figs.AddRange(AddChar(sh, new Point2D(tft.X, tft.Y), tx, ty, ratio * thinCoef, ratio,
                                      tft.RotationAngle, tft.FillColor));

                // tx stays in font units; AddChar applies the scale.
                tx += sh.HorizontalAdvance.X;
            }
            return figs;
        }

        private List<IFigure> AddChar(ShxShape sh, Point2D pos, double tx, double ty, double scaleW,
                                      double scaleH, double angle, System.Drawing.Color color) {
            List<IFigure> figures = new List<IFigure>();
            if ( sh == null ) return figures;
            Point2D offset;
            IShape2D glyph = sh.GetGlyphShape(false, out offset);
            ISegment2DIterator iter = glyph.CreateIterator();

            bool next = iter.MoveNext();
            PointD firstMove = new PointD(0, 0);
            PointD currentPos = new PointD(0, 0);
            PointD startP = new PointD(0, 0);
            PointD endP = new PointD(0, 0);
            Point2D[] pts = new Point2D[3];
            SegmentType last = SegmentType.MoveTo;
            while ( next ) {
                SegmentType type = iter.CurrentType;
                iter.Current(pts, 0);

                // A MoveTo sets the pen. Only LineTo segments produce figures; other segment types
                // add nothing.
                if ( type == SegmentType.MoveTo ) {
                    firstMove.X = pts[0].X;
                    firstMove.Y = pts[0].Y;
                }
                if ( type == SegmentType.LineTo ) {
                    currentPos.X = pts[0].X;
                    currentPos.Y = pts[0].Y;

                    // Each point is pos + (glyph point + pen offset) × scale: pos (100, 50), glyph
                    // point (2, 3), tx 10, ty 0 and scales 0.4 and 0.5 give (104.8, 51.5).
                    startP.X = pos.X + (firstMove.X + tx) * scaleW;
                    startP.Y = pos.Y + (firstMove.Y + ty) * scaleH;
                    endP.X = pos.X + (currentPos.X + tx) * scaleW;
                    endP.Y = pos.Y + (currentPos.Y + ty) * scaleH;

                    SegmentFigure fig = new SegmentFigure(startP, endP) { StrokeColor = color };

                    // Rotation about the text insertion point is skipped when the angle is within
                    // 0.0001 of zero.
                    bool isEqual = GeometryUtil.AreEqual(angle, 0, 0.0001);
                    if ( !isEqual ) {
                        PointD rotateAt = new PointD(pos.X, pos.Y);
                        fig = fig.RotateAt(angle, rotateAt) as SegmentFigure;
                    }

                    figures.Add(fig);
                }
                last = type;
                next = iter.MoveNext();

                // After a LineTo the pen moves to its end, so consecutive LineTo segments join
                // into a connected polyline.
                if ( last == SegmentType.LineTo ) {
                    firstMove.X = currentPos.X;
                    firstMove.Y = currentPos.Y;
                }
            }
            return figures;
        }
    }
}

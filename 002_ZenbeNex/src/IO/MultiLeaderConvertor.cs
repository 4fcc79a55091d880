/*
 * Converts a DXF multileader into one CompoundFigure of outlines, filled shapes and text figures.
 * Convert places the entity alone in a reused private DxfModel and has the wireframe factory
 * flatten it into point lists. Those points are scaled by the insert's SX/SY and split into
 * per-leader slices. AddText then adds text figures built from the leader's text content,
 * positioned with GetTextMoveVector and coloured with GetTextFillColor. Dispose releases the
 * shared model and sets the field to null, so Convert cannot be used after Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZenbeNex.Kernel;
using WW.Cad.Model.Entities;
using WW.Cad.Model;
using WW.Cad.Model.Objects.Annotations;
using WW.Cad.Drawing;
using WW.Math.Geometry;
using Lemonade.Mathmatics;

namespace ZenbeNex.IO
{
    public class MultiLeaderConvertor : EntityConvertor, ICadEntityConvertor, IDisposable
    {
        /// <summary>
        /// Shared by every Convert call. It is cleared before each conversion so that only the
        /// current leader gets rendered.
        /// </summary>
        DxfModel m_dxf = new DxfModel(DxfVersion.AutoCad2010);

        public MultiLeaderConvertor(ICadPresentor cp)
            :base(cp)
        {
        }

        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            var mleader = entity as DxfMLeader;
            System.Drawing.Color strokeColor = GetStrokeColor(mleader);

            // transform ML model to polyline model
            m_dxf.Entities.Clear();
            m_dxf.Entities.Add(mleader);

            var polylines = PolygonWireframeGraphicsFactory.ConvertModelToPolylines(m_dxf, new GraphicsConfig(WW.Drawing.ArgbColor.FromRgb(0, 0, 0)));
            var figures = new List<IFigure>();

            // Only scale is taken from the insert info; the polyline points are multiplied by it
            // and nothing else is applied here.
            double sx = iti.SX;
            double sy = iti.SY;
            int leaderCount = mleader.Content.LeaderNodes.Count;
            // The last polyline in the list is excluded from the per-leader slices; the rest is
            // shared out evenly. Example: 7 polylines and 2 leaders give slices of 3 starting at 0
            // and 3.
            int plCount = leaderCount > 0 ? (polylines.Count - 1) / leaderCount : 0;
            for (int l = 0; l < leaderCount; l++)
            {
                int index = l * plCount;
                for (int d = 0; d < plCount; d++)
                {
                    int i = index + d;
                    // Skips slice positions that fall past the end of the polyline list.
                    if (i >= polylines.Count) continue;

                    var pl = polylines[i];

                    int pointCount = pl.Count;
                    // Within each slice, the second polyline becomes a filled shape in the stroke
                    // colour when it has more than two points; all other polylines stay open
                    // outlines. Polylines that are left out of the slices produce no figure.
                    if(d == 1 && pointCount > 2)
                    {
                        var pts = pl.Select(p => new PointD(p.X * sx, p.Y * sy));
                        FillPolylineFigure fillFigure = new FillPolylineFigure(pts.ToArray(), strokeColor);
                        figures.Add(fillFigure);
                    }
                    else
                    {
                        var pts = pl.Select(p => new PointD(p.X * sx, p.Y * sy));
                        PolylineFigure polyFigure = new PolylineFigure(pts.ToArray());
                        figures.Add(polyFigure);
                    }
                }
            }

            AddText(mleader, figures);

            return new CompoundFigure(figures);
        }

        /// <summary>
        /// Only text content is handled. The method returns without adding anything when the
        /// content isn't ContentText or when its label is empty.
        /// </summary>
        void AddText(DxfMLeader ml, List<IFigure> figures)
        {
            var ctxt = ml.Content;
            var cont = ctxt.Content;
            var txt = ctxt.Content as WW.Cad.Model.Objects.MLeader.ContentText;
            if (txt == null) return;
            var text = txt.TextLabel;
            if (string.IsNullOrEmpty(text)) return;

            // Splite exist text to multilines
            var texts = new List<string>();
            // Empty entries are kept so that blank lines still hold their place in the line count.
            string[] txts = text.Split(new string[] { DXF_NEWLINE_SEPARATOR }, StringSplitOptions.None);
            foreach (var ts in txts)
            {
                string t = "";

                // syntex가 있으면 이걸 제거하여 표시
                if (text.Contains("{"))
                {
                    // Whether formatting is stripped depends on the whole label containing "{",
                    // and the stripping is then applied line by line. A "{" is skipped and a "}"
                    // ends the line. A backslash starts a code that is dropped up to and including
                    // the next ";". For example, "{\fArial;Hello}" becomes "Hello".
                    bool backslash = false;
                    for (int i = 0; i < ts.Length; i++)
                    {
                        string l = ts.Substring(i, 1);
                        if (l.Equals("{"))
                        {
                            continue;
                        }
                        if (l.Equals("}"))
                        {
                            break;
                        }

                        if (l.Equals("\\") && !backslash)
                        {
                            backslash = true;
                            continue;
                        }

                        if (l.Equals(";") && backslash)
                        {
                            backslash = false;
                            continue;
                        }

                        if (backslash) continue;

                        t += l;
                    }
                }
                else
                {
                    t = ts;
                }
                texts.Add(t);
            }

            var lineCount = texts.Count();

            // The first line's position comes from the content location, and its height comes from
            // the annotation context.
            double x = cont.Location.X;
            double y = cont.Location.Y;
            double h = ctxt.TextHeight;

            // font style, width factor
            string font = txt.TextStyle.FontFamily.ToString();
            // The extension is cut from the font file name, so "romans.shx" becomes "romans". A
            // name that starts with "." is kept whole.
            string fontFilemane = txt.TextStyle.FontFilename;
            int index = fontFilemane.IndexOf(".");
            if (index > 0)
            {
                fontFilemane = fontFilemane.Substring(0, index);
            }
            double widthfactor = txt.TextStyle.WidthFactor;

            var tf1 = new TextFigure(texts[0], fontFilemane, new PointD(x, y), h);
            // The bound box is measured before the move, and GetTextMoveVector uses it to centre
            // the text.
            var bnd = FigureItemUtil.GetTextBoundBox(tf1, m_cadPresentor.View.ViewHandler);
            tf1.FontWidthRatio = (float)widthfactor;
            tf1.SetBoundBoxes(bnd);
            // exsisting text alignments
            //  top    center   bottom
            // |        ^        |
            // x --(t)  v        |
            Vector2D vector = GetTextMoveVector(x, y, h, ctxt, bnd);
            tf1.Move(vector);

            System.Drawing.Color textFillColor = GetTextFillColor(ml, txt.TextColor);
            tf1.FillColor = textFillColor;
            figures.Add(tf1);

            // additional texts draw....
            double distanceSpacing = txt.LineSpacingFactor * (h * 0.25);
            for (int i = 1; i < lineCount; i++)
            {
                double yy = h * i;
                var tf = new TextFigure(texts[i], fontFilemane, new PointD(tf1.X, tf1.Y - yy - distanceSpacing), h);
                var tBnd = FigureItemUtil.GetTextBoundBox(tf, m_cadPresentor.View.ViewHandler);
                tf.FontWidthRatio = (float)widthfactor;
                tf.SetBoundBoxes(tBnd);
                tf.FillColor = textFillColor;
                figures.Add(tf);
            }
        }

        // DxfMLeaderAnnotationContext.TextRightAttachment
        // DxfMLeaderAnnotationContext.TextTopAttachment
        Vector2D GetTextMoveVector(double x, double y, double h, DxfMLeaderAnnotationContext c, Rectangle2D txtBnd)
        {
            // The shift is zero unless an attachment matches. With MiddleOfTop as the right
            // attachment, the text is centred on x: x = 10 and a box CenterX of 14 give dx = -4.
            // With BottomOfTopLine as the top attachment, the text drops by one text height.
            double dx = 0;
            double dy = 0;

            if (c.TextRightAttachment == WW.Cad.Model.Objects.MLeader.TextAttachment.MiddleOfTop) dx = x - txtBnd.CenterX;
            if (c.TextTopAttachment == WW.Cad.Model.Objects.MLeader.TextAttachment.BottomOfTopLine) dy = -(h * 1);

            return new Vector2D(dx, dy);
        }

        System.Drawing.Color GetTextFillColor(DxfEntity e, WW.Cad.Model.Color c)
        {
            // ByLayer text takes the entity's stroke colour; any other colour is converted
            // directly.
            if(c.ColorType == ColorType.ByLayer)
                return GetStrokeColor(e);
            else
                return c.ToSystemDrawingColor();
        }

        public void Dispose()
        {
            m_dxf.Dispose();
            m_dxf = null;
        }
    }
}

/*
 * Turns a set of figures into C# source text that would rebuild them, and can show that text in a
 * scrollable window. Either constructor fills the one figure list. GetCode walks that list and
 * passes each figure to FigureCheck, which tries every per-type builder in turn. Each builder
 * casts with `as` and returns null when the type doesn't match, so normally only the matching
 * builder adds text. CompoundFigure sends its children back through FigureCheck, so nested groups
 * are flattened into the same output. Every coordinate is rounded to two decimals before it is
 * written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex.Kernel;
using System.Windows.Forms;

namespace ZenbeNex.Helper
{
    public class ZenrevexFigureCodeGetter
    {
        List<IFigure> m_figureList = null;

        public ZenrevexFigureCodeGetter(List<IFigure> figureList)
        {
            m_figureList = figureList;
        }

        /// <summary>
        /// Only the dictionary's values are kept and the keys are dropped; the list order follows
        /// the dictionary's enumeration order.
        /// </summary>
        public ZenrevexFigureCodeGetter(IDictionary<string, IFigure> figureMap)
        {
            m_figureList = new List<IFigure>();

            foreach (KeyValuePair<string, IFigure> kvp in figureMap)
            {
                m_figureList.Add(kvp.Value);
            }
        }

        /// <summary>
        /// Returns without opening a window when GetCode yields nothing, which happens for a null
        /// or empty figure list. Show opens the form without blocking the caller.
        /// </summary>
        public void ShowCodeTextBox()
        {
            string code = GetCode();
            if (string.IsNullOrEmpty(code)) return;

            Form form = new Form();
            form.Text = " C# Figure Code For Zenrevex";
            form.Size = new System.Drawing.Size(1000, 500);
            form.StartPosition = FormStartPosition.CenterParent;
            form.AutoScroll = true;

            TextBox textbox = new TextBox();
            form.Controls.Add(textbox);
            textbox.Dock = DockStyle.Fill;
            textbox.Multiline = true;
            textbox.ScrollBars = ScrollBars.Both;
            textbox.Text = code;
            // The caret is moved to the end of the text and scrolled into view, so the last
            // generated lines are visible first.
            textbox.SelectionStart = textbox.Text.Length;
            textbox.ScrollToCaret();
            // Hooks Ctrl+A so the whole generated code can be selected for copying.
            textbox.KeyDown += textbox_KeyDown;

            form.Show();
        }

        void textbox_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == null) return;

            if (e.Control && e.KeyCode == Keys.A)
            {
                tb.SelectAll();
            }
        }

        /// <summary>
        /// Returns null for a null or empty list. Otherwise the result starts with a fixed header
        /// line, and each figure's text is added after a CRLF. FigureCheck also puts a CRLF before
        /// each piece, so entries are separated by a blank line. For example, a circle at (1.234,
        /// 5) with radius 2 gives the header, then "\r\n\r\nnew CircleFigure(1.23, 5, 2),".
        /// </summary>
        public string GetCode()
        {
            if (m_figureList == null) return null;
            if (m_figureList.Count == 0) return null;

            string code = " ▶ var figureList = new List<IFigure>() { + ResultString + }; ◀ ";

            foreach (var figure in m_figureList)
            {
                string c = FigureCheck(figure);
                // Figures that no builder recognises give an empty string and are left out.
                if (!string.IsNullOrEmpty(c)) code = code + "\r\n" + c;
            }

            return code;
        }

        /// <summary>
        /// Writes the points in X1, Y1, X2, Y2 order. Each entry ends with a comma so that it can
        /// sit inside a collection initializer.
        /// </summary>
        string SegmentFigure(IFigure figure)
        {
            SegmentFigure segment = figure as SegmentFigure;
            if (segment == null) return null;

            double x1 = Math.Round(segment.X1, 2);
            double x2 = Math.Round(segment.X2, 2);
            double y1 = Math.Round(segment.Y1, 2);
            double y2 = Math.Round(segment.Y2, 2);

            string code = "new SegmentFigure(" + x1 + ", " + y1 + ", " + x2 + ", " + y2 + "),";

            return code;
        }

        string RichSegmentFigure(IFigure figure)
        {
            RichSegmentFigure r_segment = figure as RichSegmentFigure;
            if (r_segment == null) return null;

            double x1 = Math.Round(r_segment.X1, 2);
            double x2 = Math.Round(r_segment.X2, 2);
            double y1 = Math.Round(r_segment.Y1, 2);
            double y2 = Math.Round(r_segment.Y2, 2);

            // Builds the offset list with commas between the items but none after the last one.
            // For example, offsets 0.5 and 1.234 become "new List<double>(){0.5, 1.23 }".
            string offsetCode = "new List<double>(){";
            int cnt = 0;
            foreach (var offset in r_segment.OffsetValues)
            {
                double d = (double)offset;
                double dd = Math.Round(d, 2);
                if (cnt + 1 == r_segment.OffsetValues.Count())
                    offsetCode = offsetCode + dd;
                else
                    offsetCode = offsetCode + dd + ", ";
                cnt++;
            }
            offsetCode = offsetCode + " }";


            // Booleans are written as lowercase literals because bool.ToString gives "True" or
            // "False", which would not compile as C#.
            string closeLeftSide = "false";
            if (r_segment.CloseLeftSide) closeLeftSide = "true";

            string closeRightSide = "false";
            if (r_segment.CloseRightSide) closeRightSide = "true";

            string showBaseLine = "false";
            if (r_segment.ShowBaseLine) showBaseLine = "true";

            // The argument order is the two end points, then the offset list, then the left-close,
            // right-close and base-line flags.
            string code = "new RichSegmentFigure(" + x1 + ", " + y1 + ", " + x2 + ", " + y2 + ", " + offsetCode + ", " + closeLeftSide + ", " + closeRightSide + ", " + showBaseLine + "),";

            return code;
        }

        string CircleFigure(IFigure figure)
        {
            CircleFigure circle = figure as CircleFigure;
            if (circle == null) return null;

            double cx = Math.Round(circle.CenterX, 2);
            double cy = Math.Round(circle.CenterY, 2);
            double r = Math.Round(circle.Radius, 2);

            string code = "new CircleFigure(" + cx + ", " + cy + ", " + r + "),";

            return code;
        }

        string ArcFigure(IFigure figure)
        {
            ArcFigure arc = figure as ArcFigure;
            if (arc == null) return null;

            double cx = Math.Round(arc.CenterX, 2);
            double cy = Math.Round(arc.CenterY, 2);
            double r = Math.Round(arc.Radius, 2);
            double sa = Math.Round(arc.StartAngle, 2);
            double ea = Math.Round(arc.EndAngle, 2);

            // The arguments are centre, radius, start angle and end angle.
            string code = "new ArcFigure(" + cx + ", " + cy + ", " + r + ", " + sa + ", " + ea + "),";

            return code;
        }

        string PolylineFigure(IFigure figure)
        {
            PolylineFigure polylien = figure as PolylineFigure;
            if (polylien == null) return null;

            string isClosed = "false";
            if (polylien.IsClosed) isClosed = "true";

            // Uses the same separator scheme as the offset list. A polygon with points (0,0) and
            // (1.005,2) gives "new PointD[] { new PointD(0,0), new PointD(1,2) }" (Math.Round
            // rounds 1.005 to even), followed by the closed flag.
            string pointStr = "new PointD[] { ";
            int cnt = 0;
            foreach (var point in polylien.Points)
            {
                double px = Math.Round(point.X, 2);
                double py = Math.Round(point.Y, 2);

                string pntCode = "new PointD(" + px + "," + py + ")";

                if (cnt + 1 == polylien.Points.Count())
                    pointStr = pointStr + pntCode;
                else
                    pointStr = pointStr + pntCode + ", ";
                cnt++;
            }
            pointStr = pointStr + " }";

            string pline = "new PolylineFigure(" + pointStr + ", " + isClosed + "),";

            return pline;
        }

        /// <summary>
        /// Only the points are written. The fill colour is always emitted as Color.White, whatever
        /// the figure's own fill is.
        /// </summary>
        string FillPolylineFigure(IFigure figure)
        {
            FillPolylineFigure fill = figure as FillPolylineFigure;
            if (fill == null) return null;

            string pointStr = "new PointD[] { ";
            int cnt = 0;
            foreach (var point in fill.Points)
            {
                double px = Math.Round(point.X, 2);
                double py = Math.Round(point.Y, 2);

                string pntCode = "new PointD(" + px + "," + py + ")";

                if (cnt + 1 == fill.Points.Count())
                    pointStr = pointStr + pntCode;
                else
                    pointStr = pointStr + pntCode + ", ";
                cnt++;
            }
            pointStr = pointStr + " }";

            string pline = "new FillPolylineFigure(" + pointStr + ", Color.White),";

            return pline;
        }

        string TextFigure(IFigure figure)
        {
            TextFigure txt = figure as TextFigure;
            if (txt == null) return null;

            string otxt = txt.Text;
            // Double quotes are replaced with spaces so that the text stays inside a single C#
            // string literal. For example, say "hi" becomes say  hi .
            if (otxt.Contains('"'))
            {
                otxt = otxt.Replace('"', ' ');
            }

            double p = Math.Round(txt.X, 2);
            double y = Math.Round(txt.Y, 2);
            double h = Math.Round(txt.Height, 2);

            // Writes the text, its X/Y position as a PointD and its height.
            string code = "new TextFigure(\"" + otxt + "\", new PointD(" + p + ", " + y + "), " + h + "),";

            return code;
        }

        /// <summary>
        /// Returns null for a missing or empty child list. Children go through FigureCheck, so
        /// nested compounds are flattened into plain entries and their grouping is lost.
        /// </summary>
        string CompoundFigure(IFigure figure)
        {
            CompoundFigure compound = figure as CompoundFigure;
            if (compound == null) return null;
            if (compound.Figures == null) return null;
            if (compound.Figures.Count == 0) return null;

            string code = "";
            foreach (var fig in compound.Figures)
            {
                string c = FigureCheck(fig);
                if (!string.IsNullOrEmpty(c)) code = code + "\r\n" + c;
            }

            return code;
        }

        /// <summary>
        /// Runs every builder against the figure and joins whatever non-empty text comes back, each
        /// piece prefixed with CRLF. If no builder matches, the result is an empty string.
        /// </summary>
        string FigureCheck(IFigure figure)
        {
            string code = "";

            string s = SegmentFigure(figure);
            if (!string.IsNullOrEmpty(s)) code = code + "\r\n" + s;

            string r_s = RichSegmentFigure(figure);
            if (!string.IsNullOrEmpty(r_s)) code = code + "\r\n" + r_s;

            string c = CircleFigure(figure);
            if (!string.IsNullOrEmpty(c)) code = code + "\r\n" + c;

            string a = ArcFigure(figure);
            if (!string.IsNullOrEmpty(a)) code = code + "\r\n" + a;

            string p = PolylineFigure(figure);
            if (!string.IsNullOrEmpty(p)) code = code + "\r\n" + p;

            string f_p = FillPolylineFigure(figure);
            if (!string.IsNullOrEmpty(f_p)) code = code + "\r\n" + f_p;

            string t = TextFigure(figure);
            if (!string.IsNullOrEmpty(t)) code = code + "\r\n" + t;

            string o = CompoundFigure(figure);
            if (!string.IsNullOrEmpty(o)) code = code + "\r\n" + o;

            return code;
        }
    }
}

/*
 * Turns a set of figures into C# constructor expressions that would rebuild them. GetCode walks
 * the list and sends each figure to FigureCheck, which tries every per-type converter. Each
 * converter returns null unless the figure is of its type, and compound figures recurse back
 * through FigureCheck so their children appear as flat entries. Coordinates, sizes and angles are
 * rounded to two decimals. ShowCodeTextBox shows the result in a non-modal window.
 */
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZenbeNex.Helper
{
    public class ZenrevexFigureCodeGetter
    {
        /// <summary>
        /// Figures to convert, in the order their code is emitted; the list constructor keeps the
        /// caller's list reference rather than a copy.
        /// </summary>
        private List<IFigure> m_figureList;

        public ZenrevexFigureCodeGetter(List<IFigure> figureList)
        {
            m_figureList = figureList;
        }
        /// <summary>
        /// Only the map's values are kept, in the dictionary's enumeration order; the keys are not
        /// used.
        /// </summary>
        public ZenrevexFigureCodeGetter(IDictionary<string, IFigure> figureMap)
        {
            m_figureList = new List<IFigure>();

            foreach (KeyValuePair<string, IFigure> item in figureMap)
            {
                m_figureList.Add(item.Value);
            }
        }
        /// <summary>
        /// Nothing is shown when GetCode yields null or empty text. The window is opened with Show,
        /// so it does not block the caller, and the caret is moved to the end so the last entries
        /// are in view.
        /// </summary>
        public void ShowCodeTextBox()
        {
            string code = GetCode();

            if (string.IsNullOrEmpty(code))
                return;

            Form fm = new Form();
            fm.Text = " C# Figure Code For Zenrevex";
            fm.Size = new Size(1000, 500);
            fm.StartPosition = FormStartPosition.CenterParent;
            fm.AutoScroll = true;

            TextBox tb = new TextBox();
            fm.Controls.Add(tb);

            tb.Dock = DockStyle.Fill;
            tb.Multiline = true;
            tb.ScrollBars = ScrollBars.Both;
            tb.Text = code;
            tb.SelectionStart = tb.Text.Length;
            tb.ScrollToCaret();
            // Ctrl+A is handled here so it selects the whole text of the multiline box.
            tb.KeyDown += textbox_KeyDown;
            fm.Show();
        }

        private void textbox_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == null)
                return;

            if (e.Control && e.KeyCode == Keys.A)
            {
                tb.SelectAll();
            }
        }
        /// <summary>
        /// Returns null for a missing or empty list. Otherwise the fixed header string is followed
        /// by each figure's code; because both this loop and FigureCheck prefix a CRLF, entries end
        /// up separated by blank lines.
        /// </summary>
        public string GetCode()
        {
            if (m_figureList == null)
                return null;

            if (m_figureList.Count == 0)
                return null;

            string ResultString = " ▶ var figureList = new List<IFigure>() { + ResultString + }; ◀ ";

            foreach (IFigure eachFigure in m_figureList)
            {
                string code = FigureCheck(eachFigure);
                if (!string.IsNullOrEmpty(code))
                    ResultString += "\r\n" + code;
            }

            return ResultString;
        }
        /// <summary>
        /// Emits the endpoints in constructor order X1, Y1, X2, Y2, each rounded with Math.Round to
        /// two places; endpoints (1.234, 0) and (5.678, 2) give new SegmentFigure(1.23, 0, 5.68,
        /// 2), with a trailing comma that suits an entry in a collection initializer.
        /// </summary>
        private string SegmentFigure(IFigure figure)
        {
            SegmentFigure sf = figure as SegmentFigure;
            if (sf == null)
                return null;

            double sfx1 = Math.Round(sf.X1, 2);
            double sfx2 = Math.Round(sf.X2, 2);
            double sfy1 = Math.Round(sf.Y1, 2);
            double sfy2 = Math.Round(sf.Y2, 2);

            string result = "new SegmentFigure(" + sfx1 + ", " + sfy1 + ", " + sfx2 + ", " + sfy2 + "),";

            return result;
        }
        private string RichSegmentFigure(IFigure figure)
        {
            RichSegmentFigure rf = figure as RichSegmentFigure;
            if (rf == null)
                return null;

            double sfx1 = Math.Round(rf.X1, 2);
            double sfx2 = Math.Round(rf.X2, 2);
            double sfy1 = Math.Round(rf.Y1, 2);
            double sfy2 = Math.Round(rf.Y2, 2);

            // Offsets are joined with commas and no comma after the last one; offsets 1.234 and 5
            // become new List<double>(){1.23, 5 }.
            string offset = "new List<double>(){";

            int count = 0;
            foreach (double eachValue in rf.OffsetValues)
            {
                double sfOffset = Math.Round(eachValue, 2);

                // Comparing count + 1 with the sequence length detects the last element so it gets
                // no separator.
                if (count + 1 == rf.OffsetValues.Count())
                    offset += sfOffset;
                else
                    offset += sfOffset + ", ";
                count++;
            }
            offset += " }";

            // C# literals "true" or "false" are written, not bool.ToString().
            string closeLeft = "false";
            if (rf.CloseLeftSide)
                closeLeft = "true";

            string closeRight = "false";
            if (rf.CloseRightSide)
                closeRight = "true";

            string showBaseLine = "false";
            if (rf.ShowBaseLine)
                showBaseLine = "true";

            string result = "new RichSegmentFigure(" + sfx1 + ", " + sfy1 + ", " + sfx2 + ", " + sfy2 + ", " + offset + ", "
                + closeLeft + ", " + closeRight + ", " + showBaseLine + "),";
            return result;

        }
        private string CircleFigure(IFigure figure)
        {
            CircleFigure cf = figure as CircleFigure;
            if (cf == null)
                return null;

            double sfx1 = Math.Round(cf.CenterX, 2);
            double sfy1 = Math.Round(cf.CenterY, 2);
            double sfr = Math.Round(cf.Radius, 2);

            string result = "new CircleFigure(" + sfx1 + ", " + sfy1 + ", " + sfr + "),";
            return result;

        }
        /// <summary>
        /// The center, radius and both angles are rounded and written as stored, with no unit
        /// conversion.
        /// </summary>
        private string ArcFigure(IFigure figure)
        {
            ArcFigure af = figure as ArcFigure;
            if (af == null)
                return null;

            double sfx1 = Math.Round(af.CenterX, 2);
            double sfy1 = Math.Round(af.CenterY, 2);
            double sfr = Math.Round(af.Radius, 2);
            double sS = Math.Round(af.StartAngle, 2);
            double sE = Math.Round(af.EndAngle, 2);

            string result = "new ArcFigure(" + sfx1 + ", " + sfy1 + ", " + sfr + ", " + sS + ", " + sE + "),";
            return result;

        }
        private string PolylineFigure(IFigure figure)
        {
            PolylineFigure pf = figure as PolylineFigure;
            if (pf == null)
                return null;

            //closed
            string closed = "false";
            if (pf.IsClosed)
                closed = "true";

            // Points are listed in stored order; points (0, 0) and (1.5, 2.346) on a closed figure
            // give new PolylineFigure(new PointD[] { new PointD(0,0), new PointD(1.5,2.35) },
            // true),.
            string pts = "new PointD[] { ";
            int count = 0;
            foreach (PointD eachPt in pf.Points)
            {
                double sfx = Math.Round(eachPt.X, 2);
                double sfy = Math.Round(eachPt.Y, 2);
                string npt = "new PointD(" + sfx + "," + sfy + ")";

                if (count + 1 == pf.Points.Count())
                    pts += npt;
                else
                    pts += npt + ", ";
                count++;
            }
            pts += " }";

            string result = "new PolylineFigure(" + pts + ", " + closed + "),";
            return result;
        }
        private string FillPolylineFigure(IFigure figure)
        {
            FillPolylineFigure pf = figure as FillPolylineFigure;
            if (pf == null)
                return null;

            string pts = "new PointD[] { ";
            int count = 0;
            foreach (PointD eachPt in pf.Points)
            {
                double sfx = Math.Round(eachPt.X, 2);
                double sfy = Math.Round(eachPt.Y, 2);
                string npt = "new PointD(" + sfx + "," + sfy + ")";

                if (count + 1 == pf.Points.Count())
                    pts += npt;
                else
                    pts += npt + ", ";
                count++;
            }
            pts += " }";

            // The emitted fill color is always Color.White; no color is read from the figure.
            string result = "new FillPolylineFigure(" + pts + ", Color.White),";
            return result;
        }
        private string TextFigure(IFigure figure)
        {
            TextFigure tf = figure as TextFigure;
            if (tf == null)
                return null;

            // Each double quote in the text is replaced by a space so the emitted string literal
            // is not cut short; say "hi" becomes say  hi .
            string str = tf.Text;
            if (str.Contains('"'))
            {
                str = str.Replace('"', ' ');
            }
            double sfx = Math.Round(tf.X, 2);
            double sfy = Math.Round(tf.Y, 2);
            double sfh = Math.Round(tf.Height, 2);

            string result = "new TextFigure(\"" + str + "\", new PointD(" + sfx + ", " + sfy + "), " + sfh + "),";
            return result;
        }
        /// <summary>
        /// Children are emitted one by one without a wrapping compound constructor, and nested
        /// compounds are flattened the same way through FigureCheck. A null or empty child list
        /// yields null, so the compound contributes nothing.
        /// </summary>
        private string CompoundFigure(IFigure figure)
        {
            CompoundFigure cf = figure as CompoundFigure;
            if (cf == null)
                return null;

            if (cf.Figures == null)
                return null;

            if (cf.Figures.Count == 0)
                return null;

            string ResultString = "";
            foreach (IFigure eachFigure in cf.Figures)
            {
                string code = FigureCheck(eachFigure);
                if (!string.IsNullOrEmpty(code))
                    ResultString += "\r\n" + code;
            }

            return ResultString;
        }

        /// <summary>
        /// Every converter is tried in turn and each non-empty result is appended after a CRLF. A
        /// figure that matches no converter yields an empty string, which GetCode and
        /// CompoundFigure then skip.
        /// </summary>
        private string FigureCheck(IFigure figure)
        {
            string ResultString = "";

            string tmpStr0 = SegmentFigure(figure);
            if (!string.IsNullOrEmpty(tmpStr0))
                ResultString += "\r\n" + tmpStr0;

            string tmpStr1 = RichSegmentFigure(figure);
            if (!string.IsNullOrEmpty(tmpStr1))
                ResultString += "\r\n" + tmpStr1;

            string tmpStr2 = CircleFigure(figure);
            if (!string.IsNullOrEmpty(tmpStr2))
                ResultString += "\r\n" + tmpStr2;

            string tmpStr3 = ArcFigure(figure);
            if (!string.IsNullOrEmpty(tmpStr3))
                ResultString += "\r\n" + tmpStr3;

            string tmpStr4 = PolylineFigure(figure);
            if (!string.IsNullOrEmpty(tmpStr4))
                ResultString += "\r\n" + tmpStr4;

            string tmpStr5 = FillPolylineFigure(figure);
            if (!string.IsNullOrEmpty(tmpStr5))
                ResultString += "\r\n" + tmpStr5;

            string tmpStr6 = TextFigure(figure);
            if (!string.IsNullOrEmpty(tmpStr6))
                ResultString += "\r\n" + tmpStr6;

            string tmpStr7 = CompoundFigure(figure);
            if (!string.IsNullOrEmpty(tmpStr7))
                ResultString += "\r\n" + tmpStr7;

            return ResultString;

        }
    }
}

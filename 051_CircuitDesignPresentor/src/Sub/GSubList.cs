/*
 * Lays out a list of wire records as one or more text tables built from figure objects. The
 * constructor scales the font size and gaps once and records whether any record has a Note.
 * CreateFigures splits the records into ranges and has MakeCompundFigure build each range as a
 * titled grid whose header row starts at the origin. It then moves each later grid to the left of
 * the one before it, using the left and right edges that MakeCompundFigure reports. Every path
 * returns exactly two entries, the second null when all records fit in one table.
 */
using CircuitDesignPresentor.Helper.MFG;
using ZenbeNex;
// using ZenbeNex.Figure; (no file declares this namespace)
using ZenbeNex.Kernel;
using ZenbeNex.View;
// using Lemonade.FigureLayered.Canvas; (no file declares this namespace)
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Sub
{
    public class GSubList
    {
        /// <summary>
        /// Records shown in the tables; their indexes drive both the row numbering and the
        /// per-table ranges.
        /// </summary>
        List<GSubData> _datas;
        string _fontName = "Arial";
        /// <summary>
        /// Base sizes in drawing units before the constructor multiplies them by scale; with scale
        /// 1 a row is 3 + 1.5 = 4.5 units tall.
        /// </summary>
        double fontSize = 3;
        double heightGap = 1.5;
        double widthGap = 3;
        /// <summary>
        /// Used only to measure the bound boxes of text figures.
        /// </summary>
        ViewHandler _vh;
        /// <summary>
        /// Set once in the constructor; when true every table gets a Note column, even for records
        /// whose note is empty, so all tables keep the same columns.
        /// </summary>
        private bool _isExistNote = false;
        /// <summary>
        /// Stays 1 unless CreateFigures takes the more-than-150-records path, where it holds the
        /// ratio of target height to the first table's height.
        /// </summary>
        public double _scFactor = 1;
        public GSubList(List<GSubData> gSubDatas, double scale)
        {
            // Scaling here means all later layout arithmetic already works in scaled units.
            fontSize *= scale;
            heightGap *= scale;
            widthGap *= scale;
            _datas = gSubDatas;
            _vh = new ViewHandler(Math.Max(500, 500));

            // Stops at the first record whose Note differs from the empty string.
            foreach(var v in _datas)
            {
                if (v.Note == "") continue;
                _isExistNote = true;
                break;
            }
        }

        /// <summary>
        /// Chooses a layout by record count; rowCnt is used only above 150 records, where it sets
        /// the target table height.
        /// </summary>
        public List<CompoundFigure> CreateFigures(int rowCnt = 50)
        {
            List<CompoundFigure> result = new List<CompoundFigure>();
            // Up to 50 records gives one table, with null added as the second entry.
            if (_datas.Count <= 50)
            {
                var r = MakeCompundFigure(0, _datas.Count);
                result.Add(new CompoundFigure(r.Item1) { Tag = "GSubList" });
                result.Add(null);
            }


            else if (_datas.Count > 50 && _datas.Count <= 100)
            {
                // Each range is built at the same origin, so the tables overlap until moved.
                var tp1 = MakeCompundFigure(0, 50);
                result.Add(new CompoundFigure(tp1.Item1) { Tag = "GSubList" });


                var tp2 = MakeCompundFigure(50, _datas.Count);
                // Table 2's right edge is placed 2 units left of table 1's left edge; with both
                // built spanning -1.5 to 80, the shift is -1.5 - 80 - 2 = -83.5.
                MoveFs(tp2.Item1, new Vector2D(tp1.Item2 - tp2.Item3 - 2, 0));
                result.Add(new CompoundFigure(tp2.Item1) { Tag = "GSubList" });
            }
            else if (_datas.Count > 100 && _datas.Count <= 150)
            {
                // Tables 1 and 2 are combined into the first compound figure, and table 3 becomes
                // the second.
                var tp1 = MakeCompundFigure(0, 50);
                var tp2 = MakeCompundFigure(50, 100);
                double shift2 = tp1.Item2 - tp2.Item3 - 2;
                MoveFs(tp2.Item1, new Vector2D(shift2, 0));
                var alf3 = new List<IFigure>();
                alf3.AddRange(tp1.Item1);
                alf3.AddRange(tp2.Item1);
                result.Add(new CompoundFigure(alf3) { Tag = "GSubList" });

                var tp3 = MakeCompundFigure(100, _datas.Count);
                // Table 3 is placed two units left of table 2 the same way. Table 2 has already
                // been moved, so its stored left edge is offset by that same move.
                MoveFs(tp3.Item1, new Vector2D(tp2.Item2 + shift2 - tp3.Item3 - 2, 0));
                result.Add(new CompoundFigure(tp3.Item1) { Tag = "GSubList" });
            }
            else
            {
                // Target height is rowCnt rows plus two more for the header and title; with scale
                // 1 and rowCnt 50 it is 4.5 * 52 = 234.
                double tHeight = (fontSize + heightGap) * (rowCnt + 2);
                // r is the ceiling of Count / 3: for 160 records 53.33 truncates to 53, the
                // remainder 1 raises it to 54, giving ranges 0-54, 54-108 and 108-160.
                double row = _datas.Count / (double)3;
                int r = (int)Math.Truncate(row);
                double m = _datas.Count % (double)3;
                if (m != 0) r += 1;

                var tp1 = MakeCompundFigure(0, r);
                var tp2 = MakeCompundFigure(r, r * 2);

                var tp3 = MakeCompundFigure(2 * r, _datas.Count);
                // Only table 1 is measured; it has no fewer rows than the other two, so the same
                // factor fits them.
                double top = MFGHelper.GetPtTop(tp1.Item1);
                double bottom = MFGHelper.GetPtBottom(tp1.Item1);

                double height = top - bottom;
                // For example, a 260-unit table 1 against a 234-unit target gives 0.9, so
                // everything is scaled down; a factor of 1 or more leaves the tables at their
                // built size.
                _scFactor = tHeight / height;
                if (_scFactor < 1)
                {
                    // Table widths taken from the title frame edges that MakeCompundFigure
                    // returned.
                    double w2 = (tp2.Item3 - tp2.Item2);
                    double w3 = (tp3.Item3 - tp3.Item2);
                    double wg = 2 * _scFactor;
                    // Every table is built from the same origin, so tables 2 and 3 are shifted
                    // left of table 1 by their own width and that of any table between them and
                    // table 1, plus a gap. The
                    // shift happens before scaling about the origin, so the offsets shrink along
                    // with the figures.
                    MoveFs(tp2.Item1, new Vector2D(-w2 - wg, 0));
                    // Table 3's right edge lands wg left of table 2's moved left edge; with w2 =
                    // 80, w3 = 70 and wg = 1.8 the shift is -153.6.
                    MoveFs(tp3.Item1, new Vector2D(-w2 - w3 - wg - wg, 0));

                    // Scaling about the origin keeps table 1's header corner fixed; the lists
                    // ScaleFs returns, not the inputs, are what go into the results.
                    var sfs1 = ScaleFs(tp1.Item1, _scFactor, new PointD());
                    var sfs2 = ScaleFs(tp2.Item1, _scFactor, new PointD());
                    var sfs3 = ScaleFs(tp3.Item1, _scFactor, new PointD());
                    List<IFigure> alf = new List<IFigure>();
                    alf.AddRange(sfs1);
                    alf.AddRange(sfs2);
                    CompoundFigure f = new CompoundFigure(alf) { Tag = "GSubList" };

                    result.Add(f);
                    CompoundFigure f2 = new CompoundFigure(sfs3) { Tag = "GSubList" };
                    result.Add(f2);
                }
                else
                {
                    // Unscaled layout, placed the same way as the 101-150 case but with the rows
                    // split in thirds.
                    double shift2 = tp1.Item2 - tp2.Item3 - 2;
                    MoveFs(tp2.Item1, new Vector2D(shift2, 0));
                    MoveFs(tp3.Item1, new Vector2D(tp2.Item2 + shift2 - tp3.Item3 - 2, 0));
                    List<IFigure> alf = new List<IFigure>();
                    alf.AddRange(tp1.Item1);
                    alf.AddRange(tp2.Item1);
                    CompoundFigure f = new CompoundFigure(alf) { Tag = "GSubList" };

                    result.Add(f);

                    CompoundFigure f2 = new CompoundFigure(tp3.Item1) { Tag = "GSubList" };
                    result.Add(f2);
                }
            }

            return result;
        }
        /// <summary>
        /// Moves each figure in place, so the caller's list keeps the same figures at new
        /// positions.
        /// </summary>
        void MoveFs(List<IFigure> fs, Vector2D v)
        {
            foreach (IFigure f in fs)
            {
                f.Move(v);
            }
        }

        /// <summary>
        /// Collects what ScaleAt returns for each figure and refreshes its bounds, so callers must
        /// use the returned list.
        /// </summary>
        List<IFigure> ScaleFs(List<IFigure> fs, double sc, PointD pt)
        {
            List<IFigure> res = new List<IFigure>();
            foreach (IFigure f in fs)
            {
                IFigure r = f.ScaleAt(sc, pt);
                r.SetBoundBoxes();
                res.Add(r);
            }
            return res;
        }
        /// <summary>
        /// Builds one titled table for records a up to but not including b, and returns its figures
        /// with the left and right x of the title frame, which spans the full table width. Every
        /// figure starts at (0, 0) and is moved into place, so the first header cell sits at the
        /// origin and rows go down in negative y.
        /// </summary>
        Tuple<List<IFigure>, double, double> MakeCompundFigure(int a, int b)
        {
            // Null or empty data yields no figures and zero edges.
            if (_datas == null) return new Tuple<List<IFigure>, double, double>(new List<IFigure>(), 0, 0);
            List<IFigure> result = new List<IFigure>();

            if (_datas.Count == 0) return new Tuple<List<IFigure>, double, double>(new List<IFigure>(), 0, 0);

            // All text fills and outlines use this one colour.
            Color color = Color.White;
            Color lineColor = Color.White;

            // One list per column; index 0 holds the header and index k the k-th record of the
            // range, which the layout loop relies on.
            List<IFigure> ai1 = new List<IFigure>();
            List<IFigure> ai2 = new List<IFigure>();
            List<IFigure> ai3 = new List<IFigure>();
            List<IFigure> ai4 = new List<IFigure>();
            List<IFigure> ai5 = new List<IFigure>();
            List<IFigure> ai6 = new List<IFigure>();
            List<IFigure> ai7 = new List<IFigure>();


            double alfW1 = 0;
            double ai2W = 0;
            double ai3W = 0;
            double ai4W = 0;
            double alfW5 = 0;
            double alfW6 = 0;
            double alfW7 = 0;


            // Header texts are always measured, so every column has at least one sized cell.
            TextFigure atf = new TextFigure("No", _fontName, new PointD(0, 0), fontSize);
            atf.FillColor = color;
            atf.SetBoundBoxes(atf.GetTextBoundBox(_vh));
            ai1.Add(atf);

            TextFigure atf1 = new TextFigure("Wire", _fontName, new PointD(0, 0), fontSize);
            atf1.FillColor = color;
            atf1.SetBoundBoxes(atf1.GetTextBoundBox(_vh));
            ai2.Add(atf1);
            TextFigure atf2 = new TextFigure("Sq", _fontName, new PointD(0, 0), fontSize);
            atf2.FillColor = color;
            atf2.SetBoundBoxes(atf2.GetTextBoundBox(_vh));
            ai3.Add(atf2);
            TextFigure atf3 = new TextFigure("Col", _fontName, new PointD(0, 0), fontSize);
            atf3.FillColor = color;
            atf3.SetBoundBoxes(atf3.GetTextBoundBox(_vh));
            ai4.Add(atf3);
            TextFigure atf4 = new TextFigure("Len", _fontName, new PointD(0, 0), fontSize);
            atf4.FillColor = color;
            atf4.SetBoundBoxes(atf4.GetTextBoundBox(_vh));
            ai5.Add(atf4);
            TextFigure atf5 = new TextFigure("Type", _fontName, new PointD(0, 0), fontSize);
            atf5.FillColor = color;
            atf5.SetBoundBoxes(atf5.GetTextBoundBox(_vh));
            ai6.Add(atf5);

            // Without notes ai7 stays empty and its width stays 0.
            if (_isExistNote)
            {
                TextFigure atf6 = new TextFigure("Note", _fontName, new PointD(0, 0), fontSize);
                atf6.FillColor = color;
                atf6.SetBoundBoxes(atf6.GetTextBoundBox(_vh));
                ai7.Add(atf6);
            }

            for (int i = a; i < b; i++)
            {
                // Row numbers count from 1 across all the data, so a table starting at index 50
                // begins with 51.
                TextFigure atf7 = new TextFigure((i + 1).ToString(), new PointD(0, 0), fontSize);
                atf7.FillColor = color;
                // Only non-empty text gets a bound box measured through _vh.
                if (!string.IsNullOrEmpty(atf7.Text)) atf7.SetBoundBoxes(atf7.GetTextBoundBox(_vh));
                ai1.Add(atf7);


                TextFigure atf8 = new TextFigure(_datas[i].Wire, new PointD(0, 0), fontSize);
                atf8.FillColor = color;
                if (!string.IsNullOrEmpty(atf8.Text)) atf8.SetBoundBoxes(atf8.GetTextBoundBox(_vh));
                ai2.Add(atf8);

                TextFigure atf9 = new TextFigure(_datas[i].SQ.ToString(), new PointD(0, 0), fontSize);
                atf9.FillColor = color;
                if (!string.IsNullOrEmpty(atf9.Text)) atf9.SetBoundBoxes(atf9.GetTextBoundBox(_vh));
                ai3.Add(atf9);

                TextFigure atf10 = new TextFigure(_datas[i].Color, new PointD(0, 0), fontSize);
                atf10.FillColor = color;
                if (!string.IsNullOrEmpty(atf10.Text)) atf10.SetBoundBoxes(atf10.GetTextBoundBox(_vh));
                ai4.Add(atf10);

                TextFigure atf11 = new TextFigure(_datas[i].Length.ToString(), new PointD(0, 0), fontSize);
                atf11.FillColor = color;
                if (!string.IsNullOrEmpty(atf11.Text)) atf11.SetBoundBoxes(atf11.GetTextBoundBox(_vh));
                ai5.Add(atf11);

                TextFigure atf12 = new TextFigure(_datas[i].Type, new PointD(0, 0), fontSize);
                atf12.FillColor = color;
                if (!string.IsNullOrEmpty(atf12.Text)) atf12.SetBoundBoxes(atf12.GetTextBoundBox(_vh));
                ai6.Add(atf12);


                if (_isExistNote)
                {
                    TextFigure atf13 = new TextFigure(_datas[i].Note, new PointD(0, 0), fontSize);
                    atf13.FillColor = color;
                    if (!string.IsNullOrEmpty(atf13.Text)) atf13.SetBoundBoxes(atf13.GetTextBoundBox(_vh));
                    ai7.Add(atf13);
                }
            }

            // Each column width is its widest cell, header included.
            foreach (IFigure f in ai1)
            {
                if (f.FitBox.Width > alfW1) alfW1 = f.FitBox.Width;
            }
            foreach (IFigure f in ai2)
            {
                if (f.FitBox.Width > ai2W) ai2W = f.FitBox.Width;
            }
            foreach (IFigure f in ai3)
            {
                if (f.FitBox.Width > ai3W) ai3W = f.FitBox.Width;
            }
            foreach (IFigure f in ai4)
            {
                if (f.FitBox.Width > ai4W) ai4W = f.FitBox.Width;
            }
            foreach (IFigure f in ai5)
            {
                if (f.FitBox.Width > alfW5) alfW5 = f.FitBox.Width;
            }
            foreach (IFigure f in ai6)
            {
                if (f.FitBox.Width > alfW6) alfW6 = f.FitBox.Width;
            }
            foreach (IFigure f in ai7)
            {
                if (f.FitBox.Width > alfW7) alfW7 = f.FitBox.Width;
            }



            //최대 3개까지만 하기. 더 길어질 경우 Annotation 으로 받처 주어야 함.
            double ai1X = 0;
            // Columns run left to right with widthGap between them; with scale 1 and a 4-unit No
            // column, Wire starts at 0 + 4 + 3 = 7. ai8X marks the right limit of the Note
            // column's cells.
            double ai2X = ai1X + alfW1 + widthGap;
            double ai3X = ai2X + ai2W + widthGap;
            double ai4X = ai3X + ai3W + widthGap;
            double ai5X = ai4X + ai4W + widthGap;
            double ai6X = ai5X + alfW5 + widthGap;
            double ai7X = ai6X + alfW6 + widthGap;
            double ai8X = ai7X + alfW7 + widthGap;
            double y = 0;

            List<IFigure> alf = new List<IFigure>();
            // Runs b - a + 1 times: pass 0 lays out the header and pass k the k-th record, each
            // one row pitch lower.
            for (int i = 0; i < b - a + 1; i++)
            {
                y = i * (-(fontSize + heightGap));

                ai1[i].Move(new Vector2D(ai1X, y));
                // Each cell outline runs from half a gap left of its column to half a gap left of
                // the next column, and from half a gap below the row's y to half a gap above its
                // text height, so neighbouring cells share edges.
                PolylineFigure no1 = new PolylineFigure(new PointD[] {
                        new PointD(ai1X - widthGap * 0.5, y + fontSize + heightGap * 0.5),
                        new PointD(ai1X - widthGap * 0.5, y - heightGap * 0.5),
                        new PointD(ai2X - widthGap * 0.5, y - heightGap * 0.5),
                        new PointD(ai2X - widthGap * 0.5, y + fontSize + heightGap * 0.5)
                },true) 
                    { StrokeColor = lineColor };
                alf.Add(no1);

                ai2[i].Move(new Vector2D(ai2X, y));
                PolylineFigure no2 = new PolylineFigure(new PointD[] {
                        new PointD(ai2X - widthGap * 0.5, y + fontSize + heightGap * 0.5),
                        new PointD(ai2X - widthGap * 0.5, y - heightGap * 0.5),
                        new PointD(ai3X - widthGap * 0.5, y - heightGap * 0.5),
                        new PointD(ai3X - widthGap * 0.5, y + fontSize + heightGap * 0.5)
                }, true)
                    { StrokeColor = lineColor };
                alf.Add(no2);

                ai3[i].Move(new Vector2D(ai3X, y));
                PolylineFigure no3 = new PolylineFigure(new PointD[] {
                        new PointD(ai3X - widthGap * 0.5, y + fontSize + heightGap * 0.5),
                        new PointD(ai3X - widthGap * 0.5, y - heightGap * 0.5),
                        new PointD(ai4X - widthGap * 0.5, y - heightGap * 0.5),
                        new PointD(ai4X - widthGap * 0.5, y + fontSize + heightGap * 0.5)
                }, true)
                    { StrokeColor = lineColor };
                alf.Add(no3);

                ai4[i].Move(new Vector2D(ai4X, y));
                PolylineFigure no4 = new PolylineFigure(new PointD[] {
                        new PointD(ai4X - widthGap * 0.5, y + fontSize + heightGap * 0.5),
                        new PointD(ai4X - widthGap * 0.5, y - heightGap * 0.5),
                        new PointD(ai5X - widthGap * 0.5, y - heightGap * 0.5),
                        new PointD(ai5X - widthGap * 0.5, y + fontSize + heightGap * 0.5)
                }, true)
                    { StrokeColor = lineColor };
                alf.Add(no4);

                ai5[i].Move(new Vector2D(ai5X, y));
                PolylineFigure no5 = new PolylineFigure(new PointD[] {
                        new PointD(ai5X - widthGap * 0.5, y + fontSize + heightGap * 0.5),
                        new PointD(ai5X - widthGap * 0.5, y - heightGap * 0.5),
                        new PointD(ai6X - widthGap * 0.5, y - heightGap * 0.5),
                        new PointD(ai6X - widthGap * 0.5, y + fontSize + heightGap * 0.5)
                }, true)
                    { StrokeColor = lineColor };
                alf.Add(no5);

                ai6[i].Move(new Vector2D(ai6X, y));
                PolylineFigure no6 = new PolylineFigure(new PointD[] {
                        new PointD(ai6X - widthGap * 0.5, y + fontSize + heightGap * 0.5),
                        new PointD(ai6X - widthGap * 0.5, y - heightGap * 0.5),
                        new PointD(ai7X - widthGap * 0.5, y - heightGap * 0.5),
                        new PointD(ai7X - widthGap * 0.5, y + fontSize + heightGap * 0.5)
                }, true)
                    { StrokeColor = lineColor };
                alf.Add(no6);

                // Without notes ai7 is empty, so it must not be indexed here.
                if (_isExistNote)
                {
                    ai7[i].Move(new Vector2D(ai7X, y));
                    PolylineFigure no8 = new PolylineFigure(new PointD[] {
                        new PointD(ai7X - widthGap * 0.5, y + fontSize + heightGap * 0.5),
                        new PointD(ai7X - widthGap * 0.5, y - heightGap * 0.5),
                        new PointD(ai8X - widthGap * 0.5, y - heightGap * 0.5),
                        new PointD(ai8X - widthGap * 0.5, y + fontSize + heightGap * 0.5)
                }, true)
                    { StrokeColor = lineColor };
                    alf.Add(no8);
                }
            }

            //text
            TextFigure tf = new TextFigure("W I R E L I S T", _fontName, new PointD(0, 0), fontSize);
            tf.FillColor = color;
            tf.SetBoundBoxes(tf.GetTextBoundBox(_vh));

            // Right edge of the last column: Type, or Note when that column exists.
            double xxx = (ai6X + alfW6);
            if (_isExistNote) xxx = (ai7X + alfW7);

            // Title band directly above the header: from fontSize + heightGap/2, the top of the
            // header cells, to twice that, across the whole table.
            PolylineFigure no7 = new PolylineFigure(
                new PointD[]
                {
                    new PointD(ai1X - widthGap * 0.5, (fontSize + heightGap * 0.5) * 2),
                    new PointD(ai1X - widthGap * 0.5, (fontSize + heightGap * 0.5)),
                    new PointD(xxx + widthGap * 0.5, (fontSize + heightGap * 0.5)),
                    new PointD(xxx + widthGap * 0.5, (fontSize + heightGap * 0.5) * 2)
                }, true) 
                { StrokeColor = lineColor };

            // Centres the title by moving its bound box centre onto the band's centre.
            tf.Move(new Vector2D(no7.FitBox.CenterX - tf.FitBox.CenterX, no7.FitBox.CenterY - tf.FitBox.CenterY));

            List<IFigure> lfig = new List<IFigure>();
            lfig.AddRange(ai1);
            lfig.AddRange(ai2);
            lfig.AddRange(ai3);
            lfig.AddRange(ai4);
            lfig.AddRange(ai5);
            lfig.AddRange(ai6);
            lfig.AddRange(ai7);
            lfig.AddRange(alf);
            lfig.Add(tf);
            lfig.Add(no7);
            // The title band's edges give CreateFigures the table's horizontal extent for placing
            // neighbouring tables.
            return new Tuple<List<IFigure>, double, double>(lfig, no7.FitBox.Left, no7.FitBox.Right);
        }
    }


    /// <summary>
    /// One wire record; the constructor sets every text property to an empty string and the numbers
    /// to zero, so a record whose note is never set counts as having no note.
    /// </summary>
    public class GSubData
    {
        public GSubData()
        {
            Wire = "";
            SQ = 0;
            Color = "";
            Length = 0;
            Type = "";
            Note = "";
        }
        public string Wire { get; set; }
        public double SQ { get; set; }
        public string Color { get; set; }
        public double Length { get; set; }
        public string Type { get; set; }
        public string Note { get; set; }
    }
}

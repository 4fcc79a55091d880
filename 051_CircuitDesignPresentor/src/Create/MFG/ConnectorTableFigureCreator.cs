/*
 * Builds CompoundFigure drawings for a connector: a pin table whose rows come from the active
 * design's logic report, plus a joint table and a joint-position marker built from lists of wire
 * names. Every table cell comes from GetCell. GetBaseBox first sizes a padded rectangle for the
 * longest text in the cell's column, then GetCell places it by an offset and tags it with its own
 * text. VercitalMerge then fuses vertically adjacent cells that have equal text and an equal left
 * edge into one taller cell. The constructor chosen decides which fields are filled: the connector
 * constructors fill _list for GetTableFigure and ChangeTableFigure, and the wire-list constructor
 * fills the fields the two joint methods read. GetTableFigure tags its output "Table" plus the
 * column count and tags each length text "Len_" plus the wire, and ChangeTableFigure relies on
 * both tags to patch lengths in a copy of an earlier table.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace CircuitDesignPresentor.Create.MFG
{
    public class ConnectorTableFigureCreator
    {
        /// <summary>
        /// Turns colour codes into lists of RGB colours for cell fills and text; every constructor
        /// builds it from the library colour cache.
        /// </summary>
        private EtcHelper _etcHelper;
        private IApp _app;
        string _connName;
        /// <summary>
        /// Pin-table rows. Only the two connector constructors fill it, and the part-number
        /// constructor keeps only rows whose Opt passes the part filter.
        /// </summary>
        public List<ConnectorDetailGrid> _list;

        string fontName = "Arial";
        /// <summary>
        /// Every TextFigure measured in this class goes through FigureItemUtil.GetTextBoundBox with
        /// this handler, so all text sizes and cell widths come from it.
        /// </summary>
        ViewHandler vh = new ViewHandler(Math.Max(500, 500));
        double fontSize = 2;
        /// <summary>
        /// Padding above and below cell text in GetBaseBox, and the gap between a title and the
        /// table or marker it labels.
        /// </summary>
        double heightGap = .5;
        /// <summary>
        /// Padding on each side of cell text; half of it also separates the column blocks in
        /// GetTableFigure.
        /// </summary>
        double widthGap = 1;
        Color textColor = Color.White;
        Color lineColor = Color.White;

        string _spName;
        string _mainWire;
        List<string> _leftWires = new List<string>();
        List<string> _rightWires = new List<string>();
        /// <summary>
        /// Wires drawn as extra full-width rows under the joint table; null or empty skips them.
        /// </summary>
        List<string> _unknownDirectionWire;
        /// <summary>
        /// Stays false unless the first constructor sets it; when false, the Col cells of the pin
        /// table get no colour fill.
        /// </summary>
        bool _colorExist = false;

        public ConnectorTableFigureCreator(IApp app, string connName, bool colorExist = true)
        {
            _app = app;
            _connName = connName;
            _list = CircuitDesignPresentor.Helper.MFG.MFGHelper.LogicReportToConnectorDetailGrid(app.ActiveDesign, connName);
            _etcHelper = new EtcHelper(MFGMemCachedLib.LibColor);
            _colorExist = colorExist;
        }

        /// <summary>
        /// Leaves _colorExist at its false initializer, so tables built through this constructor
        /// show colour codes as text only.
        /// </summary>
        public ConnectorTableFigureCreator(IApp app, CircuitDesignPackage.Report.MFGPartNumberData part, string connName)
        {
            _app = app;
            _connName = connName;
            _list = CircuitDesignPresentor.Helper.MFG.MFGHelper.LogicReportToConnectorDetailGrid(app.ActiveDesign, connName);

            var newList = new List<ConnectorDetailGrid>();
            foreach (var item in _list)
            {
                // Rows are kept when the part-number helper passes their Opt value; the order of
                // the kept rows is unchanged.
                if (CircuitDesignPresentor.Helper.MFG.MFGPartnumberHelper.Pass(part, item.Opt)) newList.Add(item);
            }
            _list = newList;

            _etcHelper = new EtcHelper(MFGMemCachedLib.LibColor);
        }

        /// <summary>
        /// Sets only the joint fields (_spName, _mainWire and the wire lists); _connName and _list
        /// stay unset.
        /// </summary>
        public ConnectorTableFigureCreator(IApp app, string spName, string mainWire, List<string> leftWires, List<string> rightWires, List<string> unknownDirectionWire = null)
        {
            _app = app;
            _spName = spName;
            _mainWire = mainWire;
            // The lists are stored by reference, so the padding below also lengthens the caller's
            // own lists.
            if (leftWires != null)  _leftWires = leftWires;
            if (rightWires != null) _rightWires = rightWires;
            _unknownDirectionWire = unknownDirectionWire;

            _etcHelper = new EtcHelper(MFGMemCachedLib.LibColor);
            // Pads the shorter side with empty strings so index i pairs a left and a right cell.
            // For example, 3 left and 1 right wires get two "" entries on the right. Adjacent
            // blank cells later merge into one tall blank cell.
            if (_leftWires.Count > _rightWires.Count)
            {
                var loop = _leftWires.Count - _rightWires.Count;
                for (int i = 0; i < loop; i++)
                {
                    _rightWires.Add("");
                }
            }
            else if (_leftWires.Count < _rightWires.Count)
            {
                var loop = _rightWires.Count - _leftWires.Count;
                for (int i = 0; i < loop; i++)
                {
                    _leftWires.Add("");
                }
            }
        }

        public CompoundFigure GetJointPositionFigure()
        {
            List<IFigure> figures = new List<IFigure>();
            // The marker is half again as large as the design's node radius.
            double nodeRadius = CircuitDesignPackage.AppHelper.GetNodeRadius(_app.ActiveDesign) * 1.5;

            FillCircleFigure circle = new FillCircleFigure(new PointD(0, 0), nodeRadius, Color.OrangeRed);
            circle.StrokeColor = Color.OrangeRed;
            circle.SetBoundBoxes();
            figures.Add(circle);

            TextFigure spNameText = new TextFigure(_spName, fontName, new PointD(0, 0), fontSize);
            spNameText.Tag = "JointSpName";
            spNameText.FillColor = textColor;
            spNameText.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(spNameText, vh));
            // Centres the name over the circle and puts its bottom heightGap above the circle's
            // top. Bounds are measured again after the move so FitBox matches the new position.
            spNameText.Move(new Lemonade.Mathmatics.Vector2D(circle.FitBox.CenterX - spNameText.FitBox.CenterX, circle.FitBox.Top - spNameText.FitBox.Bottom + heightGap));
            spNameText.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(spNameText, vh));
            figures.Add(spNameText);

            CompoundFigure outputFigure = new CompoundFigure(new System.Collections.Generic.List<IFigure>(figures));
            outputFigure.SetBoundBoxes();
            outputFigure.Tag = "JointPosition";
            return outputFigure;
        }

        public CompoundFigure GetJointTableFigure()
        {
            List<IFigure> figures = new List<IFigure>();

            // "AA" is the minimum width template, so short or empty names still give a cell at
            // least two characters wide.
            string sMax = "AA";
            foreach (string sTemp in _leftWires)
            {
                if (sTemp.Length > sMax.Length) sMax = sTemp;
            }
            foreach (string sTemp in _rightWires)
            {
                if (sTemp.Length > sMax.Length) sMax = sTemp;
            }

            // One box size is shared by both columns, so every left and right cell has the same
            // width and height.
            var baseBox = GetBaseBox(sMax);
            double ySum = 0;

            foreach (string wire in _leftWires)
            {
                // Cells stack downward from y = 0: each cell lowers ySum by its own height.
                var cell = GetCell(baseBox, wire, 0, ySum, "CircuitReference");
                ySum = ySum - cell.FitBox.Height;
                figures.Add(cell);
            }

            var baseBoxRight = GetBaseBox(sMax);
            // The right column starts at the left column's right edge, so the two columns touch.
            double x = CircuitDesignPresentor.Helper.MFG.MFGHelper.GetPtRight(figures);
            ySum = 0;

            foreach (string wire in _rightWires)
            {
                var cell = GetCell(baseBoxRight, wire, x, ySum, "CircuitReference");
                ySum = ySum - cell.FitBox.Height;
                figures.Add(cell);
            }

            double left = CircuitDesignPresentor.Helper.MFG.MFGHelper.GetPtLeft(figures);
            double right = CircuitDesignPresentor.Helper.MFG.MFGHelper.GetPtRight(figures);
            double top = CircuitDesignPresentor.Helper.MFG.MFGHelper.GetPtTop(figures);
            // Header box spans both columns, has the height of one wire cell and sits heightGap
            // above their top.
            PolylineFigure mainbaseBox = this.GetBaseBox(left, right, top + baseBox.FitBox.Height + heightGap, top + heightGap);
            // When the columns give no width (left equals right to two decimals), the header falls
            // back to a box sized to the main wire text.
            if (Math.Round(mainbaseBox.FitBox.Left, 2) == Math.Round(mainbaseBox.FitBox.Right, 2)) mainbaseBox = this.GetBaseBox(_mainWire);
            // The box is already in place, so the offset is zero; "header" gives it the gray fill.
            var mainCell = GetCell(mainbaseBox, _mainWire, 0, 0, "CircuitReference", "header");
            figures.Add(mainCell);
            

            // List order is left cells, right cells, then header. The left-edge test stops merges
            // across columns, so only equal neighbours within one column fuse, such as two
            // adjacent "W1" cells or padded blanks.
            VercitalMerge(ref figures);

            if (_unknownDirectionWire != null && _unknownDirectionWire.Count > 0)
            {
                // Unknown-direction rows start at the bottom of everything drawn so far and each
                // one lowers yMax by its height.
                double yMax = CircuitDesignPresentor.Helper.MFG.MFGHelper.GetPtBottom(figures);
                foreach (var wire in _unknownDirectionWire)
                {
                    var unknownBox = GetBaseBox(mainbaseBox.FitBox.Left, mainbaseBox.FitBox.Right, yMax, yMax - mainbaseBox.FitBox.Height);
                    // Each of these rows spans the header's width; its text colour is the first
                    // colour the "R" code resolves to, if any.
                    var unknowCell = GetCell(unknownBox, wire, 0, 0, "CircuitReference", null, "R");
                    yMax -= unknownBox.FitBox.Height;
                    figures.Add(unknowCell);
                }
            }

            TextFigure spNameText = new TextFigure(_spName, fontName, new PointD(0, 0), fontSize);
            spNameText.Tag = "JointSpName";
            spNameText.FillColor = textColor;
            spNameText.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(spNameText, vh));
            // Left-aligns the name with the header cell and sets it heightGap above that cell.
            spNameText.Move(new Lemonade.Mathmatics.Vector2D(mainCell.FitBox.Left - spNameText.FitBox.Left, mainCell.FitBox.Top - spNameText.FitBox.Bottom + heightGap));
            spNameText.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(spNameText, vh));
            figures.Add(spNameText);

            CompoundFigure outputFigure = new CompoundFigure(new List<IFigure>(figures));
            outputFigure.SetBoundBoxes();
            outputFigure.Tag = "Joint";
            return outputFigure;
        }

        public CompoundFigure GetTableFigure(int colCnt = 1)
        {
            // Rows per column block, rounded up: 10 rows with colCnt 3 give 4, so the blocks hold
            // 4, 4 and 2 rows. Fewer blocks than requested can result: 4 rows with colCnt 3 give 2
            // per block, so there are only 2 blocks.
            int rowCnt = (int)Math.Ceiling((double)_list.Count / (double)colCnt);

            var result = this.splitList(_list, rowCnt).ToList();
            System.Collections.Generic.List<List<IFigure>> figures = new List<List<IFigure>>();
            double xSum = 0;

            for (int i = 0; i < result.Count(); i++)
            {
                // The header labels are the minimum widths, so a column is never narrower than its
                // own heading.
                string pinMax = "Pin";
                string wireMax = "Wire";
                string colMax = "Col";
                string sqMax = "Sq";
                string pltMax = "Plt";
                string lenMax = "Len";
                string optMax = "Opt";

                foreach (ConnectorDetailGrid item in result[i])
                {
                    if (item.Pin.Length > pinMax.Length) pinMax = item.Pin;
                    if (item.Wire.Length > wireMax.Length) wireMax = item.Wire;
                    if (item.Col.Length > colMax.Length) colMax = item.Col;
                    if (item.Sq.Length > sqMax.Length) sqMax = item.Sq;
                    if (item.Plt.Length > pltMax.Length) pltMax = item.Plt;
                    if (item.Len.Length > lenMax.Length) lenMax = item.Len;
                    if (item.Opt.Length > optMax.Length) optMax = item.Opt;
                }

                var baseBoxPin = GetBaseBox(pinMax);
                var baseBoxWire = GetBaseBox(wireMax);
                var baseBoxCol = GetBaseBox(colMax);
                var baseBoxSq = GetBaseBox(sqMax);
                var baseBoxPlt = GetBaseBox(pltMax);
                var baseBoxLen = GetBaseBox(lenMax);
                var baseBoxOpt = GetBaseBox(optMax);

                // Block width is the sum of its seven column widths plus half of widthGap as
                // spacing before the next block.
                double xMax = baseBoxPin.FitBox.Width + baseBoxWire.FitBox.Width + baseBoxCol.FitBox.Width + baseBoxSq.FitBox.Width + baseBoxPlt.FitBox.Width + baseBoxLen.FitBox.Width + baseBoxOpt.FitBox.Width + widthGap / 2;

                // Header
                List<IFigure> figureList = new List<IFigure>();

                // Header cells chain left to right: each one starts at the previous cell's right
                // edge, and the first starts at the block's xSum.
                var cellPin = GetCell(baseBoxPin, "Pin", xSum, 0, "", "header");
                var cellWire = GetCell(baseBoxWire, "Wire", cellPin.FitBox.Right, 0, "", "header");
                var cellCol = GetCell(baseBoxCol, "Col", cellWire.FitBox.Right, 0, "", "header");
                var cellSq = GetCell(baseBoxSq, "Sq", cellCol.FitBox.Right, 0, "", "header");
                var cellPlt = GetCell(baseBoxPlt, "Plt", cellSq.FitBox.Right, 0, "", "header");
                var cellLen = GetCell(baseBoxLen, "Len", cellPlt.FitBox.Right, 0, "", "header");
                var cellOpt = GetCell(baseBoxOpt, "Opt", cellLen.FitBox.Right, 0, "", "header");
                figureList.Add(cellPin);
                figureList.Add(cellWire);
                figureList.Add(cellCol);
                figureList.Add(cellSq);
                figureList.Add(cellPlt);
                figureList.Add(cellLen);
                figureList.Add(cellOpt);
                figures.Add(figureList);

                // Data
                double ySum = -cellPin.FitBox.Height;
                // Data rows start one header height below the header and descend one row height
                // each.
                foreach (var item in result[i])
                {
                    var cell_Pin = GetCell(baseBoxPin, item.Pin, xSum, ySum);
                    var cell_Wire = GetCell(baseBoxWire, item.Wire, cell_Pin.FitBox.Right, ySum, "CircuitReference");
                    var cell_Col = GetCell(baseBoxCol, item.Col, cell_Wire.FitBox.Right, ySum, "[ColorBlock]", item.Col);
                    // Rebuilds the Col cell without a fill when colours are off; the text still
                    // shows the code.
                    if (_colorExist == false) cell_Col = GetCell(baseBoxCol, item.Col, cell_Wire.FitBox.Right, ySum, "[ColorBlock]", null);
                    var cell_Sq = GetCell(baseBoxSq, item.Sq, cell_Col.FitBox.Right, ySum);
                    var cell_Plt = GetCell(baseBoxPlt, item.Plt, cell_Sq.FitBox.Right, ySum);
                    // The "Len_" + wire text tag is how ChangeTableFigure finds and rewrites
                    // length values later.
                    var cell_Len = GetCell(baseBoxLen, item.Len, cell_Plt.FitBox.Right, ySum, "Len_" + item.Wire);
                    var cell_Opt = GetCell(baseBoxOpt, item.Opt, cell_Len.FitBox.Right, ySum);
                    ySum -= cell_Pin.FitBox.Height;

                    List<IFigure> list = new List<IFigure>();
                    list.Add(cell_Pin);
                    list.Add(cell_Wire);
                    list.Add(cell_Col);
                    list.Add(cell_Sq);
                    list.Add(cell_Plt);
                    list.Add(cell_Len);
                    list.Add(cell_Opt);
                    // Every row list holds seven cells in column order, so in VercitalMerge index
                    // j names the same column in every row.
                    figures.Add(list);
                }

                // The next block starts to the right of this block's full width.
                xSum += xMax;
            }

            // All blocks' rows are in one list, but the left-edge test keeps merges inside a
            // block. A header never merges with data unless its text and tag match exactly.
            VercitalMerge(ref figures);

            // Title with the connector name; it is placed with its left edge at x = 0 and its
            // bottom heightGap/2 above y = 0.
            var spNameText = CircuitDesignPresentor.Helper.MFG.MFGHelper.MFGCreateTextFigure(_app.ActiveDesign, _connName, 3, "ConnLocation", Color.White);
            spNameText.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(spNameText, vh));
            spNameText.Move(new Vector2D(0 - spNameText.FitBox.Left, heightGap / 2 - spNameText.FitBox.Bottom));
            spNameText.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(spNameText, vh));

            var outputFigure = new CompoundFigure(new List<IFigure>());
            outputFigure.Figures.Add(spNameText);
            foreach (var item in figures)
            {
                outputFigure.Figures.AddRange(item);
            }

            outputFigure.SetBoundBoxes();
            // ChangeTableFigure parses this tag back into the column count, so the "Table<n>" form
            // must stay.
            outputFigure.Tag = "Table" + colCnt;

            return outputFigure;
        }

        /// <summary>
        /// Reuses an earlier table when only the Len texts need new values. It returns a fresh
        /// GetTableFigure whenever the widths or the merge layout may differ.
        /// </summary>
        public CompoundFigure ChangeTableFigure(CompoundFigure oldF)
        {
            // Throws if the tag is not "Table" followed by an integer.
            int colCnt = Convert.ToInt32(oldF.Tag.ToString().Replace("Table", ""));

            // Longest current length string. An empty _list leaves Int32.MinValue, which matches
            // an old table with no Len_ texts.
            int max = Int32.MinValue;
            foreach (ConnectorDetailGrid item in _list)
            {
                if (max < item.Len.Length) max = item.Len.Length;
            }

            int oldMax = Int32.MinValue;
            List<TextFigure> textFigures = new List<TextFigure>();

            // Collects the length texts of the old table. A merged run keeps only the text of its
            // first row, tagged with that row's wire.
            GetTextFigures_Reculsive(oldF, ref textFigures, "Len_");

            foreach (TextFigure item in textFigures)
            {
                if (oldMax < item.Text.Length) oldMax = item.Text.Length;
            }

            // The Len column width depends on the longest length string, so a change there forces
            // a full rebuild.
            if (max == oldMax)
            {
                int rowCnt = (int)Math.Ceiling((double)_list.Count / (double)colCnt);
                var result = this.splitList<ConnectorDetailGrid>(_list, rowCnt).ToList();

                Dictionary<string, string> dic = new Dictionary<string, string>();
                for (int i = 0; i < result.Count(); i++)
                {
                    for (int j = 0; j < result[i].Count; j++)
                    {
                        ConnectorDetailGrid item = result[i][j];
                        if (j == 0)
                        {
                            // The first row of each block always starts a run of cells. dic.Add
                            // throws if two rows share the same Wire.
                            dic.Add("Len_" + item.Wire, item.Len);
                            continue;
                        }

                        // A changed Len starts a new run, whose text must be updated.
                        if (item.Len != result[i][j - 1].Len)
                        {
                            dic.Add("Len_" + item.Wire, item.Len);
                        }
                        else if (this.GetTextFigureByList(textFigures, "Len_" + item.Wire) != null)
                        {
                            // An equal Len would now merge with the row above, but the old table
                            // drew this row separately, so the layout changed and is rebuilt.
                            return this.GetTableFigure(colCnt);
                        }
                    }
                }

                foreach (var item in dic)
                {
                    TextFigure oldTF = this.GetTextFigureByList(textFigures, item.Key);
                    // A run start with no matching old text means the old merges differ, so the
                    // table is rebuilt.
                    if (oldTF == null) return this.GetTableFigure(colCnt);
                }

                // Edits a copy so the caller's figure stays as it was.
                var newF = oldF.Copy();
                List<TextFigure> listTemp = new List<TextFigure>();
                GetTextFigures_Reculsive(newF, ref listTemp, "Len_");
                foreach (var item in dic)
                {
                    TextFigure oldTF = this.GetTextFigureByList(listTemp, item.Key);
                    if (oldTF.Text.Length != item.Value.Length)
                    {
                        PointD pointOld = new PointD(oldTF.FitBox.CenterX, oldTF.FitBox.CenterY);
                        oldTF.Text = item.Value;
                        oldTF.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(oldTF, vh));
                        // A different text length changes the text's width, so it is re-measured
                        // and moved back to its old centre; equal-length text keeps its old
                        // bounds.
                        oldTF.Move(new Vector2D(pointOld.X - oldTF.FitBox.CenterX, pointOld.Y - oldTF.FitBox.CenterY));
                        oldTF.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(oldTF, vh));
                    }
                    else
                    {
                        oldTF.Text = item.Value;
                    }
                }

                newF.SetBoundBoxes();
                return newF as CompoundFigure;
            }
            else
            {
                // Widest length changed: rebuild from scratch.
                return GetTableFigure(colCnt);
            }
        }

        // splits the list into consecutive chunks of at most nRow items
        private IEnumerable<List<T>> splitList<T>(List<T> locations, int nRow)
        {
            // An empty list yields nothing. Callers pass nRow of at least one whenever the list
            // has items, because a step of zero would never advance.
            for (int i = 0; i < locations.Count; i += nRow)
            {
                yield return locations.GetRange(i, Math.Min(nRow, locations.Count - i));
            }
        }

        /// <summary>
        /// Fuses equal cells in the same column of consecutive rows. A merged cell keeps only the
        /// outline and the text, so any fill blocks are dropped.
        /// </summary>
        private void VercitalMerge(ref List<List<IFigure>> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                int next = i + 1;
                // The last row has no row below it to merge with.
                if (next > list.Count - 1) continue;

                for (int j = 0; j < list[i].Count; j++)
                {
                    if (j == 2) continue;  // Col - 컬러 이너링은 제외한다.
                    if (list[i][j] == null) continue;
                    // Only the Tag must be non-null here; GetCell always sets it to the cell text
                    // or an empty string.
                    if (list[i][j].Tag == null || list[next][j].Tag == null) continue;

                    string oldTag = list[i][j].Tag.ToString();
                    string newTag = list[next][j].Tag.ToString();
                    if (oldTag == newTag)
                    {
                        var oldF = list[i][j] as CompoundFigure;
                        var nextF = list[next][j] as CompoundFigure;

                        var oldP = GetPolylineF(oldF);
                        var nextP = GetPolylineF(nextF);
                        if (oldP == null || nextP == null) continue;
                        // Equal text in different columns or blocks is never merged.
                        if (oldP.FitBox.Left != nextP.FitBox.Left) continue;

                        var oldTf = GetTextFigure(oldF);
                        var nextTf = GetTextFigure(nextF);
                        if (oldTf == null || nextTf == null) continue;
                        if (oldTf.Text != nextTf.Text) continue;

                        // New outline runs from the upper cell's top to the lower cell's bottom,
                        // at the upper cell's width.
                        var newP = new PolylineFigure(new PointD[]{
                            new PointD(oldP.FitBox.Left,oldP.FitBox.Top),
                            new PointD(oldP.FitBox.Right,oldP.FitBox.Top),
                            new PointD(oldP.FitBox.Right,nextP.FitBox.Bottom),
                            new PointD(oldP.FitBox.Left,nextP.FitBox.Bottom)}, true);
                        newP.SetBoundBoxes();

                        // Only the vertical position changes: the text is centred in the taller
                        // box.
                        oldTf.Move(new Lemonade.Mathmatics.Vector2D(0, newP.FitBox.CenterY - oldTf.FitBox.CenterY));
                        oldTf.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(oldTf, vh));

                        CompoundFigure newF = new CompoundFigure(new List<IFigure>() { newP, oldTf });
                        newF.Tag = oldTag;


                        // The cell is nulled instead of removed, so index j stays aligned across
                        // rows during the loop. The merged cell moves into the next row, so runs
                        // grow: three equal rows end as one cell spanning all three.
                        list[i][j] = null;
                        list[next][j] = newF;
                    }
                }
            }

            foreach (var row in list)
            {
                row.RemoveAll(item => item == null);
            }
            list.RemoveAll(item => item == null);

        }

        /// <summary>
        /// Same merge for a flat list in which each entry is one cell; it compares only neighbours
        /// in list order and needs every entry to have a non-null Tag.
        /// </summary>
        private void VercitalMerge(ref List<IFigure> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                int next = i + 1;
                if (next > list.Count - 1) continue;

                string oldTag = list[i].Tag.ToString();
                string newTag = list[next].Tag.ToString();
                if (oldTag == newTag)
                {
                    var oldF = list[i] as CompoundFigure;
                    var nextF = list[next] as CompoundFigure;

                    var oldP = GetPolylineF(oldF);
                    var nextP = GetPolylineF(nextF);
                    if (oldP == null || nextP == null) continue;
                    if (oldP.FitBox.Left != nextP.FitBox.Left) continue;

                    var oldTf = GetTextFigure(oldF);
                    var nextTf = GetTextFigure(nextF);
                    if (oldTf == null || nextTf == null) continue;
                    if (oldTf.Text != nextTf.Text) continue;

                    var newP = new PolylineFigure(new PointD[]{
                        new PointD(oldP.FitBox.Left,oldP.FitBox.Top),
                        new PointD(oldP.FitBox.Right,oldP.FitBox.Top),
                        new PointD(oldP.FitBox.Right,nextP.FitBox.Bottom),
                        new PointD(oldP.FitBox.Left,nextP.FitBox.Bottom)}, true);
                    newP.SetBoundBoxes();

                    oldTf.Move(new Lemonade.Mathmatics.Vector2D(0, newP.FitBox.CenterY - oldTf.FitBox.CenterY));
                    oldTf.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(oldTf, vh));

                    CompoundFigure newF = new CompoundFigure(new List<IFigure>() { newP, oldTf });
                    newF.Tag = oldTag;

                    list[i] = null;
                    list[next] = newF;
                }
            }

            list.RemoveAll(item => item == null);
        }

        /// <summary>
        /// Returns the first child that is a PolylineFigure, or null; in GetCell cells the outline
        /// follows any fill blocks.
        /// </summary>
        private PolylineFigure GetPolylineF(CompoundFigure comF)
        {
            foreach (var item in comF.Figures)
            {
                var pl = item as PolylineFigure;
                if (pl != null) return pl;
            }
            return null;
        }

        /// <summary>
        /// Exact tag match; the first match wins and no match returns null.
        /// </summary>
        private TextFigure GetTextFigureByList(List<TextFigure> list, string sTag)
        {
            foreach (TextFigure item in list)
            {
                if (item.Tag.ToString() == sTag) return item;
            }

            return null;
        }

        private TextFigure GetTextFigure(CompoundFigure comF)
        {
            foreach (var item in comF.Figures)
            {
                var pl = item as TextFigure;
                if (pl != null) return pl;
            }
            return null;
        }

        /// <summary>
        /// Walks compound figures depth first. It collects every TextFigure when containTag is
        /// null, or otherwise only those whose tag contains containTag as a substring.
        /// </summary>
        private void GetTextFigures_Reculsive(IFigure f, ref List<TextFigure> result, string containTag = null)
        {
            if (f == null) return;

            TextFigure tf = f as TextFigure;
            CompoundFigure cf = f as CompoundFigure;
            if (tf != null)
            {
                if (containTag == null)
                {
                    result.Add(tf);
                }
                else
                {
                    if (tf.Tag != null && tf.Tag.ToString().Contains(containTag)) result.Add(tf);
                }
            }
            else if (cf != null)
            {
                if (cf.Figures == null) return;
                foreach (var item in cf.Figures)
                {
                    GetTextFigures_Reculsive(item, ref result, containTag);
                }
            }
        }

        /// <summary>
        /// Builds one cell from a copy of pf, so the base box can be reused. Figures are added as
        /// fill blocks, then the outline, then the text. The whole cell is then moved by (x, y),
        /// and its Tag is set to the displayed text.
        /// </summary>
        private CompoundFigure GetCell(PolylineFigure pf, string str, double x, double y, string textTag = "", string sColor = null, string sTextColor = null)
        {
            CompoundFigure cf = new CompoundFigure(new List<IFigure>());

            IFigure pfFillBox = pf.Copy();

            if (!String.IsNullOrEmpty(sColor))
            {
                // Fills are inset by k on every side so they stay inside the outline.
                double k = 0.05;
                // "header" is a fixed semi-transparent gray; any other value is looked up as a
                // colour code.
                if (sColor == "header")
                {
                    var gray = Color.Gray;
                    gray = Color.FromArgb(200, gray);

                    FillPolylineFigure colorBox = new FillPolylineFigure(new PointD[]{
                        new PointD(pfFillBox.FitBox.Left + k,pfFillBox.FitBox.Top - k),
                        new PointD(pfFillBox.FitBox.Left + k,pfFillBox.FitBox.Bottom + k),
                        new PointD(pfFillBox.FitBox.Right - k,pfFillBox.FitBox.Bottom + k),
                        new PointD(pfFillBox.FitBox.Right - k,pfFillBox.FitBox.Top - k)}
                        , gray);
                    colorBox.StrokeColor = gray;
                    colorBox.Tag = "[ColorBlock]";
                    cf.Figures.Add(colorBox);
                }
                else
                {
                    var colors = _etcHelper.GetcolorRGBList(sColor);
                    if (colors != null)
                    {
                        // A single colour fills the whole cell.
                        if (colors.Count == 1)
                        {
                            var color = colors[0];
                            FillPolylineFigure colorBox = new FillPolylineFigure(new PointD[]{
                                new PointD(pfFillBox.FitBox.Left + k,pfFillBox.FitBox.Top - k),
                                new PointD(pfFillBox.FitBox.Left + k,pfFillBox.FitBox.Bottom + k),
                                new PointD(pfFillBox.FitBox.Right - k,pfFillBox.FitBox.Bottom + k),
                                new PointD(pfFillBox.FitBox.Right - k,pfFillBox.FitBox.Top - k)}
                                , color);
                            colorBox.StrokeColor = color;
                            colorBox.Tag = "[ColorBlock]";
                            cf.Figures.Add(colorBox);
                        }
                        else if (colors.Count > 1)
                        {
                            var left = colors[0];
                            var right = colors[1];

                            FillPolylineFigure colorBoxLeft = new FillPolylineFigure(new PointD[]{
                                new PointD(pfFillBox.FitBox.Left + k,pfFillBox.FitBox.Top - k),
                                new PointD(pfFillBox.FitBox.Left + k,pfFillBox.FitBox.Bottom + k),
                                new PointD(pfFillBox.FitBox.Right - k,pfFillBox.FitBox.Bottom + k)}
                                , left);
                            colorBoxLeft.StrokeColor = left;
                            colorBoxLeft.Tag = "[ColorBlock]";

                            FillPolylineFigure colorBoxRight = new FillPolylineFigure(new PointD[]{
                                new PointD(pfFillBox.FitBox.Left + k,pfFillBox.FitBox.Top - k),
                                new PointD(pfFillBox.FitBox.Right - k,pfFillBox.FitBox.Top - k),
                                new PointD(pfFillBox.FitBox.Right - k,pfFillBox.FitBox.Bottom + k)}
                                , right);
                            colorBoxRight.StrokeColor = right;
                            colorBoxRight.Tag = "[ColorBlock]";

                            cf.Figures.Add(colorBoxLeft);
                            cf.Figures.Add(colorBoxRight);
                        }
                    }
                }
            }

            TextFigure tf = new TextFigure(str, fontName, new PointD(0, 0), fontSize);
            tf.FillColor = textColor;

            // An optional text colour: the first colour the code resolves to replaces the default
            // text colour.
            if (!String.IsNullOrEmpty(sTextColor))
            {
                var textColors = _etcHelper.GetcolorRGBList(sTextColor);
                if (textColors != null && textColors.Count > 0) tf.FillColor = textColors[0];
            }

            tf.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(tf, vh));
            // Centres the text in the box before the cell offset is applied.
            tf.Move(new Lemonade.Mathmatics.Vector2D(pfFillBox.FitBox.CenterX - tf.FitBox.CenterX, pfFillBox.FitBox.CenterY - tf.FitBox.CenterY));
            tf.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(tf, vh));
            tf.Tag = textTag;

            // With no text tag and a fill code of exactly "B", the text itself is tagged as a
            // colour block.
            if (String.IsNullOrEmpty(tf.Tag.ToString()) && !String.IsNullOrEmpty(sColor) && sColor == "B") tf.Tag = "[ColorBlock]";

            cf.Figures.Add(pfFillBox);
            cf.Figures.Add(tf);
            cf.Move(new Vector2D(x, y));
            cf.SetBoundBoxes();

            // The cell tag is the text that VercitalMerge compares; an empty text gives an empty
            // tag, so blank cells can merge.
            if (!String.IsNullOrEmpty(str)) cf.Tag = str;
            else cf.Tag = string.Empty;

            return cf;
        }

        /// <summary>
        /// Box around str padded by widthGap on each side and heightGap above and below. For
        /// example, text w wide and h high gives a (w + 2) by (h + 1) box.
        /// </summary>
        private PolylineFigure GetBaseBox(string str)
        {
            TextFigure tf = new TextFigure(str, fontName, new PointD(0, 0), fontSize);
            tf.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(tf, vh));

            PolylineFigure result = new PolylineFigure(new PointD[]{
                new PointD(tf.FitBox.Left - widthGap,tf.FitBox.Top + heightGap),
                new PointD(tf.FitBox.Right + widthGap,tf.FitBox.Top + heightGap),
                new PointD(tf.FitBox.Right + widthGap,tf.FitBox.Bottom - heightGap),
                new PointD(tf.FitBox.Left - widthGap,tf.FitBox.Bottom - heightGap)
            },true);

            result.SetBoundBoxes();
            // Moves the box so its left edge is at x = 0 and shifts it down by its own height;
            // GetCell offsets then place it.
            result.Move(new Vector2D(0 - result.FitBox.Left, 0 - result.FitBox.Height));
            result.SetBoundBoxes();
            return result;
        }

        /// <summary>
        /// Closed rectangle with the given edges; callers pass top above bottom.
        /// </summary>
        private PolylineFigure GetBaseBox(double left, double right, double top, double bottom)
        {
            PolylineFigure result = new PolylineFigure(new PointD[]{
                new PointD(left,top),
                new PointD(right,top),
                new PointD(right,bottom),
                new PointD(left,bottom)
            },true);

            result.SetBoundBoxes();

            return result;
        }
    }
}

/*
 * Builds CompoundFigure drawings of wire tables: a multi-column connector table of pin rows taken
 * from MFGHelper.LogicReportToConnectorDetailGrid, and a joint table and joint marker built from
 * lists of wire names. GetBaseBox sizes an empty cell outline from the longest text a column must
 * hold. GetCell copies that outline, adds optional colour fills and centred text, and shifts the
 * result by an offset. VercitalMerge then joins vertically adjacent cells with equal text into one
 * taller cell. ChangeTableFigure uses the "TableN" tag and the "Len_" text tags that
 * GetTableFigure writes, so it can patch only the length texts in a copy or fall back to a full
 * rebuild.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignView.DialogUI.Property.MFG;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using MFGMemCachedLib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace CircuitDesignPresentor.Create.MFG
{
    /// <summary>
    /// Which constructor is used decides which methods have data: the first two fill _list and
    /// _connName for GetTableFigure and ChangeTableFigure, and the third fills the joint fields
    /// used by GetJointPositionFigure and GetJointTableFigure.
    /// </summary>
    public class ConnectorTableFigureCreator
    {
        /// <summary>
        /// Turns colour names into lists of colours, for cell fills and text colour in GetCell.
        /// </summary>
        private EtcHelper _etcHelper;
        private IApp _app;
        /// <summary>
        /// Used only to measure text bounds through FigureItemUtil.GetTextBoundBox;
        /// Math.Max(500,500) evaluates to 500.
        /// </summary>
        private IViewHandler vh = new ViewHandler(Math.Max(500,500));
        private string fontName = "Arial";
        private double fontSize = 2;
        private string _connName;
        /// <summary>
        /// Vertical padding added above and below the text in a cell box, and the spacing between a
        /// title text and the figure beneath it.
        /// </summary>
        private double heightGap = 0.5;
        /// <summary>
        /// Horizontal padding added on each side of the text in a cell box; half of it separates
        /// column groups in GetTableFigure.
        /// </summary>
        private double widthGap = 1;
        /// <summary>
        /// Connector rows drawn by GetTableFigure; their order is kept, and it decides which rows
        /// sit next to each other and can be merged.
        /// </summary>
        public List<ConnectorDetailGrid> _list;
        private Color textColor = Color.White;
        private Color lineColor = Color.White;

        private string _spName = null;
        private string _mainWire = null;
        private List<string> _leftWires = new List<string>();
        private List<string> _rightWires = new List<string>();
        /// <summary>
        /// May stay null; GetJointTableFigure then adds no extra rows below the header.
        /// </summary>
        private List<string> _unknownDirectionWire = null;

        public ConnectorTableFigureCreator(IApp app, string connName)
        {
            this._app = app;
            this._connName = connName;
            // Loads every detail row for the connector, with no filtering.
            _list = MFGHelper.LogicReportToConnectorDetailGrid(app.ActiveDesign, connName);
            _etcHelper = new EtcHelper(MFGMemCachedLib.LibColor);
        }

        public ConnectorTableFigureCreator(IApp app, MFGPartNumberData part, string connName)
        {
            this._app = app;
            this._connName = connName;
            _list = MFGHelper.LogicReportToConnectorDetailGrid(app.ActiveDesign, connName);
            var tempList = new List<ConnectorDetailGrid>();
            // Keeps only rows whose Opt value passes for the given part, in their original order.
            foreach(var conDetail in _list)
            {
                if( MFGPartnumberHelper.Pass(part, conDetail.Opt)) tempList.Add(conDetail);
            }
            _list = tempList;
            _etcHelper = new EtcHelper(MFGMemCachedLib.LibColor);
        }

        /// <summary>
        /// Joint mode; _list and _connName are not set here, so the table methods that read them
        /// cannot be used on an instance built this way.
        /// </summary>
        public ConnectorTableFigureCreator(IApp app, string spName, string mainWire, List<string> leftWires, List<string> rightWires, List<string> unknownDirectionWire = null)
        {
            this._app = app;
            this._spName = spName;
            this._mainWire = mainWire;
            // Lists are stored by reference, so the padding below also changes the caller's lists.
            if (leftWires != null) _leftWires = leftWires;
            if (rightWires != null) _rightWires = rightWires;
            this._unknownDirectionWire = unknownDirectionWire;
            _etcHelper = new EtcHelper(MFGMemCachedLib.LibColor);

            // Pads the shorter side with empty strings so both columns have the same row count;
            // for example, 3 left and 1 right wire gives the right list two "" entries.
            if (_leftWires.Count > _rightWires.Count)
            {
                var cnt = _leftWires.Count - _rightWires.Count;
                for (var i = 0; i < cnt; i++) _rightWires.Add("");
            }
            else if (_leftWires.Count < _rightWires.Count)
            {
                var cnt = _rightWires.Count - _leftWires.Count;
                for (var i = 0; i < cnt; i++) _leftWires.Add("");
            }
        }


        /// <summary>
        /// Returns a filled orange-red circle at the origin with the joint name centred above it,
        /// grouped and tagged "JointPosition".
        /// </summary>
        public CompoundFigure GetJointPositionFigure()
        {
            var list = new List<IFigure>();
            // The marker radius is three times the design's node radius.
            var radius = AppHelper.GetNodeRadius(_app.ActiveDesign) * 3;
            var fill = new FillCircleFigure(new PointD(0, 0), radius, Color.OrangeRed);
            fill.StrokeColor = Color.OrangeRed;
            fill.SetBoundBoxes();
            list.Add(fill);
            var text = new TextFigure(this._spName, fontName, new PointD(0, 0), fontSize);
            text.Tag = "JointSpName";
            text.FillColor = textColor;
            text.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(text, vh));
            // Centres the name horizontally on the circle and sets its bottom heightGap above the
            // circle's top.
            text.Move(new Vector2D(fill.FitBox.CenterX - text.FitBox.CenterX, fill.FitBox.Top - text.FitBox.Bottom + heightGap));
            text.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(text, vh));
            list.Add(text);
            var figure = new CompoundFigure(new List<IFigure>(list));
            figure.SetBoundBoxes();
            figure.Tag = "JointPosition";
            
            return figure;
        }

        /// <summary>
        /// Lays out the left wires in one column from y=0 downward and the right wires in a second
        /// column beside it. A header cell holding the main wire spans both columns above them, and
        /// extra rows for wires of unknown direction go below. The joint name sits above the
        /// header.
        /// </summary>
        public CompoundFigure GetJointTableFigure()
        {
            var fList = new List<IFigure>();

            // Starting from "AA" gives both columns a minimum width; the choice is by character
            // count, so the widest rendered string can still be a shorter one.
            var maxStr = "AA";
            foreach (var str in this._leftWires)
            {
                if (str.Length > maxStr.Length) maxStr = str;
            }
            foreach (var str in this._rightWires)
            {
                if (str.Length > maxStr.Length) maxStr = str;
            }
            var baseBox = GetBaseBox(maxStr);


            var top = 0d;

            // Cells are stacked by subtracting each cell's height from the running top.
            foreach (var str in this._leftWires)
            {
                var cell = GetCell(baseBox, str, 0, top, "CircuitReference");
                top -= cell.FitBox.Height;
                fList.Add(cell);
            }

            var baseBox2 = GetBaseBox(maxStr);
            // The right column starts at the right edge of the left column's cells.
            var left2 = fList.GetPtRight();
            top = 0;

            foreach (var str in this._rightWires)
            {
                var cell = GetCell(baseBox2, str, left2, top, "CircuitReference");
                top -= cell.FitBox.Height;
                fList.Add(cell);
            }
            var left = fList.GetPtLeft();
            var right = fList.GetPtRight();
            var topss = fList.GetPtTop();

            // The header box spans the full width of both columns and sits heightGap above their
            // top, with the height of one base cell.
            var baseBox3 = GetBaseBox(left, right, topss + baseBox.FitBox.Height + heightGap, topss + heightGap);
            // When the left and right edges match to two decimals the header would have no width,
            // so a box sized to the main wire text is used instead.
            if (Math.Round(baseBox3.FitBox.Left,2) == Math.Round(baseBox3.FitBox.Right,2)) baseBox3 = GetBaseBox(_mainWire);
            // Offset 0,0 because baseBox3 already has absolute coordinates.
            var cell3 = GetCell(baseBox3, _mainWire, 0, 0, "CircuitReference","header");
            fList.Add(cell3);


            // fList holds the left column, then the right column, then the header. Merging joins
            // only neighbours with the same left edge, so each column merges only within itself;
            // runs of "" padding cells become one blank cell.
            VercitalMerge(ref fList);

            // 방향성을 알 수 없는 와이어  Create Table
            if (_unknownDirectionWire != null && _unknownDirectionWire.Count > 0)
            {
                // Unknown-direction rows start at the lowest point of everything drawn so far,
                // match the header width and height, and use the text colour "R".
                var bottom = fList.GetPtBottom();
                foreach (var str in this._unknownDirectionWire)
                {
                    var tempBaseBox = GetBaseBox(baseBox3.FitBox.Left, baseBox3.FitBox.Right, bottom, bottom - baseBox3.FitBox.Height);
                    var cell = GetCell(tempBaseBox, str, 0, 0, "CircuitReference",null,"R");
                    bottom -= tempBaseBox.FitBox.Height;
                    fList.Add(cell);
                }
            }

            var text2 = new TextFigure(this._spName, fontName, new PointD(0, 0), fontSize);
            text2.Tag = "JointSpName";
            text2.FillColor = textColor;
            text2.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(text2, vh));
            // Aligns the joint name's left edge with the header and sets its bottom heightGap
            // above the header's top.
            text2.Move(new Vector2D(cell3.FitBox.Left - text2.FitBox.Left, cell3.FitBox.Top - text2.FitBox.Bottom + heightGap));
            text2.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(text2, vh));
            fList.Add(text2);
            var figure = new CompoundFigure(new List<IFigure>(fList));
            figure.SetBoundBoxes();
            figure.Tag = "Joint";

            return figure;
        }





/// <summary>
/// Splits _list into colCnt groups placed side by side. Each group has its own header row and
/// column widths sized to its longest values. Equal neighbouring cells are merged, and the
/// connector name is put on top. The figure is tagged "Table"+colCnt so ChangeTableFigure can
/// recover colCnt.
/// </summary>
public CompoundFigure GetTableFigure(int colCnt = 1)
        {

            // Rows per group, rounded up: 10 rows with colCnt 3 gives nRow 4 and groups of 4, 4
            // and 2. An empty _list gives nRow 0 and no groups, so only the title is drawn.
            int nRow = (int)Math.Ceiling((double)_list.Count / (double)colCnt);
            var _list2 = splitList(_list, nRow).ToList();
            var resultList = new List<List<IFigure>>();

            double left = 0;
            for (int i = 0; i < _list2.Count; i++)
            {
                // Starting with the header labels makes each column at least as wide as its
                // heading.
                var maxPin = "Pin";
                var maxWire = "Wire";
                var maxCol = "Col";
                var maxSq = "Sq";
                var maxPlt = "Plt";
                var maxLen = "Len";
                var maxOpt = "Opt";
                foreach (var grid in _list2[i])
                {
                    if (grid.Pin.Length > maxPin.Length) maxPin = grid.Pin;
                    if (grid.Wire.Length > maxWire.Length) maxWire = grid.Wire;
                    if (grid.Col.Length > maxCol.Length) maxCol = grid.Col;
                    if (grid.Sq.Length > maxSq.Length) maxSq = grid.Sq;
                    if (grid.Plt.Length > maxPlt.Length) maxPlt = grid.Plt;
                    if (grid.Len.Length > maxLen.Length) maxLen = grid.Len;
                    if (grid.Opt.Length > maxOpt.Length) maxOpt = grid.Opt;
                }
                var basePin = GetBaseBox(maxPin);
                var baseWire = GetBaseBox(maxWire);
                var baseCol = GetBaseBox(maxCol);
                var baseSq = GetBaseBox(maxSq);
                var basePlt = GetBaseBox(maxPlt);
                var baseLen = GetBaseBox(maxLen);
                var baseOpt = GetBaseBox(maxOpt);

                // Group width is the sum of the seven column widths plus half of widthGap, which
                // leaves a gap before the next group.
                var width = basePin.FitBox.Width + baseWire.FitBox.Width + baseCol.FitBox.Width + baseSq.FitBox.Width + basePlt.FitBox.Width + baseLen.FitBox.Width + baseOpt.FitBox.Width + widthGap / 2;

                var addList = new List<IFigure>();

                // Headers are positioned one after another, each starting at the previous cell's
                // right edge.
                var pinHeadCell = GetCell(basePin, "Pin", left, 0, "", "header");
                var wireHeadCell = GetCell(baseWire, "Wire", pinHeadCell.FitBox.Right, 0, "", "header");
                var colHeadCell = GetCell(baseCol, "Col", wireHeadCell.FitBox.Right, 0, "", "header");
                var sqHeadCell = GetCell(baseSq, "Sq", colHeadCell.FitBox.Right, 0, "", "header");
                var pltHeadCell = GetCell(basePlt, "Plt", sqHeadCell.FitBox.Right, 0, "", "header");
                var lenHeadCell = GetCell(baseLen, "Len", pltHeadCell.FitBox.Right, 0, "", "header");
                var OptHeadCell = GetCell(baseOpt, "Opt", lenHeadCell.FitBox.Right, 0, "", "header");

                addList.Add(pinHeadCell);
                addList.Add(wireHeadCell);
                addList.Add(colHeadCell);
                addList.Add(sqHeadCell);
                addList.Add(pltHeadCell);
                addList.Add(lenHeadCell);
                addList.Add(OptHeadCell);
                resultList.Add(addList);


                // Data rows begin one header height below the header row.
                var top = -pinHeadCell.FitBox.Height;

                foreach (var grid in _list2[i])
                {
                    var pinCell = GetCell(basePin, grid.Pin, left, top);
                    // The wire text is tagged "CircuitReference", matching the wire cells of the
                    // joint table.
                    var wireCell = GetCell(baseWire, grid.Wire, pinCell.FitBox.Right, top, "CircuitReference");
                    // The Col value is passed as the fill colour name, so this cell is painted
                    // with the wire colour or colours.
                    var colCell = GetCell(baseCol, grid.Col, wireCell.FitBox.Right, top, "", grid.Col);
                    var sqCell = GetCell(baseSq, grid.Sq, colCell.FitBox.Right, top);
                    var pltCell = GetCell(basePlt, grid.Plt, sqCell.FitBox.Right, top);
                    // The length text gets the tag "Len_"+wire; ChangeTableFigure finds length
                    // texts by this tag.
                    var lenCell = GetCell(baseLen, grid.Len, pltCell.FitBox.Right, top,"Len_"+ grid.Wire);
                    var OptCell = GetCell(baseOpt, grid.Opt, lenCell.FitBox.Right, top);

                    top -= pinCell.FitBox.Height;

                    var add = new List<IFigure>();
                    add.Add(pinCell);
                    add.Add(wireCell);
                    add.Add(colCell);
                    add.Add(sqCell);
                    add.Add(pltCell);
                    add.Add(lenCell);
                    add.Add(OptCell);
                    resultList.Add(add);
                }
                left += width;
            }

            // resultList holds one inner list per row, in the order header, rows, header, rows for
            // each group. The Left-edge check keeps merges from crossing groups, and index 2 (Col)
            // is never merged.
            VercitalMerge(ref resultList);


            var spnameText = MFGHelper.MFGCreateTextFigure(_app.ActiveDesign, _connName, 3, "ConnLocation", Color.White);
            spnameText.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(spnameText, vh));
            // Places the connector name with its left edge at x=0 and its bottom heightGap/2 above
            // y=0.
            spnameText.Move(new Vector2D(0-spnameText.FitBox.Left, heightGap / 2- spnameText.FitBox.Bottom));
            spnameText.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(spnameText, vh));

            var returnF = new CompoundFigure(new List<IFigure>());
            returnF.Figures.Add(spnameText);
            
            foreach (var figs in resultList)
            {
                returnF.Figures.AddRange(figs);
            }

            returnF.SetBoundBoxes();
            returnF.Tag = "Table" + colCnt;
            return returnF;
        }

        /// <summary>
        /// Updates an existing table from the current _list by rewriting only its length texts in a
        /// copy of oldF. It returns a full rebuild whenever the layout would differ: the longest
        /// length changes width, a merged run would split or join, or an expected text is absent.
        /// </summary>
        public CompoundFigure ChangeTableFigure(CompoundFigure oldF)
        {
            // Reads the column count back from a tag such as "Table3", giving 3.
            var colCnt = Convert.ToInt32(oldF.Tag.ToString().Replace("Table",""));
            var oldLenStrMax = int.MinValue;
            // Longest Len string in the current rows, compared with the longest length text
            // already drawn; if they differ, column widths change and the whole table is rebuilt.
            foreach (var item in _list)
            {
                if (oldLenStrMax < item.Len.Length) oldLenStrMax = item.Len.Length;
            }
            var curLenStrMax = int.MinValue;
            var lenTexts = new List<TextFigure>();
            GetTextFigures_Reculsive(oldF, ref lenTexts, "Len_");
            foreach (var item in lenTexts)
            {
                if (curLenStrMax < item.Text.Length) curLenStrMax = item.Text.Length;
            }
            if (oldLenStrMax != curLenStrMax) return GetTableFigure(colCnt);
            var nRow = (int)Math.Ceiling((double)_list.Count / (double)colCnt);
            var _list2 = splitList(_list, nRow).ToList();

            // Maps "Len_"+wire to its length, only for rows that start a run of equal lengths
            // within their group. Dictionary.Add throws if a wire appears more than once among
            // these run starts.
            var dics = new Dictionary<string, string>();

            for (var r = 0; r < _list2.Count; r++)
            {
                for (var i = 0; i < _list2[r].Count; i++)
                {
                    var curGrid = _list2[r][i];

                    if (i == 0)
                    {
                        // Merged cells keep only the text of the top row of a run, so only
                        // run-start rows have their own length text.
                        dics.Add("Len_" + curGrid.Wire, curGrid.Len);
                    }
                    else
                    {
                        if (curGrid.Len != _list2[r][i - 1].Len) dics.Add("Len_" + curGrid.Wire, curGrid.Len);
                        // A row that was drawn on its own but now equals the row above has to be
                        // merged, so the table is rebuilt.
                        else if (GetTextFigureByList(lenTexts, "Len_" + curGrid.Wire) != null) return GetTableFigure(colCnt);
                    }

                }
            }

            // Each run start must already have its own text; a missing one means a run that was
            // merged must now split, which needs a rebuild.
            foreach (var item in dics)
            {
                var text = GetTextFigureByList(lenTexts, item.Key);
                if (text == null) return GetTableFigure(colCnt);
            }

            // Edits go to a copy so the figure passed in is left as it was.
            var newF = oldF.Copy();


            var newLenTexts = new List<TextFigure>();
            GetTextFigures_Reculsive(newF, ref newLenTexts, "Len_");
            foreach (var item in dics)
            {
                var text = GetTextFigureByList(newLenTexts, item.Key);
                // When the character count changes, the text is re-centred on its old centre so it
                // stays in the middle of its cell.
                if (text.Text.Length != item.Value.Length)
                {
                    var temp = new PointD( text.FitBox.CenterX, text.FitBox.CenterY);
                    text.Text = item.Value;
                    text.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(text, vh));
                    text.Move(new Vector2D(temp.X - text.FitBox.CenterX, temp.Y - text.FitBox.CenterY));
                    text.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(text, vh));
                }
                else
                {
                    text.Text = item.Value;
                }
            }

            newF.SetBoundBoxes();

            return newF as CompoundFigure; 

        }

        /// <summary>
        /// Yields consecutive slices of nRow items, with a shorter last slice; for example, 10
        /// items with nRow 4 give 4, 4, 2.
        /// </summary>
        private IEnumerable<List<T>> splitList<T>(List<T> locations, int nRow)
        {
            for (int i = 0; i < locations.Count; i += nRow)
            {
                yield return locations.GetRange(i, Math.Min(nRow, locations.Count - i));
            }
        }

        /// <summary>
        /// After merging rows i and i+1 in a column, the merged cell is stored at i+1 and i is
        /// nulled, so the next pass can extend it down to i+2. A run of any length ends as one cell
        /// from the first top to the last bottom.
        /// </summary>
        private void VercitalMerge(ref List<List<IFigure>> list)
        {
            for(var i = 0; i<list.Count; i++)
            {
                var nextIdx = i + 1;
                if (nextIdx > list.Count - 1) continue; 
                for(var j = 0; j < list[i].Count;j++)
                {
                    // Column 2 is the Col column in GetTableFigure rows; colour cells are never
                    // merged.
                    if (j == 2) continue;
                    if (list[i][j] == null) continue;
                    // Cell tags hold their text, or an empty string; an empty string is not null,
                    // so blank cells can still merge.
                    if (list[i][j].Tag == null || list[nextIdx][j].Tag == null) continue;
                    var curComId = list[i][j].Tag.ToString();
                    var nextComId = list[nextIdx][j].Tag.ToString();

                    if (curComId == nextComId)
                    {
                        var cur = list[i][j] as CompoundFigure;
                        var next = list[nextIdx][j] as CompoundFigure;

                        var curPoly = GetPolylineF(cur);
                        var nextPoly = GetPolylineF(next);
                        if (curPoly == null || nextPoly == null) continue;
                        // Cells in different column groups have different left edges and are not
                        // merged.
                        if (curPoly.FitBox.Left != nextPoly.FitBox.Left) continue;
                        var curText = GetTextFigure(cur);
                        var nextText = GetTextFigure(next);
                        if (curText == null || nextText == null) continue;
                        if (curText.Text != nextText.Text) continue;

                        // The new outline runs from the top of the upper cell to the bottom of the
                        // lower one; colour fills are not carried into the merged cell.
                        var newPoly = new PolylineFigure(new PointD[]
                        {
                            new PointD(curPoly.FitBox.Left,curPoly.FitBox.Top),
                            new PointD(curPoly.FitBox.Right,curPoly.FitBox.Top),
                            new PointD(curPoly.FitBox.Right,nextPoly.FitBox.Bottom),
                            new PointD(curPoly.FitBox.Left,nextPoly.FitBox.Bottom)
                        }, true);
                        newPoly.SetBoundBoxes();
                        // Moves the kept text vertically to the middle of the taller outline.
                        curText.Move(new Vector2D(0, newPoly.FitBox.CenterY - curText.FitBox.CenterY));
                        curText.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(curText, vh));
                        
                        var newCom = new CompoundFigure(new List<IFigure>()
                        {
                            newPoly,
                            curText
                        });
                        newCom.Tag = curComId;

                        list[i][j] = null;
                        list[nextIdx][j] = newCom;
                    }

                }
            }
            // Nulled cells are dropped, so merged rows hold fewer figures than seven and later
            // index-based code must not assume full rows.
            foreach(var figs in list)
            {
                figs.RemoveAll(item => item == null);
            }
            list.RemoveAll(item => item == null);
        }


        /// <summary>
        /// Same run-merging as the row version, for a flat list where each entry is one cell; it
        /// compares every neighbouring pair and reads Tag without a null check.
        /// </summary>
        private void VercitalMerge(ref List<IFigure> list)
        {
            for (var i = 0; i < list.Count; i++)
            {
                var nextIdx = i + 1;
                if (nextIdx > list.Count - 1) continue;
                
                    var curComId = list[i].Tag.ToString();
                    var nextComId = list[nextIdx].Tag.ToString();

                    if (curComId == nextComId)
                    {
                        var cur = list[i] as CompoundFigure;
                        var next = list[nextIdx] as CompoundFigure;

                        var curPoly = GetPolylineF(cur);
                        var nextPoly = GetPolylineF(next);
                        if (curPoly == null || nextPoly == null) continue;
                        if (curPoly.FitBox.Left != nextPoly.FitBox.Left) continue;
                        var curText = GetTextFigure(cur);
                        var nextText = GetTextFigure(next);
                        if (curText == null || nextText == null) continue;
                        if (curText.Text != nextText.Text) continue;

                        var newPoly = new PolylineFigure(new PointD[]
                        {
                            new PointD(curPoly.FitBox.Left,curPoly.FitBox.Top),
                            new PointD(curPoly.FitBox.Right,curPoly.FitBox.Top),
                            new PointD(curPoly.FitBox.Right,nextPoly.FitBox.Bottom),
                            new PointD(curPoly.FitBox.Left,nextPoly.FitBox.Bottom)
                        }, true);
                        newPoly.SetBoundBoxes();
                        curText.Move(new Vector2D(0, newPoly.FitBox.CenterY - curText.FitBox.CenterY));
                        curText.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(curText, vh));

                        var newCom = new CompoundFigure(new List<IFigure>()
                        {
                            newPoly,
                            curText
                        });
                        newCom.Tag = curComId;

                        list[i] = null;
                        list[nextIdx] = newCom;
                    }
            }
            list.RemoveAll(item => item == null);
        }




        /// <summary>
        /// Returns the first PolylineFigure inside the compound, which for GetCell output is the
        /// cell outline, since fills are FillPolylineFigure.
        /// </summary>
        private PolylineFigure GetPolylineF(CompoundFigure comF)
        {
            foreach (var fig in comF.Figures)
            {
                var pol = fig as PolylineFigure;
                if (pol != null) return pol;
            }
            return null;
        }
        /// <summary>
        /// Returns the first text whose tag equals sTag exactly, or null.
        /// </summary>
        private TextFigure GetTextFigureByList(List<TextFigure> list ,string sTag)
        {
            foreach (var fig in list)
            {
                if (fig.Tag.ToString() == sTag) return fig;
            }
            return null;
        }
        /// <summary>
        /// Returns the first TextFigure inside the compound, which for GetCell output is the cell
        /// text.
        /// </summary>
        private TextFigure GetTextFigure(CompoundFigure comF)
        {
            foreach (var fig in comF.Figures)
            {
                var txt = fig as TextFigure;
                if (txt != null) return txt;
            }
            return null;
        }

        /// <summary>
        /// Depth-first walk through nested compounds that gathers text figures, keeping every text
        /// when containTag is null and otherwise only those whose tag contains containTag.
        /// </summary>
        private void GetTextFigures_Reculsive(IFigure f, ref List<TextFigure> result, string containTag = null)
        {
            if (f == null) return;
            var txtF = f as TextFigure;
            var comF = f as CompoundFigure;
            if (txtF != null)
            {
                if( containTag == null)
                {
                    result.Add(txtF);
                }
                else
                {
                    // The match is a substring test, so "Len_" finds any tag that contains it
                    // anywhere.
                    if (txtF.Tag != null && txtF.Tag.ToString().Contains(containTag)) result.Add(txtF);
                }               
            }
            else if (comF != null)
            {
                if (comF.Figures == null) return;
                foreach (var fig in comF.Figures)
                {
                    GetTextFigures_Reculsive(fig, ref result, containTag);
                }
            }
        }







        /// <summary>
        /// Builds one cell from a copy of the base outline. An optional fill is chosen by sColor:
        /// "header" gives translucent gray, and any other name is looked up as colours. The text is
        /// centred in the box and can take a colour from sTextColor. x and y are offsets added to
        /// the box's own position, not absolute coordinates.
        /// </summary>
        private CompoundFigure GetCell(PolylineFigure pf, string str, double x, double y, string textTag = "", string sColor = null, string sTextColor = null)
        {
            var figs = new CompoundFigure(new List<IFigure>());

            var polyCopy = pf.Copy();
            if(string.IsNullOrEmpty( sColor) == false)
            {
                // Fills are inset by 0.05 on every side so the outline stays visible around them.
                var gap = 0.05;

                if (sColor == "header")
                {
                    var colorTemp = Color.Gray;
                    // Alpha 200 makes the gray header fill partly transparent.
                    colorTemp = Color.FromArgb(200, colorTemp);
                    var temp = new FillPolylineFigure(new PointD[]
                    {
                        new PointD(polyCopy.FitBox.Left + gap , polyCopy.FitBox.Top - gap ),
                        new PointD(polyCopy.FitBox.Left + gap , polyCopy.FitBox.Bottom + gap ),
                        new PointD(polyCopy.FitBox.Right - gap , polyCopy.FitBox.Bottom + gap),
                        new PointD(polyCopy.FitBox.Right - gap , polyCopy.FitBox.Top - gap)
                    }, colorTemp);
                    temp.StrokeColor = (colorTemp);
                    temp.Tag = "[ColorBlock]";
                    figs.Figures.Add(temp);
                }
                else
                {
                    // An unknown name, a null list or an empty list adds no fill.
                    var list = _etcHelper.GetcolorRGBList(sColor);
                    if (list != null)
                    {
                        if (list.Count == 1)
                        {
                            var color = list[0];
                            var temp = new FillPolylineFigure(new PointD[]
                            {
                                new PointD(polyCopy.FitBox.Left + gap , polyCopy.FitBox.Top - gap ),
                                new PointD(polyCopy.FitBox.Left + gap , polyCopy.FitBox.Bottom + gap ),
                                new PointD(polyCopy.FitBox.Right - gap , polyCopy.FitBox.Bottom + gap),
                                new PointD(polyCopy.FitBox.Right - gap , polyCopy.FitBox.Top - gap)
                            }, color);
                            temp.StrokeColor = (color);
                            temp.Tag = "[ColorBlock]";
                            figs.Figures.Add(temp);
                        }
                        else if (list.Count > 1)
                        {
                            // Two or more colours split the cell along its diagonal from top-left
                            // to bottom-right: the first fills the lower-left triangle and the
                            // second the upper-right; any further colours are not drawn.
                            var c1 = list[0];
                            var c2 = list[1];

                            var temp1 = new FillPolylineFigure(new PointD[]
                            {
                                new PointD(polyCopy.FitBox.Left + gap , polyCopy.FitBox.Top - gap ),
                                new PointD(polyCopy.FitBox.Left + gap , polyCopy.FitBox.Bottom + gap ),
                                new PointD(polyCopy.FitBox.Right - gap , polyCopy.FitBox.Bottom + gap)
                            }, c1);
                            temp1.StrokeColor = c1;
                            temp1.Tag = "[ColorBlock]";

                            var temp2 = new FillPolylineFigure(new PointD[]
                            {
                                new PointD(polyCopy.FitBox.Left + gap , polyCopy.FitBox.Top - gap ),
                                new PointD(polyCopy.FitBox.Right - gap , polyCopy.FitBox.Top - gap ),
                                new PointD(polyCopy.FitBox.Right - gap , polyCopy.FitBox.Bottom + gap)
                            }, c2);
                            temp2.StrokeColor = c2;
                            temp2.Tag = "[ColorBlock]";

                            figs.Figures.Add(temp1);
                            figs.Figures.Add(temp2);
                        }
                    }

                }

            }
            var text = new TextFigure(str, fontName, new PointD(0, 0), fontSize);
            text.FillColor = textColor;

            if (string.IsNullOrEmpty(sTextColor) == false)
            {
                var list = _etcHelper.GetcolorRGBList(sTextColor);
                if (list != null && list.Count > 0) text.FillColor = list[0];
            }

            text.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(text,vh));
            // Text bounds are measured before and after the move because the move changes them;
            // the first measurement is needed to find the centre offset.
            text.Move(new Vector2D(polyCopy.FitBox.CenterX - text.FitBox.CenterX, polyCopy.FitBox.CenterY - text.FitBox.CenterY));
            text.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(text, vh));

            text.Tag = textTag;
            // With an empty text tag and sColor "B", the text is tagged "[ColorBlock]" like the
            // fills.
            if(string.IsNullOrEmpty(text.Tag.ToString()) && string.IsNullOrEmpty(sColor) == false && sColor == "B") text.Tag = "[ColorBlock]";


            figs.Figures.Add(polyCopy);
            figs.Figures.Add(text);
            // The outline and text are added before the move so the whole cell shifts together.
            figs.Move(new Vector2D(x, y));
            figs.SetBoundBoxes();
            // The cell tag is its text, which is what VercitalMerge compares.
            if (string.IsNullOrEmpty(str) == false) figs.Tag = str; else  figs.Tag = string.Empty;

            return figs;
            
        }
        /// <summary>
        /// Builds an empty rectangle around the measured bounds of str, padded by widthGap on each
        /// side and heightGap top and bottom. It is then moved so its left edge is at x=0 and
        /// shifted down by its own height.
        /// </summary>
        private PolylineFigure GetBaseBox(string str)
        {
            var baseBox = new TextFigure(str, fontName, new PointD(0, 0), fontSize);
            baseBox.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(baseBox, vh));
          

            var baseCell = new PolylineFigure(new PointD[]
            {
                new PointD(baseBox.FitBox.Left - widthGap,baseBox.FitBox.Top + heightGap ),
                new PointD(baseBox.FitBox.Right + widthGap,baseBox.FitBox.Top + heightGap),
                new PointD(baseBox.FitBox.Right + widthGap,baseBox.FitBox.Bottom - heightGap),
                new PointD(baseBox.FitBox.Left - widthGap,baseBox.FitBox.Bottom - heightGap)
            }, true);
            baseCell.SetBoundBoxes();
            baseCell.Move(new Vector2D(0-baseCell.FitBox.Left, 0-baseCell.FitBox.Height));
            baseCell.SetBoundBoxes();
            return baseCell;
        }
        /// <summary>
        /// Builds a closed rectangle from absolute edges with no padding; used where a box must
        /// match other figures exactly.
        /// </summary>
        private PolylineFigure GetBaseBox(double left, double right, double top, double bottom)
        {
            var baseCell = new PolylineFigure(new PointD[]
            {
                new PointD(left,top),
                new PointD(right,top),
                new PointD(right,bottom),
                new PointD(left,bottom)
            }, true);
            baseCell.SetBoundBoxes();
            return baseCell;
        }


    }
}

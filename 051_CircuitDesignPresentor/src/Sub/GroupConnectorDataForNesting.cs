/*
 * Builds scaled drawing data for each connector of one connector group so the connectors can be
 * laid out on their own, and counts how many of each connector the group uses. The constructor
 * splits the four-character group code into two numbers, loads the wire and connector maps, and
 * groups wire names by pair. GetGroupConnectorDataResult picks the group's connectors plus earlier
 * connectors of the same large group, and counts how many of those connectors each group wire
 * enters. It then handles each connector figure in parallel, making a recoloured, scaled copy with
 * wire texts, color blocks, insertion arrows and pair arcs placed in its pin holes.
 * WireTextAndColorBlock fits one pin's texts into its hole, and AddUsage adds to _usage; both
 * _usage and _wInsertCntMap keep growing if the method runs more than once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Sub {
    public class GroupConnectorDataForNesting {
        #region Field
        private ICircuitDesign _design;
        private MFGPartNumberData _part;
        /// <summary>
        /// Ids of figures hidden in the part drawing; any connector, text or wire figure whose id
        /// is a key here is skipped everywhere in this class.
        /// </summary>
        private Dictionary<string, string> _uf;
        private string _group;
        /// <summary>
        /// Numeric halves of the group code: "0305" gives 3 and 5. A connector is kept when its own
        /// first half equals _largeGp and its second half is at most _smallGp.
        /// </summary>
        private int _largeGp;
        private int _smallGp;

        private Dictionary<string, MFGWireData> _wireMap;  // key: wire
        private Dictionary<string, MFGConnectorData> _connMap;
        private Dictionary<string, List<string>> _pairMap; // key: pair, v: wire

        private ILayer _otherLyr;
        private ILayer _annoLyr;

        private IViewHandler _vh;
        private EtcHelper _etcHelper;

        //Stores a list of brand names and quantities.
        public List<GUsageData> _usage;

        // 각 Wire에 해당하는 Group Connector 삽입 횟수
        public Dictionary<string, int> _wInsertCntMap = new Dictionary<string, int>();
        #endregion

        #region Constructor
        public GroupConnectorDataForNesting(ICircuitDesign design, MFGPartNumberData part, string group) {
            _design = design;
            _part = part;
            _uf = SubHelper.GetPartDrawingUnvisibleFs(_design, part);
            _group = group;
            // The group code must have at least four characters, and its first two and next two
            // must be integers, or Substring or Convert throws here.
            _largeGp = Convert.ToInt32(_group.Substring(0, 2));
            _smallGp = Convert.ToInt32(_group.Substring(2, 2));
            _usage = new List<GUsageData>();

            _annoLyr = design.GetLayer(MfgLayerCategory.Annotation);
            _otherLyr = design.GetLayer(MfgLayerCategory.Otherfigure);

            _vh = _design.Presentor.View.ViewHandler;
            _etcHelper = new EtcHelper(MFGMemCachedLib.LibColor);

            _wireMap = SubExClass.WireMap(_design);
            _connMap = SubExClass.ConnectorMap(_design);

            // Maps each pair name to the wire names that share it, so wires W1 and W2 with Pair
            // "P" give P → [W1, W2]. Wires without a pair are left out. The arc step reads this
            // map to find partner wires.
            _pairMap = new Dictionary<string, List<string>>();
            foreach (var wire in _wireMap.Values) {
                if (string.IsNullOrEmpty(wire.Pair)) continue;

                if (_pairMap.ContainsKey(wire.Pair))
                    _pairMap[wire.Pair].Add(wire.WIRE);
                else
                    _pairMap.Add(wire.Pair, new List<string>() {wire.WIRE});
            }
        }
        #endregion

        /// <summary>
        /// GroupConnectorData 생성한다.
        /// </summary>
        public List<GroupConnectorData> GetGroupConnectorDataResult() {
            var result = new List<GroupConnectorData>();

            // Candidate connectors, keyed by id; when an id repeats, the first one is kept. With
            // _group "0305", a connector in "0302" is kept and later marked duplicate, while
            // "0306" and "0405" are dropped.
            var gpConns = _design.Whpas(-8000);
            var gpConnsMap = new Dictionary<string, Whpa>();
            foreach (Whpa conn in gpConns) {
                if (string.IsNullOrEmpty(conn.Group)) continue;
                if (_uf.ContainsKey(conn.Id)) continue; // Connector hide

                // Each candidate's Group must also have four leading digits, or this parse throws.
                var connGp = Convert.ToInt32(conn.Group.Substring(0, 2));
                var seqGp = Convert.ToInt32(conn.Group.Substring(2, 2));
                if (connGp != _largeGp || seqGp > _smallGp) continue;
                if (!gpConnsMap.ContainsKey(conn.Id)) gpConnsMap.Add(conn.Id, conn);
            }

            // The group's wires, keyed by Id; ToDictionary throws if two of them share an Id.
            var gpWiresMap = _design.Whpas(-6998, _group).ToDictionary(x => x.Id);
            // Group Conn에 해당하는 Wire를 하나의 dictionary에 wire별로 저장한다. Wire Qty를 계산하기 위한 전처리 과정
            foreach (var pair in gpWiresMap) {
                // A wire entry counts 1 when its schematic parent is a kept connector. Counts are
                // summed per wire name, so a name found under two kept connectors reaches 2 and is
                // drawn red in WireTextAndColorBlock.
                SchmConn connSchm = _design.Schm(pair.Key);
                int insertCnt = gpConnsMap.ContainsKey(connSchm.ParentId) ? 1 : 0;
                if (_wInsertCntMap.ContainsKey(pair.Value.Name))
                    _wInsertCntMap[pair.Value.Name] = _wInsertCntMap[pair.Value.Name] + insertCnt;
                else
                    _wInsertCntMap.Add(pair.Value.Name, insertCnt);
            }

            // Only connector figures on the other-figure layer whose name is a kept connector are
            // processed. If there are none, an empty list is returned before any scaling.
            var connFs = _otherLyr.Figures.Where(x => gpConnsMap.ContainsKey(x.UniqueName));
            if (connFs == null || connFs.Count() == 0) return result;

            // The widest and tallest figures decide one scale shared by all connectors. For
            // example, a largest DataId of 20 gives denominator 1.5; with width 100 and height 50,
            // rateWidth = 280/100 = 2.8 and rateHeight ≈ 184.7/50 ≈ 3.69, so every copy is scaled
            // by 2.8.
            var connWidth = connFs.Max(x => x.FitBox.Width);
            var connHeight = connFs.Max(x => x.FitBox.Height);
            // Every figure's DataId must parse as an integer here. A largest value of 30 or more
            // sets the denominator to 1, so the copies are not reduced.
            var cnt = connFs.Max(x => Convert.ToInt32(x.DataId));
            var denominator = cnt >= 30 ? 1.0 : 1.5;
            var rateWidth = (420.0 / denominator) / connWidth;
            var rateHeight = (277.0 / denominator) / connHeight;
            double scaleFactor = rateWidth < rateHeight ? rateWidth : rateHeight;

            // Each connector figure runs on its own thread. gpConnData and the copies belong to
            // one iteration, while result and _usage are shared and change only inside locks. The
            // order of result follows completion, not figure order.
            connFs.AsParallel().ForAll(connF => {
                if (_uf.ContainsKey(connF.UniqueName)) return;

                // This lookup always hits, because connFs was filtered on the keys of gpConnsMap.
                Whpa conn = gpConnsMap[connF.UniqueName];
                if (conn == null) return;

                GroupConnectorData gpConnData = new GroupConnectorData();

                PointD connPt = new PointD(connF.FitBox.CenterX, connF.FitBox.CenterY);
                // Scaling about the figure's own centre keeps the copy centred where the original
                // was.
                IFigure connFCopy = connF.ScaleAt(scaleFactor, connPt);
                var compFigure = connFCopy as CompoundFigure;

                // Recolouring and tag-based deletions are applied to the scaled copy, which is
                // what gets stored.
                SubHelper.ChangeFigureColor(connFCopy, Color.White);
                SubHelper.DeleteFigureByTag(connFCopy, nameof(MFGTag.Twist));
                SubHelper.DeleteFigureByTag(connFCopy, nameof(MFGTag.EndLength));
                SubHelper.DeleteFigureByTag(connFCopy, nameof(MFGTag.SubMaterial));

                gpConnData.FigureMapInConnector.Add(connF.UniqueName, connFCopy);

                // A connector counts as a group connector only when its code equals _group
                // exactly; any other kept connector has a smaller second half and is treated as a
                // duplicate.
                if (conn.Group == _group) { // Group Conn
                    // Connector Group Number 텍스트 지우기
                    SubHelper.RemoveGroupnumberFigure(connFCopy);
                } else { // Duplicate Conn
                    // Quantity를 계산하기 위해 Dup Conn에 해당하는 Connector Rect를 붉은색으로 표시한다.
                    gpConnData.IsDuplicateConnector = true;
                    // The rectangle is padded by 2 units on each side of the copy's box. Top lies
                    // above Bottom here, so Top + 2 and Bottom - 2 widen it.
                    var connectorRectPts = new PointD[] {
                        new PointD(connFCopy.FitBox.Left - 2, connFCopy.FitBox.Top + 2),
                        new PointD(connFCopy.FitBox.Right + 2, connFCopy.FitBox.Top + 2),
                        new PointD(connFCopy.FitBox.Right + 2, connFCopy.FitBox.Bottom - 2),
                        new PointD(connFCopy.FitBox.Left - 2, connFCopy.FitBox.Bottom - 2)
                    };
                    var connRectF = new PolylineFigure(connectorRectPts, true) {
                        StrokeColor = Color.Crimson,
                        StrokeDashStyle = System.Drawing.Drawing2D.DashStyle.Dot
                    };
                    gpConnData.FigureMapInConnector.Add(connRectF.UniqueName, connRectF);
                }

                #region Connector 핀에 해당하는 Wire를 연장한다.
                // connectorId의 below_text, follow_text
                SchmConn connSchm = FindQueries.Schm(_design, connF.UniqueName);
                // Keeps only this connector's follow texts that are visible and belong to a wire
                // of this group; these are the wire labels drawn into the pin holes.
                IEnumerable<IFigure> connTextFs = _annoLyr.Figures.Where(x => connSchm.FollowTexts.ContainsKey(x.UniqueName));

                List<IFigure> texts = new List<IFigure>();
                foreach (IFigure cirF in connTextFs) {
                    if (_uf.ContainsKey(cirF.UniqueName)) continue;

                    if (!gpWiresMap.ContainsKey(cirF.UniqueName))
                        continue;

                    texts.Add(cirF);
                }
                #endregion

                // Dup Conn이고 Group Circuit에 해당하는 Conn이 없을 때, Wire는 그리지 않는다.
                if (gpConnData.IsDuplicateConnector && texts.Count() == 0) return;

                // If a location label is present, it is halved about its bottom centre so its
                // baseline stays put. It gets text bound boxes from the view handler and replaces
                // the old label inside the compound copy.
                IFigure connLocation = compFigure.Figures.Where(x => x.Tag != null ? x.Tag.ToString() == nameof(MFGTag.ConnLocation) : false).FirstOrDefault();
                if (connLocation != null) {
                    var connLocationFCopy = connLocation.ScaleAt(0.5, new PointD(connLocation.FitBox.CenterX, connLocation.FitBox.Bottom)) as TextFigure;
                    connLocationFCopy.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(connLocationFCopy, _vh));
                    compFigure.Figures.Remove(connLocation);
                    compFigure.Figures.Add(connLocationFCopy);
                }

                // Hole-number texts, searched per pin below to pick an insertion arrow.
                var connHoleNums = compFigure.Figures
                    .Where(x => x.Tag != null ? x.Tag.ToString() == nameof(MFGTag.SymbolHoleNum) : false)
                    .Select(x => x as TextFigure);


                // Every text that shares a DataId is drawn on the first visit, and its name is
                // recorded here, so later texts of the same pin are skipped.
                var drawedTextNames = new List<string>();
                var wireTextAndColorBlocks = new List<IFigure>();  // Wire 연장된 것에 붙일 Color Block, Text를 임시 저장하기 위한 변수
                foreach (IFigure cirF in texts) {
                    if (drawedTextNames.Contains(cirF.UniqueName)) continue;
                    if (string.IsNullOrEmpty(cirF.DataId)) continue;

                    // DataId must split into at least two '|'-separated parts: a location name,
                    // then a pin id matched against hole DataIds.
                    string[] r = cirF.DataId.Split('|');
                    string locationName = r[0];
                    string pin = r[1];

                    // Connector에 해당하는 Pin
                    IFigure connHole = compFigure.Figures
                        .Where(x => x.Tag != null ? x.Tag.ToString() == nameof(MFGTag.SymbolHoleArea) : false)
                        .Where(x => x.DataId == pin)
                        .FirstOrDefault();
                    if (connHole == null) continue;

                    // GC의 각 Text를 DataId로 분류한다.
                    var ptWires = texts.Where(x => x.DataId == cirF.DataId).ToList();

                    drawedTextNames.AddRange(ptWires.Select(x => x.UniqueName));

                    // Pins with no hole area were skipped above, since
                    // WireTextAndColorBlock reads connHole's FitBox.
                    var newFigures = WireTextAndColorBlock(connHole, gpWiresMap, ptWires, scaleFactor, locationName, pin);
                    // Each new figure also goes to wireTextAndColorBlocks, which the pair-arc step
                    // scans after all pins are drawn.
                    foreach (var newF in newFigures) {
                        gpConnData.FigureMapInConnector.Add(newF.UniqueName, newF);
                        wireTextAndColorBlocks.Add(newF);
                    }
                    #region Expanded Wire Direction Insert
                    TextFigure connHoleNum = connHoleNums.Where(x => x.Text == pin).FirstOrDefault();
                    if (connHoleNum != null && !string.IsNullOrEmpty(connHoleNum.DataId)) {
                        // The first character of the hole number's DataId selects the arrow shape;
                        // when SubHelper returns null, no arrow is drawn.
                        char c = connHoleNum.DataId[0];
                        IFigure arrow = SubHelper.GetTerminalInsertDirection(c);
                        if (arrow != null) {
                            double arrowMinSide = (arrow.FitBox.Width < arrow.FitBox.Height) ? arrow.FitBox.Width : arrow.FitBox.Height;
                            double holeMinSide = (connHole.FitBox.Width < connHole.FitBox.Height) ? connHole.FitBox.Width : connHole.FitBox.Height;
                            // Sets the arrow's short side to one seventh of the hole's short side.
                            // A 14×20 hole and an arrow short side of 4 give 14/7/4 = 0.5, so the
                            // arrow's short side becomes 2.
                            double rate = holeMinSide / (1.0 + 6.0) / arrowMinSide; // (1)의 길이가 Three angle의 길이

                            arrow = arrow.ScaleAt(rate, new PointD());
                            arrow.SetBoundBoxes();
                            // Places the arrow 0.5 units left of the hole number, centred on it
                            // vertically.
                            arrow.Move(new Vector2D(connHoleNum.FitBox.Left - arrow.FitBox.Right - 0.5, connHoleNum.FitBox.CenterY - arrow.FitBox.CenterY));
                            gpConnData.FigureMapInConnector.Add(arrow.UniqueName, arrow);
                        }
                    }
                    #endregion
                }

                #region Expanded Wire which a line connected between pair wires
                // Color blocks carry their wire name in DataId, so the blocks of partner wires are
                // linked by an arc. The inner loop starts at i + 1, so each pair is linked once.
                var clrAndWires = wireTextAndColorBlocks.Where(x => !string.IsNullOrEmpty(x.DataId) && x is CompoundFigure).Select(x => x as CompoundFigure);
                for (var i = 0; i < clrAndWires.Count(); i++) {
                    var clrAndWire = clrAndWires.ToList()[i];
                    string wireName = clrAndWire.DataId;
                    if (!_wireMap.ContainsKey(wireName)) continue;

                    MFGWireData wireData = _wireMap[wireName];
                    if (string.IsNullOrEmpty(wireData.Pair)) continue;
                    if (!_pairMap.ContainsKey(wireData.Pair)) continue;

                    List<string> pairs = _pairMap[wireData.Pair];

                    for (var j = i + 1; j < clrAndWires.Count(); j++) {
                        var comp = clrAndWires.ToList()[j];
                        if (!pairs.Contains(comp.DataId)) continue;

                        double x1 = clrAndWire.FitBox.CenterX;
                        double y1 = clrAndWire.FitBox.CenterY;
                        double x2 = comp.FitBox.CenterX;
                        double y2 = comp.FitBox.CenterY;
                        // The swap puts the right-hand point first, so the centre offset below
                        // always falls on the same side for a given left-to-right order.
                        if (x2 > x1) {
                            GeometryUtil.Swap<double>(ref x1, ref x2);
                            GeometryUtil.Swap<double>(ref y1, ref y2);
                        }

                        double cx = (x1 + x2) / 2;
                        double cy = (y1 + y2) / 2;
                        // The centre moves off the chord midpoint at a right angle to the chord.
                        // With (x1,y1)=(10,0), (x2,y2)=(0,0) and HalfHeight 15, the factor is 1,
                        // giving centre (5,-10) and radius √125 ≈ 11.18.
                        cx += (clrAndWire.FitBox.HalfHeight / 15) * (y1 - y2);
                        cy -= (clrAndWire.FitBox.HalfHeight / 15) * (x1 - x2);
                        double rad = GeometryUtil.GetDistance(cx, cy, x1, y1);
                        double beginAngle = GeometryUtil.CircularRotateAngle(cx, cy, rad, x1, y1);
                        double endAngle = GeometryUtil.CircularRotateAngle(cx, cy, rad, x2, y2);

                        ArcFigure arc = new ArcFigure(cx, cy, rad, beginAngle, endAngle) {
                            StrokeColor = Color.Blue
                        };
                        gpConnData.FigureMapInConnector.Add(arc.UniqueName, arc);
                    }
                }
                #endregion

                // OriConnId links the result back to the source connector figure.
                gpConnData.OriConnId = connF.UniqueName;
                gpConnData.CopyConnId = connFCopy.UniqueName; // CopyConnId는 Id와 다르게 아무 의미가 없으므로 겹치는 것이 있을 시에 무시.
                lock (result) {
                    result.Add(gpConnData);
                }

                // Qty 계산
                if (!gpConnData.IsDuplicateConnector) {
                    // Only group connectors are counted, one per connector figure. The brand is
                    // the vendor part number from _connMap when it is set, and the connector name
                    // otherwise.
                    string brand = conn.Name;
                    if (_connMap.ContainsKey(conn.Name) && !string.IsNullOrEmpty(_connMap[conn.Name].VendorPartNumber))
                        brand = _connMap[conn.Name].VendorPartNumber;

                    lock (_usage) {
                        AddUsage(brand, 1, "Connector");
                    }
                }
            });
            return result;
        }

        /// <summary>
        /// Returns T1 when the connector and pin match the wire's from end, T2 when they match its
        /// to end, and an empty string otherwise. The from end is checked first, so a wire with
        /// both ends on the same connector and pin gets T1.
        /// </summary>
        private string GetPlate(MFGWireData d, string conn, string pin) {
            if (d.FROM_CONNECTOR == conn && d.PIN_ID1 == pin)
                return d.T1;
            else if (d.TO_CONNECTOR == conn && d.PIN_ID2 == pin)
                return d.T2;
            else
                return string.Empty;
        }

        /// <summary>
        /// Copies one pin's wire texts, adds a color block and an optional plate mark for each,
        /// then scales and recentres the set to fit slotF's box. Every visible entry in fs must be
        /// a key of gpWires, and its wire name must be in _wInsertCntMap and _wireMap.
        /// </summary>
        private List<IFigure> WireTextAndColorBlock(IFigure slotF, Dictionary<string, Whpa> gpWires,
            List<IFigure> fs, double scaleFactor, string locationName, string pin) {
            List<IFigure> tmp = new List<IFigure>();
            if (fs.Count == 0) return tmp;

            double w = slotF.FitBox.Width;
            double h = slotF.FitBox.Height;
            var cenConnPt = new PointD(slotF.FitBox.CenterX, slotF.FitBox.CenterY);

            if (fs.Count == 1) {
                if (!_uf.ContainsKey(fs[0].UniqueName)) {
                    var gpWire = gpWires[fs[0].UniqueName];
                    var textAndLineCopy = fs[0].Copy();

                    // Determine the color of Color Block / Line: red when the wire is inserted in two or more group connectors.
                    if (_wInsertCntMap[gpWire.Name] >= 2) SubHelper.ChangeFigureColor(textAndLineCopy, System.Drawing.Color.Red);
                    else SubHelper.ChangeFigureColor(textAndLineCopy, System.Drawing.Color.White);


                    tmp.Add(textAndLineCopy);

                    // The block is 1.2 times the text height, centred horizontally and sitting
                    // right on top of the text.
                    double cbRate = 1.2;
                    var colorBlock = _etcHelper.GetColorBlock(_vh, textAndLineCopy.FitBox.Height * cbRate,
                       _wireMap[gpWire.Name].COL, _wireMap[gpWire.Name].SQUA);
                    if (colorBlock != null) {
                        colorBlock.DataId = gpWire.Name;

                        colorBlock.Move(new Vector2D(
                            textAndLineCopy.FitBox.CenterX - colorBlock.FitBox.CenterX,
                            textAndLineCopy.FitBox.Top - colorBlock.FitBox.Bottom));
                        tmp.Add(colorBlock);

                        // A plate of "*" adds a red star and "@" adds a blue "@". Each mark is
                        // half the block's height and centred on the block's top edge; any other
                        // plate adds no mark.
                        var plate = GetPlate(_wireMap[gpWire.Name], locationName, pin);
                        if (plate == "*") {
                            var starText = new TextFigure("★", new PointD(), colorBlock.FitBox.HalfHeight) { FillColor = Color.Red, };
                            starText.SetTextBoundBoxes(_vh);
                            starText.Move(new Vector2D(colorBlock.FitBox.CenterX - starText.FitBox.CenterX,
                                colorBlock.FitBox.Top - starText.FitBox.CenterY));
                            tmp.Add(starText);
                        } else if (plate == "@") {
                            var starText = new TextFigure("@", new PointD(), colorBlock.FitBox.HalfHeight) { FillColor = Color.Blue, };
                            starText.SetTextBoundBoxes(_vh);
                            starText.Move(new Vector2D(colorBlock.FitBox.CenterX - starText.FitBox.CenterX,
                                colorBlock.FitBox.Top - starText.FitBox.CenterY));
                            tmp.Add(starText);
                        }
                    }
                }
            } else {
                // With several wires the blocks shrink to 0.8 of the text height for two wires and
                // 0.5 for three or more. They are stacked downward from the origin, and each text
                // is moved to sit just right of its block, centred on it.
                var cbRate = fs.Count == 2 ? 0.8 : 0.5;
                var startPt = new PointD(0.0, 0.0);
                foreach (IFigure f in fs) {
                    if (_uf.ContainsKey(f.UniqueName)) continue;

                    var gpWire = gpWires[f.UniqueName];
                    var textAndLineCopy = f.Copy();

                    // Determine the color of Color Block / Line: red when the wire is inserted in two or more group connectors.
                    if (_wInsertCntMap[gpWire.Name] >= 2) SubHelper.ChangeFigureColor(textAndLineCopy, System.Drawing.Color.Red);
                    else SubHelper.ChangeFigureColor(textAndLineCopy, System.Drawing.Color.White);
                    tmp.Add(textAndLineCopy);

                    var colorBlock = _etcHelper.GetColorBlock(_vh, textAndLineCopy.FitBox.Height * cbRate,
                        _wireMap[gpWire.Name].COL, _wireMap[gpWire.Name].SQUA);
                    if (colorBlock != null) {
                        colorBlock.DataId = gpWire.Name;

                        colorBlock.Move(new Vector2D(
                            startPt.X - colorBlock.FitBox.CenterX,
                            startPt.Y - colorBlock.FitBox.CenterY));
                        tmp.Add(colorBlock);

                        var plate = GetPlate(_wireMap[gpWire.Name], locationName, pin);
                        if (plate == "*") {
                            var starText = new TextFigure("★", new PointD(), colorBlock.FitBox.HalfHeight) { FillColor = Color.Red, };
                            starText.SetTextBoundBoxes(_vh);
                            starText.Move(new Vector2D(colorBlock.FitBox.CenterX - starText.FitBox.CenterX,
                                colorBlock.FitBox.Top - starText.FitBox.CenterY));
                            tmp.Add(starText);
                        } else if (plate == "@") {
                            var starText = new TextFigure("@", new PointD(), colorBlock.FitBox.HalfHeight) { FillColor = Color.Blue, };
                            starText.SetTextBoundBoxes(_vh);
                            starText.Move(new Vector2D(colorBlock.FitBox.CenterX - starText.FitBox.CenterX,
                                colorBlock.FitBox.Top - starText.FitBox.CenterY));
                            tmp.Add(starText);
                        }

                        // Moves the next block's centre down by this block's height, so the blocks
                        // stack without gaps.
                        startPt.Y -= colorBlock.FitBox.Height;
                        textAndLineCopy.Move(new Vector2D(
                            colorBlock.FitBox.Right - textAndLineCopy.FitBox.Left,
                            colorBlock.FitBox.CenterY - textAndLineCopy.FitBox.CenterY));
                    }
                }
            }

            // 기존 border와 업데이트된 border를 가지고 원래 테두리 위치로 각 요소들을 이동한다.
            double curLeft = MFGHelper.GetPtLeft(tmp);
            double curRight = MFGHelper.GetPtRight(tmp);
            double curTop = MFGHelper.GetPtTop(tmp);
            double curBottom = MFGHelper.GetPtBottom(tmp);
            double cw = (curRight - curLeft);
            double ch = (curTop - curBottom);
            double resizeRate = ((w / cw) < (h / ch)) ? (w / cw) : (h / ch);

            // A lone text is shrunk a further 10% to leave a margin, so the example above gives
            // 0.45.
            if (fs.Count == 1) resizeRate *= 0.9;

            for (int i = 0; i < tmp.Count; i++) {
                tmp[i] = tmp[i].ScaleAt(resizeRate, cenConnPt);
                tmp[i].SetBoundBoxes(); // Text의 BoundBox가 길게 잡히는 것 때문에 사용
            }

            // 업데이트된 border에서 원래 중점으로 이동
            PointD newCen = MFGHelper.GetPtCen(tmp);
            // Scaling about the hole centre does not centre the set, which started elsewhere; this
            // shift moves the set's centre onto the hole centre.
            Vector2D moveVec = new Vector2D(cenConnPt.X - newCen.X, cenConnPt.Y - newCen.Y);
            foreach (var f in tmp) {
                f.Move(moveVec);
            }

            return tmp;
        }

        /// <summary>
        /// _usage에 Value를 계속 누적한다.
        /// </summary>
        private void AddUsage(string strMaterialName, double intAmount, string strType) {
            // A linear search by material name; the first match gets the amount added and keeps
            // its first type, otherwise a new entry is appended. The only caller holds the lock on
            // _usage.
            var existingItem = false;
            foreach (GUsageData m in _usage) {
                if (m.materialName != strMaterialName)
                    continue;

                m.amount = m.amount + intAmount;
                existingItem = true;
                break;
            }
            if (!existingItem)
                _usage.Add(new GUsageData {
                    materialName = strMaterialName,
                    amount = intAmount,
                    type = strType
                });
        }
    }
}

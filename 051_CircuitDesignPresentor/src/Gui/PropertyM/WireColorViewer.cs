/*
 * Builds connector and wire figures that show, inside each cavity (hole) of a connector symbol,
 * coloured blocks for the wires that land on that pin. The two connector methods get a symbol in
 * one of three ways: the library main symbol, the cached library connector, or a generated letter
 * symbol. They keep the symbol's drawable outline and map each cavity text to its hole box. They
 * then split each hole into one rectangle per wire through EtcHelper, add labels to each block,
 * scale the result and put title texts on it. ViewWireSymbol instead draws blocks straight into an
 * existing figure container for the pins reached from a wire entity. GetMaxLenText and
 * GetTextHeight size the block text, and all drawing methods share the EtcHelper built in the
 * constructors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Document;
using System.Drawing.Drawing2D;
using NetDataPkg.NewLibData;
using CircuitDesignPackage;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Setting;
using MongoDB.Bson;
using NetDataPkg;
using CommPackage;
using CircuitDesignPresentor.Helper;
using CircuitDesignPackage.Report;
using DevExpress.Data.Extensions;
using System.Data;
using CircuitDesignPresentor.Network;

using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Helper.MFG;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    /// <summary>
    /// Instances keep the design, its project and an EtcHelper. The constructor used decides
    /// whether ViewWireSymbol can run and which colour flags CreateConnectorSymbol passes on.
    /// </summary>
    public class WireColorViewer
    {
        private IProject _project;
        private ICircuitDesign _design;
        /// <summary>
        /// Stays null unless the size-taking constructor finds a project on the design.
        /// ViewWireSymbol returns at once while it is null.
        /// </summary>
        private CacheProjectManager _cpm = null;

        private Size _cadPnlSize;
        
        /// <summary>
        /// Passed to GetConnCircuitColorBlock by CreateConnectorSymbol only. It stays false for
        /// instances built with the size-taking constructor, which never sets it.
        /// </summary>
        private bool _colorExist;
        /// <summary>
        /// When true, CreateConnectorSymbol passes it to the block builder and also adds a white
        /// COL text next to each circuit reference figure.
        /// </summary>
        private bool _colorText;

        /// <summary>
        /// Filled only by the size-taking constructor and keyed by abbreviation. The first element
        /// for each abbreviation wins.
        /// </summary>
        private Dictionary<string, ColorCodeElement> _colorMap;
        /// <summary>
        /// Built in both constructors from a colour map. All three drawing methods use it to split
        /// hole boxes into wire rectangles and to make the colour blocks.
        /// </summary>
        private EtcHelper _eh;

        /// <summary>
        /// Hands the caller's colour map straight to EtcHelper without storing it in _colorMap.
        /// _cpm is left null, so ViewWireSymbol draws nothing for instances built this way.
        /// </summary>
        public WireColorViewer(ICircuitDesign dgn, Dictionary<string, ColorCodeElement> colorMap, bool colorExist = true, bool colorText = false)
        {
            _design = dgn;
            _project = _design.Project;
            _eh = new EtcHelper(colorMap);
            _colorExist = colorExist;
            _colorText = colorText;
        }

        /// <summary>
        /// Reads colour code elements through NetObjGetter into _colorMap before EtcHelper is built
        /// from it. _colorExist and _colorText keep their false defaults here.
        /// </summary>
        public WireColorViewer(ICircuitDesign dgn, Size sz)
        {
            _design = dgn;
            _project = _design.Project;

            // _cpm is set only when the design has a project; without one, ViewWireSymbol will
            // later return without drawing.
            if (_design.Project != null)
                _cpm = CacheProjectManager.FromMemory(_project);

            _cadPnlSize = sz;
            

            _colorMap = new Dictionary<string, ColorCodeElement>();

            List<ColorCodeElement> abbrs = NetObjGetter.GetColorCodeElements();

            // A null list leaves the map empty, and EtcHelper is still built from that empty map.
            if (abbrs != null)
            {
                foreach (ColorCodeElement ccEle in abbrs)
                {
                    // Duplicate abbreviations are skipped, so the first element wins and Add never
                    // meets a repeated key.
                    if (_colorMap.ContainsKey(ccEle.Abbreviation))
                        continue;

                    _colorMap.Add(ccEle.Abbreviation, ccEle);
                }

            }
            _eh = new EtcHelper(_colorMap);
        }


        

        /// <summary>
        /// Returns a compound symbol for cci.connData with colour blocks for each wire in
        /// cci.WireDatas that ends at its LocationName. It returns null when the location is empty
        /// or no symbol can be built, including the case where no wire pin reaches the location.
        /// Location names drawn from a generated letter symbol are appended to basicSymbol; the
        /// list is only added to, never replaced. The result's DataId is the number of cavity texts
        /// mapped to holes, as a string.
        /// </summary>
        public CompoundFigure CreateConnectorSymbol(CreateConnectorInfo cci, IViewHandler vh, ref List<string> basicSymbol)
        {
            List<IFigure> compFCs = new List<IFigure>();
            List<IFigure> colorCompFCs = new List<IFigure>();
            List<IFigure> srcFcs = new List<IFigure>();   //원본만 //


            BasicFigureContainer symbol = new BasicFigureContainer();


            Dictionary<string, List<MFGWireData>> pinToWires = new Dictionary<string, List<MFGWireData>>();  //핀별 wire datas
            Dictionary<string, IFigure> partNumToBla = new Dictionary<string, IFigure>();


            // Maps a cavity text to its text figure and hole box. Pins are later looked up here by
            // their PIN_ID, so cavity texts must match pin ids exactly.
            Dictionary<string, Pair<IFigure, IFigure>> textToHole = new Dictionary<string, Pair<IFigure, IFigure>>();


            // Filled only when a letter symbol is generated. FirstItem holds the symbol figures
            // and SecondItem the cavity-text-to-hole map used in place of textToHole.
            Pair<List<IFigure>, Dictionary<string, Pair<IFigure, IFigure>>> letters = new Pair<List<IFigure>, Dictionary<string, Pair<IFigure, IFigure>>>();


            string id = cci.connData.Id;

            // Without a location name no wire can be matched to this connector, so nothing is
            // drawn.
            if (string.IsNullOrEmpty(cci.connData.LocationName))
                return null;
                       

            // Symbol sources are tried in order: the library main symbol, then the cached library
            // connector sized by its cavity count, then a letter symbol sized from the pins the
            // wires use.
            BasicFigureContainer srcSymbol = NetObjGetter.GetMainSymbolFcByLibraryId(id, SymbolViewType.Main);

            if (srcSymbol != null)
            {
                symbol = srcSymbol;
                srcFcs.AddRange(srcSymbol.DefaultFigures);
            }
            else
            {
                if (MFGMemCachedLib.LibConn.ContainsKey(id))
                {

                    Connector connector = MFGMemCachedLib.LibConn[id];

                    // The generated symbol gets NumberOfCavities cavities; a null result aborts
                    // the whole symbol.
                    letters = MFGHelper.CreateBasicConnSymbol(_design, connector.NumberOfCavities);
                    if (letters == null)
                        return null;

                    srcFcs.AddRange(letters.FirstItem);

                    basicSymbol.Add(cci.connData.LocationName);
                }
                else
                {
                    //RCP 등 프로젝트에 정의되지 않은 경우 //
                    var fromCnt = cci.WireDatas.Where(x => x.FROM_CONNECTOR == cci.connData.LocationName).Select(x => x.PIN_ID1).ToList();
                    var toCnt = cci.WireDatas.Where(x => x.TO_CONNECTOR == cci.connData.LocationName).Select(x => x.PIN_ID2).ToList();
                    // With no cached connector, the cavity numbers come from the wires at this
                    // location: PIN_ID1 of wires leaving it and PIN_ID2 of wires arriving at it.
                    fromCnt.AddRange(toCnt);


                    if (fromCnt.Count() == 0)
                    {
                        return null;
                    }
                    else
                    {
                        var distcntdata = fromCnt.Distinct();
                        // cavCnt is the larger of the highest numeric pin id and the distinct pin
                        // count. Pins 2 and 7 give 7; pins 1, 3, 3 and A give 3. Pins A and B give
                        // 2, since non-numeric ids leave the numeric maximum at 0.
                        int lastNum = distcntdata.Where(x => int.TryParse(x, out _)).Select(x => int.Parse(x)).DefaultIfEmpty(0).Max();
                        int cavCnt = (lastNum > distcntdata.Count()) ? lastNum : distcntdata.Count();

                        letters = MFGHelper.CreateBasicConnSymbol(_design, cavCnt);

                    }


                    if (letters == null)
                        return null;

                    srcFcs.AddRange(letters.FirstItem);

                    basicSymbol.Add(cci.connData.LocationName);
                }
            }


            // Keeps only the symbol's drawable outline. Texts with no text, figures under 0.2 in
            // both width and height, point figures and figures tagged as hole number, guid, port,
            // reference name or hole area are dropped. Copy() results of the rest go into compFCs.
            foreach (IFigure fc in srcFcs)
            {
                fc.SetBoundBoxes();

                if (fc == null)
                    continue;


                var textFC = fc as TextFigure;

                if (textFC != null)
                {
                    // Text bounds come from the view handler's measurement, and the size test
                    // below depends on them.
                    textFC.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(textFC, vh));
                    //홀에 C 가 표시되는데 어떤 문서에는 텍스트가 없는 경우 발생함. 이 경우 색상 블록 표시할 수 없음. 
                    if (string.IsNullOrEmpty(textFC.Text))
                    {
                        continue;
                    }
                }


                // Both dimensions must be under 0.2 for a figure to be dropped, so a thin line
                // with one long side is kept.
                if (fc.FitBox.Width < 0.2 && fc.FitBox.Height < 0.2)
                {
                    continue;
                }


                var pointFC = fc as PointFigure;
                if (pointFC != null)
                {
                    continue;
                }

                string type = string.Empty;
                if (fc.Tag != null)
                    type = fc.Tag.ToString();


                // Untagged figures are always kept; tagged figures are kept unless the tag is one
                // of the five names below.
                if (string.IsNullOrEmpty(type))
                {
                    IFigure fc2 = fc.Copy();
                    fc2.SetBoundBoxes();
                    compFCs.Add(fc2);
                }
                else
                {
                    if (type != CircuitDesignPackage.Data.TagCol.SymbolHoleNum &&
                        type != SystemVariables.SymbolGuidName.ToString() &&
                        type != SystemVariables.SymbolPortName.ToString() &&
                        type != SystemVariables.SymbolReferenceName.ToString() &&
                        type != CircuitDesignPackage.Data.TagCol.SymbolHoleArea)
                    {
                        IFigure fc2 = fc.Copy();
                        fc2.SetBoundBoxes();
                        compFCs.Add(fc2);
                    }
                    else
                        continue;
                }
            }



            // Groups wires by the pin they use on this connector. A wire with both ends here is
            // listed under both of its pins.
            foreach (var item in cci.WireDatas)
            {
                if (item.FROM_CONNECTOR.Equals(cci.connData.LocationName))
                {
                    if (pinToWires.ContainsKey(item.PIN_ID1) == false)
                        pinToWires.Add(item.PIN_ID1, new List<MFGWireData>());

                    pinToWires[item.PIN_ID1].Add(item);
                }
                if (item.TO_CONNECTOR.Equals(cci.connData.LocationName))
                {
                    if (pinToWires.ContainsKey(item.PIN_ID2) == false)
                        pinToWires.Add(item.PIN_ID2, new List<MFGWireData>());

                    pinToWires[item.PIN_ID2].Add(item);
                }
            }

            // When the connector has a cached symbol document, each hole pairs a cavity text with
            // its boundary box, both looked up by id in symbol. If the library symbol was missing,
            // symbol is still the empty container created above.
            if (MFGMemCachedLib.DocConn.ContainsKey(id) == true)
            {
                SymbolDocument doc = MFGMemCachedLib.DocConn[id] as SymbolDocument;

                foreach (var pair in doc.Holes)
                {
                    if (pair.Value == null)
                        continue;

                    string holeAliasTextId = pair.Key;
                    string holeAreaId = pair.Value.BoundaryAreaId;

                    TextFigure txt = symbol.FindFigure(holeAliasTextId) as TextFigure;
                    IFigure hole = symbol.FindFigure(holeAreaId);

                    if (txt == null)
                        continue;

                    if (hole == null)
                        continue;


                    txt = txt.Copy() as TextFigure;
                    // Text bounds use the design's own view handler rather than the vh argument.
                    txt.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(txt, _design.Presentor.View.ViewHandler));

                    hole = hole.Copy();
                    hole.SetBoundBoxes();

                    var holeAlias = pair.Value;
                    var key = holeAlias.Number;
                    // The first text per hole number is kept.
                    if (!partNumToBla.ContainsKey(key))
                        partNumToBla.Add(key, txt);


                    // A repeated cavity text keeps the first hole; no hole area figure is added
                    // for the later one.
                    if (textToHole.ContainsKey(txt.Text))
                    {
                        continue;
                    }

                    textToHole.Add(txt.Text, new Pair<ZenbeNex.IFigure, ZenbeNex.IFigure>(txt, hole));


                    // A copy of the hole with a transparent 1-wide solid stroke, category -4000
                    // and tag SymbolHoleArea carries the hole number in DataId. One such area is
                    // added for each mapped cavity text.
                    IFigure holeArea = hole.Copy();
                    holeArea.StrokeThickness = 1;
                    holeArea.StrokeDashStyle = DashStyle.Solid;
                    holeArea.Category = -4000;
                    holeArea.Tag = "SymbolHoleArea";

                    holeArea.DataId = pair.Value.Number;

                    holeArea.StrokeColor = Color.Transparent;

                    compFCs.Add(holeArea);
                }
            }
            else if (srcSymbol == null)
                textToHole = letters.SecondItem;


            // When a library symbol exists but no document is cached, textToHole stays empty and
            // no blocks are drawn. Only the generated letter map can be null here. Pins without a
            // mapped hole, or with a hole missing either figure, are skipped.
            foreach (string pinId in pinToWires.Keys)
            {
                if (string.IsNullOrEmpty(pinId))
                    continue;

                List<MFGWireData> wds = pinToWires[pinId];
                if (wds.Count == 0)
                    continue;

                if (textToHole == null)
                    continue;

                Pair<IFigure, IFigure> tToHl = (textToHole.ContainsKey(pinId)) ? textToHole[pinId] : null;

                if (tToHl == null)
                    continue;

                if (tToHl.FirstItem == null || tToHl.SecondItem == null)
                    continue;


                // The hole box is split into one rectangle per wire. The pin gets no blocks at all
                // if fewer rectangles than wires come back.
                var r2Ds = _eh.DivideWireBlocks(tToHl.FirstItem, tToHl.SecondItem as IRect, wds.Count);

                if (r2Ds.Count < wds.Count)
                    continue;

                string maxLenText = GetMaxLenText(vh, wds);
                
                double hgt = 0;

                // One text height serves every block of the pin, sized so the widest WIRE name
                // fits the first rectangle. Pins with more than three wires use the full width;
                // pins with fewer use 90% of it.
                if (wds.Count > 3)
                    hgt = GetTextHeight(vh, r2Ds[0].Width, r2Ds[0].Height, maxLenText, 1);
                else
                    hgt = GetTextHeight(vh, r2Ds[0].Width, r2Ds[0].Height, maxLenText, 0.9);

                int cnt = 0;

                // Reference id of the pin, e.g. location J1 and pin 3 give J1|3.
                string refNumId = cci.connData.LocationName + "|" + pinId; ;

                foreach (var wd in wds)
                {
                    // A wire with no WIRE, SQUA and COL has nothing to show and takes no
                    // rectangle.
                    if (string.IsNullOrEmpty(wd.WIRE) && string.IsNullOrEmpty(wd.SQUA) && string.IsNullOrEmpty(wd.COL))
                        continue;

                    // cnt advances only when a block is made, so skipped wires leave no gaps. r2Ds
                    // holds at least wds.Count rectangles, which keeps the index in range.
                    var rect = r2Ds[cnt];
                    var cBlock = _eh.GetConnCircuitColorBlock(vh, rect, wd, hgt, refNumId, _colorExist, _colorText);

                    if (cBlock == null)
                        continue;

                    compFCs.AddRange(cBlock);
                    cnt++;

                    // Labels are placed relative to each block figure tagged CircuitReference,
                    // after its text bounds have been measured.
                    foreach (var f in cBlock)
                    {
                        if (f.Tag == null)
                            continue;

                        if (f.Tag.Equals("CircuitReference") == false)
                            continue;


                        f.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(f as IText, vh));


                        string spec = string.Empty;
                        string submat = string.Empty;
                        string adjustment = string.Empty;
                        TextFigure twist = null;

                        // The connector's end picks the values: the from end uses F_adj and
                        // F_submat, the to end T_adj and T_submat. A wire with both ends on this
                        // connector uses its from end.
                        if (wd.FROM_CONNECTOR.Equals(cci.connData.LocationName))
                        {
                            adjustment = wd.F_adj;
                            spec = wd.WireType;
                            submat = wd.F_submat;
                        }
                        else if (wd.TO_CONNECTOR.Equals(cci.connData.LocationName))
                        {
                            adjustment = wd.T_adj;
                            spec = wd.WireType;
                            submat = wd.T_submat;
                        }

                        //Adjustment
                        // A zero adjustment gets no end-length label. Spec, sub-material and
                        // colour text are still added for this figure.
                        double adjustTemp = MFGHelper.StringToDouble(adjustment);
                        if (adjustTemp != 0)
                        {
                            
                            // Non-zero values get an explicit sign: 5 becomes +5, and -3.5 stays
                            // -3.5.
                            if ((adjustTemp) > 0)
                            {
                                adjustment = "+" + (adjustTemp);

                            }
                            else
                                adjustment = adjustTemp.ToString();

                            Color adjustColor = Color.Red;

                            // The label is red, or white when COL is R. Its right edge is placed
                            // on the reference's right edge and its centre on the reference's top
                            // edge.
                            if (wd.COL.Equals("R"))
                                adjustColor = Color.White;

                            TextFigure adjust = MFGHelper.MFGCreateTextFigure(_design, adjustment.ToString(), 1, "EndLength", adjustColor);

                            Vector2D t = new Vector2D(f.FitBox.Right - adjust.FitBox.Right, f.FitBox.Top - adjust.FitBox.CenterY);
                            adjust.Move(t);

                            adjust.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(adjust, vh));

                            colorCompFCs.Add(adjust);

                        }

                        //Spec
                        if (!string.IsNullOrEmpty(spec))
                        {
                            Color specColor = Color.Blue;

                            if (wd.COL.Equals("L"))
                                specColor = Color.White;

                            // Only a Twist spec is drawn, as T followed by Pair (Pair 2 gives T2).
                            // It is blue, or white when COL is L, left-aligned with the reference
                            // and centred on its top edge.
                            if (spec.Equals("Twist"))
                            {
                                spec = "T" + wd.Pair;
                                twist = MFGHelper.MFGCreateTextFigure(_design, spec, 1, "Twist", specColor);

                                Vector2D t = new Vector2D(f.FitBox.Left - twist.FitBox.Left, f.FitBox.Top - twist.FitBox.CenterY);
                                twist.Move(t);
                                twist.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(twist, vh));

                                colorCompFCs.Add(twist);
                            }
                        }

                        //Submaterial
                        if (!string.IsNullOrEmpty(submat))
                        {
                            // The sub-material label is red, or white when COL is R. It is
                            // left-aligned with the reference and centred on its bottom edge.
                            Color submatColor = Color.Red;
                            if (wd.COL.Equals("R"))
                                submatColor = Color.White;
                            TextFigure submaterial = MFGHelper.MFGCreateTextFigure(_design, submat.ToString(), 1, "SubMaterial", submatColor);


                            Vector2D t = new Vector2D(f.FitBox.Left - submaterial.FitBox.Left, f.FitBox.Bottom - submaterial.FitBox.CenterY);
                            submaterial.Move(t);
                            submaterial.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(submaterial, vh));

                            colorCompFCs.Add(submaterial);
                        }

                        //Color
                        if (_colorText)
                        {
                            // The colour name is white at 90% of the block text height and centred
                            // horizontally on the reference. Its top is offset 1.25 from the
                            // reference's bottom edge, and it reuses the SubMaterial tag.
                            Color q = Color.White;

                            TextFigure colorText = MFGHelper.MFGCreateTextFigure(_design, wd.COL.ToString(), hgt * 0.9d, "SubMaterial", q);


                            Vector2D t = new Vector2D(f.FitBox.CenterX - colorText.FitBox.CenterX, f.FitBox.Bottom - colorText.FitBox.Top + 1.25);
                            colorText.Move(t);
                            colorText.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(colorText, vh));

                            colorCompFCs.Add(colorText);
                        }

                    }
                }
            }


            // Labels are added after all blocks, so they follow the blocks in the figure list.
            if (colorCompFCs.Count != 0)
                compFCs.AddRange(colorCompFCs);




            List<IFigure> alltexts = new List<ZenbeNex.IFigure>();

            CompoundFigure allComp = new CompoundFigure(compFCs);
            allComp.SetBoundBoxes();

            // The whole symbol is scaled to 40% about its centre before the title texts are made,
            // so the titles keep their set heights.
            allComp = allComp.ScaleAt(0.4f, new PointD(allComp.FitBox.CenterX, allComp.FitBox.CenterY)) as CompoundFigure;
            allComp.SetBoundBoxes();


            // The location title has height 3 with its bottom placed 3.5 past the scaled symbol's
            // top edge. The part name has height 2.5 and its bottom 1.25 past that edge.
            TextFigure connLocationText = MFGHelper.MFGCreateTextFigure(_design, cci.connData.LocationName, 3, "ConnLocation", Color.White);
            connLocationText.Move(new Vector2D(allComp.FitBox.CenterX - connLocationText.FitBox.CenterX, allComp.FitBox.Top - connLocationText.FitBox.Bottom + 3.5));
            connLocationText.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(connLocationText, vh));

            TextFigure connPartNumText = MFGHelper.MFGCreateTextFigure(_design, cci.connData.PartName, 2.5, "PartNumber", Color.White);
            connPartNumText.Move(new Vector2D(allComp.FitBox.CenterX - connPartNumText.FitBox.CenterX, allComp.FitBox.Top - connPartNumText.FitBox.Bottom + 1.25));
            connPartNumText.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(connPartNumText, vh));


            alltexts.AddRange(allComp.Figures);
            alltexts.Add(connLocationText);
            alltexts.Add(connPartNumText);

            // The result is rebuilt as one flat compound of the scaled figures plus the two
            // titles.
            allComp = new CompoundFigure(alltexts);
            allComp.SetBoundBoxes();

            allComp.DataId = textToHole.Count.ToString();

            return allComp;
        }

        /// <summary>
        /// Follows CreateConnectorSymbol with a few differences. It reports no basic-symbol
        /// locations and also drops figures tagged SymbolDefaultFigure. It draws only wires whose
        /// APPCODE passes for part, always requests colour without colour text, adds no colour name
        /// labels and places its titles closer and smaller.
        /// </summary>
        public CompoundFigure CreatePartConnectorSymbol(CreateConnectorInfo cci, IViewHandler vh, MFGPartNumberData part)
        {
            List<IFigure> compFCs = new List<IFigure>();
            List<IFigure> colorCompFCs = new List<IFigure>();
            List<IFigure> srcFcs = new List<IFigure>();   //원본만 //


            BasicFigureContainer symbol = new BasicFigureContainer();


            Dictionary<string, List<MFGWireData>> pinToWires = new Dictionary<string, List<MFGWireData>>();  //핀별 wire datas
            Dictionary<string, IFigure> partNumToBla = new Dictionary<string, IFigure>();


            Dictionary<string, Pair<IFigure, IFigure>> textToHole = new Dictionary<string, Pair<IFigure, IFigure>>();


            Pair<List<IFigure>, Dictionary<string, Pair<IFigure, IFigure>>> letters = new Pair<List<IFigure>, Dictionary<string, Pair<IFigure, IFigure>>>();


            string id = cci.connData.Id;

            if (string.IsNullOrEmpty(cci.connData.LocationName))
                return null;

            BasicFigureContainer srcSymbol = NetObjGetter.GetMainSymbolFcByLibraryId(id, SymbolViewType.Main);

            if (srcSymbol != null)
            {
                symbol = srcSymbol;
                srcFcs.AddRange(srcSymbol.DefaultFigures);

            }
            else
            {
                if (MFGMemCachedLib.LibConn.ContainsKey(id))
                {
                    Connector connector = MFGMemCachedLib.LibConn[id];

                    letters = MFGHelper.CreateBasicConnSymbol(_design, connector.NumberOfCavities);
                    if (letters == null)
                        return null;

                    srcFcs.AddRange(letters.FirstItem);
                }
                else
                {
                    // Same cavity rule as in CreateConnectorSymbol: the larger of the highest
                    // numeric pin id and the distinct pin count.
                    var fromCnt = cci.WireDatas.Where(x => x.FROM_CONNECTOR == cci.connData.LocationName).Select(x => x.PIN_ID1).ToList();
                    var toCnt = cci.WireDatas.Where(x => x.TO_CONNECTOR == cci.connData.LocationName).Select(x => x.PIN_ID2).ToList();
                    fromCnt.AddRange(toCnt);


                    if (fromCnt.Count() == 0)
                        return null;

                    var distcntdata = fromCnt.Distinct();
                    int lastNum = distcntdata.Where(x => int.TryParse(x, out _)).Select(x => int.Parse(x)).DefaultIfEmpty(0).Max();
                    int cavCnt = (lastNum > distcntdata.Count()) ? lastNum : distcntdata.Count();

                    letters = MFGHelper.CreateBasicConnSymbol(_design, cavCnt);


                    if (letters == null)
                        return null;

                    srcFcs.AddRange(letters.FirstItem);
                }
            }



            foreach (IFigure fc in srcFcs)
            {
                fc.SetBoundBoxes();

                if (fc == null)
                    continue;


                var textFC = fc as TextFigure;

                if (textFC != null)
                {
                    textFC.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(textFC, vh));
                    //홀에 C 가 표시되는데 어떤 문서에는 텍스트가 없는 경우 발생함. 이 경우 색상 블록 표시할 수 없음. 
                    if (string.IsNullOrEmpty(textFC.Text))
                    {
                        continue;
                    }
                }


                if (fc.FitBox.Width < 0.2 && fc.FitBox.Height < 0.2)
                {
                    continue;
                }


                var pointFC = fc as PointFigure;
                if (pointFC != null)
                {
                    continue;
                }

                string type = string.Empty;
                if (fc.Tag != null)
                    type = fc.Tag.ToString();

                // This tag is filtered only in this method; CreateConnectorSymbol keeps such
                // figures.
                if (type == CircuitDesignPackage.EntityType.SymbolDefaultFigure.ToString())
                {
                    continue;
                }

                if (string.IsNullOrEmpty(type))
                {
                    IFigure fc2 = fc.Copy();
                    fc2.SetBoundBoxes();
                    compFCs.Add(fc2);
                }
                else
                {
                    if (type != CircuitDesignPackage.Data.TagCol.SymbolHoleNum &&
                        type != SystemVariables.SymbolGuidName.ToString() &&
                        type != SystemVariables.SymbolPortName.ToString() &&
                        type != SystemVariables.SymbolReferenceName.ToString() &&
                        type != CircuitDesignPackage.Data.TagCol.SymbolHoleArea)
                    {
                        IFigure fc2 = fc.Copy();
                        fc2.SetBoundBoxes();
                        compFCs.Add(fc2);
                    }
                    else
                        continue;
                }
            }



            foreach (var item in cci.WireDatas)
            {
                if (item.FROM_CONNECTOR.Equals(cci.connData.LocationName))
                {
                    if (pinToWires.ContainsKey(item.PIN_ID1) == false)
                        pinToWires.Add(item.PIN_ID1, new List<MFGWireData>());

                    pinToWires[item.PIN_ID1].Add(item);
                }
                if (item.TO_CONNECTOR.Equals(cci.connData.LocationName))
                {
                    if (pinToWires.ContainsKey(item.PIN_ID2) == false)
                        pinToWires.Add(item.PIN_ID2, new List<MFGWireData>());

                    pinToWires[item.PIN_ID2].Add(item);
                }
            }

            if (MFGMemCachedLib.DocConn.ContainsKey(id) == true)
            {
                SymbolDocument doc = MFGMemCachedLib.DocConn[id] as SymbolDocument;

                foreach (var pair in doc.Holes)
                {
                    if (pair.Value == null)
                        continue;

                    string holeAliasTextId = pair.Key;
                    string holeAreaId = pair.Value.BoundaryAreaId;

                    TextFigure txt = symbol.FindFigure(holeAliasTextId) as TextFigure;
                    IFigure hole = symbol.FindFigure(holeAreaId);

                    if (txt == null)
                        continue;

                    if (hole == null)
                        continue;

                    txt = txt.Copy() as TextFigure;
                    txt.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(txt, _design.Presentor.View.ViewHandler));

                    hole = hole.Copy();
                    hole.SetBoundBoxes();

                    var holeAlias = pair.Value;
                    var key = holeAlias.Number;
                    if (!partNumToBla.ContainsKey(key))
                        partNumToBla.Add(key, txt);


                    if (textToHole.ContainsKey(txt.Text))
                    {
                        continue;
                    }
                    
                    textToHole.Add(txt.Text, new Pair<ZenbeNex.IFigure, ZenbeNex.IFigure>(txt, hole));

                    IFigure holeArea = hole.Copy();
                    holeArea.StrokeThickness = 1;
                    holeArea.StrokeDashStyle = DashStyle.Solid;
                    holeArea.Category = -4000;
                    holeArea.Tag = "SymbolHoleArea";

                    holeArea.DataId = pair.Value.Number;

                    holeArea.StrokeColor = Color.Transparent;

                    compFCs.Add(holeArea);

                }
            }
            else if (srcSymbol == null)
            {
                textToHole = letters.SecondItem;
            }

            // Unlike CreateConnectorSymbol, no null check is made on textToHole before the lookup.
            foreach (string pinId in pinToWires.Keys)
            {
                if (string.IsNullOrEmpty(pinId))
                    continue;

                List<MFGWireData> wds = pinToWires[pinId];
                if (wds.Count == 0)
                    continue;

                Pair<IFigure, IFigure> tToHl = (textToHole.ContainsKey(pinId)) ? textToHole[pinId] : null;

                if (tToHl == null)
                    continue;

                if (tToHl.FirstItem == null || tToHl.SecondItem == null)
                    continue;


                var r2Ds = _eh.DivideWireBlocks(tToHl.FirstItem, tToHl.SecondItem as IRect, wds.Count);

                if (r2Ds.Count < wds.Count)
                    continue;

                string maxLenText = GetMaxLenText(vh, wds);

                double hgt = 0;

                if (wds.Count > 3)
                    hgt = GetTextHeight(vh, r2Ds[0].Width, r2Ds[0].Height, maxLenText, 1);
                else
                    hgt = GetTextHeight(vh, r2Ds[0].Width, r2Ds[0].Height, maxLenText, 0.9);

                int cnt = 0;

                string refNumId = cci.connData.LocationName + "|" + pinId;


                foreach (var wd in wds)
                {
                    // Wires whose APPCODE fails for the given part are skipped and take no
                    // rectangle, so the remaining blocks pack together.
                    if (!MFGPartnumberHelper.Pass(part, wd.APPCODE))
                        continue;


                    if (string.IsNullOrEmpty(wd.WIRE) && string.IsNullOrEmpty(wd.SQUA) && string.IsNullOrEmpty(wd.COL))
                        continue;

                    var rect = r2Ds[cnt];
                    // Colour is always on and colour text always off here, whatever the instance
                    // flags are.
                    var cBlock = _eh.GetConnCircuitColorBlock(vh, rect, wd, hgt, refNumId, true, false);

                    if (cBlock == null)
                        continue;

                    compFCs.AddRange(cBlock);
                    cnt++;

                    foreach (var f in cBlock)
                    {
                        if (f.Tag == null)
                            continue;

                        if (f.Tag.Equals("CircuitReference") == false)
                            continue;


                        f.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(f as IText, vh));


                        string spec = string.Empty;
                        string submat = string.Empty;
                        string adjustment = string.Empty;
                        TextFigure twist = null;

                        if (wd.FROM_CONNECTOR.Equals(cci.connData.LocationName))
                        {
                            adjustment = wd.F_adj;
                            spec = wd.WireType;
                            submat = wd.F_submat;
                        }
                        else if (wd.TO_CONNECTOR.Equals(cci.connData.LocationName))
                        {
                            adjustment = wd.T_adj;
                            spec = wd.WireType;
                            submat = wd.T_submat;
                        }

                        //Adjustment
                        double adjustTemp = MFGHelper.StringToDouble(adjustment);
                        // Same labelling rules as CreateConnectorSymbol: only non-zero adjustments
                        // are shown, and positive values get a plus sign.
                        if (adjustTemp != 0)
                        {


                            if ((adjustTemp) > 0)
                            {
                                adjustment = "+" + (adjustTemp);

                            }
                            else
                                adjustment = adjustTemp.ToString();



                            Color adjustColor = Color.Red;

                            if (wd.COL.Equals("R"))
                                adjustColor = Color.White;

                            TextFigure adjust = MFGHelper.MFGCreateTextFigure(_design, adjustment.ToString(), 1, "EndLength", adjustColor);

                            Vector2D t = new Vector2D(f.FitBox.Right - adjust.FitBox.Right, f.FitBox.Top - adjust.FitBox.CenterY);
                            adjust.Move(t);

                            adjust.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(adjust, vh));

                            colorCompFCs.Add(adjust);

                        }

                        //Spec
                        if (!string.IsNullOrEmpty(spec))
                        {
                            Color specColor = Color.Blue;

                            if (wd.COL.Equals("L"))
                                specColor = Color.White;

                            if (spec.Equals("Twist"))
                            {
                                spec = "T" + wd.Pair;
                                twist = MFGHelper.MFGCreateTextFigure(_design, spec, 1, "Twist", specColor);

                                Vector2D t = new Vector2D(f.FitBox.Left - twist.FitBox.Left, f.FitBox.Top - twist.FitBox.CenterY);
                                twist.Move(t);
                                twist.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(twist, vh));

                                colorCompFCs.Add(twist);
                            }
                        }

                        //Submaterial
                        if (!string.IsNullOrEmpty(submat))
                        {
                            Color submatColor = Color.Red;
                            if (wd.COL.Equals("R"))
                                submatColor = Color.White;

                            TextFigure submaterial = MFGHelper.MFGCreateTextFigure(_design, submat.ToString(), 1, "SubMaterial", submatColor);


                            Vector2D t = new Vector2D(f.FitBox.Left - submaterial.FitBox.Left, f.FitBox.Bottom - submaterial.FitBox.CenterY);
                            submaterial.Move(t);
                            submaterial.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(submaterial, vh));

                            colorCompFCs.Add(submaterial);
                        }
                    }
                }
            }


            if (colorCompFCs.Count != 0)
                compFCs.AddRange(colorCompFCs);




            List<IFigure> alltexts = new List<ZenbeNex.IFigure>();

            CompoundFigure allComp = new CompoundFigure(compFCs);
            allComp.SetBoundBoxes();

            allComp = allComp.ScaleAt(0.4f, new PointD(allComp.FitBox.CenterX, allComp.FitBox.CenterY)) as CompoundFigure;
            allComp.SetBoundBoxes();


            TextFigure connLocationText = MFGHelper.MFGCreateTextFigure(_design, cci.connData.LocationName, 3, "ConnLocation", Color.White);
            // Tighter titles than CreateConnectorSymbol: the location's bottom sits 2.5 past the
            // top edge, and the part name has height 1.5 with its bottom 1 past it.
            connLocationText.Move(new Vector2D(allComp.FitBox.CenterX - connLocationText.FitBox.CenterX, allComp.FitBox.Top - connLocationText.FitBox.Bottom + 2.5));
            connLocationText.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(connLocationText, vh));

            TextFigure connPartNumText = MFGHelper.MFGCreateTextFigure(_design, cci.connData.PartName, 1.5, "PartNumber", Color.White);
            connPartNumText.Move(new Vector2D(allComp.FitBox.CenterX - connPartNumText.FitBox.CenterX, allComp.FitBox.Top - connPartNumText.FitBox.Bottom + 1));
            connPartNumText.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(connPartNumText, vh));

            alltexts.AddRange(allComp.Figures);
            alltexts.Add(connLocationText);
            alltexts.Add(connPartNumText);

            allComp = new CompoundFigure(alltexts);
            // DataId is the count of mapped cavity texts, as in CreateConnectorSymbol.
            allComp.DataId = textToHole.Count.ToString();
            allComp.SetBoundBoxes();

            return allComp;
        }

        /// <summary>
        /// Draws colour blocks directly into bfc for the pins reached from a Wire or BusWire
        /// entity, using the hole boxes of the main symbol's document in the Damage collection. It
        /// returns with nothing drawn when sbm is null, when _cpm is null (first constructor or no
        /// project) or for other entity types. Figures are added to bfc in place; nothing is
        /// returned.
        /// </summary>
        public void ViewWireSymbol(string currDiagramId, BasicFigureContainer bfc, CircuitDesignPackage.Manager.SymbolManager sbm,
            CadControl cad, CircuitDesignPackage.Entity.EntityPack ent, EntityConn cvty, SchmConn schm, string libraryId)
        {
            if (sbm == null)
                return;
            if (_cpm == null)
                return;

            if (ent.Type != (int)EntityType.Wire && ent.Type != (int)EntityType.BusWire)
                return;

            char[] separator = { '/' };

            Dictionary<string, Pair<string, EntityType>> entId_Parent = new Dictionary<string, Pair<string, EntityType>>();   //부모가 어떤 타입인지 알아보기 위해 필요함. wire only//

            // ChildPinAndWireEntities fills entId_Parent as it collects pin and wire info.
            // WireToMulticoreGroupInfos then reads entId_Parent, so the two calls must stay in
            // this order.
            List<PinConnWiresInfo> pinCWinfo = CircuitUpdateHelper.ChildPinAndWireEntities(_design, _cpm.EntityMgr, cvty, schm, entId_Parent);
            if (pinCWinfo == null)
                return;

            if (ent == null)
                return;


            Dictionary<string, IFigure> partNumToBla = new Dictionary<string, IFigure>();  //pin  alias, pin, 원본, aliastext, aliasbox
            Dictionary<string, string> wireParentMap = CircuitUpdateHelper.WireToMulticoreGroupInfos(entId_Parent);   //multicore bridge matches

            Dictionary<string, Pair<IFigure, IFigure>> letterToBoxes = new Dictionary<string, Pair<IFigure, IFigure>>();   //A, A content, A box


            IViewHandler vh = cad.View.ViewHandler;

            // This call also sets the bounds of every text figure in bfc from vh, which the pin
            // text circle below relies on.
            BorderInfo brdInfo = GetBorderInfo(bfc, vh);


            if (bfc != null)
            {
                // The main symbol id names the document read from the Damage collection of the
                // project database for the configured domain. A missing id or document ends the
                // method.
                string holeArea = sbm.GetMainSymbolId(SymbolViewType.Main);
                if (string.IsNullOrEmpty(holeArea))
                    return;

                string domain = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Project.ToString());

                SymbolDocument damageAreaMgr = NetObjGetter.FindDocument<SymbolDocument>(domain, NetDataPkg.CollectionNames.Damage, holeArea);
                if (damageAreaMgr == null)
                    return;

                foreach (KeyValuePair<string, SymbolHoleNumber> pair in damageAreaMgr.Holes)
                {
                    if (pair.Value == null)
                        continue;

                    string holeAliasTextId = pair.Key;
                    string holeAreaId = pair.Value.BoundaryAreaId;

                    // These are the live figures in bfc, not copies, so refreshing their bounds
                    // changes bfc itself.
                    IFigure aliasText = bfc.FindFigure(holeAliasTextId);
                    IFigure aliasBox = bfc.FindFigure(holeAreaId);

                    if (aliasText == null)
                        continue;

                    if (aliasBox == null)
                        continue;


                    var holeAlias = pair.Value;
                    var key = holeAlias.Number;

                    // Keyed by hole number, with the first text kept. A pin is drawn only when its
                    // number string matches both a hole number here and a cavity text in
                    // letterToBoxes.
                    if (!partNumToBla.ContainsKey(key))
                        partNumToBla.Add(key, aliasText);

                    aliasBox.SetBoundBoxes();


                    IText it = aliasText as IText;


                    if (letterToBoxes.ContainsKey(it.Text))
                    {
                        continue;
                    }

                    letterToBoxes.Add(it.Text, new Pair<ZenbeNex.IFigure, ZenbeNex.IFigure>(aliasText, aliasBox));

                }
            }



            foreach (PinConnWiresInfo cwinfo in pinCWinfo)
            {
                if (cwinfo.Pin == null)
                    continue;

                if (cwinfo.Wires == null)
                    continue;


                var pin = cwinfo.Pin as PinEntity;


                if (pin == null)
                    continue;


                string pinName = string.Empty;

                // Pin number -1 leaves the name empty and the pin is skipped; pin 3 gives the name
                // 3.
                if(pin.Number!=-1)
                    pinName = pin.Number.ToString();

                if (string.IsNullOrEmpty(pinName))
                    continue;

                Pair < IFigure, IFigure > letterBox = (letterToBoxes.ContainsKey(pinName)) ? letterToBoxes[pinName] : null;


                int wireCnt = cwinfo.Wires.Count;

                if (wireCnt == 0)
                    continue;

                if (letterBox == null)
                    continue;

                if (letterBox.FirstItem == null)
                    continue;

                if (letterBox.SecondItem == null)
                    continue;



                var r2Ds = _eh.DivideWireBlocks(letterBox.FirstItem, letterBox.SecondItem as IRect, wireCnt);

                // A pin whose box yields fewer rectangles than wires gets no blocks.
                if (r2Ds.Count < wireCnt)
                    continue;


                if (partNumToBla.ContainsKey(pinName)==false)
                    continue;


                TextFigure pinminiFigureText = partNumToBla[pinName] as TextFigure;

                if (pinminiFigureText == null)
                    continue;

                string parentDiagramName = cwinfo.DiagramName;

                // Unlike the connector methods, the rectangle index is the wire index, so a wire
                // without Dummy text or without values leaves its rectangle empty.
                for (int cc = 0; cc < wireCnt; cc++)
                {
                    var wire = cwinfo.Wires[cc];

                    if (string.IsNullOrEmpty(wire.Dummy))
                    { }
                    else
                    {


                        var rect = r2Ds[cc];

                        // Dummy is split on '/': index 4 gives the type, 1 the adjustment and 2
                        // the pair. For example a/b/c/d/e gives type e, adjustment b and pair c;
                        // missing fields become empty.
                        string typeText = wire.Dummy.Split(separator).IsValidIndex(4) ? wire.Dummy.Split(separator)[4] : string.Empty;
                        string adjText = wire.Dummy.Split(separator).IsValidIndex(1) ? wire.Dummy.Split(separator)[1] : string.Empty;
                        string pairText = wire.Dummy.Split(separator).IsValidIndex(2) ? wire.Dummy.Split(separator)[2] : string.Empty;

                        // With neither adjustment nor pair there is nothing to draw for this wire.
                        if (string.IsNullOrEmpty(adjText) && string.IsNullOrEmpty(pairText))
                            continue;


                        string addEtxt = string.Empty;

                        // A wire in a multicore group passes that group's text from wireParentMap
                        // to the block builder.
                        if (wireParentMap.ContainsKey(wire.Id))
                            addEtxt = wireParentMap[wire.Id];


                        var f = _eh.GetRectColorBlock(vh, rect, pairText, adjText, addEtxt);

                        if (f == null)
                            continue;


                        CompoundFigure fcs = f as CompoundFigure;

                        if (fcs == null)
                            continue;


                        if (fcs.Figures == null)
                            continue;


                        string nl = Environment.NewLine;
                        // The tag holds a three-line description of the wire: its diagram, its
                        // name, and its type, adjustment and pair.
                        f.Tag = "DIAGRAM: " + parentDiagramName + nl + "NAME: " + wire.Name + nl + "SPEC: " + typeText + " " + adjText + " " + pairText;



                        // When the wire's diagram is the current one, a gold circle of radius
                        // 0.575 times the pin text height is drawn around the pin text; height 2
                        // gives 1.15. One circle is added per such wire, not per pin.
                        if (currDiagramId.Equals(cwinfo.DiagramId))
                        {
                            double cirCx = pinminiFigureText.FitBox.CenterX;
                            double cirCy = pinminiFigureText.FitBox.CenterY;
                            double cirR = pinminiFigureText.Height * 0.575;

                            CircleFigure isc = new CircleFigure(cirCx, cirCy, cirR);
                            isc.StrokeColor = System.Drawing.Color.Gold;
                            bfc.AddFigure(isc);
                        }


                        bfc.AddFigure(f);
                    }
                }
            }



        }

        /// <summary>
        /// Measures and sets the bounds of every text figure in bfc, then wraps all figures in a
        /// compound. It returns a BorderInfo built from that compound's fit box.
        /// </summary>
        private BorderInfo GetBorderInfo(ZenbeNex.BasicFigureContainer bfc, ZenbeNex.View.IViewHandler vh)
        {
            var texts = bfc.AllFigures.Where(t => t is TextFigure).ToList();

            foreach (var text in texts)
            {
                var tb = text as IText;
                if (tb == null)
                    continue;

                ZenbeNex.Kernel.Rectangle2D r2D = FigureItemUtil.GetTextBoundBox(tb, vh);
                text.SetBoundBoxes(r2D);
            }

            CompoundFigure temp = new CompoundFigure(bfc.AllFigures);
            temp.SetBoundBoxes();

            CircuitDesignPackage.Report.Location loc = new CircuitDesignPackage.Report.Location() {
                Width = temp.FitBox.Width,
                Height = temp.FitBox.Height,
                Left = temp.FitBox.Left,
                Right = temp.FitBox.Right,
                Bottom = temp.FitBox.Bottom,
                Top = temp.FitBox.Top };

            BorderInfo brdInfo = new BorderInfo(loc);

            return brdInfo; 
        }

        /// <summary>
        /// Returns the WIRE text that measures widest at size 10. Ties keep the first, and an empty
        /// list or all-zero widths give an empty string.
        /// </summary>
        private string GetMaxLenText(IViewHandler vh, List<MFGWireData> list)
        {
            string con = "";
            double d = 0;

            foreach (MFGWireData item in list)
            {
                ZenbeNex.TextFigure tf = new TextFigure(item.WIRE, new PointD(), 10);
                tf.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(tf, vh));

                if (d < tf.FitBox.Width)
                {
                    d = tf.FitBox.Width;

                    con = item.WIRE;
                }
            }

            return con;
        }

        /// <summary>
        /// Returns a text height that fits within boxWidth × widthMargin and boxHeight. The text is
        /// first scaled to fit the width, then shrunk further if it is still taller than the box.
        /// </summary>
        private double GetTextHeight(IViewHandler vh, double boxWidth, double boxHeight, string text, double widthMargin = 1)
        {

            // Texts of three characters or fewer, including an empty string, are measured as WW0,
            // so short names are sized like a three-character reference.
            if (text.Length <= 3)
                text = "WW0";
            
            TextFigure tf = new TextFigure(text, new PointD(), 10);
            tf.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(tf, vh));

            // For example, box width 10, margin 0.9 and a measured width of 30 give a factor of
            // 0.3.
            double reScaleRateW = Convert.ToDouble(boxWidth * widthMargin) / Convert.ToDouble(tf.FitBox.Width);

            tf = tf.ScaleAt(reScaleRateW, new PointD(tf.FitBox.CenterX, tf.FitBox.CenterY)) as TextFigure;
            tf.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(tf, vh));

            // This step only shrinks: a text already within boxHeight keeps its width-based
            // height.
            if (tf.Height > boxHeight)
            {
                double reScaleRateH = Convert.ToDouble(boxHeight) / Convert.ToDouble(tf.FitBox.Height);

                tf = tf.ScaleAt(reScaleRateH, new PointD(tf.FitBox.CenterX, tf.FitBox.CenterY)) as TextFigure;
                tf.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(tf, vh));
            }


            return tf.Height;
        }




    }


}

/*
 * Builds colored wire marker figures for connector and terminal symbols on a CAD view, and
 * assembles whole connector symbols with those markers. The methods read wire attributes from
 * tagged text figures, manufacturing wire records, or slash-separated entity strings. They pair
 * each symbol hole label with its boundary area figure, then use the shared EtcHelper to draw
 * color blocks that are centred on a boundary, split across one, or placed beside a label. Results
 * are added to a BasicFigureContainer or returned as a figure. A constructor must run first,
 * because it stores the design, the project cache manager and the EtcHelper that every method
 * uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Setting;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
// using Lemonade.Collection; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using System.Drawing;
using System.Drawing.Drawing2D;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Network;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    /// <summary>
    /// Holds one design and the helpers needed to draw wire color markers for it. Most methods read
    /// or add figures in a container passed by the caller rather than in fields of this class.
    /// </summary>
    public class WireColorViewer
    {
        /// <summary>
        /// Project of the design, copied from _design.Project at construction and possibly null.
        /// </summary>
        private IProject _project;
        private ICircuitDesign _design;
        /// <summary>
        /// Cache manager for the project, set only when the design has a project. The
        /// terminal-block overload of ViewWireSymbol returns at once while this is null.
        /// </summary>
        private CacheProjectManager _cpm;
        /// <summary>
        /// Panel size passed to every GetColorBlock call. It stays Size.Empty unless the Size
        /// constructor receives a real size.
        /// </summary>
        private Size _cadPnlSize = Size.Empty;
        /// <summary>
        /// Color codes keyed by abbreviation, filled only by the Size constructor from the
        /// database.
        /// </summary>
        private Dictionary<string, NetDataPkg.ColorCodeElement> _colorMap;

        /// <summary>
        /// Drawing helper shared by all methods; it creates color blocks and splits boundary
        /// rectangles into per-wire slots.
        /// </summary>
        private EtcHelper _eh;

        //constructor
        public WireColorViewer(ICircuitDesign dgn)
            : this(dgn, Size.Empty)
        {
        }

        /// <summary>
        /// Uses a color map supplied by the caller instead of querying the database. The map goes
        /// straight into the EtcHelper, and _colorMap and _cadPnlSize keep their defaults.
        /// </summary>
        public WireColorViewer(ICircuitDesign dgn, Dictionary<string, NetDataPkg.ColorCodeElement> colorMap)
        {
            _design = dgn;
            _project = _design.Project;
            if (_design.Project != null)
                _cpm = CacheProjectManager.FromMemory(_project);
            _eh = new EtcHelper(colorMap);
        }

        /// <summary>
        /// Loads every color code from the database and gives the resulting map to the EtcHelper.
        /// When GetColors returns null, the map stays empty but the helper is still created.
        /// </summary>
        public WireColorViewer(ICircuitDesign dgn, Size sz)
        {
            _design = dgn;
            _project = _design.Project;
            if (_design.Project != null)
                _cpm = CacheProjectManager.FromMemory(_project);
            _cadPnlSize = sz;

            // The map must exist before the EtcHelper is built on the last line, because the
            // helper receives this same dictionary instance.
            _colorMap = new Dictionary<string, NetDataPkg.ColorCodeElement>();
            List<NetDataPkg.ColorCodeElement> colors = DBCommand.GetColors();

            if (colors != null)
            {
                foreach (NetDataPkg.ColorCodeElement c in colors)
                {
                    // When two colors share an abbreviation, the first one returned wins and later
                    // ones are ignored.
                    if (_colorMap.ContainsKey(c.Abbreviation)) continue;
                    _colorMap.Add(c.Abbreviation, c);
                }
            }
            _eh = new EtcHelper(_colorMap);
        }


        /// <summary>
        /// Returns one color block for a wire described by tagged text figures, moved by mv and
        /// with fresh bound boxes, or null. Only IText figures are read, and a later figure with
        /// the same tag overwrites an earlier one. Material, cross-section and color code must all
        /// be non-empty; otherwise nothing is drawn.
        /// </summary>
        public IFigure GetViewSymbol(List<Pair<IFigure, string>> figures, Vector2D mv)
        {
            IViewHandler vh = _design.Presentor.View.ViewHandler;
            ILayer layer = AppHelper.GetLayer(_design, MfgLayerCategory.MFG.ToString());
            string wireColor = string.Empty;
            string wireCSA = string.Empty;
            string wireColorCode = string.Empty;

            foreach (Pair<IFigure, string> p in figures)
            {
                IFigure tFigure = p.FirstItem;
                string tag = p.SecondItem;
                if (!(tFigure is IText)) continue;
                string tText = (tFigure as IText).Text;
                if (tag == "cit_wire_mat") wireColor = tText;
                if (tag == "cit_wire_csa") wireCSA = tText;
                if (tag == "cit_wire_color") wireColorCode = tText;
            }

            // Any missing attribute means no block. For example, figures carrying only the
            // material and color tags give an empty CSA, so the method returns null.
            if (string.IsNullOrEmpty(wireColor) || string.IsNullOrEmpty(wireCSA) || string.IsNullOrEmpty(wireColorCode))
                return null;

            // The null boundary tells the helper to build a free-standing block; the caller then
            // places it with mv.
            IFigure fig = _eh.GetColorBlock(vh, null, wireColorCode, wireCSA, _cadPnlSize, wireColor);

            if (fig == null)
                return null;

            fig.Move(mv);
            // Bound boxes are recomputed after the move, so the caller sees the block's final
            // position.
            fig.SetBoundBoxes();

            return fig;
        }


        /// <summary>
        /// Adds a color block for each wire behind each cavity text in cavFigs to bfc. A cavity
        /// text is matched to a label in bfc by its text, and to a boundary area of the library's
        /// main plan symbol by the same text. Wire attributes are read from figures on the MFG
        /// layer, tagged through each core schematic's ChildIds.
        /// </summary>
        public void ViewWireSymbol(BasicFigureContainer bfc, List<TextFigure> cavFigs, string libraryId)
        {
            IViewHandler vh = _design.Presentor.View.ViewHandler;
            ILayer layer = AppHelper.GetLayer(_design, MfgLayerCategory.MFG.ToString());
            // Maps each non-empty label text in bfc's default figures to its figure. The first
            // figure with a given text is kept.
            Dictionary<string, IFigure> labelholeMapping = new Dictionary<string, IFigure>();
            foreach (IFigure f in bfc.DefaultFigures)
            {
                IText t = f as IText;
                if (t == null) continue;
                if (string.IsNullOrEmpty(t.Text)) continue;
                if (labelholeMapping.ContainsKey(t.Text)) continue;
                labelholeMapping.Add(t.Text, f);
            }

            //point & boundary Mapping 
            Dictionary<string, IFigure> phNumbBaMapping = new Dictionary<string, IFigure>();
            // Only the first entry of the returned map is used as the main plan symbol. When the
            // library has no plan symbol, phNumbBaMapping stays empty and every block is placed
            // beside its label instead.
            Dictionary<string, BasicFigureContainer> mainSymbols = DBCommand.GetMainSymbolFcMapByLibraryId(libraryId, SymbolViewType.Plan, null);
            if (mainSymbols.Count != 0)
            {
                KeyValuePair<string, BasicFigureContainer> bfcKey = mainSymbols.First();
                string mainSymbolId = bfcKey.Key;
                BasicFigureContainer fc = bfcKey.Value;
                SymbolDocument document = NetObjGetter.FindOneDocument<SymbolDocument>(NetDataPkg.Tables.Symbol, mainSymbolId, CommPackage.Apps.DSG.ToString());
                // Each hole entry pairs a point figure id, the key, with the id of its boundary
                // area. Both figures must exist in the main symbol's container, and the boundary
                // is keyed by the point's displayed text.
                foreach (KeyValuePair<string, SymbolHoleNumber> pair in document.Holes)
                {
                    if (pair.Value == null) continue;
                    string pointId = pair.Key;
                    string boundaryId = pair.Value.BoundaryAreaId;
                    IFigure pointFig = fc.FindFigure(pointId);
                    if (pointFig == null) continue;
                    IFigure baFig = fc.FindFigure(boundaryId);
                    if (baFig == null) continue;
                    baFig.SetBoundBoxes();
                    IText text = pointFig as IText;
                    // Duplicate hole texts keep the first boundary found.
                    if (phNumbBaMapping.ContainsKey(text.Text)) continue;
                    phNumbBaMapping.Add(text.Text, baFig);
                }
            }

            // Each cavity figure's UniqueName is looked up as a schematic. Only schematics with
            // children, and a matching label in bfc, get blocks.
            foreach (TextFigure tf in cavFigs)
            {
                Schematic schm = FindQueries.Schm(_design, tf.UniqueName);
                if (schm == null) continue;
                if (!schm.ExistChilds) continue;

                IText iText = tf as IText;
                if (!labelholeMapping.ContainsKey(iText.Text)) continue;
                TextFigure tFigure = labelholeMapping[iText.Text] as TextFigure;
                if (tFigure == null) continue;
                // A null boundary is allowed here; it switches placement to the label-relative
                // branch further down.
                IFigure baFig = phNumbBaMapping.ContainsKey(iText.Text) ? phNumbBaMapping[iText.Text] : null;
                // Each child of the cavity schematic is treated as a core. Only cores that have
                // children and resolve to a WhpaContact entity produce a block.
                foreach (string key in schm.ChildIds.Keys)
                {
                    Schematic schmCore = FindQueries.Schm(_design, key);
                    if (schmCore == null) continue;
                    if (!schmCore.ExistChilds) continue;
                    WhpaContact wire = FindQueries.EntityById<WhpaContact>(_design, schmCore.Id);
                    if (wire == null) continue;
                    string wireColor = wire.ConnectionName;
                    string color = string.Empty;
                    string cSA = string.Empty;
                    string colorCode = string.Empty;
                    // ChildIds maps a figure id on the MFG layer to its tag. Each of the three
                    // tags selects which attribute the figure's text fills, and a later id with
                    // the same tag overwrites an earlier one.
                    foreach (string key2 in schmCore.ChildIds.Keys)
                    {
                        if (schmCore.ChildIds[key2] == "cit_wire_mat")
                        {
                            IFigure tFigure1 = layer.FindFigure(key2);
                            if (tFigure1 is IText) color = (tFigure1 as IText).Text;
                        }
                        if (schmCore.ChildIds[key2] == "cit_wire_csa")
                        {
                            IFigure tFigure2 = layer.FindFigure(key2);
                            if (tFigure2 is IText) cSA = (tFigure2 as IText).Text;
                        }
                        if (schmCore.ChildIds[key2] == "cit_wire_color")
                        {
                            IFigure tFigure3 = layer.FindFigure(key2);
                            if (tFigure3 is IText) colorCode = (tFigure3 as IText).Text;
                        }
                    }
                    // Unlike GetViewSymbol, this call runs even when some attributes are empty,
                    // and skips the core only when the helper returns null.
                    IFigure fig = _eh.GetColorBlock(vh, baFig, colorCode, cSA, _cadPnlSize, color);
                    if (fig == null) continue;
                    Vector2D mv = new Vector2D(0, 0);
                    // Without a boundary, the block's left edge lands at label X plus half the
                    // block's width, and its top at label Y. For example, a label at X = 10 and Y
                    // = 5 with a block 4 wide puts Left at 12 and Top at 5. With a boundary, the
                    // two centres are aligned.
                    if (baFig == null)
                        mv = new Vector2D(tFigure.X - fig.FitBox.Left + fig.FitBox.HalfWidth, tFigure.Y - fig.FitBox.Top);
                    else mv = new Vector2D(baFig.FitBox.CenterX - fig.FitBox.CenterX, baFig.FitBox.CenterY - fig.FitBox.CenterY);
                    fig.Move(mv);
                    fig.SetBoundBoxes();
                    // Several cores of the same cavity get the same target position, so with a
                    // boundary their blocks are drawn on top of each other.
                    bfc.AddFigure(fig);
                }
            }
        }

        /// <summary>
        /// Builds one compound connector symbol for cci.connData. The base graphics are either a
        /// cached symbol container or a symbol generated from ETC library data. A color block is
        /// drawn for each wire in its pin's hole boundary, with end-length, twist and sub-material
        /// labels. Location name and part name captions are added above. Returns null when the
        /// connector has no id or location name, or when symbol generation fails.
        /// </summary>
        public CompoundFigure CreateConnectorSymbol(CreateConnectorInfo cci, IViewHandler vh)
        {
            List<IFigure> tempFigs = new List<IFigure>();
            List<IFigure> tfs = new List<IFigure>();
            List<IFigure> figs = new List<IFigure>();
            BasicFigureContainer bfc = new BasicFigureContainer();
            Dictionary<string, List<MFGWireData>> pinDatasMapping = new Dictionary<string, List<MFGWireData>>();
            Dictionary<string, IFigure> labelholeMapping = new Dictionary<string, IFigure>();
            Dictionary<string, Pair<IFigure, IFigure>> phNumbBaMapping = new Dictionary<string, Pair<IFigure, IFigure>>();
            Pair<List<IFigure>,
                Dictionary<string, Pair<IFigure, IFigure>>> figAndMfgBlocks = new Pair<List<IFigure>, Dictionary<string, Pair<IFigure, IFigure>>>();

            // Both checks come before any cache lookup. The id keys every cache used below, and
            // the location name decides which wire end belongs to this connector.
            if (string.IsNullOrEmpty(cci.connData.Id))
                return null;

            if (string.IsNullOrEmpty(cci.connData.LocationName))
                return null;

            // A cached container is preferred. When the id is in neither cache, figs stays empty
            // and the symbol holds only wire blocks and captions.
            if (MFGMemCachedLib.SymConn.ContainsKey(cci.connData.Id))
            {
                bfc = MFGMemCachedLib.SymConn[cci.connData.Id];
                figs.AddRange(bfc.DefaultFigures);
            }
            else
            {
                if (MFGMemCachedLib.LibConnETC.ContainsKey(cci.connData.Id))
                {
                    NetDataPkg.LibBaseData.ETCData etcdata = MFGMemCachedLib.LibConnETC[cci.connData.Id];
                    // The generated pair holds the figures and a map from hole label to label and
                    // boundary figures. That map is used below when DocConn has no document for
                    // this connector.
                    figAndMfgBlocks = MFGHelper.CreateBasicConnSymbol(_design, etcdata);
                    if (figAndMfgBlocks == null) return null;
                    figs.AddRange(figAndMfgBlocks.FirstItem);
                }
            }

            // Copies base figures into tempFigs after filtering. Figures are copied, so the cached
            // container's own figures are never moved or scaled by the later steps.
            foreach (IFigure fig in figs)
            {
                fig.SetBoundBoxes();
                if (fig == null) continue;
                TextFigure textFig = fig as TextFigure;
                if (textFig != null)
                {
                    textFig.SetBoundBoxes((Rectangle2D)FigureItemUtil.GetTextBoundBox((IText)textFig, vh));
                    if (string.IsNullOrEmpty(textFig.Text)) 
                        continue;
                }

                // A figure under 0.2 in both width and height is dropped. One that is small in
                // just one dimension, such as a thin line, is kept.
                if (fig.FitBox.Width < 0.2 && fig.FitBox.Height < 0.2) 
                    continue;

                PointFigure pointFig = fig as PointFigure;
                if (pointFig != null)
                    continue;
                string tag = string.Empty;
                if (fig.Tag != null) tag = fig.Tag.ToString();
                // Net labels and point figures never appear in the manufacturing symbol.
                if (tag == EntityType.NETLABEL.ToString())
                    continue;
                // Untagged figures are always kept. Tagged figures are kept unless their tag is
                // one of the connector symbol or index tags listed below.
                if (string.IsNullOrEmpty(tag))
                {
                    IFigure tF = fig.Copy();
                    tF.SetBoundBoxes();
                    tempFigs.Add(tF);
                }
                else
                {
                    if (tag == SystemVariables.CONN_SYMBOL.ToString()
                        || tag == SystemVariables.CONN_INDEX_LINE.ToString()
                        || tag == SystemVariables.CONN_INDEX_NUMBER.ToString()
                        || tag == SystemVariables.CONN_INDEX_RING.ToString()
                        || tag == SystemVariables.CONN_INDEX_TOP_BOTTOM_LINE.ToString())
                        continue;
                    IFigure tF = fig.Copy();
                    tF.SetBoundBoxes();
                    tempFigs.Add(tF);
                }
            }

            // Groups this connector's wires by pin. A wire leaving from here is filed under
            // PIN_ID1 and one arriving here under PIN_ID2. A wire with both ends on this connector
            // appears in two groups.
            foreach (MFGWireData wireData in cci.WireDatas)
            {
                if (wireData.FROM_CONNECTOR.Equals(cci.connData.LocationName))
                {
                    if (!pinDatasMapping.ContainsKey(wireData.PIN_ID1))
                        pinDatasMapping.Add(wireData.PIN_ID1, new List<MFGWireData>());
                    pinDatasMapping[wireData.PIN_ID1].Add(wireData);
                }
                if (wireData.TO_CONNECTOR.Equals(cci.connData.LocationName))
                {
                    if (!pinDatasMapping.ContainsKey(wireData.PIN_ID2))
                        pinDatasMapping.Add(wireData.PIN_ID2, new List<MFGWireData>());
                    pinDatasMapping[wireData.PIN_ID2].Add(wireData);
                }
            }

            // Hole data comes from the document cache when present. Label and boundary are copied
            // and their boxes recomputed, so the pair is independent of the cached container.
            if (MFGMemCachedLib.DocConn.ContainsKey(cci.connData.Id))
            {
                SymbolDocument document = MFGMemCachedLib.DocConn[cci.connData.Id];
                foreach (KeyValuePair<string, SymbolHoleNumber> pair in document.Holes)
                {
                    if (pair.Value == null) continue;
                    string pointId = pair.Key;
                    string boundaryId = pair.Value.BoundaryAreaId;
                    TextFigure text = bfc.FindFigure(pointId) as TextFigure;
                    IFigure baFig = bfc.FindFigure(boundaryId);
                    if (text == null) continue;
                    if (baFig == null) continue;
                    text = text.Copy() as TextFigure;
                    text.SetBoundBoxes((Rectangle2D)FigureItemUtil.GetTextBoundBox((IText)text, _design.Presentor.View.ViewHandler));
                    baFig = baFig.Copy();
                    baFig.SetBoundBoxes();
                    SymbolHoleNumber shn = pair.Value;
                    string holeNumber = shn.Number;
                    if (!labelholeMapping.ContainsKey(holeNumber))
                        labelholeMapping.Add(holeNumber, text);
                    // The pair is keyed by the label's displayed text, which is what the pin ids
                    // in pinDatasMapping are matched against. The first pair for a text wins.
                    if (phNumbBaMapping.ContainsKey(text.Text)) continue;
                    phNumbBaMapping.Add(text.Text, new Pair<IFigure, IFigure>(text, baFig));
                }
            }
            else
            {
                // Used when DocConn has no document for this id. If no symbol was generated,
                // SecondItem keeps the pair's default, and every pin lookup misses while that map
                // stays empty.
                if (figAndMfgBlocks.SecondItem != null)
                    phNumbBaMapping = figAndMfgBlocks.SecondItem;
            }

            // Pins with no matching label and boundary, or with both items null, get no blocks.
            foreach (string key in pinDatasMapping.Keys)
            {
                if (string.IsNullOrEmpty(key)) continue;
                List<MFGWireData> wireDatas = pinDatasMapping[key];
                if (wireDatas.Count == 0) continue;
                Pair<IFigure, IFigure> figBasicPair = phNumbBaMapping.ContainsKey(key) ? phNumbBaMapping[key] : null;
                if (figBasicPair == null) continue;
                if (figBasicPair.FirstItem == null || figBasicPair.SecondItem == null) continue;
                // The boundary is split into one rectangle per wire. Results with fewer rectangles
                // than wires skip the whole pin.
                List<Rectangle2D> rect2Ds = _eh.DivideWireBlocks(figBasicPair.FirstItem, figBasicPair.
                                                                                        SecondItem as IRect, wireDatas.Count);
                if (rect2Ds.Count < wireDatas.Count) continue;
                int idx = 0;
                foreach (MFGWireData wireData in wireDatas)
                {
                    // A wire with no wire type, cross-section or color takes no slot, so the next
                    // drawn wire reuses its rectangle.
                    if (string.IsNullOrEmpty(wireData.WIRE)
                        && string.IsNullOrEmpty(wireData.SQUA)
                        && string.IsNullOrEmpty(wireData.COL))
                        continue;

                    // idx advances only after a block is actually produced. Slots are therefore
                    // filled in order by drawn wires, and skipped wires leave trailing rectangles
                    // unused.
                    Rectangle2D rect2D = rect2Ds[idx];
                    List<IFigure> fs = _eh.GetConnCircuitColorBlock(vh, rect2D, wireData);

                    if (fs == null) continue;
                    tempFigs.AddRange(fs);
                    idx++;

                    // Annotations attach only to the figure tagged CircuitReference inside the
                    // returned block. Its text box is measured first, because the labels are
                    // positioned from its FitBox.
                    foreach (IFigure f in fs)
                    {
                        if (f.Tag == null) continue;
                        if (!f.Tag.Equals("CircuitReference")) continue;
                        f.SetBoundBoxes((Rectangle2D)FigureItemUtil.GetTextBoundBox(f as IText, vh));
                        string length = string.Empty;
                        string bare = string.Empty;
                        string subMat = string.Empty;
                        TextFigure tf = null;
                        // The end of the wire that touches this connector decides which adjustment
                        // and sub-material are shown. WireType is read for either end.
                        if ((wireData).FROM_CONNECTOR.Equals(cci.connData.LocationName))
                        {
                            subMat = wireData.F_adj;
                            length = (wireData).WireType;
                            bare = wireData.F_submat;
                        }
                        else if ((wireData).TO_CONNECTOR.Equals(cci.connData.LocationName))
                        {
                            subMat = wireData.T_adj;
                            length = (wireData).WireType;
                            bare = wireData.T_submat;
                        }

                        //bottom
                        if (!string.IsNullOrEmpty(subMat))
                        {
                            // A value that parses to zero ends work on this figure, so its twist
                            // and sub-material labels are not added either. A positive value gets
                            // an explicit sign, so 1.5 is shown as "+1.5" and -2 as "-2".
                            double endLength = MFGHelper.StringToDouble(subMat);
                            if (endLength == 0) continue;
                            if (endLength > 0) subMat = ("+" + endLength);
                            else subMat = endLength.ToString();
                            Color c = Color.Red;
                            // The end-length label is red, but white when the wire's COL is
                            // exactly "R".
                            if ((wireData).COL.Equals("R")) c = Color.White;
                            TextFigure tf1 = MFGHelper.MFGCreateTextFigure(_design, subMat.ToString(), 1.0, "EndLength", c);
                            // Right edges are aligned, and the label's vertical centre sits on the
                            // reference's Top edge.
                            Vector2D mv = new Vector2D(f.FitBox.Right - tf1.FitBox.Right,
                                                        f.FitBox.Top - tf1.FitBox.CenterY);
                            tf1.Move(mv);
                            tf1.SetBoundBoxes((Rectangle2D)FigureItemUtil.GetTextBoundBox(tf1, vh));
                            tfs.Add(tf1);
                        }

                        //left
                        if (!string.IsNullOrEmpty(length))
                        {
                            Color c = Color.Blue;
                            if ((wireData).COL.Equals("L")) c = Color.White;
                            // Only the wire type "Twist" produces a label, written as "T" followed
                            // by the wire's Pair value, such as "T3" for pair 3. It is
                            // left-aligned and centred on the reference's Top edge, and drawn
                            // blue, or white when COL is "L".
                            if (length.Equals("Twist"))
                            {
                                length = "T" + (wireData).Pair;
                                TextFigure tf1 = MFGHelper.MFGCreateTextFigure(_design, length, 1.0, "Twist", c);
                                Vector2D mv = new Vector2D(f.FitBox.Left - tf1.FitBox.Left,
                                                            f.FitBox.Top - tf1.FitBox.CenterY);
                                tf1.Move(mv);
                                tf1.SetBoundBoxes((Rectangle2D)FigureItemUtil.GetTextBoundBox(tf1, vh));
                                tfs.Add(tf1);
                            }
                        }

                        //top
                        if (!string.IsNullOrEmpty(bare))
                        {
                            Color c = Color.Red;
                            if ((wireData).COL.Equals("R")) c = Color.White;
                            TextFigure tf1 = MFGHelper.MFGCreateTextFigure(_design, bare.ToString(), 1.0, "SubMaterial", c);
                            // The sub-material label is left-aligned and centred on the
                            // reference's Bottom edge. It is red, or white when COL is "R".
                            Vector2D mv = new Vector2D(f.FitBox.Left - tf1.FitBox.Left,
                                                        f.FitBox.Bottom - tf1.FitBox.CenterY);
                            tf1.Move(mv);
                            tf1.SetBoundBoxes((Rectangle2D)FigureItemUtil.GetTextBoundBox(tf1, vh));
                            tfs.Add(tf1);
                        }
                    }
                }
            }

            // Annotation labels are added after every block, so they come last in the figure list.
            if (tfs.Count != 0)
                tempFigs.AddRange(tfs);

            List<IFigure> couldRotateFigs = new List<IFigure>();
            CompoundFigure tempComp = new CompoundFigure(tempFigs);
            tempComp.SetBoundBoxes();
            // Shrinks the whole body to 40% about its own centre. For example, a body 50 wide
            // becomes 20 wide and keeps the same centre. The captions are created afterwards so
            // their sizes are not scaled.
            tempComp = tempComp.ScaleAt(0.4f, new PointD(tempComp.FitBox.CenterX, tempComp.FitBox.CenterY)) as CompoundFigure;
            tempComp.SetBoundBoxes();
            TextFigure tf2 = MFGHelper.MFGCreateTextFigure(_design, cci.connData.LocationName, 3.0, "ConnLocation", Color.White);
            // The location caption is centred horizontally, with its bottom edge 2.5 above the
            // scaled body's Top. With Top at 10, its bottom lands at 12.5.
            tf2.Move(new Vector2D(tempComp.FitBox.CenterX - tf2.FitBox.CenterX
                                                    , tempComp.FitBox.Top - tf2.FitBox.Bottom + 2.5));
            tf2.SetBoundBoxes((Rectangle2D)FigureItemUtil.GetTextBoundBox(tf2, vh));
            // The part name caption uses the same rule with an offset of 1.0, so with Top at 10
            // its bottom lands at 11.0, between the body and the location caption.
            TextFigure tf3 = MFGHelper.MFGCreateTextFigure(_design, cci.connData.PartName, 1.5, "PartNumber", Color.White);
            tf3.Move(new Vector2D(tempComp.FitBox.CenterX - tf3.FitBox.CenterX
                                                        , tempComp.FitBox.Top - tf3.FitBox.Bottom + 1.0));
            tf3.SetBoundBoxes((Rectangle2D)FigureItemUtil.GetTextBoundBox(tf3, vh));

            // The result is rebuilt as one flat compound of the scaled figures and both captions,
            // with bound boxes for the whole set.
            couldRotateFigs.AddRange(tempComp.Figures);
            couldRotateFigs.Add(tf2);
            couldRotateFigs.Add(tf3);
            tempComp = new CompoundFigure(couldRotateFigs);
            tempComp.SetBoundBoxes();
            return tempComp;
        }
        /// <summary>
        /// Same construction as CreateConnectorSymbol, except that a wire is drawn only when
        /// MFGPartnumberHelper.Pass accepts its APPCODE for the given part. Wires filtered out
        /// still count when the boundary is divided, so each pin's rectangles are sized for all of
        /// its wires.
        /// </summary>
        public CompoundFigure CreatePartConnectorSymbol(CreateConnectorInfo cci, IViewHandler vh, MFGPartNumberData part)
        {
            List<IFigure> tempFigs = new List<IFigure>();
            List<IFigure> tfs = new List<IFigure>();
            List<IFigure> figs = new List<IFigure>();
            BasicFigureContainer bfc = new BasicFigureContainer();
            Dictionary<string, List<MFGWireData>> pinDatasMapping = new Dictionary<string, List<MFGWireData>>();
            Dictionary<string, IFigure> labelholeMapping = new Dictionary<string, IFigure>();
            Dictionary<string, Pair<IFigure, IFigure>> phNumbBaMapping = new Dictionary<string, Pair<IFigure, IFigure>>();
            Pair< List<IFigure>,
                Dictionary<string, Pair<IFigure, IFigure>>> figAndMfgBlocks = new Pair<List<IFigure>, Dictionary<string, Pair<IFigure, IFigure>>>();

            if (string.IsNullOrEmpty(cci.connData.Id))
                return null;

            if (string.IsNullOrEmpty(cci.connData.LocationName))
                return null;

            if (MFGMemCachedLib.SymConn.ContainsKey(cci.connData.Id))
            {
                bfc = MFGMemCachedLib.SymConn[cci.connData.Id];
                figs.AddRange(bfc.DefaultFigures);
            }
            else
            {
                if (MFGMemCachedLib.LibConnETC.ContainsKey(cci.connData.Id))
                {
                    NetDataPkg.LibBaseData.ETCData etcdata = MFGMemCachedLib.LibConnETC[cci.connData.Id];
                    figAndMfgBlocks = MFGHelper.CreateBasicConnSymbol(_design, etcdata);
                    if (figAndMfgBlocks == null) return null;
                    figs.AddRange(figAndMfgBlocks.FirstItem);
                }
            }

            foreach (IFigure fig in figs)
            {
                fig.SetBoundBoxes();
                if (fig == null) continue;
                TextFigure textFig = fig as TextFigure;
                if (textFig != null)
                {
                    textFig.SetBoundBoxes((Rectangle2D)FigureItemUtil.GetTextBoundBox((IText)textFig, vh));
                    if (string.IsNullOrEmpty(textFig.Text)) 
                        continue;
                }

                if (fig.FitBox.Width < 0.2 && fig.FitBox.Height < 0.2) 
                    continue;

                PointFigure pointFig = fig as PointFigure;
                if (pointFig != null)
                    continue;
                string tag = string.Empty;
                if (fig.Tag != null) tag = fig.Tag.ToString();
                if (tag == EntityType.NETLABEL.ToString())
                    continue;
                if (string.IsNullOrEmpty(tag))
                {
                    IFigure tF = fig.Copy();
                    tF.SetBoundBoxes();
                    tempFigs.Add(tF);
                }
                else
                {
                    if (tag == SystemVariables.CONN_SYMBOL.ToString()
                        || tag == SystemVariables.CONN_INDEX_LINE.ToString()
                        || tag == SystemVariables.CONN_INDEX_NUMBER.ToString()
                        || tag == SystemVariables.CONN_INDEX_RING.ToString()
                        || tag == SystemVariables.CONN_INDEX_TOP_BOTTOM_LINE.ToString())
                        continue;
                    IFigure tF = fig.Copy();
                    tF.SetBoundBoxes();
                    tempFigs.Add(tF);
                }
            }

            foreach (MFGWireData wireData in cci.WireDatas)
            {
                if (wireData.FROM_CONNECTOR.Equals(cci.connData.LocationName))
                {
                    if (!pinDatasMapping.ContainsKey(wireData.PIN_ID1))
                        pinDatasMapping.Add(wireData.PIN_ID1, new List<MFGWireData>());
                    pinDatasMapping[wireData.PIN_ID1].Add(wireData);
                }
                if (wireData.TO_CONNECTOR.Equals(cci.connData.LocationName))
                {
                    if (!pinDatasMapping.ContainsKey(wireData.PIN_ID2))
                        pinDatasMapping.Add(wireData.PIN_ID2, new List<MFGWireData>());
                    pinDatasMapping[wireData.PIN_ID2].Add(wireData);
                }
            }

            if (MFGMemCachedLib.DocConn.ContainsKey(cci.connData.Id))
            {
                SymbolDocument document = MFGMemCachedLib.DocConn[cci.connData.Id];
                foreach (KeyValuePair<string, SymbolHoleNumber> pair in document.Holes)
                {
                    if (pair.Value == null) continue;
                    string pointId = pair.Key;
                    string boundaryId = pair.Value.BoundaryAreaId;
                    TextFigure text = bfc.FindFigure(pointId) as TextFigure;
                    IFigure baFig = bfc.FindFigure(boundaryId);
                    if (text == null) continue;
                    if (baFig == null) continue;
                    text = text.Copy() as TextFigure;
                    text.SetBoundBoxes((Rectangle2D)FigureItemUtil.GetTextBoundBox((IText)text, _design.Presentor.View.ViewHandler));
                    baFig = baFig.Copy();
                    baFig.SetBoundBoxes();
                    SymbolHoleNumber shn = pair.Value;
                    string holeNumber = shn.Number;
                    if (!labelholeMapping.ContainsKey(holeNumber))
                        labelholeMapping.Add(holeNumber, text);
                    if (phNumbBaMapping.ContainsKey(text.Text)) continue;
                    phNumbBaMapping.Add(text.Text, new Pair<IFigure, IFigure>(text, baFig));
                }
            }
            else
            {
                if (figAndMfgBlocks.SecondItem != null)
                    phNumbBaMapping = figAndMfgBlocks.SecondItem;
            }

            foreach (string key in pinDatasMapping.Keys)
            {
                if (string.IsNullOrEmpty(key)) continue;
                List<MFGWireData> wireDatas = pinDatasMapping[key];
                if (wireDatas.Count == 0) continue;
                Pair<IFigure, IFigure> figBasicPair = phNumbBaMapping.ContainsKey(key) ? phNumbBaMapping[key] : null;
                if (figBasicPair == null) continue;
                if (figBasicPair.FirstItem == null || figBasicPair.SecondItem == null) continue;
                List<Rectangle2D> rect2Ds = _eh.DivideWireBlocks(figBasicPair.FirstItem, figBasicPair.
                                                                                        SecondItem as IRect, wireDatas.Count);
                if (rect2Ds.Count < wireDatas.Count) continue;
                int idx = 0;
                foreach (MFGWireData wireData in wireDatas)
                {
                    // The part filter runs before the empty-attribute test, and neither consumes a
                    // rectangle.
                    if (!MFGPartnumberHelper.Pass(part, wireData.APPCODE))
                        continue;

                    if (string.IsNullOrEmpty(wireData.WIRE)
                        && string.IsNullOrEmpty(wireData.SQUA)
                        && string.IsNullOrEmpty(wireData.COL))
                        continue;

                    Rectangle2D rect2D = rect2Ds[idx];
                    List<IFigure> fs = _eh.GetConnCircuitColorBlock(vh, rect2D, wireData);

                    if (fs == null) continue;
                    tempFigs.AddRange(fs);
                    idx++;

                    foreach (IFigure f in fs)
                    {
                        if (f.Tag == null) continue;
                        if (!f.Tag.Equals("CircuitReference")) continue;
                        f.SetBoundBoxes((Rectangle2D)FigureItemUtil.GetTextBoundBox(f as IText, vh));
                        string length = string.Empty;
                        string bare = string.Empty;
                        string subMat = string.Empty;
                        TextFigure tf = null;
                        if ((wireData).FROM_CONNECTOR.Equals(cci.connData.LocationName))
                        {
                            subMat = wireData.F_adj;
                            length = (wireData).WireType;
                            bare = wireData.F_submat;
                        }
                        else if ((wireData).TO_CONNECTOR.Equals(cci.connData.LocationName))
                        {
                            subMat = wireData.T_adj;
                            length = (wireData).WireType;
                            bare = wireData.T_submat;
                        }

                        //bottom
                        if (!string.IsNullOrEmpty(subMat))
                        {
                            double endLength = MFGHelper.StringToDouble(subMat);
                            if (endLength == 0) continue;
                            if (endLength > 0) subMat = ("+" + endLength);
                            else subMat = endLength.ToString();
                            Color c = Color.Red;
                            if ((wireData).COL.Equals("R")) c = Color.White;
                            TextFigure tf1 = MFGHelper.MFGCreateTextFigure(_design, subMat.ToString(), 1.0, "EndLength", c);
                            Vector2D mv = new Vector2D(f.FitBox.Right - tf1.FitBox.Right,
                                                        f.FitBox.Top - tf1.FitBox.CenterY);
                            tf1.Move(mv);
                            tf1.SetBoundBoxes((Rectangle2D)FigureItemUtil.GetTextBoundBox(tf1, vh));
                            tfs.Add(tf1);
                        }

                        //left
                        if (!string.IsNullOrEmpty(length))
                        {
                            Color c = Color.Blue;
                            if ((wireData).COL.Equals("L")) c = Color.White;
                            if (length.Equals("Twist"))
                            {
                                length = "T" + (wireData).Pair;
                                TextFigure tf1 = MFGHelper.MFGCreateTextFigure(_design, length, 1.0, "Twist", c);
                                Vector2D mv = new Vector2D(f.FitBox.Left - tf1.FitBox.Left,
                                                            f.FitBox.Top - tf1.FitBox.CenterY);
                                tf1.Move(mv);
                                tf1.SetBoundBoxes((Rectangle2D)FigureItemUtil.GetTextBoundBox(tf1, vh));
                                tfs.Add(tf1);
                            }
                        }

                        //top
                        if (!string.IsNullOrEmpty(bare))
                        {
                            Color c = Color.Red;
                            if ((wireData).COL.Equals("R")) c = Color.White;
                            TextFigure tf1 = MFGHelper.MFGCreateTextFigure(_design, bare.ToString(), 1.0, "SubMaterial", c);
                            Vector2D mv = new Vector2D(f.FitBox.Left - tf1.FitBox.Left,
                                                        f.FitBox.Bottom - tf1.FitBox.CenterY);
                            tf1.Move(mv);
                            tf1.SetBoundBoxes((Rectangle2D)FigureItemUtil.GetTextBoundBox(tf1, vh));
                            tfs.Add(tf1);
                        }
                    }
                }
            }

            if (tfs.Count != 0)
                tempFigs.AddRange(tfs);

            List<IFigure> couldRotateFigs = new List<IFigure>();
            CompoundFigure tempComp = new CompoundFigure(tempFigs);
            tempComp.SetBoundBoxes();
            tempComp = tempComp.ScaleAt(0.4f, new PointD(tempComp.FitBox.CenterX, tempComp.FitBox.CenterY)) as CompoundFigure;
            tempComp.SetBoundBoxes();
            TextFigure tf2 = MFGHelper.MFGCreateTextFigure(_design, cci.connData.LocationName, 3.0, "ConnLocation", Color.White);
            tf2.Move(new Vector2D(tempComp.FitBox.CenterX - tf2.FitBox.CenterX
                                                    , tempComp.FitBox.Top - tf2.FitBox.Bottom + 2.5));
            tf2.SetBoundBoxes((Rectangle2D)FigureItemUtil.GetTextBoundBox(tf2, vh));
            TextFigure tf3 = MFGHelper.MFGCreateTextFigure(_design, cci.connData.PartName, 1.5, "PartNumber", Color.White);
            tf3.Move(new Vector2D(tempComp.FitBox.CenterX - tf3.FitBox.CenterX
                                                        , tempComp.FitBox.Top - tf3.FitBox.Bottom + 1.0));
            tf3.SetBoundBoxes((Rectangle2D)FigureItemUtil.GetTextBoundBox(tf3, vh));

            couldRotateFigs.AddRange(tempComp.Figures);
            couldRotateFigs.Add(tf2);
            couldRotateFigs.Add(tf3);
            tempComp = new CompoundFigure(couldRotateFigs);
            tempComp.SetBoundBoxes();
            return tempComp;
        }

        /// <summary>
        /// Draws wire color blocks on a terminal block or interconnection point symbol in bfc. Pins
        /// and wires are gathered from the connectivity data. Each pin's number is matched to a
        /// hole label and boundary of the main plan symbol, and each wire's block is placed in its
        /// slot of that boundary. For wires on the current diagram, a gold circle is also drawn
        /// around the hole label. Nothing is drawn when sbm or the project cache manager is
        /// missing, or when the entity is any other type.
        /// </summary>
        public void ViewWireSymbol(string currDiagramId
                                    , BasicFigureContainer bfc
                                    , CircuitDesignPackage.Manager.SymbolManager sbm
                                    , CadControl cad
                                    , EntityPack ent
                                    , CircuitDesignPackage.Connectivity.EntityConn cvty
                                    , CircuitDesignPackage.Connectivity.SchmConn schm
                                    , string libraryId)
        {
            if (sbm == null) return;
            if (_cpm == null) return;
            if (ent.Type != EntityType.TERMINALBLOCK && ent.Type != EntityType.INTERCONNECTIONPOINT) return;
            char[] delims = new[] { ' ', ',', '/' };
            Dictionary<string, Pair<string, EntityType>> pohaId_baId_ety = new Dictionary<string, Pair<string, EntityType>>();
            // This call fills pohaId_baId_ety while returning the pins. It must run before
            // WireToMulticoreGroupInfos, which reads that dictionary.
            List<PinConnWiresInfo> pins_wires = CircuitDesignPresentor.Helper.CircuitUpdateHelper.ChildPinAndWireEntities(
                                                                    _design
                                                                    , _cpm.EntityMgr, cvty, schm
                                                                    , pohaId_baId_ety);
            if (pins_wires == null) return;
            if (ent == null)
                return;
            Dictionary<string, IFigure> holeMapping = new Dictionary<string, IFigure>();
            // Maps a wire id to its multicore group text. The text is passed as the twist argument
            // when the block is drawn.
            Dictionary<string, string> wireMulticoreGroupInfos = CircuitDesignPresentor.Helper.CircuitUpdateHelper.WireToMulticoreGroupInfos(pohaId_baId_ety);
            Dictionary<string, List<string>> twistInfo = new Dictionary<string, List<string>>();
            Dictionary<string, Pair<IFigure, IFigure>> labelBlockMapping = new Dictionary<string, Pair<IFigure, IFigure>>();
            IViewHandler vh = cad.View.ViewHandler;
            // Besides returning the border, this recomputes the bound box of every text figure in
            // bfc from the view handler.
            CircuitDesignPackage.Report.BorderInfo bfInfo = GetBorderInfo(bfc, vh);
            if (bfc != null)
            {
                // Without a main plan symbol id or its symbol document, the method returns before
                // drawing anything.
                string mainSymbolId = sbm.GetMainSymbolId(SymbolViewType.Plan);
                if (string.IsNullOrEmpty(mainSymbolId)) return;
                SymbolDocument document = NetObjGetter.FindOneDocument<SymbolDocument>(NetDataPkg.Tables.Symbol, mainSymbolId, CommPackage.Apps.DSG.ToString());
                if (document == null) return;
                foreach (KeyValuePair<string, SymbolHoleNumber> pair in document.Holes)
                {
                    if (pair.Value == null) continue;
                    string pointId = pair.Key;
                    string boundaryId = pair.Value.BoundaryAreaId;
                    IFigure pointFig = bfc.FindFigure(pointId);
                    IFigure baFig = bfc.FindFigure(boundaryId);
                    if (pointFig == null) continue;
                    if (baFig == null) continue;
                    SymbolHoleNumber shn = pair.Value;
                    string holeNumber = shn.Number;
                    // Two maps are built from each hole. holeMapping goes from hole number to
                    // label figure and is used for the gold circle, and labelBlockMapping goes
                    // from label text to label and boundary. A pin is drawn only when its number
                    // is a key in both, so hole numbers and label texts are expected to agree.
                    if (!holeMapping.ContainsKey(holeNumber))
                        holeMapping.Add(holeNumber, pointFig);
                    baFig.SetBoundBoxes();
                    IText text = pointFig as IText;
                    // A hole whose point figure is not IText has a null text here.
                    if (labelBlockMapping.ContainsKey(text.Text)) continue;
                    labelBlockMapping.Add(text.Text, new Pair<IFigure, IFigure>(pointFig, baFig));
                }
            }
            foreach (PinConnWiresInfo pin_wires in pins_wires)
            {
                if (pin_wires.Pin == null) continue;
                if (pin_wires.Wires == null) continue;
                PinEntity pin = pin_wires.Pin as PinEntity;
                if (pin == null) continue;
                string from = string.Empty;
                // A pin number of -1 leaves from empty, so that pin is skipped.
                if(pin.Number != -1)
                from = pin.Number.ToString();
                if (string.IsNullOrEmpty(from)) continue;
                Pair<IFigure, IFigure> figBasicPair = labelBlockMapping.ContainsKey(from) ? labelBlockMapping[from] : null;
                if (pin_wires.Wires.Count == 0) continue;
                if (figBasicPair == null) continue;
                if (figBasicPair.FirstItem == null) continue;
                if (figBasicPair.SecondItem == null) continue;
                // One rectangle per wire. A pin gets no blocks when the boundary yields fewer
                // rectangles than it has wires.
                List<Rectangle2D> rect2Ds = _eh.DivideWireBlocks(figBasicPair.FirstItem, figBasicPair.SecondItem as IRect, pin_wires.Wires.Count);
                if (rect2Ds.Count < pin_wires.Wires.Count) continue;
                if (!holeMapping.ContainsKey(from)) continue;
                TextFigure tf = holeMapping[from] as TextFigure;
                if (tf == null) continue;
                string diagName = pin_wires.DiagramName;

                for (int i = 0; i < pin_wires.Wires.Count; i++)
                {
                    EntityPack wireLink = pin_wires.Wires[i];
                    // A wire's rectangle is fixed by its index i, so a skipped wire leaves its
                    // slot empty instead of passing it to the next wire.
                    if (string.IsNullOrEmpty(wireLink.Dummy)) continue;
                    Rectangle2D mfgblock = rect2Ds[i];
                    // Dummy is split on '/': field 1 is the wire class, field 2 the color and
                    // field 4 the size. A missing field gives an empty string. For "p/q/r/s/t",
                    // class is "q", color is "r" and size is "t".
                    string size = wireLink.Dummy.Split('/').IsValidIndex(4) ? wireLink.Dummy.Split('/')[4] : string.Empty;
                    string wClass = wireLink.Dummy.Split('/').IsValidIndex(1) ? wireLink.Dummy.Split('/')[1] : string.Empty;
                    string color = wireLink.Dummy.Split('/').IsValidIndex(2) ? wireLink.Dummy.Split('/')[2] : string.Empty;

                    // A wire needs a class or a color to be drawn. Size alone is not enough.
                    if (string.IsNullOrEmpty(wClass) && string.IsNullOrEmpty(color)) continue;
                    string twist = string.Empty;
                    if (wireMulticoreGroupInfos.ContainsKey(wireLink.Id))
                        twist = wireMulticoreGroupInfos[wireLink.Id];
                    // Only a CompoundFigure result with figures is added. Any other result is
                    // dropped.
                    IFigure tfake = _eh.GetRectColorBlock(vh, mfgblock, color, wClass, twist);
                    if (tfake == null) continue;
                    CompoundFigure cfig = tfake as CompoundFigure;
                    if (cfig == null) continue;
                    if (cfig.Figures == null) continue;
                    string nl = System.Environment.NewLine;
                    // The tag holds three lines, the diagram name, the wire name and a spec of
                    // size, class and color joined by spaces.
                    cfig.Tag = "DIAGRAM: " + diagName + nl + "NAME: "+ wireLink.Name + nl + "SPEC: " + size + " " + wClass + " " + color;
                    // Each wire on the current diagram adds its own circle, so a pin with two such
                    // wires gets two identical circles.
                    if (currDiagramId.Equals(pin_wires.DiagramId))
                    {
                        double x = tf.FitBox.CenterX;
                        double y = tf.FitBox.CenterY;
                        // The circle is centred on the hole label, with a radius of 0.575 times
                        // the label height. A label 2 high gives a radius of 1.15.
                        double r = tf.Height * 0.575;
                        bfc.AddFigure(new CircleFigure(x, y, r) { StrokeColor = Color.Gold });
                    }
                    bfc.AddFigure(tfake);

                }
            }
        }
        /// <summary>
        /// Measures the extent of every figure in bfc and returns it as a BorderInfo. Text figures
        /// first get bound boxes from the view handler, so the overall box covers their rendered
        /// text.
        /// </summary>
        private CircuitDesignPackage.Report.BorderInfo GetBorderInfo(BasicFigureContainer bfc, IViewHandler vh)
        {
            List<IFigure> txts = bfc.AllFigures.Where(t => t is TextFigure).ToList();
            foreach (IFigure fig in txts)
            {
                IText text = fig as IText;
                if (text == null) continue;
                Rectangle2D textFigureBound = FigureItemUtil.GetTextBoundBox(text, vh);
                fig.SetBoundBoxes(textFigureBound);
            }
            // The compound only serves to union the figures' boxes. Its FitBox fills every side
            // and the size of the Location.
            CompoundFigure comBoundary = new CompoundFigure(bfc.AllFigures);
            comBoundary.SetBoundBoxes();
            CircuitDesignPackage.Report.Location location = new CircuitDesignPackage.Report.Location { Width = comBoundary.FitBox.Width,
                                                                                               Height = comBoundary.FitBox.Height,
                                                                                               Left = comBoundary.FitBox.Left, 
                                                                                               Right = comBoundary.FitBox.Right, 
                                                                                               Bottom = comBoundary.FitBox.Bottom, 
                                                                                               Top = comBoundary.FitBox.Top };
            CircuitDesignPackage.Report.BorderInfo boarderInfo = new CircuitDesignPackage.Report.BorderInfo(location);
            return boarderInfo;
        }

    }
}

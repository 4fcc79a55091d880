/*
 * Builds small wire-colour figures for a part's symbol drawing and adds them to a figure container
 * beside the cavity or pin labels. Each wire's colour, cross-section and material texts come from
 * one of two places: wire-layer text figures linked through connectivity children tagged
 * "cit_wire_mat", "cit_wire_csa" and "cit_wire_color", or a slash-separated Dummy string on wire
 * entities. When the symbol document gives a boundary figure for a label, the block is centred in
 * it; otherwise the block is placed relative to the label's text position. The entity-based
 * ViewWireSymbol draws a block only for the first matching wire of each pin. It gathers the
 * remaining wires into a two-column table placed to the right of the drawing; the private helpers
 * first measure the drawing, then size the table, then draw its lines and texts.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using Lemonade;
// using Lemonade.Geometry; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
// using ZenbeNex.Presentor; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.View; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.DataManager; (no file declares this namespace)
// using CircuitDesignPackage.MasterRepo; (no file declares this namespace)
// using CircuitDesignPackage.Entity.DTO; (no file declares this namespace)
using CircuitDesignPackage.Entity.MFG;
// using CircuitDesignPackage.Wire; (no file declares this namespace)
// using CircuitDesignPackage.Wire.Core; (no file declares this namespace)
using CircuitDesignPackage.Report;
// using CircuitDesignPackage.Entity.Cav; (no file declares this namespace)
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Library;
// using CircuitDesignPresentor.Common; (no file declares this namespace)
// using CircuitDesignPresentor.Common.Wire; (no file declares this namespace)
// using CircuitDesignPresentor.Gui.Common; (no file declares this namespace)
// using CircuitDesignPresentor.Gui.Grouping; (no file declares this namespace)
// using CircuitDesignPresentor.Gui.Grouping.Cav; (no file declares this namespace)
using CircuitDesignPresentor.Network;
using NetDataPkg;
using CommPackage;
// using Cache = CircuitDesignPackage.Cache; (no file declares this namespace)
namespace CircuitDesignPresentor.Gui.Property.Generator
{
    public class WireColorViewer
    {
        /// <summary>
        /// Taken from the design; the cache manager below is built only when this project is
        /// non-null.
        /// </summary>
        private IProject _project;
        private ICircuitDesign _design;
        /// <summary>
        /// Supplies the entity manager that the entity-based ViewWireSymbol passes to FindQueries,
        /// so that overload needs the two-argument constructor and a design with a project.
        /// </summary>
        private CacheProjectManager _cpm;

        private Size _cadPnlSize;

        /// <summary>
        /// Maps a colour abbreviation to its colour entry. It is handed to EtcHelper for every
        /// block and read directly when colouring the overflow table's texts.
        /// </summary>
        private Dictionary<string, ColorCodeElement> _colorMap; 

        /// <summary>
        /// The colour block of one wire, drawn by EtcHelper with this viewer's colours; its radius is
        /// 80% of the half width of the boundary figure, or 4 without one, as the older form of
        /// GetColorBlock sized it.
        /// </summary>
        private IFigure ColorBlock(IViewHandler vh, IFigure bndFigure, string circuitColor, string sq, string mat)
        {
            // Example: a boundary whose fit box is 10 wide has HalfWidth 5, so the radius is 5 *
            // 0.8 = 4, the same as with no boundary; a box 20 wide gives 8.
            return new EtcHelper(_colorMap).GetColorBlock(vh, bndFigure != null ? bndFigure.FitBox.HalfWidth * 0.8 : 4, circuitColor, sq, mat);
        }

        #region Public

        /// <summary>
        /// The design must be non-null because its Project is read at once. GetColors fills the
        /// colour map. A null result leaves the map empty, and two entries with the same
        /// abbreviation make Dictionary.Add throw.
        /// </summary>
        public WireColorViewer(ICircuitDesign dgn, Size sz)
        {
            _design = dgn;
            _project = _design.Project;
            if (_design.Project != null)
                _cpm = CacheProjectManager.FromMemory(_project);

            _cadPnlSize = sz;

            _colorMap = new Dictionary<string, ColorCodeElement>();
            var colorcodes = DBCommand.GetColors();
            if (colorcodes != null)
            {
                foreach (var item in colorcodes)
                    _colorMap.Add(item.Abbreviation, item);
            }
        }

        /// <summary>
        /// Sets only the design, so the project, the cache manager and the colour map stay unset.
        /// The entity-based ViewWireSymbol and the colour-map lookups in the overflow table need
        /// the other constructor, and every block drawn after this one gets a null map.
        /// </summary>
        public WireColorViewer(ICircuitDesign dgn)
        {
            _design = dgn;
        }

        /// <summary>
        /// Reads the three wire texts from the (figure, id) pairs and builds one block at the
        /// default radius, then moves it by mv. Non-text figures are ignored. If an id appears more
        /// than once, the last text wins.
        /// </summary>
        public IFigure GetViewSymbol(List<Pair<IFigure, string>> figures, Vector2D mv)
        {
            var vh = _design.Presentor.View.ViewHandler;
            var layer = AppHelper.GetLayer(_design, MfgLayerCategory.Wires.ToString());
            string wireHnc = string.Empty;
            string wireCsa = string.Empty;
            string wireColor = string.Empty;
            foreach (var item in figures)
            {
                var fig = item.FirstItem;
                var id = item.SecondItem;
                if (fig is IText == false) continue;
                var txt = (fig as IText).Text;
                if (id == "cit_wire_mat") wireHnc = txt;
                if (id == "cit_wire_csa") wireCsa = txt;
                if (id == "cit_wire_color") wireColor = txt;
            }
            // All three texts are required. If any is missing or empty, nothing is drawn and null
            // is returned.
            if (string.IsNullOrEmpty(wireHnc) || string.IsNullOrEmpty(wireCsa) || string.IsNullOrEmpty(wireColor))
                return null;
            IFigure colorBlock = ColorBlock(vh, null, wireColor, wireCsa, wireHnc);
            if (colorBlock == null) return null;

            // The fit box is recomputed after the move, so callers see bounds at the new position.
            colorBlock.Move(mv);
            colorBlock.SetBoundBoxes();

            return colorBlock;
        }

        /// <summary>
        /// For each cavity label that has connectivity children and matches a text figure in the
        /// container's default figures, every child with a WhpaContact gets one block. The block's
        /// texts come from the wire layer and are placed on the symbol's hole boundary when one
        /// exists.
        /// </summary>
        public void ViewWireSymbol(
            BasicFigureContainer bfc, List<TextFigure> cavFigs, string libraryId)
        {
            var vh = _design.Presentor.View.ViewHandler;
            var layer = AppHelper.GetLayer(_design, MfgLayerCategory.Wires.ToString());

            // ToDictionary throws if two default text figures carry the same text, so label texts
            // in the symbol must be unique.
            var symbolFigMap = bfc.DefaultFigures.Where(f => f is TextFigure).ToDictionary(f => (f as IText).Text, f => f);

            Dictionary<string, IFigure> partNumFigMap = new Dictionary<string, IFigure>();
            // Only the first symbol returned for the library is used to find the hole boundaries.
            var symbolFcMapByLibraryId = DBCommand.GetMainSymbolFcMapByLibraryId(libraryId, SymbolViewType.MAIN);
            if (symbolFcMapByLibraryId.Count != 0)
            {
                var kv = symbolFcMapByLibraryId.First();
                var symbolId = kv.Key;
                var fc = kv.Value;

                var symbolDoc = NetObjGetter.FindOneDocument<SymbolDocument>(Tables.Symbols, symbolId, Apps.Admin.ToString());
                // Each hole key is the id of a text figure in the symbol, and its value names the
                // boundary figure. The boundary is stored under that text, with the first hole
                // winning on duplicate texts. Holes whose figures are missing are skipped.
                foreach (var item in symbolDoc.Holes)
                {
                    if (item.Value == null) continue;
                    var tFigId = item.Key;
                    var bfigId = item.Value.BoundaryAreaId;
                    var tFig = fc.FindFigure(tFigId);
                    var bFig = fc.FindFigure(bfigId);
                    if (tFig == null) continue;
                    if (bFig == null) continue;
                    // Bounds are computed here so that FitBox is ready for sizing and centring
                    // later.
                    bFig.SetBoundBoxes();
                    var hItem = tFig as IText;
                    if (partNumFigMap.ContainsKey(hItem.Text)) continue;
                    partNumFigMap.Add(hItem.Text, bFig);
                }
            }

            foreach (var cavFig in cavFigs)
            {
                // Looks up the cavity's connectivity by its unique name. A cavity without
                // connectivity or without children draws nothing.
                Connectivity connectivity = FindQueries.Schm(_design, cavFig.UniqueName);
                if (connectivity == null)
                    continue;

                if (connectivity.ExistChilds == false)
                    continue;

                IText cavTxt = cavFig;
                if (symbolFigMap.ContainsKey(cavTxt.Text) == false)
                    continue;
                TextFigure cvWithTxt = symbolFigMap[cavTxt.Text] as TextFigure;
                if (cvWithTxt == null)
                    continue;

                // A boundary is used only when a hole text equals the cavity label text exactly.
                IFigure boundary = partNumFigMap.ContainsKey(cavTxt.Text) ? partNumFigMap[cavTxt.Text] : null;

                foreach (var id in connectivity.ChildIds.Keys)
                {
                    var guide = FindQueries.Schm(_design, id);
                    // Only children that have their own children can carry the tagged wire texts.
                    if (guide.ExistChilds == false)
                        continue;

                    var whpaContact = FindQueries.EntityById<WhpaContact>(_design, guide.Id);
                    if (whpaContact == null)
                        continue;
                    string pin = whpaContact.ConnectionName;

                    string matTxt = string.Empty;
                    string csaTxt = string.Empty;
                    string colorTxt = string.Empty;
                    // Each child id maps to its tag. If several children share a tag, the last one
                    // found wins, and a missing tag leaves its text empty for ColorBlock.
                    foreach (var childId in guide.ChildIds.Keys)
                    {
                        if (guide.ChildIds[childId] == "cit_wire_mat")
                        {
                            var matFig = layer.FindFigure(childId);
                            if (matFig is IText) matTxt = (matFig as IText).Text;
                        }
                        if (guide.ChildIds[childId] == "cit_wire_csa")
                        {
                            var csaFig = layer.FindFigure(childId);
                            if (csaFig is IText) csaTxt = (csaFig as IText).Text;
                        }
                        if (guide.ChildIds[childId] == "cit_wire_color")
                        {
                            var colorFig = layer.FindFigure(childId);
                            if (colorFig is IText) colorTxt = (colorFig as IText).Text;
                        }
                    }

                    var colorBlock = ColorBlock(vh, boundary, colorTxt, csaTxt, matTxt);
                    if (colorBlock == null)
                        continue;

                    // Example without a boundary: a block with fit box Left 0, HalfWidth 4 and Top
                    // 4, next to a label at (10, 20), moves by (14, 16). Its left edge lands at
                    // 14, half a width right of the label's X, and its top at 20. With a boundary
                    // centred at (50, 30) and a block centred at (0, 0), the block moves by (50,
                    // 30).
                    Vector2D mv = new Vector2D(0, 0);
                    if (boundary == null)
                        mv = new Vector2D(cvWithTxt.X - colorBlock.FitBox.Left + colorBlock.FitBox.HalfWidth, cvWithTxt.Y - colorBlock.FitBox.Top);
                    else
                        mv = new Vector2D(boundary.FitBox.CenterX - colorBlock.FitBox.CenterX, boundary.FitBox.CenterY - colorBlock.FitBox.CenterY);

                    colorBlock.Move(mv);
                    colorBlock.SetBoundBoxes();

                    bfc.AddFigure(colorBlock);
                }
            }
        }

        /// <summary>
        /// Works like the library-based ViewWireSymbol but never uses hole boundaries. It also
        /// skips children listed in removers and aligns each block's bottom, rather than its top,
        /// with the label's Y.
        /// </summary>
        public void ViewWireSymbolByPartNumberDrawing(
            BasicFigureContainer bfc, List<TextFigure> cavFigs, Dictionary<string, string> removers)
        {
            var vh = _design.Presentor.View.ViewHandler;
            var layer = AppHelper.GetLayer(_design, MfgLayerCategory.Wires.ToString());

            var symbolFigMap = bfc.DefaultFigures.Where(f => f is TextFigure).ToDictionary(f => (f as IText).Text, f => f);

            foreach (var cavFig in cavFigs)
            {
                Connectivity connectivity = FindQueries.Schm(_design, cavFig.UniqueName);
                if (connectivity == null)
                    continue;

                if (connectivity.ExistChilds == false)
                    continue;

                IText cavTxt = cavFig;
                if (symbolFigMap.ContainsKey(cavTxt.Text) == false)
                    continue;
                TextFigure cvWithTxt = symbolFigMap[cavTxt.Text] as TextFigure;
                if (cvWithTxt == null)
                    continue;

                foreach (var id in connectivity.ChildIds.Keys)
                {
                    var guide = FindQueries.Schm(_design, id);
                    // Only the keys of removers are checked, against child ids; its values are not
                    // read.
                    if (removers.ContainsKey(guide.Id))
                        continue;

                    if (guide.ExistChilds == false)
                        continue;

                    var whpaContact = FindQueries.EntityById<WhpaContact>(_design, guide.Id);
                    if (whpaContact == null)
                        continue;
                    string pin = whpaContact.ConnectionName;

                    string matTxt = string.Empty;
                    string csaTxt = string.Empty;
                    string colorTxt = string.Empty;
                    // Each figure found for a tagged child is read as text without a type check,
                    // so it must be a text figure here.
                    foreach (var childId in guide.ChildIds.Keys)
                    {
                        if (guide.ChildIds[childId] == "cit_wire_mat")
                        {
                            var matFig = layer.FindFigure(childId);
                            matTxt = (matFig as IText).Text;
                        }
                        if (guide.ChildIds[childId] == "cit_wire_csa")
                        {
                            var csaFig = layer.FindFigure(childId);
                            csaTxt = (csaFig as IText).Text;
                        }
                        if (guide.ChildIds[childId] == "cit_wire_color")
                        {
                            var colorFig = layer.FindFigure(childId);
                            colorTxt = (colorFig as IText).Text;
                        }
                    }

                    var colorBlock = ColorBlock(vh, null, colorTxt, csaTxt, matTxt);
                    if (colorBlock == null) continue;

                    // Example: a block with Left 0, HalfWidth 4 and Bottom -4, next to a label at
                    // (10, 20), moves by (14, 24). Its bottom edge then sits on the label's Y.
                    Vector2D mv = new Vector2D(cvWithTxt.X - colorBlock.FitBox.Left + colorBlock.FitBox.HalfWidth, cvWithTxt.Y - colorBlock.FitBox.Bottom);

                    colorBlock.Move(mv);
                    colorBlock.SetBoundBoxes();

                    bfc.AddFigure(colorBlock);
                }
            }
        }

        #region Method 생성 고려

        /// <summary>
        /// Draws one block for the first wire of each pin whose harness codes share a code with the
        /// cavity's. That wire's Dummy string supplies colour and cross-section; the material is
        /// left empty. Any further matching wires are collected per pin and drawn as an overflow
        /// table beside the drawing.
        /// </summary>
        public void ViewWireSymbol(
            BasicFigureContainer bfc, CadControl cad, EntityPack ent, EntityConn cvty, SchmConn schm, string libraryId)
        {
            char[] sp = { ' ', ',', '/' };

            // Includes nested text figures, so pin labels inside compound figures can be found by
            // their text.
            var modelCavAndPinTxts = bfc.AllFigures.Where(t => t is TextFigure).ToList();
            List<Pair<EntityPack, List<EntityPack>>> childs = FindQueries.ChildPinAndWireEntitiesInDesign<EntityPack, EntityPack>(_design, _cpm.EntityMgr, cvty, schm);
            if (childs == null) return;

            // Splits on space, comma and slash. For example "A1,B2/C3" gives A1, B2, C3, and "A,
            // B" gives "A", "" and "B" because empty entries are kept.
            var cavHncs = ent.HarnessCode.Split(sp);

            Dictionary<string, List<string>> overFlowWireMap = new Dictionary<string, List<string>>();
            Dictionary<string, IFigure> partNumFigMap = new Dictionary<string, IFigure>();
            var sfMap = DBCommand.GetMainSymbolFcMapByLibraryId(libraryId, SymbolViewType.MAIN);
            var vh = cad.View.ViewHandler;

            // Measured before any block or table is added, so the border covers only the original
            // drawing, and the table is placed against that outline.
            BorderInfo bi = GetBorderInfo(bfc, vh);

            if (sfMap.Count != 0)
            {
                var kv = sfMap.First();
                var symbolId = kv.Key;
                var fc = kv.Value;

                var symbolDoc = NetObjGetter.FindOneDocument<SymbolDocument>(Tables.Symbols, symbolId, Apps.Admin.ToString());
                // Unlike the library-based overload, this one stops entirely when the symbol
                // document is missing.
                if (symbolDoc == null) return;
                foreach (var item in symbolDoc.Holes)
                {
                    if (item.Value == null) continue;
                    string tFigId = item.Key;
                    string bfigId = item.Value.BoundaryAreaId;
                    var tFig = fc.FindFigure(tFigId);
                    var bFig = fc.FindFigure(bfigId);
                    if (tFig == null) continue;
                    if (bFig == null) continue;
                    bFig.SetBoundBoxes();
                    var hItem = tFig as IText;
                    if (partNumFigMap.ContainsKey(hItem.Text)) continue;
                    partNumFigMap.Add(hItem.Text, bFig);
                }
            }

            foreach (var item in childs)
            {
                IFigure mdlCavOrPinTxt = null;
                string pinTxt;

                if (item.FirstItem == null) continue;
                if (item.SecondItem == null) continue;
                PinEntity pinEnt = item.FirstItem as PinEntity;
                if (pinEnt == null) continue;

                pinTxt = string.Empty;
                // A pin Number of -1 means there is no number, and then the pin's Name is used as
                // the label text.
                if (pinEnt.Number != -1)
                    pinTxt = pinEnt.Number.ToString();
                else if (string.IsNullOrEmpty(pinEnt.Name) == false)
                    pinTxt = pinEnt.Name;

                mdlCavOrPinTxt = partNumFigMap.ContainsKey(pinTxt) ? partNumFigMap[pinTxt] : null;

                // Each pair holds a pin entity and its wire entities. A pin with no wires draws
                // nothing.
                int dummyCnt = item.SecondItem.Count;
                if (dummyCnt == 0)
                    continue;

                // Set to 1 by the first matching wire that has a Dummy string, even if that wire
                // then draws no block. Every later matching wire of the same pin goes to the
                // overflow map.
                int newHcnCheckCnt = 0;

                for (int i = 0; i < dummyCnt; i++)
                {
                    EntityPack wireEnt = item.SecondItem[i];
                    if (string.IsNullOrEmpty(wireEnt.Dummy)) continue;

                    var wireHncs = wireEnt.HarnessCode.Split(sp);
                    var isEculdNum = false;
                    // A wire matches when any of its harness codes equals any of the cavity's
                    // codes.
                    foreach (var cavHnc in cavHncs)
                    {
                        var isExist = wireHncs.Any(wireHnc => wireHnc == cavHnc);
                        if (isExist) isEculdNum = true;
                    }
                    if (isEculdNum == false) continue;

                    if (newHcnCheckCnt == 0)
                    {
                        newHcnCheckCnt = 1;

                        // Dummy fields are separated by '/': index 1 is the colour and index 2 the
                        // cross-section. For "a/b/c", the colour is "b" and the cross-section is
                        // "c".
                        string colorTxt = wireEnt.Dummy.Split('/').IsValidIndex(1) ? wireEnt.Dummy.Split('/')[1] : string.Empty;
                        string csaTxt = wireEnt.Dummy.Split('/').IsValidIndex(2) ? wireEnt.Dummy.Split('/')[2] : string.Empty;

                        if (string.IsNullOrEmpty(colorTxt) && string.IsNullOrEmpty(csaTxt))
                            continue;

                        // The material is empty.
                        var cb = ColorBlock(vh, mdlCavOrPinTxt, colorTxt, csaTxt, "");
                        if (cb == null) continue;
                        var cbCf = cb as CompoundFigure;
                        if (cbCf.Figures == null) continue;

                        if (modelCavAndPinTxts.Count == 0) continue;
                        // Finds the label by exact text match with the pin text; the first match
                        // is used.
                        var findCavOrPinTxt = modelCavAndPinTxts.Where(f => (f as IText).Text == pinTxt);
                        if (findCavOrPinTxt.Count() == 0) continue;
                        var cavOrPinTxt = findCavOrPinTxt.First() as TextFigure;
                        Vector2D mv = new Vector2D(0, 0);

                        // The placement rule is the same as in the library-based overload: left
                        // edge half a width right of the label's X and top at its Y, or centred on
                        // the hole boundary.
                        if (mdlCavOrPinTxt == null)
                            mv = new Vector2D(cavOrPinTxt.X - cb.FitBox.Left + cb.FitBox.HalfWidth, cavOrPinTxt.Y - cb.FitBox.Top);
                        else
                            mv = new Vector2D(mdlCavOrPinTxt.FitBox.CenterX - cb.FitBox.CenterX, mdlCavOrPinTxt.FitBox.CenterY - cb.FitBox.CenterY);

                        cb.Move(mv);
                        cb.SetBoundBoxes();

                        bfc.AddFigure(cb);
                    }
                    else
                    {
                        // The overflow map is keyed by pin text and keeps the full Dummy strings
                        // in wire order.
                        if (overFlowWireMap.ContainsKey(pinTxt) == false)
                            overFlowWireMap.Add(pinTxt, new List<string>());
                        overFlowWireMap[pinTxt].Add(wireEnt.Dummy);
                    }
                }
            }

            if (overFlowWireMap.Count == 0)
                return;

            var firstKey = overFlowWireMap.Keys.First();
            // Keys are sorted as integers only when every key parses as one; otherwise they are
            // sorted as text.
            var containNumber = overFlowWireMap.Keys.All(key => { int n; return int.TryParse(key, out n); });
            Dictionary<string, List<string>> overBorderMap = new Dictionary<string, List<string>>();
            // Example: keys "10", "2", "9" are ordered 2, 9, 10 as integers, but "10", "2", "9" as
            // text if any key such as "P1" does not parse.
            if (containNumber)
                overBorderMap =
                    overFlowWireMap.OrderBy(ow => Convert.ToInt32(ow.Key)).ToDictionary(ow => ow.Key, ow => ow.Value);
            else
                overBorderMap = overFlowWireMap.OrderBy(ow => ow.Key).ToDictionary(ow => ow.Key, ow => ow.Value);

            // Sizes the table against the measured drawing height and anchors it at the drawing's
            // right edge.
            var overloadBi = GetOverFlowWireBorderInfo(bi, overBorderMap);
            if (overloadBi == null) return;

            var boundaryFig = GetOverBorderFigures(bi, overloadBi, overBorderMap);
            // The whole table is added as one compound figure after all the blocks.
            bfc.AddFigure(boundaryFig);
        }

        private BorderInfo GetBorderInfo(BasicFigureContainer bfc, IViewHandler vh)
        {
            // Each text figure is given bounds measured from its rendered text through the view
            // handler, so the outline below reflects the actual text sizes.
            var modelCavAndPinTxts = bfc.AllFigures.Where(t => t is TextFigure).ToList();
            foreach (var item in modelCavAndPinTxts)
            {
                var txt = item as IText;
                if (txt == null) continue;
                var bb = FigureItemUtil.GetTextBoundBox(txt, vh);
                item.SetBoundBoxes(bb);
            }

            // Wraps every figure only to measure the combined fit box; this compound is not added
            // to the container.
            CompoundFigure boundaryFig = new CompoundFigure(bfc.AllFigures);
            boundaryFig.SetBoundBoxes();

            Location terminalBoundaryMap = new Location
            {
                Width = boundaryFig.FitBox.Width,
                Height = boundaryFig.FitBox.Height,
                Left = boundaryFig.FitBox.Left,
                Right = boundaryFig.FitBox.Right,
                Bottom = boundaryFig.FitBox.Bottom,
                Top = boundaryFig.FitBox.Top
            };

            BorderInfo loc = new BorderInfo(terminalBoundaryMap);
            return loc;
        }

        /// <summary>
        /// Returns null when there are no overflow wires. Y decreases downward here, so the table
        /// hangs from the drawing's top. Example: a border with Right 100 and Top 50, with a table
        /// height of 30 and width of 20, gives Left 100, Right 120, Top 50 and Bottom 20.
        /// </summary>
        private BorderInfo GetOverFlowWireBorderInfo(BorderInfo bi, Dictionary<string, List<string>> overWireMap)
        {
            if (overWireMap.Count == 0) return null;

            var borderSize = GetOverBorderCoord(overWireMap, bi.BorderLoc.Height);
            if (borderSize == null) return null;
            var h = borderSize.FirstItem; var w = borderSize.SecondItem;
            Location overFlowWireLocation = new Location
            {
                Width = w,
                Height = h,
                Left = bi.BorderLoc.Right,
                Right = bi.BorderLoc.Right + w,
                Top = bi.BorderLoc.Top,
                Bottom = bi.BorderLoc.Top - h
            };

            BorderInfo loc = new BorderInfo(overFlowWireLocation);
            return loc;
        }

        /// <summary>
        /// Returns the table height as FirstItem and its width as SecondItem, or null when the
        /// lists hold no wires.
        /// </summary>
        private Pair<double, double> GetOverBorderCoord(Dictionary<string, List<string>> overWireMap, double bh)
        {
            Pair<double, double> borderSize = new Pair<double, double>();
            var totWires = 0;
            foreach (var wires in overWireMap.Values) totWires += wires.Count;

            if (totWires == 0) return null;

            // One extra row is counted for the header line.
            totWires++;

            // Example with row height r: 6 wires make 7 rows, so crh is 7r. If bh is 4r, then 7r /
            // 4r = 1.75 truncates to 1, divd is 2, the width is two standard widths, and the
            // height is capped to 4r. A crh exactly equal to bh still gives divd 2.
            double crh = totWires * SymbolDrawingSize.OverCircuitHeight;
            int divd = (int)(crh / bh) + 1;
            double w = divd * SymbolDrawingSize.StdOverFlowWidth;
            if (crh > bh) crh = bh;

            borderSize.FirstItem = crh;
            borderSize.SecondItem = w;

            return borderSize;
        }

        /// <summary>
        /// Draws the overflow table as column pairs headed "Cavity" and "OverWire". Each pin text
        /// is written in the left column, and each of its wires' colour texts one row at a time in
        /// the right column. When a pair fills to the drawing's height, drawing continues in the
        /// next pair.
        /// </summary>
        private CompoundFigure GetOverBorderFigures(BorderInfo bi, BorderInfo overBi, Dictionary<string, List<string>> overWireMap)
        {
            if (overBi == null) return null;

            var loc = overBi.BorderLoc;
            List<SegmentFigure> verticalSegs = GetVericalSegs(loc, overWireMap);
            List<IFigure> figs = new List<IFigure>();
            figs.AddRange(verticalSegs);

            // idx is the vertical line that starts the current OverWire column; idx - 1 starts the
            // Cavity column and idx + 1 closes the pair. The value 1 selects the first pair.
            int idx = 1;

            List<SegmentFigure> horiSegs = new List<SegmentFigure>();
            SegmentFigure arg1 = new SegmentFigure(new PointD(loc.Left, loc.Top), new PointD(loc.Right, loc.Top));
            arg1.StrokeColor = Color.White;
            horiSegs.Add(arg1);

            var headerTxtPairs = GetHeaderTxtPair(verticalSegs, SymbolDrawingSize.OverCircuitHeight, idx);

            figs.Add(headerTxtPairs.FirstItem);
            figs.Add(headerTxtPairs.SecondItem);

            // The line under the header sits one row below the table top.
            SegmentFigure arg2 = new SegmentFigure(new PointD(loc.Left, loc.Top - SymbolDrawingSize.OverCircuitHeight), new PointD(loc.Right, loc.Top - SymbolDrawingSize.OverCircuitHeight));
            arg2.StrokeColor = Color.White;
            horiSegs.Add(arg2);

            // height is the offset of the current wire row below the top, and totHeigth is where
            // the next pin label goes. Example: starting from r and 2r, a pin with two wires puts
            // its label at 2r and its wires at 2r and 3r, leaving the next pin's label at 4r.
            double height = SymbolDrawingSize.OverCircuitHeight;
            double totHeigth = SymbolDrawingSize.OverCircuitHeight * 2;

            foreach (var k in overWireMap.Keys)
            {
                // A key is drawn only while the current pair has all three of its vertical lines.
                if (verticalSegs.IsValidIndex(idx - 1) == false || verticalSegs.IsValidIndex(idx) == false ||
                    verticalSegs.IsValidIndex(idx + 1) == false) { continue; }
                if (overWireMap[k].Count == 0) { continue; }

                TextFigure tf = new TextFigure(k, new PointD(0, 0), SymbolDrawingSize.CirHeight);
                tf.FillColor = Color.White;
                Vector2D mv = new Vector2D(verticalSegs[idx - 1].X1 - tf.FitBox.Left, verticalSegs[idx - 1].Y1 - tf.FitBox.Top - totHeigth);
                tf.Move(mv);
                tf.SetBoundBoxes();
                figs.Add(tf);

                foreach (var hncs in overWireMap[k])
                {

                    height += SymbolDrawingSize.OverCircuitHeight;
                    totHeigth += SymbolDrawingSize.OverCircuitHeight;
                    // The colour text is taken from the third slash-separated field of the stored
                    // Dummy string. Wires without that field still advance the row counters but
                    // write nothing.
                    var colorTxt = hncs.Split('/').IsValidIndex(2) ? hncs.Split('/')[2] : string.Empty;
                    if (string.IsNullOrEmpty(colorTxt)) continue;

                    // Cyan is used when the abbreviation is not in the colour map. A colour from
                    // the map is rebuilt from R, G and B only, so the text is fully opaque.
                    Color ColorCode = Color.Cyan;
                    if (_colorMap.ContainsKey(colorTxt))
                    {
                        var c = Color.FromArgb(_colorMap[colorTxt].Argb);
                        ColorCode = Color.FromArgb(c.R, c.G, c.B);
                    }

                    TextFigure t = new TextFigure(colorTxt, new PointD(0, 0), 2.5);
                    t.FillColor = ColorCode;

                    t.SetBoundBoxes();
                    Vector2D mv2 = new Vector2D(verticalSegs[idx].X1 - t.FitBox.Left, verticalSegs[idx].Y1 - t.FitBox.Top - height);
                    t.Move(mv2);
                    t.SetBoundBoxes();
                    figs.Add(t);

                    // Once the rows reach the drawing's height and a next pair exists, the current
                    // pair is closed with a bottom line and filling restarts under a new header in
                    // the next pair.
                    if (totHeigth >= bi.BorderLoc.Height && verticalSegs.IsValidIndex(idx + 3))
                    {
                        SegmentFigure arg3 = new SegmentFigure(new PointD(verticalSegs[idx - 1].X1, loc.Bottom), new PointD(verticalSegs[idx + 1].X1, loc.Bottom));
                        arg3.StrokeColor = Color.White;
                        horiSegs.Add(arg3);

                        height = SymbolDrawingSize.OverCircuitHeight;
                        totHeigth = SymbolDrawingSize.OverCircuitHeight * 2;

                        idx = idx + 2;

                        headerTxtPairs = GetHeaderTxtPair(verticalSegs, height, idx);

                        figs.Add(headerTxtPairs.FirstItem);
                        figs.Add(headerTxtPairs.SecondItem);
                    }
                }
                // Each pin's rows are closed with a line under its last row, across the pair that
                // is current when the pin ends.
                SegmentFigure arg4 = new SegmentFigure(new PointD(verticalSegs[idx - 1].X1, loc.Top - height), new PointD(verticalSegs[idx + 1].X1, loc.Top - height));
                arg4.StrokeColor = Color.White;
                horiSegs.Add(arg4);
            }

            // The current pair's inner and right lines are cut at the last horizontal line, so the
            // final pair ends at its last row. With no pin drawn, that line is the one under the
            // header.
            if (verticalSegs.IsValidIndex(idx) && verticalSegs.IsValidIndex(idx + 1))
            {
                verticalSegs[idx].Y2 = horiSegs.Last().Y1;
                verticalSegs[idx + 1].Y2 = horiSegs.Last().Y1;
            }

            figs.AddRange(horiSegs);

            return new CompoundFigure(figs);
        }

        /// <summary>
        /// Divides the table into cnt column pairs of equal-width columns. It returns the left
        /// edge, 2 * cnt - 1 inner lines and the right edge. Example: cnt 2 gives 5 lines, indices
        /// 0 to 4, so pair one uses 0, 1, 2 and pair two uses 2, 3, 4.
        /// </summary>
        private List<SegmentFigure> GetVericalSegs(Location loc, Dictionary<string, List<string>> overFlowWireMap)
        {
            double totHeigth = SymbolDrawingSize.OverCircuitHeight * 2;
            foreach (var wires in overFlowWireMap.Values) totHeigth += wires.Count * SymbolDrawingSize.OverCircuitHeight;
            // h is the part of the total table height left over for the last pair, plus two rows.
            // It sets where the last pair's inner and right lines stop.
            double h = totHeigth % loc.Height + SymbolDrawingSize.OverCircuitHeight * 2;

            int cnt = (int)(loc.Width / SymbolDrawingSize.StdOverFlowWidth);
            int d = cnt * 2;

            var dw = (loc.Right - loc.Left) / d;
            List<SegmentFigure> verticalSegs = new List<SegmentFigure>();
            SegmentFigure arg1 = new SegmentFigure(new PointD(loc.Left, loc.Top), new PointD(loc.Left, loc.Bottom));
            arg1.StrokeColor = Color.White;
            verticalSegs.Add(arg1);

            double cutHeight = 0;
            for (int i = 0; i < cnt + (cnt - 1); i++)
            {
                var x = loc.Left + dw * (i + 1);

                // Only with more than one pair is the last inner line cut short, at index 2 * cnt
                // - 2; the right edge then reuses that same cut height.
                if (cnt > 1)
                {
                    if (i == cnt + (cnt - 2))
                        cutHeight = loc.Top - h;
                    else
                        cutHeight = loc.Bottom;
                }
                else
                {
                    cutHeight = loc.Bottom;
                }

                SegmentFigure arg2 = new SegmentFigure(new PointD(x, loc.Top), new PointD(x, cutHeight));
                arg2.StrokeColor = Color.White;
                verticalSegs.Add(arg2);
            }
            SegmentFigure arg3 = new SegmentFigure(new PointD(loc.Right, loc.Top), new PointD(loc.Right, cutHeight));
            arg3.StrokeColor = Color.White;
            verticalSegs.Add(arg3);

            return verticalSegs;
        }

        /// <summary>
        /// Moves the "Cavity" and "OverWire" header texts to the columns starting at lines idx - 1
        /// and idx, cirHeight below the lines' top. The same helper writes the header of each pair
        /// the table moves into.
        /// </summary>
        private Pair<TextFigure, TextFigure> GetHeaderTxtPair(List<SegmentFigure> verticalSegs, double cirHeight, int idx)
        {
            TextFigure tf1 = new TextFigure("Cavity", new PointD(0, 0), SymbolDrawingSize.CirHeight);
            tf1.FillColor = Color.White;
            TextFigure tf2 = new TextFigure("OverWire", new PointD(0, 0), SymbolDrawingSize.CirHeight);
            tf2.FillColor = Color.White;

            Vector2D mv1 = new Vector2D(verticalSegs[idx - 1].X1 - tf1.FitBox.Left, verticalSegs[idx - 1].Y1 - tf1.FitBox.Top - cirHeight);
            Vector2D mv2 = new Vector2D(verticalSegs[idx].X1 - tf1.FitBox.Left, verticalSegs[idx].Y1 - tf1.FitBox.Top - cirHeight);

            tf1.Move(mv1);
            tf2.Move(mv2);

            tf1.SetBoundBoxes();
            tf2.SetBoundBoxes();

            return new Pair<TextFigure, TextFigure>
            {
                FirstItem = tf1,
                SecondItem = tf2
            };
        }

        #endregion

        #endregion
    }
}

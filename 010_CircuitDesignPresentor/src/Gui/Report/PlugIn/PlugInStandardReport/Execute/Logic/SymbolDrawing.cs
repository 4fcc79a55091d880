/*
 * Builds the data for a plug symbol drawing report, in which each plug is drawn with its wire
 * names next to its cavities, grouped by harness code and laid out on pages. Do runs on a
 * background worker in fixed stages. It gathers plugs per harness code from every design and
 * matches wires to pins through glue points, then sorts the plugs. Next it packs the plugs into
 * page rows, turns the rows into border coordinates, and builds the figures. Those stages fill
 * FiguresMap, PlugPlaceMap, SymMap and SymbolsByHarnesscode. Create reads these maps, so it only
 * gives a panel after Do has succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Report.Error;
using DevExpress.XtraEditors;
using ZenbeNex;
using CircuitDesignPackage.Document;
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;
using LocalizationPackage;
using ReportResult.Gui;
using CircuitDesignPackage;
using System.Text.RegularExpressions;
using ZenbeNex.View;
using System.Windows.Forms;
using CircuitDesignPresentor.Gui.Report.Util;
// using CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport.PlugInInfo; (no file declares this namespace)
using System.Drawing;
using Lemonade;
using System.Windows.Forms.PropertyGridInternal;
using CommPackage;
using CircuitDesignPackage.Data;
// using Lemonade.Mathmatics.Vector; (no file declares this namespace)
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Setting;
using ZenbeNex.Util;
// using ZenbeNex.Style; (no file declares this namespace)
// using ZenbeNex.Factory; (no file declares this namespace)
// using ZenbeNex.Util.Text; (no file declares this namespace)
// using ZenbeNex.Transform; (no file declares this namespace)
using CircuitDesignPackage.Foundation;
using NetDataPkg.LibBaseData;
using NetDataPkg;
// using CircuitDesignPackage.Settingdb; (no file declares this namespace)
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignPresentor.Network;

namespace CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport.Execute.Logic
{
    /// <summary>
    /// Report step with two phases: Do computes every figure and placement on a worker thread and
    /// reports progress as it goes, and Create then wraps the results in a panel. The maps filled
    /// by Do are shared state between the two calls.
    /// </summary>
    public class SymbolDrawing : AboveReport
    {
        IApp _app = null;
        /// <summary>
        /// Current page and row packed into one double: the integer part is the page and the first
        /// decimal digit is the row, so 1.1 is page 1 row 1, 1.2 is its second row, and 2.1 is page
        /// 2 row 1.
        /// </summary>
        double _pageRow = 0;

        List<DesignDB> _designDbsPerBuildList;

        /// <summary>
        /// Placements per harness code key, with all pages flattened into one list; filled at the
        /// end of Do for the panel.
        /// </summary>
        Dictionary<string, List<PlugPlacementInfo>> PlugPlaceMap;
        /// <summary>
        /// Figures per harness code key: the page frame template first, then every plug's figures;
        /// Create treats null or empty as nothing to show.
        /// </summary>
        Dictionary<string, List<IFigure>> FiguresMap;
        /// <summary>
        /// One compound figure per plug symbol UniqueName; the figure holds the symbol, its wire
        /// labels and any overflow table.
        /// </summary>
        Dictionary<string, CompoundFigure> SymMap;
        /// <summary>
        /// Per harness code key, then per plug Location: connector, template and remaining figures
        /// saved for each plug.
        /// </summary>
        Dictionary<string, Dictionary<string, BasicFigureContainer>> SymbolsByHarnesscode;
        /// <summary>
        /// Per symbol UniqueName (made equal to the plug id), then per cavity text: the cavity's
        /// original fit box and how far it moved when the symbol was shrunk.
        /// </summary>
        Dictionary<string, Dictionary<string, CavityInfo>> _cavityMovementInfo;
        /// <summary>
        /// Running progress percentage shared by every stage of Do; each stage adds whole points to
        /// it.
        /// </summary>
        int _totalProgress;

        /// <summary>
        /// Used only as a set of library ids collected while reading plugs; the int value is always
        /// 0.
        /// </summary>
        Dictionary<string, int> _libIds;
        /// <summary>
        /// Library id to symbol ids; filled before the lookups in GetPlugFigs and ComparePlugSize,
        /// which use only the first id in each list.
        /// </summary>
        Dictionary<string, List<string>> _libToSymolIds;
        /// <summary>
        /// Symbol id to its figure container, loaded in Do for all collected library ids.
        /// </summary>
        Dictionary <string, BasicFigureContainer> _symbolMap;
        /// <summary>
        /// Symbol id to symbol document; its Holes give the cavity text and boundary area ids.
        /// </summary>
        Dictionary<string, SymbolDocument> _symdocMap;

        /// <summary>
        /// Minimum box for wire labels in ArrangePlugSymbols; Do sets it before that stage runs.
        /// </summary>
        Rectangle2D StdRect = null;
        /// <summary>
        /// Per plug entity id, the rectangles made by CreateDefaultSymbol; terminal plugs with no
        /// library symbol place their wire labels on these.
        /// </summary>
        Dictionary<string, List<RectangleFigure>> Rects;

        /// <summary>
        /// Gives the view handler that measures text bound boxes.
        /// </summary>
        CadControl Cad = new CadControl();
        /// <summary>
        /// One reducer shared by all plugs; SetPlugCollectionInfo sets its inputs again before each
        /// resize.
        /// </summary>
        CircuitDesignPackage.Report.Util.PlugSizeReduction Psr = new CircuitDesignPackage.Report.Util.PlugSizeReduction();

        /// <summary>
        /// Only the maps used before Do assigns them are created here; FiguresMap, PlugPlaceMap and
        /// SymbolsByHarnesscode stay null until Do builds them.
        /// </summary>
        public SymbolDrawing(ReportDocument doc, IApp app)
            : base(doc)
        {
            _app = app;
            _pageRow = 1.1;
            _totalProgress = 0;
            _designDbsPerBuildList = new List<DesignDB>();

            _libIds = new Dictionary<string, int>();
            _libToSymolIds = new Dictionary<string, List<string>>();
            _symbolMap = new Dictionary<string, BasicFigureContainer>();
            _symdocMap = new Dictionary<string, SymbolDocument>();
            _cavityMovementInfo = new Dictionary<string, Dictionary<string, CavityInfo>>();

            SymMap = new Dictionary<string, CompoundFigure>();
            Rects = new Dictionary<string, List<RectangleFigure>>();
        }

        /// <summary>
        /// Runs the stages in order and returns an empty string on success, or sets e.Cancel and
        /// returns a caption when no plug can be placed. The stages add about 10, 30, 20, 20 and 20
        /// points of progress, and the last line reports 100.
        /// </summary>
        public override string Do(Object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
            // The stages below call Worker.ReportProgress directly, so Worker is stored here
            // before any of them runs.
            this.Worker = worker;
            if(this.Worker != null) Worker.ReportProgress(_totalProgress);

            // Reading the plugs also fills _libIds, so this call must come before the symbol
            // lookup on the next line.
            Dictionary<string, List<ObjectModel>> pis = GetPlugInfoPerDesign();
            // Loads symbol containers for every library seen in the plugs; _libToSymolIds is given
            // to the same call, and later stages read both maps.
            _symbolMap = DBCommand.GetMainSymbolFcMapByLibraryIds(_libIds.Keys, SymbolViewType.Symbol, _libToSymolIds);
            // Loads the symbol documents for the same symbol ids, so GetPlugFigs can find hole and
            // boundary area pairs.
            _symdocMap = NetObjGetter.FindDocuments<SymbolDocument>(DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.SymbolEditor.ToString()), CollectionNames.Symbol, _symbolMap.Keys);

            // Sorting must come after _symbolMap and _libToSymolIds are loaded, because the size
            // sort rebuilds symbol figures from them.
            DoSorting(pis);

            if (pis.Count != 0)
            {
                //1.1만큼씩 coordInterval을 잡아주었는데, 1.1에서 +.1인 부분을 row의 index로 간주한다.
                StdRect = new Rectangle2D(0, 0, 2.56, 1.56);

                // Turns the sorted plugs into page/row buckets and then into absolute border
                // coordinates per page.
                Dictionary<string, Dictionary<int, List<PlugPlacementInfo>>> ppiMap = GetPlugPlacementInfo(pis);

                // No harness code produced a placement, which is reported the same way as having
                // no plugs.
                if (ppiMap.Keys.Count == 0)
                {
                    e.Cancel = true;
                    return _doc._lcz.GetCaption(MenuStrings.ERROR_SYMBOL_NOT_DEFINED);
                }

                // Builds FiguresMap, SymbolsByHarnesscode and SymMap from the placements; this
                // also moves the plug figures into place.
                ArrangePlugSymbols(ppiMap);

                // Flattens the page grouping into one list per key, keeping page order then
                // placement order.
                PlugPlaceMap = new Dictionary<string, List<PlugPlacementInfo>>();
                foreach (string d in ppiMap.Keys)
                    PlugPlaceMap.Add(d, ppiMap[d].SelectMany(c => c.Value).ToList());


                // Jumps straight to 100, whatever total the stage increments reached.
                if (Worker != null) Worker.ReportProgress(100);
            }
            else
            {
                // No design gave any plug.
                e.Cancel = true;
                return _doc._lcz.GetCaption(MenuStrings.ERROR_SYMBOL_NOT_DEFINED);
            }

            // An empty string means success to the caller.
            return string.Empty;
        }

        /// <summary>
        /// Returns null when Do did not build any figures. Otherwise it builds the panel from the
        /// four maps Do filled.
        /// </summary>
        public override DevExpress.XtraEditors.XtraUserControl Create()
        {
            if (FiguresMap == null || FiguresMap.Count == 0)
            {
                _app.AppendDbgTxt("FiguresMap is null");
                return null;
            }

            PnlSymbolDrawing pnlSym = new PnlSymbolDrawing(this._app, base._doc, FiguresMap, PlugPlaceMap, SymMap, SymbolsByHarnesscode);
            pnlSym.Set();
            pnlSym.Tag = _doc._lcz.GetCaption(MenuStrings.ERROR_SYMBOL_NOT_DEFINED);

            return pnlSym;
        }

        /// <summary>
        /// This report adds no custom controls.
        /// </summary>
        public override void CreateCustom(List<XtraUserControl> ucs)
        {
        }

        /// <summary>
        /// Reads plug data and rebuilds the map so its keys are inserted in ascending order; later
        /// stages walk Keys in that order.
        /// </summary>
        private Dictionary<string, List<ObjectModel>> GetPlugInfoPerDesign()
        {
            Dictionary<string, List<ObjectModel>> plugInfoMap = GetPlugDatas();

            plugInfoMap = plugInfoMap.OrderBy(c => c.Key).ToDictionary(c => c.Key, c => c.Value);

            return plugInfoMap;
        }

        /// <summary>
        /// Returns plug object models grouped by harness code key, each with the wire matches for
        /// that code. As a side effect it records every plug library id in _libIds.
        /// </summary>
        private Dictionary<string, List<ObjectModel>> GetPlugDatas()
        {
            var plugInfoMap = new Dictionary<string, List<ObjectModel>>();
            // Harness code lists may be separated by space, comma or slash.
            char[] sdelims = new char[] { ' ', ',', '/' };

            // Progress points per design for this stage total about 10. With 4 designs, the base
            // is 2.5. The steps are 2.5 > 1, which gives +2 and keeps 0.5, then 2.5 + 0.5 = 3.0,
            // which gives +3, and so on, for 10 in all.
            double baseIncreasement = 1.0 / _doc.ConnSchmMap.Count * 10.0;
            double plusByPercent = 0.0;
            double remain = 0.0;

            foreach (var designIdSchmDocMapPerDesign in _doc.ConnSchmMap)
            {
                // A design is skipped when it has no document, its database check fails, or it has
                // no plug model.
                if (designIdSchmDocMapPerDesign.Value == null)
                    continue;

                if (CheckDB(designIdSchmDocMapPerDesign.Value) == false)
                    continue;

                if (CheckModel(designIdSchmDocMapPerDesign.Value, EntityType.SCHEM_PLUG) == false)
                    continue;

                // The design's three manager ids select the schematic, connectivity and entity
                // managers used to resolve wire and pin ids.
                DesignDB dgnDb = _doc.DesignMap[designIdSchmDocMapPerDesign.Value.designId];
                string schmMgrId = _doc.DesignMap[dgnDb.Id].SchematicConnMgrId;
                string cvtyMgrId = _doc.DesignMap[dgnDb.Id].EntityConnMgrId;
                string entyMgrId = _doc.DesignMap[dgnDb.Id].EntityMgrId;


                EntityManager schmMgr = _doc.ModelMap[schmMgrId];
                EntityManager cvtyMgr = _doc.ModelMap[cvtyMgrId];
                EntityManager entyMgr = _doc.ModelMap[entyMgrId];


                // The schematic, connectivity and entity records of the plug itself.
                SchmConn ps = designIdSchmDocMapPerDesign.Value.schm;
                EntityConn pv = designIdSchmDocMapPerDesign.Value.cvty;
                EntityPack pe = designIdSchmDocMapPerDesign.Value.enty;

                // Base model for this plug; one copy per harness code is made below.
                ObjectModel pi = new ObjectModel(pe, pv, ps, null);
                pi.DesignId = designIdSchmDocMapPerDesign.Value.designId;

                // All pin–wire pairs reachable from this plug's child wires; they are filtered by
                // harness code below.
                List<MatchWireInfo> mwis = GetMatchWireInfo(dgnDb, ps, schmMgr, cvtyMgr, entyMgr);

                // A plug listing several harness codes separated by space, comma or slash is
                // entered once under each code. Empty tokens from adjacent delimiters are dropped.
                string[] harcodes = pe.HarnessCode.Split(sdelims, StringSplitOptions.RemoveEmptyEntries);
                // A plug without any harness code is still listed once, under an empty code.
                if (harcodes.Length == 0)
                    harcodes = new[] { string.Empty };

                // Only the key matters; it collects the libraries whose symbols Do loads next.
                if (!_libIds.ContainsKey(designIdSchmDocMapPerDesign.Value.enty.LibraryId))
                    _libIds.Add(designIdSchmDocMapPerDesign.Value.enty.LibraryId, 0);

                foreach (string harcode in harcodes)
                {
                    // The harness code is replaced by its HncMap entry when that entry is
                    // non-empty, so several codes can share one key.
                    string key = harcode;
                    if (_doc.HncMap.ContainsKey(harcode))
                        if (!string.IsNullOrEmpty(_doc.HncMap[harcode]))
                            key = _doc.HncMap[harcode];

                    List<MatchWireInfo> matchWireInfosPerCode = new List<MatchWireInfo>();
                    // Keeps only wires whose own code list holds this exact code. For example,
                    // plug codes "A, B" and wire code "B/C" put the wire under B only.
                    foreach (MatchWireInfo mwi in mwis)
                    {
                        if (mwi == null)
                            continue;

                        if (mwi.WireEnty == null)
                            continue;

                        bool equal = false;
                        // No RemoveEmptyEntries here, so a wire with an empty harness code splits
                        // to one empty token and matches a plug listed under the empty code.
                        string[] wireHarcodes = mwi.WireEnty.HarnessCode.Split(sdelims);
                        foreach (string harc in wireHarcodes)
                        {
                            if (harc == harcode)
                                equal = true;
                        }
                        if (equal) matchWireInfosPerCode.Add(mwi);
                    }

                    // A separate model per code, so each code can carry its own wire matches.
                    ObjectModel piPerHarcode = new ObjectModel(pi);
                    piPerHarcode.MatchInfosByChild = matchWireInfosPerCode;


                    // When two codes map to the same key and the same plug entity is already in
                    // the list, its wire matches are merged instead of adding the plug twice.
                    if (plugInfoMap.ContainsKey(key))
                    {
                        List<ObjectModel> pisPerLib = plugInfoMap[key];

                        ObjectModel sameOmPerLib = pisPerLib.Find(p => p.Enty.Id == pe.Id);
                        if (sameOmPerLib != null)
                        {
                            sameOmPerLib.MatchInfosByChild.AddRange(piPerHarcode.MatchInfosByChild);
                        }
                        else
                        {
                            plugInfoMap[key].Add(piPerHarcode);
                        }
                    }
                    else
                    {
                        plugInfoMap.Add(key, new List<ObjectModel> { piPerHarcode });
                    }
                }

                // The fractional remainder from the last whole step is added back in, so small
                // per-design increments still add up to whole progress points.
                plusByPercent += baseIncreasement + remain;
                if (plusByPercent > 1.0)
                {
                    remain = plusByPercent - (int)plusByPercent;

                    _totalProgress += (int)plusByPercent;
                    Worker.ReportProgress(_totalProgress);
                    plusByPercent = 0;
                }
            }
            return plugInfoMap;
        }

        /// <summary>
        /// Collects one MatchWireInfo for each glue element of each glued child wire of the plug.
        /// Each record pairs the pin entity the wire is glued to with the wire entity. A missing
        /// record adds two error entries of the matching kind, and that wire or glue element is
        /// skipped.
        /// </summary>
        private List<MatchWireInfo> GetMatchWireInfo(DesignDB dgnDb, SchmConn ps, EntityManager schmMgr, EntityManager cvtyMgr, EntityManager entyMgr)
        {
            List<MatchWireInfo> matchWireInfos = new List<MatchWireInfo>();

            // The plug's child ids are its connected schematic items; only wires with glue pass
            // the checks below.
            foreach (string schmId in ps.ChildIds.Keys)
            {
                // A child id with no schematic record is a parent–child error.
                SchmConn schm = schmMgr.Find<SchmConn>(schmId);
                if (schm == null)
                {
                    _eas[EntityType.SCHEM_WIRE].Add(dgnDb.Name, dgnDb.Id, schmId, string.Empty, string.Empty, (int)EntityType.SCHEM_WIRE, ReportMsg.Msg(EntityType.SCHEM_WIRE, ErrType.PARENT_CHILD, DbType.SCHM));
                    _eas[EntityType.SCHEM_WIRE].Add(dgnDb.Name, schmId, ErrType.PARENT_CHILD, ReportMsg.Msg(EntityType.SCHEM_WIRE, ErrType.PARENT_CHILD, DbType.SCHM));
                    continue;
                }
                else if (schm.Type != (int)EntityType.SCHEM_WIRE) continue;
                else if (!schm.ExistGluier) continue;
                // The wire's connectivity record links it to its entity; a missing one is logged,
                // and an empty entity id is skipped without logging.
                EntityConn cvty = cvtyMgr.Find<EntityConn>(schm.EntityConnId);
                if (cvty == null)
                {
                    _eas[EntityType.SCHEM_WIRE].Add(dgnDb.Name, dgnDb.Id, schmId, string.Empty, string.Empty, (int)EntityType.SCHEM_WIRE, ReportMsg.Msg(EntityType.SCHEM_WIRE, ErrType.CVTY_NOT_EXIST, DbType.SCHM));
                    _eas[EntityType.SCHEM_WIRE].Add(dgnDb.Name, schmId, ErrType.CVTY_NOT_EXIST, ReportMsg.Msg(EntityType.SCHEM_WIRE, ErrType.CVTY_NOT_EXIST, DbType.SCHM));
                    continue;
                }
                else if (string.IsNullOrEmpty(cvty.EntityId))
                    continue;

                EntityPack wire = null;
                // Shared entities live in the document-wide manager, and others in this design's
                // entity manager.
                if (cvty.EntityChar == EntityCharacter.Shared)
                    wire = _doc.SharedEntyMgr.Find<EntityPack>(cvty.EntityId);
                else
                    wire = entyMgr.Find<EntityPack>(cvty.EntityId);


                if (wire == null)
                {
                    _eas[EntityType.SCHEM_WIRE].Add(dgnDb.Name, dgnDb.Id, schmId, cvty.EntityId, string.Empty, (int)EntityType.SCHEM_WIRE, ReportMsg.Msg(EntityType.SCHEM_WIRE, ErrType.ENTY_NOT_EXIST, DbType.SCHM));
                    _eas[EntityType.SCHEM_WIRE].Add(dgnDb.Name, schmId, ErrType.ENTY_NOT_EXIST, ReportMsg.Msg(EntityType.SCHEM_WIRE, ErrType.ENTY_NOT_EXIST, DbType.SCHM));
                    continue;
                }

                // Each glue element points at a segment; the segment's parent is the pin it
                // belongs to.
                foreach (GluePoint gp in schm.GluePoints)
                {
                    if (gp == null) continue;

                    foreach (GlueElement ge in gp.Glueiers)
                    {
                        // Resolves segment, then parent, then the parent's connectivity, then the
                        // pin entity; a failure at any step logs a heart-wire error and skips that
                        // element.
                        SchmConn heartConn = schmMgr.Find<SchmConn>(ge.SchemSegmentId);
                        if (heartConn == null)
                        {
                            _eas[EntityType.CONCEPT_HEARTWIRE].Add(dgnDb.Name, dgnDb.Id, ge.SchemSegmentId, string.Empty, string.Empty, (int)EntityType.CONCEPT_HEARTWIRE, ReportMsg.Msg(EntityType.CONCEPT_HEARTWIRE, ErrType.PARENT_CHILD, DbType.SCHM));
                            _eas[EntityType.CONCEPT_HEARTWIRE].Add(dgnDb.Name, ge.SchemSegmentId, ErrType.PARENT_CHILD, ReportMsg.Msg(EntityType.CONCEPT_HEARTWIRE, ErrType.PARENT_CHILD, DbType.SCHM));
                            continue;
                        }

                        SchmConn parentSchmConn = schmMgr.Find<SchmConn>(heartConn.ParentId);
                        if (parentSchmConn == null)
                        {
                            _eas[EntityType.CONCEPT_HEARTWIRE].Add(dgnDb.Name, dgnDb.Id, heartConn.ParentId, string.Empty, string.Empty, (int)EntityType.CONCEPT_HEARTWIRE, ReportMsg.Msg(EntityType.CONCEPT_HEARTWIRE, ErrType.PARENT_CHILD, DbType.SCHM));
                            _eas[EntityType.CONCEPT_HEARTWIRE].Add(dgnDb.Name, heartConn.ParentId, ErrType.PARENT_CHILD, ReportMsg.Msg(EntityType.CONCEPT_HEARTWIRE, ErrType.PARENT_CHILD, DbType.SCHM));
                            continue;
                        }

                        EntityConn parentEntyConn = cvtyMgr.Find<EntityConn>(parentSchmConn.EntityConnId);
                        if (parentEntyConn == null)
                        {
                            _eas[EntityType.CONCEPT_HEARTWIRE].Add(dgnDb.Name, dgnDb.Id, heartConn.Id, string.Empty, string.Empty, (int)EntityType.CONCEPT_HEARTWIRE, ReportMsg.Msg(EntityType.CONCEPT_HEARTWIRE, ErrType.CVTY_NOT_EXIST, DbType.SCHM));
                            _eas[EntityType.CONCEPT_HEARTWIRE].Add(dgnDb.Name, parentSchmConn, ErrType.CVTY_NOT_EXIST, ReportMsg.Msg(EntityType.CONCEPT_HEARTWIRE, ErrType.CVTY_NOT_EXIST, DbType.SCHM));
                            continue;
                        }

                        // Same shared or design-local split as for the wire.
                        EntityPack pin = null;
                        if (parentEntyConn.EntityChar == EntityCharacter.Shared)
                            pin = _doc.SharedEntyMgr.Find<EntityPack>(parentEntyConn.EntityId);
                        else
                            pin = entyMgr.Find<EntityPack>(parentEntyConn.EntityId);

                        if (pin == null)
                        {
                            _eas[EntityType.CONCEPT_HEARTWIRE].Add(dgnDb.Name, dgnDb.Id, parentSchmConn.Id, parentEntyConn.EntityId, string.Empty, (int)EntityType.CONCEPT_HEARTWIRE, ReportMsg.Msg(EntityType.CONCEPT_HEARTWIRE, ErrType.ENTY_NOT_EXIST, DbType.SCHM));
                            _eas[EntityType.CONCEPT_HEARTWIRE].Add(dgnDb.Name, parentSchmConn, ErrType.ENTY_NOT_EXIST, ReportMsg.Msg(EntityType.CONCEPT_HEARTWIRE, ErrType.ENTY_NOT_EXIST, DbType.SCHM));
                            continue;
                        }
                        else
                        {
                            // One wire glued at several points yields several records, one per
                            // glue element.
                            MatchWireInfo mwi = new MatchWireInfo(pin, parentEntyConn, parentSchmConn, wire);
                            matchWireInfos.Add(mwi);
                        }
                    }
                }
            }
            return matchWireInfos;
        }

        /// <summary>
        /// Sorts each key's plug list in place by name or by symbol size, following the document's
        /// SortValue; any other value leaves the order unchanged. Progress points for this stage
        /// total about 30.
        /// </summary>
        private void DoSorting(Dictionary<string, List<ObjectModel>> pis)
        {
            // An empty map means the loops below never run, so the infinite quotient from dividing
            // by zero is never used.
            double baseIncreasement = 1.0 / pis.Keys.Count * 30.0;
            double plusByPercent = 0.0;
            double remain = 0.0;

            // List.Sort is not stable, so plugs that compare equal may change order.
            if (_doc.SortValue == "Name")
            {
                foreach (string key in pis.Keys)
                {
                    string hc = key;
                    pis[hc].Sort(ComparePlugName);

                    plusByPercent += baseIncreasement + remain;
                    if (plusByPercent > 1.0)
                    {
                        remain = plusByPercent - (int)plusByPercent;

                        _totalProgress += (int)plusByPercent;
                        Worker.ReportProgress(_totalProgress);
                        plusByPercent = 0;
                    }
                }
            }
            else if (_doc.SortValue == "Size")
            {
                // Each size comparison rebuilds both symbols' figures, so this branch costs far
                // more than sorting by name.
                foreach (string key in pis.Keys)
                {
                    string hc = key;
                    pis[hc].Sort(ComparePlugSize);

                    plusByPercent += baseIncreasement + remain;
                    if (plusByPercent > 1.0)
                    {
                        remain = plusByPercent - (int)plusByPercent;

                        _totalProgress += (int)plusByPercent;
                        Worker.ReportProgress(_totalProgress);
                        plusByPercent = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Two passes: first page/row buckets in layout units, then absolute border positions per
        /// page.
        /// </summary>
        private Dictionary<string, Dictionary<int, List<PlugPlacementInfo>>> GetPlugPlacementInfo(Dictionary<string, List<ObjectModel>> plugInfoMap)
        {
            //각 하니스코드 별로 row 단위(1.정수부-홈렬 2.row-행)의 PlugCollection Map 생성.
            //[행, [<플러그심볼, 와이어명>] ]
            Dictionary<string, SortedList<double, List<PlugCollection>>> plugCollectionMap = GetPlugCollectionPerPageRow(plugInfoMap);

            // The result is keyed by harness code, then page number, to the plugs' placements on
            // that page.
            Dictionary <string, Dictionary<int, List<PlugPlacementInfo>>> ppi = SetPlugPlacementInfo(plugCollectionMap);

            return ppi;
        }

        /// <summary>
        /// Packs each key's plugs left to right into rows and rows into pages, keyed by the packed
        /// page/row double. Along the way it builds every plug's symbol figures, wire labels and
        /// overflow map. Progress points for this stage total about 20.
        /// </summary>
        private Dictionary<string, SortedList<double, List<PlugCollection>>> GetPlugCollectionPerPageRow(Dictionary<string, List<ObjectModel>> plugInfoMap)
        {
            Dictionary<string, SortedList<double, List<PlugCollection>>> plugCollectionMap = new Dictionary<string, SortedList<double, List<PlugCollection>>>();

            CadControl cad = new CadControl();

            double sumWidth = 0.0;
            double sumHeight = 0.0;
            double remainHeight = 0.0;
            double plusByPercent = 0.0;
            double remain = 0.0;

            // Progress points are shared across keys, about 20 in total.
            double baseIncreasement = 1.0 / plugInfoMap.Keys.Count * 20.0;
            foreach (var libIdToPm in plugInfoMap)
            {
                // Each harness code key starts its own layout at page 1 row 1.
                _pageRow = 1.1;
                plugCollectionMap.Add(libIdToPm.Key, new SortedList<double, List<PlugCollection>>());

                // Width and height used start at four border intervals, which leaves the margin;
                // remainHeight is the printable height left.
                sumWidth = CircuitDesignPackage.Report.SymbolDrawingSize.PageBorderInterval * 4;
                sumHeight = CircuitDesignPackage.Report.SymbolDrawingSize.PageBorderInterval * 4;
                remainHeight = CircuitDesignPackage.Report.SymbolDrawingSize.PageHeight - CircuitDesignPackage.Report.SymbolDrawingSize.PageBorderInterval * 4;

                foreach (var pi in libIdToPm.Value)
                {
                    // Plugs lacking connectivity or entity records are logged against the design
                    // and left out of the drawing.
                    DesignDB dgnDb = _doc.DesignMap[pi.DesignId];
                    if (dgnDb == null)
                        continue;

                    if (pi.EntCvty == null)
                    {
                        _eas[EntityType.PLUG].Add(dgnDb.Name, dgnDb.Id, pi.SchmCvty.Id, string.Empty, pi.SchmCvty.Id, (int)EntityType.PLUG, ReportMsg.Msg(EntityType.PLUG, ErrType.CVTY_NOT_EXIST, DbType.SCHM));
                        _eas[EntityType.PLUG].Add(dgnDb.Name, dgnDb.Id, pi.SchmCvty.Id, string.Empty, string.Empty, (int)EntityType.PLUG, ReportMsg.Msg(EntityType.PLUG, ErrType.CVTY_NOT_EXIST, DbType.SCHM));
                        continue;
                    }

                    if (pi.Enty == null)
                    {
                        _eas[EntityType.PLUG].Add(dgnDb.Name, dgnDb.Id, pi.SchmCvty.Id, pi.EntCvty.EntityId, pi.SchmCvty.Id, (int)EntityType.PLUG, ReportMsg.Msg(EntityType.PLUG, ErrType.ENTY_NOT_EXIST, DbType.SCHM));
                        _eas[EntityType.PLUG].Add(dgnDb.Name, dgnDb.Id, pi.SchmCvty.Id, pi.EntCvty.EntityId, string.Empty, (int)EntityType.PLUG, ReportMsg.Msg(EntityType.PLUG, ErrType.ENTY_NOT_EXIST, DbType.SCHM));
                        continue;
                    }

                    // Plugs without current library data are skipped silently.
                    LibraryInfo lib = MostRecentBasicData(pi.Enty, CircuitDesignPackage.Report.ReportType.SymbolDrawing);
                    if (lib == null) continue;
                    if (lib.LibBase == null) continue;
                    LibraryBasis lb = lib.LibBase;

                    // Filled with cavity text and boundary area copies, keyed by hole id.
                    Dictionary<string, Pair<IFigure, IFigure>> cavInfoMap = new Dictionary<string, Pair<IFigure, IFigure>>();
                    bool existSymbol = false;
                    // Gives the symbol's figures: a copy of the library symbol when one exists,
                    // else generated defaults. existSymbol is set only in the library case.
                    List<IFigure> plugFigs = GetPlugFigs(pi.Enty, ref cavInfoMap, ref existSymbol);
                    if (plugFigs == null)
                    {
                        _eas[EntityType.LIB_SYM_ReportDrawing_OVER].Add(dgnDb.Name, dgnDb.Id, pi.SchmCvty.Id, pi.Enty.Id, pi.Enty.Name, (int)EntityType.PLUG, ReportMsg.Msg(EntityType.PLUG, ErrType.SYM_NOT_EXIST, DbType.SCHM));
                        _eas[EntityType.LIB_SYM_ReportDrawing_OVER].Add(pi.Enty.Name, pi.SchmCvty, ErrType.SYM_NOT_EXIST, ReportMsg.Msg(EntityType.PLUG, ErrType.SYM_NOT_EXIST, DbType.SCHM));
                        continue;
                    }

                    Dictionary<string, List<IFigure>> wireMap = new Dictionary<string, List<IFigure>>();
                    Dictionary<string, List<IFigure>> overFlowWireMap = new Dictionary<string, List<IFigure>>();
                    // Must run before the loop below, which checks symbol texts against the pin
                    // numbers this call puts in wireMap.
                    SetPinToWire(lb, pi, wireMap, overFlowWireMap, existSymbol);

                    // Any text in the symbol that is not a pin number with wires is blanked to
                    // "-".
                    foreach (IFigure fig in plugFigs)
                    {
                        IText txt = fig as IText;
                        if (txt == null) continue;
                        if (!wireMap.ContainsKey(txt.Text)) txt.Text = "-"; // 제원 오류로 매칭 하니스코드와 맞지 않는 데이터가 존재. 이 경우 >,< 기호가 붙지 않도록 하니스코드명을 초기화시킨다.
                    }

                    CompoundFigure plugSymbolFigure = new CompoundFigure(plugFigs);
                    if (plugSymbolFigure == null) continue;

                    // Records cavity positions before any resize, so later moves can be measured
                    // against them.
                    SetCavityInfo(plugSymbolFigure);

                    //PinNo순으로 정렬된 pinHoles
                    Dictionary<string, List<IFigure>> sortedWireMap = new Dictionary<string, List<IFigure>>();
                    // Overflow pins are ordered numerically when the first key has a digit,
                    // otherwise as strings; pin keys come from int.ToString, so each one parses.
                    if (overFlowWireMap.Count > 0)
                    {
                        string key = overFlowWireMap.Keys.First();

                        // The check looks only at the first key but decides how every key is
                        // sorted.
                        bool ifNumber = Regex.IsMatch(key, @"\d");
                        if (ifNumber) sortedWireMap = overFlowWireMap.OrderBy(ow => Convert.ToInt32(ow.Key)).ToDictionary(ow => ow.Key, ow => ow.Value);
                        else sortedWireMap = overFlowWireMap.OrderBy(ow => ow.Key).ToDictionary(ow => ow.Key, ow => ow.Value);
                    }

                    // The sorted copy, not overFlowWireMap, goes into PlugInfo; when there is no
                    // overflow it is an empty map.
                    PlugInfo plugInfo = new PlugInfo(pi.Enty, lb, wireMap, sortedWireMap, cavInfoMap, plugSymbolFigure, existSymbol);

                    // The three running totals are shared by reference across the key's plugs.
                    SetPlugCollectionInfo(plugCollectionMap[libIdToPm.Key], plugInfo, ref sumWidth, ref sumHeight, ref remainHeight);
                }
                // Progress is advanced once per key.
                plusByPercent += baseIncreasement + remain;
                if (plusByPercent > 1.0)
                {
                    remain = plusByPercent - (int)plusByPercent;

                    _totalProgress += (int)plusByPercent;
                    Worker.ReportProgress(_totalProgress);
                    plusByPercent = 0;
                }
            }
            return plugCollectionMap;
        }

        /// <summary>
        /// Stores the original fit box of each hole number text in the symbol, once per symbol
        /// UniqueName. Later lookups use the plug id, so these entries are found only when
        /// UniqueName equals that id.
        /// </summary>
        private void SetCavityInfo(CompoundFigure psf)
        {
            // A symbol already recorded keeps its first set of boxes.
            if (_cavityMovementInfo.ContainsKey(psf.UniqueName))
                return;

            _cavityMovementInfo.Add(psf.UniqueName, new Dictionary<string, CavityInfo>());

            foreach (IFigure fig in psf.Figures)
            {
                if (fig.Tag == null) continue;
                string tagData = fig.Tag.ToString();

                // Only texts tagged "SymbolHoleNum" are cavity numbers.
                if (tagData == "SymbolHoleNum")
                {
                    IText cavTxt = fig as IText;
                    if (cavTxt == null) continue;
                    // Blanked cavities and repeated cavity numbers are ignored; the first box per
                    // number is kept.
                    if (cavTxt.Text == "-") continue;

                    Dictionary<string, CavityInfo> resetMap = _cavityMovementInfo[psf.UniqueName];
                    if (resetMap.ContainsKey(cavTxt.Text)) continue;

                    resetMap.Add(cavTxt.Text, new CavityInfo() { CavityNo = cavTxt.Text, OriginFitBox = fig.FitBox });
                }
            }
        }

        /// <summary>
        /// After the symbol was shrunk, sets each recorded cavity's MoveVec to the shift of its
        /// text's center. For example, an original center of (10,5) and a new center of (6,3) give
        /// (-4,-2).
        /// </summary>
        private void SetCavityMovementWhenAdjustConnectorScale(PlugInfo pi)
        {
            // Nothing to do when SetCavityInfo never recorded this plug.
            if (!_cavityMovementInfo.ContainsKey(pi.Id))
                return;

            Dictionary<string, CavityInfo> resetMap = _cavityMovementInfo[pi.Id];

            //transform된 심볼 figure fitbox구해서, Dictionary<wireName, CavityInfo>에 넣어주기
            foreach (IFigure fig in pi.PlugSymbolFigure.Figures)
            {
                if (fig.Tag == null) continue;
                string tagData = fig.Tag.ToString();

                if (tagData == "SymbolHoleNum")
                {
                    IText cavTxt = fig as IText;
                    if (cavTxt == null) continue;

                    // Only cavities recorded before the resize get a vector; their CavityInfo
                    // entries are updated in place.
                    if (resetMap.ContainsKey(cavTxt.Text))
                    {
                        IRectangle2D originRect = resetMap[cavTxt.Text].OriginFitBox;
                        IRectangle2D resizeRect = fig.FitBox;
                        resetMap[cavTxt.Text].MoveVec.X = resizeRect.CenterX - originRect.CenterX;
                        resetMap[cavTxt.Text].MoveVec.Y = resizeRect.CenterY - originRect.CenterY;
                    }
                }
            }
        }

        /// <summary>
        /// The cavity text and area in CavInfoMap are separate copies, so shrinking the symbol
        /// leaves them where they were. This moves each pair by the MoveVec computed for it. It
        /// must run after SetCavityMovementWhenAdjustConnectorScale.
        /// </summary>
        private void MoveCavityWhenAdjustConnectorScale(PlugInfo pi)
        {
            // A pair is moved only when both figures exist, the first is text, and its text has a
            // recorded CavityInfo.
            foreach (string wireName in pi.CavInfoMap.Keys)
            {
                Pair<IFigure, IFigure> pair = pi.CavInfoMap[wireName];

                IFigure first = pair.FirstItem;
                if (first == null) continue;

                IFigure second = pair.SecondItem;
                if (second == null) continue;

                IText cavTxt = first as IText;
                if (cavTxt == null) continue;

                if (!_cavityMovementInfo.ContainsKey(pi.Id))
                    continue;

                Dictionary<string, CavityInfo> resetMap = _cavityMovementInfo[pi.Id];
                if (!resetMap.ContainsKey(cavTxt.Text))
                    continue;

                CavityInfo resetInfo = resetMap[cavTxt.Text];

                //figure only move
                first.Move(resetInfo.MoveVec);
                // Text bounds are measured through the view handler, and the area figure's bounds
                // are set directly.
                FigureItemUtil.SetTextBoundBoxes(first, Cad.View.ViewHandler);
                second.Move(resetInfo.MoveVec);
                second.SetBoundBoxes();
            }
        }

        /// <summary>
        /// Returns a new list of symbol figures for the plug entity; every path returns a list. It
        /// falls back to generated default figures when any step of the symbol lookup fails, and in
        /// that case replaces cavInfoMap with the generated pairs. existSymbol turns true only on
        /// the library-symbol path.
        /// </summary>
        private List<IFigure> GetPlugFigs(EntityPack ep, ref Dictionary<string, Pair<IFigure, IFigure>> cavInfoMap, ref bool existSymbol)
        {
            List<ZenbeNex.IFigure> tempFigs = new List<ZenbeNex.IFigure>();


            // Each fallback below covers one missing link: lookup maps, the library entry, its
            // symbol list, the symbol container or document, or default figures.
            if (_libToSymolIds == null || _libToSymolIds.Count == 0)
            {
                cavInfoMap = CreateDefaultFigure(ep, tempFigs);
                return tempFigs;
            }

            if (_symbolMap == null || _symbolMap.Count == 0)
            {
                cavInfoMap = CreateDefaultFigure(ep, tempFigs);
                return tempFigs;
            }

            if (!_libToSymolIds.ContainsKey(ep.LibraryId))
            {
                cavInfoMap = CreateDefaultFigure(ep, tempFigs);
                return tempFigs;
            }

            List<string> sums = _libToSymolIds[ep.LibraryId];

            if (sums.Count == 0)
            {
                cavInfoMap = CreateDefaultFigure(ep, tempFigs);
                return tempFigs;
            }

            // Only the first symbol id of the library is used.
            string sumId = sums.First();
            if (!_symbolMap.ContainsKey(sumId))
            {
                cavInfoMap = CreateDefaultFigure(ep, tempFigs);
                return tempFigs;
            }

            if (!_symdocMap.ContainsKey(sumId))
            {
                cavInfoMap = CreateDefaultFigure(ep, tempFigs);
                return tempFigs;
            }

            BasicFigureContainer bfc = _symbolMap[sumId];
            if (bfc.DefaultFigures.Count() == 0)
            {
                cavInfoMap = CreateDefaultFigure(ep, tempFigs);
                return tempFigs;
            }

            // From here the library symbol is used.
            existSymbol = true;
            SymbolDocument sd = _symdocMap[sumId];
            // For each hole with both a hole id and a boundary area id, copies the matching hole
            // text and area figure; the first entry per hole id wins.
            foreach (var sh in sd.Holes)
            {
                if (sh.Value == null) continue;

                string holeId = sh.Key;
                string areaId = sh.Value.BoundaryAreaId;
                if (string.IsNullOrEmpty(holeId)) continue;
                if (string.IsNullOrEmpty(areaId)) continue;
                if (!cavInfoMap.ContainsKey(holeId))
                {
                    cavInfoMap.Add(holeId, new Pair<IFigure, IFigure>());

                    IFigure holeTextFigById = bfc.FindFigure(holeId);
                    IFigure areaFigById = bfc.FindFigure(areaId);

                    if (holeTextFigById != null)
                    {
                        // Copies are used so that moving them later does not change the symbol
                        // container's figures.
                        IFigure copied = holeTextFigById.Copy();
                        FigureItemUtil.SetTextBoundBoxes(copied, Cad.View.ViewHandler);

                        cavInfoMap[holeId].FirstItem = copied;
                    }
                    if (areaFigById != null)
                    {
                        cavInfoMap[holeId].SecondItem = areaFigById.Copy();
                    }
                }
            }

            // Each flag turns false when a default figure carries that system variable tag.
            bool ifDefaultPinNotExist = true;
            bool ifDefaultCavNotExist = true;
            bool ifDefaultWireNotExist = true;
            bool ifDefaultHncdNotExist = true;
            bool ifDefaultPlntNotExist = true;


            // Every default figure is copied with its Tag kept, because later steps sort and fill
            // figures by tag.
            foreach (ZenbeNex.IFigure ob in bfc.DefaultFigures)
            {
                if (ob == null)
                    continue;

                if (ob.Tag != null)
                {
                    string data = ob.Tag as string;
                    if (data == SystemVariables.PinNo.ToString()) ifDefaultPinNotExist = false;
                    if (data == SystemVariables.PlugName.ToString()) ifDefaultCavNotExist = false;
                    if (data == SystemVariables.PartNo.ToString()) ifDefaultWireNotExist = false;
                    if (data == SystemVariables.CustomerNo.ToString()) ifDefaultHncdNotExist = false;
                    if (data == SystemVariables.Location.ToString()) ifDefaultPlntNotExist = false;
                }

                IFigure info = ob.Copy();
                info.Tag = ob.Tag;

                var v = info as IText;
                // Text needs bounds measured through the view handler; other figures compute their
                // own.
                if (v == null) info.SetBoundBoxes();
                else FigureItemUtil.SetTextBoundBoxes(info, this.Cad.ViewHandler);

                tempFigs.Add(info);
            }

            // A symbol with none of the five data tags gets a generated template of data fields
            // added to its figures.
            if (ifDefaultPinNotExist && ifDefaultCavNotExist && ifDefaultWireNotExist && ifDefaultHncdNotExist && ifDefaultPlntNotExist)
            {
                TemplateCreator tc = new TemplateCreator(this.Cad.ViewHandler, true, true, true, true, true);
                tc._cavInfoMap = cavInfoMap;
                
                List<RectangleFigure> rects = null;
                // Uses the generated rectangles for this entity when an earlier
                // CreateDefaultFigure call stored them.
                if (Rects.ContainsKey(ep.Id))
                    rects = Rects[ep.Id];

                List<IFigure> tpFigs = tc.CreateTemplate(tempFigs, rects);

                tempFigs.AddRange(tpFigs);
            }

            return tempFigs;
        }

        /// <summary>
        /// Generates a default symbol from library data and appends its pin texts, plain rectangles
        /// and system-variable tagged figures to figs. The returned map holds hole id to copied
        /// hole text and area pairs. When library info, its base or its extra data is missing, it
        /// returns an empty map and adds nothing.
        /// </summary>
        private Dictionary<string, Pair<IFigure, IFigure>> CreateDefaultFigure(EntityPack ep, List<IFigure> figs)
        {
            Dictionary<string, Pair<IFigure, IFigure>> retMap = new Dictionary<string, Pair<IFigure, IFigure>>();

            LibraryInfo lib = MostRecentBasicData(ep, CircuitDesignPackage.Report.ReportType.SymbolDrawing);
            if (lib == null) return retMap;
            if (lib.LibBase == null) return retMap;
            if (lib.EtcData == null) return retMap;
            string terminalType = string.Empty;
            if (lib.LibBase.Type == "Terminal") terminalType = lib.LibBase.SubType;

            // Cavity count drives the generated symbol; TERM subtype terminals use their pin
            // count.
            int cavNum = lib.EtcData.CavityNum;
            if (lib.LibBase.SubType == TerminalType.TERM.ToString()) cavNum = lib.EtcData.PinNum;

            CreateDefaultSymbol cds = new CreateDefaultSymbol(this.Cad.ViewHandler, lib.LibBase.SubType, cavNum);
            List<IFigure> dfs = cds.Run();

            // Rectangles are stored only the first time per entity, for wire placement on
            // terminals and for templates.
            if (!Rects.ContainsKey(ep.Id))
                Rects.Add(ep.Id, cds.Rects);

            if (dfs.Count != 0)
            {
                List<IFigure> pinTxts = new List<IFigure>();
                List<IFigure> rectFigs = new List<IFigure>();
                List<IFigure> figsHasUserData = new List<IFigure>();
                List<IFigure> userDataTags = new List<IFigure>();
                // Plain text figures are pin numbers and align-box texts are data fields; untagged
                // rectangles are drawn, and tagged ones mark a hole.
                foreach (IFigure fi in dfs)
                {
                    if (fi is TextFigure)
                        if (!(fi is AlignBoxTextFigure)) pinTxts.Add(fi);

                    if (fi is RectangleFigure)
                    {
                        if (fi.Tag == null) rectFigs.Add(fi);
                        else figsHasUserData.Add(fi);
                    }

                    if (fi.Tag != null)
                    {
                        string tagData = fi.Tag.ToString();
                        if (tagData == SystemVariables.PinNo.ToString() ||
                            tagData == SystemVariables.PlugName.ToString() ||
                            tagData == SystemVariables.PartNo.ToString() ||
                            tagData == SystemVariables.CustomerNo.ToString() || 
                            tagData == SystemVariables.Location.ToString())
                        {
                            userDataTags.Add(fi);
                        }
                    }
                }

                // Figures are appended in this order: pin texts, plain rectangles, data-tag
                // figures. Tagged rectangles reach the drawing only through the copies in the map.
                figs.AddRange(pinTxts);
                figs.AddRange(rectFigs);
                figs.AddRange(userDataTags);

                //cavity hole number, boundary array relation 정보 따로 기억해두기
                foreach (IFigure fi in figsHasUserData)
                {
                    if (fi == null) continue;
                    if (fi.Tag == null) continue;
                    // A tagged rectangle's Tag holds the hole id, and the pin text with that
                    // UniqueName is its cavity number.
                    string holeId = (string)(fi.Tag);
                    if (string.IsNullOrEmpty(holeId)) continue;
                    if (retMap.ContainsKey(holeId)) continue;
                    retMap.Add(holeId, new Pair<IFigure, IFigure>());

                    // Copies keep the returned pairs apart from the figures added to figs.
                    IFigure holeTxt = pinTxts.Find(c => c.UniqueName == holeId);

                    if (holeTxt != null)
                    {
                        IFigure copied = holeTxt.Copy();
                        FigureItemUtil.SetTextBoundBoxes(copied, Cad.View.ViewHandler);

                        retMap[holeId].FirstItem = copied;
                    }
                    if (fi != null)
                    {
                        retMap[holeId].SecondItem = fi.Copy();
                    }
                }
            }
            return retMap;
        }

        /// <summary>
        /// Builds one white wire-name text per matched pin and files it by pin number. Pins over
        /// their limit spill into overFlowWireMap, and each pin's kept labels are sorted and given
        /// a height by their count. For example, five wires on pin 5 of an ordinary plug give three
        /// in wireMap and two in overflow.
        /// </summary>
        private void SetPinToWire(LibraryBasis lb, ObjectModel plugOm, Dictionary<string, List<IFigure>> wireMap, Dictionary<string, List<IFigure>> overFlowWireMap, bool existSymbol)
        {
            // Matches without a PinEntity, a named wire, or a pin number other than -1 are
            // skipped.
            foreach (MatchWireInfo mwi in plugOm.MatchInfosByChild)
            {
                PinEntity pin = mwi.PinEnty as PinEntity;
                if (pin == null) continue;

                if (mwi.WireEnty == null) continue;
                if (string.IsNullOrEmpty(mwi.WireEnty.Name)) continue;

                string pinNo = string.Empty;
                if(pin.Number != -1) pinNo = pin.Number.ToString();

                if (string.IsNullOrEmpty(pinNo)) continue;

                // Created at the origin; ArrangePlugSymbols later moves it next to its cavity.
                TextFigure txt = new TextFigure(mwi.WireEnty.Name, new PointD(0, 0), CircuitDesignPackage.Report.SymbolDrawingSize.CirHeight);
                txt.FillColor = System.Drawing.Color.White;
                // The tag records the pin number, such as "5/Circuit".
                txt.Tag = pinNo.ToString() + '/' + "Circuit";

                // The first wire of a pin always goes to wireMap, whatever the limit.
                if (wireMap.ContainsKey(pinNo))
                {
                    // TERM subtype terminals without a library symbol hold up to 30 labels per
                    // pin, matching their 30 generated rectangles; other plugs hold 3.
                    if (lb.SubType == TerminalType.TERM.ToString() && !existSymbol)
                    {
                        if (wireMap[pinNo].Count >= 30)
                        {
                            if (overFlowWireMap.ContainsKey(pinNo)) overFlowWireMap[pinNo].Add(txt);
                            else overFlowWireMap.Add(pinNo, new List<IFigure> { txt });
                        }
                        else
                        {
                            wireMap[pinNo].Add(txt);
                        }
                    }
                    else
                    {
                        if (wireMap[pinNo].Count >= 3)
                        {
                            if (overFlowWireMap.ContainsKey(pinNo)) overFlowWireMap[pinNo].Add(txt);
                            else overFlowWireMap.Add(pinNo, new List<IFigure> { txt });
                        }
                        else
                        {
                            wireMap[pinNo].Add(txt);
                        }
                    }
                }
                else wireMap.Add(pinNo, new List<IFigure> { txt });
            }
            // Overflow is decided in arrival order, before this sort by wire name.
            if (wireMap.Count > 0)
            {
                foreach (string pinNo in wireMap.Keys)
                {
                    // Every entry added above is a TextFigure, so the comparer's casts succeed.
                    wireMap[pinNo].Sort(CompareWireName);
                    int circuitCount = wireMap[pinNo].Count;

                    double cirHeight = CircuitDesignPackage.Report.SymbolDrawingSize.CirHeight;

                    // One or two labels use the 회로개수하나 or 회로개수두개 heights, and three or more keep
                    // CirHeight.
                    if (circuitCount == 1) cirHeight = CircuitDesignPackage.Report.SymbolDrawingSize.회로개수하나;
                    if (circuitCount == 2) cirHeight = CircuitDesignPackage.Report.SymbolDrawingSize.회로개수두개;

                    foreach (ZenbeNex.IFigure c in wireMap[pinNo])
                    {
                        TextFigure c1 = c as TextFigure;
                        if (c1 == null) continue;
                        c1.Height = cirHeight;
                    }
                }
            }
        }

        /// <summary>
        /// Places one plug in the current page/row bucket of pcs and advances the running totals.
        /// It starts a new row when the width is used up and a new page when the height is used up.
        /// Symbols larger than the printable area are shrunk first.
        /// </summary>
        private void SetPlugCollectionInfo(SortedList<double, List<PlugCollection>> pcs, PlugInfo pi, ref double sumWidth, ref double sumHeight, ref double remainHeight)
        {
            // Sizes are rounded to whole units for the layout arithmetic.
            double bw = Math.Round(pi.PlugSymbolFigure.FitBox.Width);
            double bh = Math.Round(pi.PlugSymbolFigure.FitBox.Height);

            double pw = bw;
            double ph = bh;
            // The printable area is the page minus four border intervals in each direction.
            if (ph > CircuitDesignPackage.Report.SymbolDrawingSize.PageHeight - CircuitDesignPackage.Report.SymbolDrawingSize.PageBorderInterval * 4 || pw > CircuitDesignPackage.Report.SymbolDrawingSize.PageWidth - CircuitDesignPackage.Report.SymbolDrawingSize.PageBorderInterval * 4)
            {
                this.Psr.Bh = ph;
                this.Psr.PlugSymbolFigure = pi.PlugSymbolFigure;
                this.Psr.OrgId = pi.Id;
                IFigure resizeSymbol = this.Psr.GetSizeChangeFigure();
                pi.PlugSymbolFigure = resizeSymbol as CompoundFigure;
                // The reducer returns a new figure, and its UniqueName is set back to the plug id
                // so the cavity lookups keyed by pi.Id still find it.
                pi.PlugSymbolFigure.UniqueName = pi.Id;
                bw = Math.Round(pi.PlugSymbolFigure.FitBox.Width);
                bh = Math.Round(pi.PlugSymbolFigure.FitBox.Height);
                pw = bw;
                ph = bh;

                // The vectors must be computed before the cavity copies are moved.
                SetCavityMovementWhenAdjustConnectorScale(pi);
                MoveCavityWhenAdjustConnectorScale(pi);
            }

            // The overflow table's width widens the space this plug takes in the row.
            Pair<double, double> overFlowBorderCoord = GetOverFlowBorderCoord(pi.OverFlowWireMap, ph);

            double overLocAttribute = overFlowBorderCoord.SecondItem;

            // The first plug of a row never closes the row, even when it alone is wider than the
            // page.
            sumWidth += pw + overLocAttribute;
            // The key check means a row that holds no plug yet is never closed.
            if (sumWidth >= CircuitDesignPackage.Report.SymbolDrawingSize.PageWidth && pcs.ContainsKey(_pageRow))
            {
                // This reads the row being closed, so _pageRow must already be a key of pcs. A
                // row that holds no plug yet is not closed.
                double maxHeight = pcs[_pageRow].Max(c => c.BorderHeight);
                // The next row starts below the tallest border in the closed row plus a 5-unit
                // gap.
                sumHeight += maxHeight + 5;
                _pageRow += 0.1;
                sumWidth = pw + overLocAttribute + CircuitDesignPackage.Report.SymbolDrawingSize.PageBorderInterval * 4;

                remainHeight = CircuitDesignPackage.Report.SymbolDrawingSize.PageHeight - sumHeight;
            }
            // Gap added after every plug.
            sumWidth += 5; //grap between borders

            // When the plug no longer fits in the height left, the layout moves to the next page.
            // For example, 1.3 gives floor 1, and 1 + 1.1 = 2.1, which is page 2 row 1.
            if (remainHeight < ph)
            {
                double pageNum = Math.Floor(_pageRow);
                pageNum += 1.1;
                _pageRow = pageNum;
                sumWidth = pw + overLocAttribute + CircuitDesignPackage.Report.SymbolDrawingSize.PageBorderInterval * 4;
                sumHeight = CircuitDesignPackage.Report.SymbolDrawingSize.PageBorderInterval * 4;

                remainHeight = CircuitDesignPackage.Report.SymbolDrawingSize.PageHeight - CircuitDesignPackage.Report.SymbolDrawingSize.PageBorderInterval * 4;
            }

            // Plugs are bucketed by the packed page/row double; each pair of sizes is passed
            // twice, as border and as plug size.
            if (pcs.ContainsKey(_pageRow)) pcs[_pageRow].Add(new PlugCollection(bw, bh, pw, ph, pi));
            else pcs.Add(_pageRow, new List<PlugCollection> { new PlugCollection(bw, bh, pw, ph, pi) });
        }

        /// <summary>
        /// Returns the overflow table's height (first) and width (second). With no overflow wires
        /// it returns the pair as constructed.
        /// </summary>
        private Pair<double, double> GetOverFlowBorderCoord(Dictionary<string, List<IFigure>> overWireMap, double bh)
        {
            Pair<double, double> p = new Pair<double, double>();

            int wireCount = 0;
            // Total number of overflow labels over all pins.
            foreach (List<IFigure> c in overWireMap.Values) wireCount += c.Count;

            if (wireCount == 0) return p;

            //head의 여유를 두고서, 각 와이어 간격을 나누어 row 수를 측정.
            double overFalowHeaderHeight = CircuitDesignPackage.Report.SymbolDrawingSize.OverHeadHeight + CircuitDesignPackage.Report.SymbolDrawingSize.OverHeadInterval;
            double overFalowTxtHeight = wireCount * CircuitDesignPackage.Report.SymbolDrawingSize.OverCircuitHeight;
            double totalOverFalowHeight = overFalowHeaderHeight + overFalowTxtHeight;
            // Number of table columns: the full table height divided by the plug height, rounded
            // down, plus one. For example, a total of 25 and a plug height of 10 give 3 columns.
            int overFlowHeaderAddOnByRow = (int)(totalOverFalowHeight / bh) + 1;

            // Each column takes StdOverFlowWidth.
            double overHeight = overFlowHeaderAddOnByRow * CircuitDesignPackage.Report.SymbolDrawingSize.StdOverFlowWidth;

            // The height is capped at the plug's height, because the table wraps into more columns
            // instead of growing downward.
            if (totalOverFalowHeight > bh) totalOverFalowHeight = bh;

            p.FirstItem = totalOverFalowHeight;
            p.SecondItem = overHeight;

            return p;
        }

        /// <summary>
        /// Turns each key's page/row buckets into absolute border positions. Every plug gets a
        /// border box, and its overflow table is placed to the right of the box. The result is
        /// grouped by page. Progress points for this stage total about 20.
        /// </summary>
        private Dictionary<string, Dictionary<int, List<PlugPlacementInfo>>> SetPlugPlacementInfo(Dictionary<string, SortedList<double, List<PlugCollection>>> pcs)
        {
            ZenbeNex.PolylineFigure border = new ZenbeNex.PolylineFigure(CircuitDesignPackage.Report.SymbolDrawingSize.StdBorderPt, true);
            CompoundFigure stdBorder = new CompoundFigure(new List<ZenbeNex.IFigure>() { border });


            Dictionary<string, Dictionary<int, List<PlugPlacementInfo>>> ppiMap = new Dictionary<string, Dictionary<int, List<PlugPlacementInfo>>>();
            double nextCol = 0;
            double nextRow = 0;

            List<BorderInfo> addOnBis = new List<BorderInfo>();

            double baseIncreasement = 1.0 / pcs.Keys.Count * 20.0;
            double plusByPercent = 0.0;
            double remain = 0.0;
            foreach (string key in pcs.Keys)
            {
                // Keys are unique already, so this guard never skips.
                if (ppiMap.ContainsKey(key)) continue;

                // Column and row cursors restart for each key.
                nextCol = 0;
                nextRow = 0;
                ppiMap.Add(key, new Dictionary<int, List<PlugPlacementInfo>>());
                // Negative row heights, so adding one to a cursor moves it downward.
                Dictionary<double, double> maxHeightPerRow = GetMaxHeightInRow(stdBorder, pcs[key]);
                foreach (double idx in pcs[key].Keys)
                {
                    // The invariant culture gives "." as the separator. For example, 2.3 splits
                    // into page 2 and row 3; a value printed without a fraction is skipped.
                    string[] idxStrs = idx.ToString(System.Globalization.CultureInfo.InvariantCulture).Split('.');
                    if (idxStrs.Count() != 2) continue;

                    int page = Convert.ToInt32(idxStrs[0]);
                    int row = Convert.ToInt32(idxStrs[1]);
                    double maxHeight = maxHeightPerRow[idx];
                    // The column cursor goes to the left margin of the page, which sits page−1
                    // page widths from the left. The row cursor resets only for row 1.
                    InitRowCol(page, row, ref nextCol, ref nextRow);

                    foreach (PlugCollection pc in pcs[key][idx])
                    {
                        // Advances nextCol past the border plus a 5-unit gap.
                        BorderInfo bi = GetBorderInfo(stdBorder, pc, maxHeight, ref nextCol, ref nextRow);
                        BorderInfo overBi = GetOverFlowWireBorderInfo(bi, pc.Pi);

                        // The overflow table begins at the border's right edge, so the cursor also
                        // skips its width.
                        if (overBi != null) nextCol += overBi.BorderLoc.Width;

                        PlugPlacementInfo ppi = new PlugPlacementInfo(bi, overBi, pc.Pi);

                        if (ppiMap[key].ContainsKey(page)) ppiMap[key][page].Add(ppi);
                        else ppiMap[key].Add(page, new List<PlugPlacementInfo> { ppi });
                    }
                    // maxHeight is negative, so a tallest plug of 40 moves nextRow down by 45,
                    // which is the height plus a 5-unit gap.
                    nextRow += maxHeight - 5;
                }

                plusByPercent += baseIncreasement + remain;
                if (plusByPercent > 1.0)
                {
                    remain = plusByPercent - (int)plusByPercent;

                    _totalProgress += (int)plusByPercent;
                    Worker.ReportProgress(_totalProgress);
                    plusByPercent = 0;
                }
            }

            return ppiMap;
        }

        /// <summary>
        /// Maps each page/row key to the negated tallest PlugHeight in that row.
        /// </summary>
        private Dictionary<double, double> GetMaxHeightInRow(CompoundFigure border, SortedList<double, List<PlugCollection>> pcs)
        {
            Dictionary<double, double> d = new Dictionary<double, double>();

            foreach (var rowHasPcs in pcs.Keys)
            {
                double row = (double)rowHasPcs;

                double maxHeight = pcs[row].Max(c => c.PlugHeight);
                // Stored negated because y decreases downward in the drawing.
                d.Add(row, -maxHeight);
            }
            return d;
        }

        /// <summary>
        /// Horizontal pages sit side by side; page n starts (n−1) page widths from the left, after
        /// two border intervals.
        /// </summary>
        private void InitRowCol(int page, int row, ref double nextCol, ref double nextRow)
        {
            //1.1만큼씩 coordInterval을 잡아주었는데, 1.1에서 +.1인 부분을 row의 index로 간주한다.
            if (page == 1) nextCol = CircuitDesignPackage.Report.SymbolDrawingSize.PageBorderInterval * 2;
            else nextCol = (page - 1) * CircuitDesignPackage.Report.SymbolDrawingSize.PageWidth + CircuitDesignPackage.Report.SymbolDrawingSize.PageBorderInterval * 2;

            // Only the first row of a page starts at the top margin; later rows keep the cursor
            // left by the previous row.
            if (row == 1) nextRow = -(CircuitDesignPackage.Report.SymbolDrawingSize.PageBorderInterval * 2);
        }

        /// <summary>
        /// Returns null when there is no overflow. Otherwise it returns a box to the right of the
        /// plug's border, sharing its top edge, sized by GetOverFlowBorderCoord.
        /// </summary>
        private BorderInfo GetOverFlowWireBorderInfo(BorderInfo bi, PlugInfo pi)
        {
            if (pi.OverFlowWireMap == null) return null;
            if (pi.OverFlowWireMap.Count == 0) return null;

            double ph = pi.PlugSymbolFigure.FitBox.Height;
            // Uses the unrounded symbol height.
            Pair<double, double> overFlowBorderCoord = GetOverFlowBorderCoord(pi.OverFlowWireMap, ph);

            double overHeight = overFlowBorderCoord.FirstItem;
            double overWidth = overFlowBorderCoord.SecondItem;

            CircuitDesignPackage.Report.Location overLoc = new CircuitDesignPackage.Report.Location();
            overLoc.Width = overWidth; overLoc.Height = overHeight;
            // Top is above Bottom because y grows upward.
            overLoc.Left = bi.BorderLoc.Right;
            overLoc.Right = overLoc.Left + overWidth;
            overLoc.Top = bi.BorderLoc.Top;
            overLoc.Bottom = overLoc.Top - overHeight;
            BorderInfo biOver = new BorderInfo(overLoc);

            return biOver;
        }

        /// <summary>
        /// Places a border with its left edge at nextCol and its bottom on the row's bottom line,
        /// so borders in a row are bottom-aligned. nextCol then moves past it.
        /// </summary>
        private BorderInfo GetBorderInfo(CompoundFigure stdBorder, PlugCollection pc, double maxHeightInRow, ref double nextCol, ref double nextRow)
        {
            double bw = pc.BorderWidth;
            double bh = pc.BorderHeight;
            CircuitDesignPackage.Report.Location loc = new CircuitDesignPackage.Report.Location();
            loc.Width = bw; loc.Height = bh;
            loc.Left = nextCol;
            loc.Right = loc.Left + bw;
            // maxHeightInRow is the negated tallest height, so Bottom is the row's top cursor
            // minus the tallest height.
            loc.Bottom = nextRow + maxHeightInRow;
            loc.Top = loc.Bottom + bh;
            // Leaves a 5-unit gap before the next plug.
            nextCol = loc.Right + 5; //add interval between plugs

            BorderInfo bi = new BorderInfo(loc);
            return bi;
        }

        /// <summary>
        /// Splits a symbol's figures three ways: untagged ones form the connector, PinNo-tagged
        /// ones form the template, and other tagged ones go to remainFigures. Bounds of the two
        /// compounds are refreshed after the split.
        /// </summary>
        private void SetFigures(CompoundFigure cf, CompoundFigure connectorFigure, CompoundFigure templateFigure, List<IFigure> remainFigures)
        {
            object tagData;
            foreach (ZenbeNex.IFigure fig in cf.Figures)
            {
                tagData = fig.Tag;
                // An untagged figure is a connector outline figure.
                if (tagData == null) //plug symbol figure.
                {
                    connectorFigure.Figures.Add(fig);
                }
                else //template figure.
                {
                    if (tagData.ToString() == SystemVariables.PinNo.ToString())
                    {
                        templateFigure.Figures.Add(fig);
                    }
                    else
                    {
                        remainFigures.Add(fig);
                    }
                }
            }
            // Bounds are set after the split, so they cover only the figures moved in.
            connectorFigure.SetBoundBoxes();
            templateFigure.SetBoundBoxes();
        }

        /// <summary>
        /// For each harness code key, starts FiguresMap with a page frame wide enough for its last
        /// page. It then centers every plug symbol in its border and moves the cavity figures with
        /// it. Next it stacks wire labels at each cavity and records the plug's figures in
        /// SymbolsByHarnesscode and SymMap. Progress points for this stage total about 20.
        /// </summary>
        private void ArrangePlugSymbols(Dictionary<string, Dictionary<int, List<PlugPlacementInfo>>> ppiMap)
        {
            FiguresMap = new Dictionary<string, List<IFigure>>();
            SymbolsByHarnesscode = new Dictionary<string, Dictionary<string, BasicFigureContainer>>();


            double increment = CircuitDesignPackage.Report.SymbolDrawingSize.CirHeight + CircuitDesignPackage.Report.SymbolDrawingSize.CirInterval;

            double baseIncreasement = 1.0 / ppiMap.Keys.Count * 20.0;
            double plusByPercent = 0.0;
            double remain = 0.0;

            foreach (string key in ppiMap.Keys)
            {
                if (ppiMap[key].Count == 0) continue;

                // The highest page number sets how many pages the frame spans.
                int maxPageNum = ppiMap[key].Max(c => c.Key);

                List<IFigure> allFigures = new List<IFigure>();

                // The frame is the first figure of each key's list.
                CompoundFigure templateFigure = GetSymbolDrawingTemplateFigure(maxPageNum);
                FiguresMap.Add(key, new List<IFigure>());
                FiguresMap[key].Add(templateFigure);

                SymbolsByHarnesscode.Add(key, new Dictionary<string, BasicFigureContainer>());
                foreach (int page in ppiMap[key].Keys)
                {
                    foreach (PlugPlacementInfo ppi in ppiMap[key][page])
                    {
                        if (ppi == null) continue;
                        if (ppi.Bi == null) continue;
                        if (ppi.Pi == null) continue;

                        List<IFigure> rowFigures = new List<IFigure>();

                        //border Rect
                        CompoundFigure border = GetBorderFigures(ppi.Bi);
                        // The border box gives the area the symbol is centered in.
                        if (border == null) continue;

                        // Null when the plug has no overflow table.
                        CompoundFigure overFlowBorder = GetOverFlowBorderFigures(ppi.Bi, ppi.OverBi, ppi.Pi);

                        // Fills plug name, part and customer texts before the symbol is moved.
                        SetPlugTxtFigures(ppi.Pi, this.Cad.ViewHandler);

                        //PlugInfo
                        CompoundFigure pluginfo = ppi.Pi.PlugSymbolFigure;
                        if (pluginfo == null) continue;

                        var connectorFigure = new CompoundFigure();
                        connectorFigure.Figures = new List<IFigure>();
                        connectorFigure.Tag = "Connector";
                        var templateFigure2 = new CompoundFigure();
                        templateFigure2.Figures = new List<IFigure>();
                        templateFigure2.Tag = "Template";
                        var remainFigures = new List<IFigure>();

                        // Shift that centers the symbol in its border; the same shift is applied
                        // to the cavity copies below.
                        Vector2D move = new Vector2D(border.FitBox.CenterX - pluginfo.FitBox.CenterX, border.FitBox.CenterY - pluginfo.FitBox.CenterY);
                        pluginfo.Move(move);
                        pluginfo.SetBoundBoxes();
                        // Splits after moving, so the saved groups hold the moved figures.
                        SetFigures(pluginfo, connectorFigure, templateFigure2, remainFigures);


                        // The overflow table is drawn with the plug and saved among the remaining
                        // figures.
                        if (overFlowBorder != null)
                        {
                            rowFigures.Add(overFlowBorder);
                            remainFigures.Add(overFlowBorder);
                        }
                        rowFigures.Add(pluginfo);


                        // Only cavities whose number has wires in WireMap get labels; cavity
                        // numbers are compared with pin number strings.
                        foreach (Pair<IFigure, IFigure> wireHasCav in ppi.Pi.CavInfoMap.Values)
                        {
                            IFigure cavTextFig = wireHasCav.FirstItem;
                            IFigure cavRectFig = wireHasCav.SecondItem;

                            IText cavNoByWire = cavTextFig as IText;
                            if (cavNoByWire == null) continue;

                            if (!ppi.Pi.WireMap.ContainsKey(cavNoByWire.Text))
                                continue;

                            // Cavity copies are separate figures, so they need the same centering
                            // move.
                            if (cavTextFig != null)
                            {
                                cavTextFig.Move(move);
                                FigureItemUtil.SetTextBoundBoxes(cavTextFig, this.Cad.View.ViewHandler);
                            }

                            if (cavRectFig != null)
                            {
                                cavRectFig.Move(move);
                                cavRectFig.SetBoundBoxes();
                            }

                            // Counts down from 30 to pick generated rectangles from the last one
                            // backwards for terminal labels.
                            int foundIdx = 30;
                            double a = 0.0;
                            // With three or more labels, the stack starts one step above the
                            // cavity, so it stays centered around the cavity.
                            int count = ppi.Pi.WireMap[cavNoByWire.Text].Count;
                            if (count >= 3) a = -(CircuitDesignPackage.Report.SymbolDrawingSize.CirHeight + CircuitDesignPackage.Report.SymbolDrawingSize.CirInterval);

                            bool ifOverCirRect = false;
                            foreach (ZenbeNex.IFigure w1 in ppi.Pi.WireMap[cavNoByWire.Text])
                            {
                                ZenbeNex.IFigure w = w1;
                                FigureItemUtil.SetTextBoundBoxes((w as TextFigure), this.Cad.ViewHandler);
                                // A label narrower than StdRect gets StdRect as its bound box.
                                if (w.FitBox.Width < StdRect.Width) w.SetBoundBoxes(StdRect);

                                Vector2D v = new Vector2D(0, 0);
                                // TERM subtype terminals without a library symbol place each label
                                // on one generated rectangle. A label is skipped when its
                                // rectangle is missing.
                                if (ppi.Pi.SubType == TerminalType.TERM.ToString() && !ppi.Pi.ExistSymbol)
                                {
                                    if (Rects == null) continue;
                                    if (Rects.Count == 0) continue;
                                    if (!Rects.ContainsKey(ppi.Pi.ModelId)) continue;
                                    List<RectangleFigure> rf = Rects[ppi.Pi.ModelId];
                                    // The rectangle list must have the index before it is used.
                                    if (!rf.IsValidIndex(foundIdx - 1)) continue;
                                    RectangleFigure r = rf[foundIdx - 1];
                                    r.Move(move);
                                    r.SetBoundBoxes();
                                    IRectangle2D rect = r.FitBox;
                                    // Centers the label on the rectangle after the rectangle gets
                                    // the centering move.
                                    v.X = rect.CenterX - w.FitBox.CenterX;
                                    v.Y = rect.CenterY - w.FitBox.CenterY;
                                    w.Move(v);
                                    w.SetBoundBoxes();

                                    rowFigures.Add(w as TextFigure);
                                    remainFigures.Add(w as TextFigure);

                                    foundIdx--;
                                }
                                else
                                {
                                    // Without an area figure, the label hangs below the cavity
                                    // text, centered on it.
                                    if (cavRectFig == null)
                                    {
                                        v.X = cavTextFig.FitBox.CenterX - w.FitBox.CenterX;
                                        // Its top is placed at the cavity text's bottom, offset by
                                        // a.
                                        v.Y = cavTextFig.FitBox.Bottom - w.FitBox.Top - a;
                                    }
                                    else
                                    {
                                        // With an area figure, the label is centered on the area.
                                        v.X = cavRectFig.FitBox.CenterX - w.FitBox.CenterX;
                                        v.Y = cavRectFig.FitBox.CenterY - w.FitBox.CenterY - a;
                                    }
                                    w.Move(v);
                                    w.SetBoundBoxes();

                                    // Overlap with the cavity text is recorded, and the whole
                                    // stack is moved below afterwards.
                                    if (IsIntersectFitBox(cavTextFig.FitBox, w.FitBox, true)) ifOverCirRect = true;

                                    rowFigures.Add(w as TextFigure);
                                    remainFigures.Add(w as TextFigure);

                                    // Each later label goes one step lower. For example, three
                                    // labels with step s sit at +s, 0 and −s from center, and two
                                    // sit at 0 and −s.
                                    a += CircuitDesignPackage.Report.SymbolDrawingSize.CirHeight + CircuitDesignPackage.Report.SymbolDrawingSize.CirInterval;
                                }
                            }

                            // When any label overlapped its cavity text, every label of that pin
                            // moves so the first one's top sits CirInterval below the text.
                            if (ifOverCirRect)
                            {
                                IFigure smallerW = ppi.Pi.WireMap[cavNoByWire.Text].First();
                                Vector2D v1 = new Vector2D(0, 0);
                                // The first label in WireMap is the reference for the shift.
                                v1.Y = cavTextFig.FitBox.Bottom - smallerW.FitBox.Top - CircuitDesignPackage.Report.SymbolDrawingSize.CirInterval;

                                foreach (ZenbeNex.IFigure w in ppi.Pi.WireMap[cavNoByWire.Text])
                                {
                                    w.Move(v1);
                                    w.SetBoundBoxes();
                                }
                            }
                        }

                        //간혹가다 동일한 psfid가 존재, 그럴 경우 add exception이 펑 떨어짐..
                        Dictionary<string, BasicFigureContainer> node3 = SymbolsByHarnesscode[key];
                        // Only the first plug per Location is saved for each key.
                        if (!node3.ContainsKey(ppi.Pi.Location))
                        {
                            node3.Add(ppi.Pi.Location, new BasicFigureContainer());
                            node3[ppi.Pi.Location].SaveFigures.Add(connectorFigure);
                            node3[ppi.Pi.Location].SaveFigures.Add(templateFigure2);
                            node3[ppi.Pi.Location].SaveFigures.AddRange(remainFigures);
                        }


                        // The row figures are added to this key's figure list.
                        allFigures.AddRange(rowFigures);

                        // Row figures, and the compound that groups them, are stroked white.
                        foreach (var v in rowFigures) v.StrokeColor = System.Drawing.Color.White;

                        CompoundFigure symbol = new CompoundFigure(rowFigures);
                        symbol.StrokeColor = System.Drawing.Color.White;
                        // Only the first plug per UniqueName is stored.
                        if (!SymMap.ContainsKey(pluginfo.UniqueName))
                            SymMap.Add(pluginfo.UniqueName, symbol);
                    }
                }

                // Progress is advanced once per key.
                plusByPercent += baseIncreasement + remain;
                if (plusByPercent > 1.0)
                {
                    remain = plusByPercent - (int)plusByPercent;

                    _totalProgress += (int)plusByPercent;
                    Worker.ReportProgress(_totalProgress);
                    plusByPercent = 0;
                }

                // Plug figures follow the frame in the key's list.
                FiguresMap[key].AddRange(allFigures);
            }
        }

        /// <summary>
        /// Returns true when a corner of either box lies inside the other; the recursive flag stops
        /// the check after one swap. Boxes that cross, with no corner inside the other, give false.
        /// </summary>
        private bool IsIntersectFitBox(ZenbeNex.Kernel.IRectangle2D rec1, ZenbeNex.Kernel.IRectangle2D rec2, bool recursive)
        {
            PointD[] points1 = GeometryUtil.GetRect4Points(rec1);

            foreach (PointD p in points1)
            {
                if (GeometryUtil.IsPointInRectangle(p.X, p.Y, rec2.Left, rec2.Right, rec2.Top, rec2.Bottom)) return true;
            }

            if (recursive) return IsIntersectFitBox(rec2, rec1, false);
            else return false;
        }

        /// <summary>
        /// Builds a frame spanning maxPage pages side by side. The page frame sits at y 0 down to
        /// −PageHeight, with an inner frame inset by TemplateBorderInterval and a divider between
        /// each pair of pages.
        /// </summary>
        private CompoundFigure GetSymbolDrawingTemplateFigure(int maxPage)
        {
            int x = 0;
            // The frame is as wide as all pages together.
            double width = CircuitDesignPackage.Report.SymbolDrawingSize.PageWidth * maxPage;
            int y = 0;
            // Drawing y grows upward, so the page extends to negative y.
            double height = y - CircuitDesignPackage.Report.SymbolDrawingSize.PageHeight;

            List<IFigure> templateFigure = new List<IFigure>();

            List<SegmentFigure> divideWidthRowSegs = new List<SegmentFigure>();

            // Outer edges: top, bottom, left, right.
            IFigure[] pagesFrame = new IFigure[] {
                new SegmentFigure(new PointD(x, y), new PointD(width, y)), 
                new SegmentFigure(new PointD(x, height), new PointD(width, height)), 
                new SegmentFigure(new PointD(x, y), new PointD(x, height)), 
                new SegmentFigure(new PointD(width, y), new PointD(width, height)) 
            };

            // Inner edges in the same order, inset on every side.
            IFigure[] borderframes = new IFigure[] {
                new SegmentFigure(new PointD(x + CircuitDesignPackage.Report.SymbolDrawingSize.TemplateBorderInterval, y  - CircuitDesignPackage.Report.SymbolDrawingSize.TemplateBorderInterval), 
                    new PointD(width - CircuitDesignPackage.Report.SymbolDrawingSize.TemplateBorderInterval, y  - CircuitDesignPackage.Report.SymbolDrawingSize.TemplateBorderInterval)), 
                new SegmentFigure(new PointD(x + CircuitDesignPackage.Report.SymbolDrawingSize.TemplateBorderInterval, height + CircuitDesignPackage.Report.SymbolDrawingSize.TemplateBorderInterval), 
                    new PointD(width - CircuitDesignPackage.Report.SymbolDrawingSize.TemplateBorderInterval, height + CircuitDesignPackage.Report.SymbolDrawingSize.TemplateBorderInterval)), 


                new SegmentFigure(new PointD(x + CircuitDesignPackage.Report.SymbolDrawingSize.TemplateBorderInterval, y  - CircuitDesignPackage.Report.SymbolDrawingSize.TemplateBorderInterval), 
                    new PointD(x + CircuitDesignPackage.Report.SymbolDrawingSize.TemplateBorderInterval, height + CircuitDesignPackage.Report.SymbolDrawingSize.TemplateBorderInterval)), 
                new SegmentFigure(new PointD(width - CircuitDesignPackage.Report.SymbolDrawingSize.TemplateBorderInterval, y  - CircuitDesignPackage.Report.SymbolDrawingSize.TemplateBorderInterval), 
                    new PointD(width - CircuitDesignPackage.Report.SymbolDrawingSize.TemplateBorderInterval, height + CircuitDesignPackage.Report.SymbolDrawingSize.TemplateBorderInterval))
            };

            PenStyle dotStyle = new PenStyle()
            {
                Color = System.Drawing.Color.Gray,
                Width = 1.0f,
                DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot
            };

            // maxPage−1 dividers. For example, 3 pages give dividers at one and two page widths.
            for (int i = 1; i < maxPage; i++)
            {
                double wc = CircuitDesignPackage.Report.SymbolDrawingSize.PageWidth * (i);
                SegmentFigure sf = new SegmentFigure(new PointD(wc, y), new PointD(wc, height));
                GraphicsUtil.SetStyle(sf, dotStyle);

                divideWidthRowSegs.Add(sf);
            }

            templateFigure.AddRange(divideWidthRowSegs);
            templateFigure.AddRange(borderframes);
            templateFigure.AddRange(pagesFrame);

            CompoundFigure templateFrame = new CompoundFigure(templateFigure);

            // Every frame line, dividers included, gets a white stroke of 1.5 after the style
            // above was applied.
            foreach (IFigure f in templateFrame.Figures)
            {
                f.StrokeColor = System.Drawing.Color.White;
                f.StrokeThickness = 1.5f;
            }
            return templateFrame;
        }

        /// <summary>
        /// Draws the plug's border: an outer rectangle, a line BorderInterval below the top, a line
        /// BorderInterval above the bottom, and a center mark splitting the bottom band.
        /// </summary>
        private CompoundFigure GetBorderFigures(CircuitDesignPackage.Report.BorderInfo bi)
        {
            CircuitDesignPackage.Report.Location l = bi.BorderLoc;
            List<IFigure> borders = new List<IFigure>();

            PointD[] points = {
                    new PointD(l.Left, l.Top),
                    new PointD(l.Right, l.Top),
                    new PointD(l.Right, l.Bottom),
                    new PointD(l.Left, l.Bottom)
                };

            PolylineFigure border = new PolylineFigure(points, true);
            border.StrokeColor = System.Drawing.Color.White;

            // The two inner horizontal lines form header and footer bands.
            SegmentFigure s1 = new SegmentFigure(new PointD(l.Left, l.Top - CircuitDesignPackage.Report.SymbolDrawingSize.BorderInterval), new PointD(l.Right, l.Top - CircuitDesignPackage.Report.SymbolDrawingSize.BorderInterval));
            SegmentFigure s2 = new SegmentFigure(new PointD(l.Left, l.Bottom + CircuitDesignPackage.Report.SymbolDrawingSize.BorderInterval), new PointD(l.Right, l.Bottom + CircuitDesignPackage.Report.SymbolDrawingSize.BorderInterval));
            // Vertical line at the horizontal center, spanning only the bottom band.
            SegmentFigure s3 = new SegmentFigure(new PointD((l.Left + l.Right) / 2, l.Bottom + CircuitDesignPackage.Report.SymbolDrawingSize.BorderInterval), new PointD((l.Left + l.Right) / 2, l.Bottom));

            s1.StrokeColor = System.Drawing.Color.White;
            s2.StrokeColor = System.Drawing.Color.White;
            s3.StrokeColor = System.Drawing.Color.White;

            borders.Add(border);
            borders.Add(s1);
            borders.Add(s2);
            borders.Add(s3);
            return new CompoundFigure(borders);
        }

        /// <summary>
        /// Builds the overflow table as column pairs, cavity number on the left and wire names on
        /// the right. Labels stack down a pair until they reach the symbol's height, then continue
        /// in the next pair. The moved overflow wire labels are part of the returned compound.
        /// </summary>
        private CompoundFigure GetOverFlowBorderFigures(BorderInfo bi, BorderInfo overBi, PlugInfo pi)
        {
            if (overBi == null) return null;

            var loc = overBi.BorderLoc;
            // Segment 0 is the left edge; pair j uses segments 2j, 2j+1 and 2j+2 as its left,
            // middle and right lines.
            List<SegmentFigure> verticalSegs = GetVericalSegs(loc, pi.OverFlowWireMap);

            List<IFigure> allSegs = new List<IFigure>();
            allSegs.AddRange(verticalSegs);

            //첫 블록 세팅.
            int idx = 1;
            List<SegmentFigure> horizSegs = new List<SegmentFigure>();

            // Top line of the table.
            double top = loc.Top;
            SegmentFigure seg = new SegmentFigure(new PointD(loc.Left, top), new PointD(loc.Right, top));

            seg.StrokeColor = System.Drawing.Color.White;

            horizSegs.Add(seg);

            // The header row of the first column pair.
            Pair<TextFigure, TextFigure> headerTxts = GetHeaderTxtPair(verticalSegs, CircuitDesignPackage.Report.SymbolDrawingSize.OverHeadHeight, idx);

            allSegs.Add(headerTxts.FirstItem);
            allSegs.Add(headerTxts.SecondItem);


            // A line under the header.
            double vertLoc = loc.Top - CircuitDesignPackage.Report.SymbolDrawingSize.OverHeadHeight - CircuitDesignPackage.Report.SymbolDrawingSize.OverHeadInterval;

            seg = new SegmentFigure(new PointD(loc.Left, vertLoc), new PointD(loc.Right, vertLoc));
            seg.StrokeColor = System.Drawing.Color.White;

            horizSegs.Add(seg);

            // lmt tracks the cavity label position and addOn tracks the wire label position; both
            // advance together by one wire height.
            double lmt = CircuitDesignPackage.Report.SymbolDrawingSize.OverPinInitialHeight * 2 - 0.2;
            double addOn = CircuitDesignPackage.Report.SymbolDrawingSize.OverCircuitInitialHeight;
            Dictionary<string, List<ZenbeNex.IFigure>> sortedMap = pi.OverFlowWireMap;
            // Pins come in the order sorted when PlugInfo was built.
            foreach (string txt in sortedMap.Keys)
            {
                // Pins are skipped when the current pair's three lines are not all present.
                if (!verticalSegs.IsValidIndex(idx - 1) || !verticalSegs.IsValidIndex(idx) || !verticalSegs.IsValidIndex(idx + 1)) continue;

                if (sortedMap[txt].Count == 0) continue;
                TextFigure t = new TextFigure(txt, new PointD(0, 0), CircuitDesignPackage.Report.SymbolDrawingSize.CirHeight);
                t.Tag = "Cavity";
                t.FillColor = System.Drawing.Color.White;
                // The cavity number sits at the top of the pair's left column, lmt below the top.
                var v = new Vector2D(verticalSegs[idx - 1].X1 - t.FitBox.Left, verticalSegs[idx - 1].Y1 - t.FitBox.Top - lmt);
                t.Move(v);
                t.SetBoundBoxes();
                allSegs.Add(t);

                foreach (IFigure ow in sortedMap[txt])
                {
                    // Each wire moves both offsets down one row before it is placed.
                    addOn += CircuitDesignPackage.Report.SymbolDrawingSize.OverCircuitHeight;
                    lmt += CircuitDesignPackage.Report.SymbolDrawingSize.OverCircuitHeight;

                    // The wire name is placed in the middle column, addOn below the top.
                    Vector2D v2 = new Vector2D(verticalSegs[idx].X1 - ow.FitBox.Left, verticalSegs[idx].Y1 - ow.FitBox.Top - addOn);
                    ow.Move(v2);
                    ow.SetBoundBoxes();

                    allSegs.Add(ow);

                    //pin 들이 최대한 crowding 되었으니, 더 이상 못 적을 때가 되었음을 알림.
                    if (lmt >= pi.PlugSymbolFigure.FitBox.Height)
                    {
                        // Closes the filled pair with a line at the table's bottom.
                        seg = new SegmentFigure(new PointD(verticalSegs[idx - 1].X1, loc.Bottom), new PointD(verticalSegs[idx + 1].X1, loc.Bottom));
                        seg.StrokeColor = System.Drawing.Color.White;
                        horizSegs.Add(seg);

                        // Offsets restart for the next pair.
                        lmt = CircuitDesignPackage.Report.SymbolDrawingSize.OverPinInitialHeight * 2 - 0.2;
                        addOn = CircuitDesignPackage.Report.SymbolDrawingSize.OverCircuitInitialHeight;

                        // Moves to the next pair and repeats the header there when it exists.
                        idx = idx + 2;
                        if (verticalSegs.IsValidIndex(idx))
                        {
                            Pair<TextFigure, TextFigure> again = GetHeaderTxtPair(verticalSegs, addOn, idx);
                            allSegs.Add(again.FirstItem);
                            allSegs.Add(again.SecondItem);
                        }
                        else
                        {
                            // With no pair left, labels keep stacking in the last pair.
                            idx -= 2;
                        }
                    }
                }
                // A line under each pin's group spans the current pair.
                seg = new SegmentFigure(new PointD(verticalSegs[idx - 1].X1, loc.Top - addOn), new PointD(verticalSegs[idx + 1].X1, loc.Top - addOn));
                seg.StrokeColor = System.Drawing.Color.White;
                horizSegs.Add(seg);
            }

            // The current pair's middle and right lines are cut off at the last horizontal line
            // drawn.
            if (verticalSegs.IsValidIndex(idx) && verticalSegs.IsValidIndex(idx + 1))
            {
                verticalSegs[idx].Y2 = horizSegs.Last().Y1;
                verticalSegs[idx + 1].Y2 = horizSegs.Last().Y1;
            }

            // Horizontal lines are added after the vertical lines, headers and labels.
            allSegs.AddRange(horizSegs);

            // The tag lets the table be told apart from other figures.
            return new CompoundFigure(allSegs) { Tag = "CSOverFlowCircuits" };
        }

        /// <summary>
        /// Returns the table's vertical lines: the left edge, 2·vert−1 inner lines at even spacing,
        /// and the right edge, where vert is the number of column pairs that fit the width. The
        /// last inner line and the right edge stop where the last column's contents end.
        /// </summary>
        private List<SegmentFigure> GetVericalSegs(CircuitDesignPackage.Report.Location loc, Dictionary<string, List<ZenbeNex.IFigure>> overFlowWireMap)
        {
            double overFalowHeaderHeight = CircuitDesignPackage.Report.SymbolDrawingSize.OverHeadHeight + CircuitDesignPackage.Report.SymbolDrawingSize.OverHeadInterval;
            double overFalowTxtHeight = 0.0;
            foreach (List<IFigure> c in overFlowWireMap.Values)
                overFalowTxtHeight += c.Count * CircuitDesignPackage.Report.SymbolDrawingSize.OverCircuitHeight;

            double totalOverFalowHeight = overFalowHeaderHeight + overFalowTxtHeight;

            // The remainder of the content height after filling whole columns, plus two wire
            // heights, gives where the last column ends.
            double overCirOffset = totalOverFalowHeight % loc.Height + CircuitDesignPackage.Report.SymbolDrawingSize.OverCircuitHeight * 2;

            // Pairs that fit the width. The width came from a column count times StdOverFlowWidth,
            // so this normally gives that count back.
            int vert = (int)(loc.Width / CircuitDesignPackage.Report.SymbolDrawingSize.StdOverFlowWidth);
            int totalVert = vert * 2;
            double stdVert = (loc.Right - loc.Left) / totalVert;

            List<SegmentFigure> lineSegs = new List<SegmentFigure>();

            SegmentFigure seg = new SegmentFigure(new PointD(loc.Left, loc.Top), new PointD(loc.Left, loc.Bottom));
            seg.StrokeColor = System.Drawing.Color.White;
            lineSegs.Add(seg);

            double y = 0;
            // For example, vert = 2 gives inner lines at i = 0, 1 and 2, with i = 2 shortened, for
            // 5 segments in all.
            for (int i = 0; i < vert + (vert - 1); i++)
            {
                double x = loc.Left + stdVert * (i + 1);

                // With a single pair, nothing is shortened.
                if (vert > 1) { if (i == vert + (vert - 2)) y = loc.Top - overCirOffset; else y = loc.Bottom; }
                else { y = loc.Bottom; }

                seg = new SegmentFigure(new PointD(x, loc.Top), new PointD(x, y));
                seg.StrokeColor = System.Drawing.Color.White;
                lineSegs.Add(seg);
            }
            // The right edge ends where the last inner line ended.
            seg = new SegmentFigure(new PointD(loc.Right, loc.Top), new PointD(loc.Right, y));
            seg.StrokeColor = System.Drawing.Color.White;
            lineSegs.Add(seg);
            return lineSegs;
        }

        /// <summary>
        /// Makes the "Cavity" and "Overwire" headers for the pair whose left line is idx−1. The
        /// headers are placed cirHeight below the top of columns idx−1 and idx.
        /// </summary>
        private Pair<TextFigure, TextFigure> GetHeaderTxtPair(List<SegmentFigure> verticalSegs, double cirHeight, int idx)
        {
            TextFigure headerTxt1 = new TextFigure("Cavity", new PointD(0, 0), CircuitDesignPackage.Report.SymbolDrawingSize.OverHeadHeight);
            headerTxt1.FillColor = System.Drawing.Color.White;
            TextFigure headerTxt2 = new TextFigure("Overwire", new PointD(0, 0), CircuitDesignPackage.Report.SymbolDrawingSize.OverHeadHeight);
            headerTxt2.FillColor = System.Drawing.Color.White;

            // Both vectors are measured from headerTxt1's box.
            Vector2D v = new Vector2D(verticalSegs[idx - 1].X1 - headerTxt1.FitBox.Left, verticalSegs[idx - 1].Y1 - headerTxt1.FitBox.Top - cirHeight);
            Vector2D v1 = new Vector2D(verticalSegs[idx].X1 - headerTxt1.FitBox.Left, verticalSegs[idx].Y1 - headerTxt1.FitBox.Top - cirHeight);
            headerTxt1.Move(v);
            headerTxt2.Move(v1);

            headerTxt1.SetBoundBoxes();
            headerTxt2.SetBoundBoxes();

            // FirstItem is the cavity header and SecondItem is the wire header.
            var retPair = new Pair<TextFigure, TextFigure>()
            {
                FirstItem = headerTxt1,
                SecondItem = headerTxt2
            };

            return retPair;
        }

        /// <summary>
        /// Fills the symbol's align-box data fields from the plug by tag: PlugName gets Location,
        /// PartNo gets PARTNo, CustomerNo gets CustomerNo, and Location gets SerialNo. Every tagged
        /// align-box text is then colored, resized and aligned again.
        /// </summary>
        private void SetPlugTxtFigures(PlugInfo pi, IViewHandler vh)
        {
            foreach (IFigure fig in pi.PlugSymbolFigure.Figures)
            {
                AlignBoxTextFigure atf = fig as AlignBoxTextFigure;
                if (atf == null) continue;
                if (atf.Tag == null) continue;
                string tagData = atf.Tag.ToString();

                // Tags other than these four keep their text but are still styled and aligned.
                if (tagData == SystemVariables.PlugName.ToString()) atf.Text = pi.Location;
                else if (tagData == SystemVariables.PartNo.ToString()) atf.Text = pi.PARTNo;
                else if (tagData == SystemVariables.CustomerNo.ToString()) atf.Text = pi.CustomerNo;
                else if (tagData == SystemVariables.Location.ToString()) atf.Text = pi.SerialNo;


                // Styling and alignment run after the text is set, so the box fits the new text.
                atf.StrokeColor = System.Drawing.Color.White;
                atf.FillColor = System.Drawing.Color.White;
                atf.Height = CircuitDesignPackage.Report.SymbolDrawingSize.TxtHeight;

                SetAlign(atf, vh);
            }
        }

        /// <summary>
        /// Measures the text again through the view handler, then moves it so it sits in its align
        /// box by the box corners, rotation and alignment category.
        /// </summary>
        private void SetAlign(AlignBoxTextFigure ctf, IViewHandler vh)
        {
            if (ctf == null) return;

            #region 정렬 추가

            // The new bound box must come first; the move vector is computed from it.
            Rectangle2D txtfitbox = FigureItemUtil.GetTextBoundBox(ctf, vh);
            ctf.SetBoundBoxes(txtfitbox);

            double aboxX1 = ctf.AlignBoxX1;
            double aboxY1 = ctf.AlignBoxY1;
            double aboxX2 = ctf.AlignBoxX2;
            double aboxY2 = ctf.AlignBoxY2;

            double ang = ctf.RotationAngle;
            int alignCate = ctf.AlignCategory;
            // The vector comes from the align box corners, the rotation and the alignment
            // category.
            Vector2D v = FigureItemUtil.GetAlignBoxTextMoveVector(ctf, vh, aboxX1, aboxY1, aboxX2, aboxY2, ang, alignCate);

            ctf.MoveSelfOnly(v);

            #endregion
        }

        /// <summary>
        /// Orders wire labels by their text with LogicalComparer.StringCompare.
        /// </summary>
        private int CompareWireName(IFigure f1, IFigure f2)
        {
            IText w1 = f1 as IText;
            IText w2 = f2 as IText;

            return LogicalComparer.StringCompare(w1.Text, w2.Text);
        }

        /// <summary>
        /// Orders plugs by entity name with LogicalComparer.StringCompare.
        /// </summary>
        private int ComparePlugName(ObjectModel p1, ObjectModel p2)
        {
            return LogicalComparer.StringCompare(p1.Enty.Name, p2.Enty.Name);
        }

        /// <summary>
        /// Orders plugs by the rounded width and height of their symbols. Each symbol is built the
        /// same way GetPlugFigs picks it: the non-text library figures of the first symbol id, or
        /// generated defaults. List.Sort calls this once per comparison, rebuilding both symbols
        /// every time.
        /// </summary>
        private int ComparePlugSize(ObjectModel om1, ObjectModel om2)
        {
            double w1 = 0.0, w2 = 0.0;
            double h1 = 0.0, h2 = 0.0;

            List<string> p1SymIds = new List<string>();
            List<string> p2SymIds = new List<string>();
            string p1SymId = string.Empty;
            string p2SymId = string.Empty;

            // A library without any symbol id leaves the id empty, so the default figures are
            // used.
            if (_libToSymolIds.ContainsKey(om1.Enty.LibraryId))
            {
                p1SymIds = _libToSymolIds[om1.Enty.LibraryId];
                if (p1SymIds != null)
                {
                    if (p1SymIds.Count != 0)
                        p1SymId = p1SymIds.First();
                }
            }
            if (_libToSymolIds.ContainsKey(om2.Enty.LibraryId))
            {
                p2SymIds = _libToSymolIds[om2.Enty.LibraryId];
                if (p2SymIds != null)
                {
                    if (p2SymIds.Count != 0)
                        p2SymId = p2SymIds.First();
                }
            }

            CompoundFigure psf1 = null, psf2 = null;
            List<IFigure> psfs1 = new List<IFigure>();
            List<IFigure> psfs2 = new List<IFigure>();

            // Text is left out so labels do not change the measured outline.
            if (_symbolMap.ContainsKey(p1SymId))
            {
                BasicFigureContainer bfc1 = _symbolMap[p1SymId];
                if (bfc1 != null)
                {
                    foreach (IFigure f in bfc1.DefaultFigures)
                    {
                        IFigure f1 = f;
                        if (f1 == null) continue;
                        if (f1 is IText) continue;
                        psfs1.Add(f1.Copy());
                    }
                }
            }
            else
            {
                // This also stores the generated rectangles in Rects the first time for this
                // entity, before GetPlugFigs runs.
                CreateDefaultFigure(om1.Enty, psfs1);
            }

            if (_symbolMap.ContainsKey(p2SymId))
            {
                BasicFigureContainer bfc2 = _symbolMap[p2SymId];
                if (bfc2 != null)
                {
                    foreach (IFigure f in bfc2.DefaultFigures)
                    {
                        IFigure f2 = f;
                        if (f2 == null) continue;
                        if (f2 is IText) continue;
                        psfs2.Add(f2.Copy());
                    }
                }
            }
            else
            {
                CreateDefaultFigure(om2.Enty, psfs2);
            }


            psf1 = new CompoundFigure(psfs1);
            psf1.SetBoundBoxes();

            psf2 = new CompoundFigure(psfs2);
            psf2.SetBoundBoxes();

            // Rounded to whole units, as in SetPlugCollectionInfo.
            w1 = Math.Round(psf1.FitBox.Width);
            h1 = Math.Round(psf1.FitBox.Height);
            w2 = Math.Round(psf2.FitBox.Width);
            h2 = Math.Round(psf2.FitBox.Height);

            // Width and height of both plugs, plus the models, go to the shared size comparer.
            return LogicalComparer.SizeCompare(w1, w2, h1, h2, om1, om2);
        }

        /// <summary>
        /// Returns "-" for null or empty text, otherwise the text unchanged.
        /// </summary>
        private string GetPlugStr(string str)
        {
            return !string.IsNullOrEmpty(str) ? str : "-";
        }
    }
}

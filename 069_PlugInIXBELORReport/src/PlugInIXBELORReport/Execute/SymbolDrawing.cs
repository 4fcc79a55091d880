/*
 * Builds a paged drawing of connector (plug) symbols, one sheet set per harness-code sort key,
 * with the wire names glued to each cavity written on or beside it. Do runs on a background
 * worker. GetPlugDatas groups plug entities and their glued wires by harness code and records each
 * library id, and Do uses those ids to load library symbols, symbol documents and cavity counts.
 * GetPlugCollectionPerPageRow sizes each symbol and gives it a page/row key, SetPlugPlacementInfo
 * turns the keys into border rectangles, and ArrangePlugSymbols builds the figures into FiguresMap
 * and SymMap. Create hands those maps to a panel, so it has to run after Do; lookup failures are
 * logged in the inherited _eas tables and the item is skipped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CommPackage;
using CircuitDesignPackage.Foundation;
using CircuitDesignPresentor;
using NetDataPkg;
using NetDataPkg.LibBaseData;
using ZenbeNex;
using DevExpress.XtraEditors;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Report;
using ZenbeNex.View;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.Helper.Library;
using System.Drawing.Drawing2D;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade;
using MsgPack.Serialization;
using ZenbeNex.Kernel;
using Report = CircuitDesignPackage.Report;

namespace PlugInIXBELORReport.Execute
{
    /// <summary>
    /// Do fills _libIds and SymMap without clearing them first, so a second Do on the same instance
    /// adds to the entries of the first run.
    /// </summary>
    public class SymbolDrawing : AboveReport
    {
        #region Property

        IApp _app;
        /// <summary>
        /// Page/row key of the row being filled: the whole part is the page and each tenth is a
        /// row, so 1.1 is page 1, row 1. SetPlugCollectionInfo moves it and SetPlugPlacementInfo
        /// decodes it.
        /// </summary>
        double _pageRow;
        List<DesignDB> _designDbsPerBuildList;

        MessagePackSerializer<object> _szObj;
        MessagePackSerializer<string> _szStr;

        /// <summary>
        /// Per sort key, every placement of its plugs with all pages concatenated; Create passes it
        /// to the panel.
        /// </summary>
        Dictionary<string, List<PlugPlacementInfo>> PlugPlaceMap;
        /// <summary>
        /// Per sort key, the page template figure followed by every border, table, symbol and label
        /// figure. It stays null until Do reaches ArrangePlugSymbols, and Create returns null while
        /// it is null or empty.
        /// </summary>
        Dictionary<string, List<IFigure>> FiguresMap;
        /// <summary>
        /// Per symbol UniqueName, the whole drawn plug (border, table, symbol and labels) as one
        /// white compound figure.
        /// </summary>
        Dictionary<string, CompoundFigure> SymMap;

        /// <summary>
        /// Running progress percentage shared by all stages; each stage adds its slice in steps
        /// larger than 1.
        /// </summary>
        double _totalProgress;
        /// <summary>
        /// Set of the library ids of the plugs met in GetPlugDatas; only the keys are read, to load
        /// symbols, symbol documents and cavity data.
        /// </summary>
        Dictionary<string, int> _libIds;
        /// <summary>
        /// Library id to its symbol ids; GetPlugFigs uses only the first id of each list.
        /// </summary>
        Dictionary<string, List<string>> _libToSymolIds;
        /// <summary>
        /// Symbol id to the symbol's loaded figure container.
        /// </summary>
        Dictionary<string, BasicFigureContainer> _symbolMap;
        /// <summary>
        /// Symbol id to its symbol document, whose Holes pair each cavity id with an inner boundary
        /// area id.
        /// </summary>
        Dictionary<string, SymbolDocument> _symdocMap;

        /// <summary>
        /// Library id to extra library data; its CavityNum sizes the generated default symbol.
        /// </summary>
        Dictionary<string, ETCData> _etcDatas;
        #endregion

        #region
        /// <summary>
        /// Only creates empty maps and the serializers; FiguresMap and PlugPlaceMap stay null until
        /// Do gets past the grouping step.
        /// </summary>
        public SymbolDrawing(ReportDocument doc, IApp app)
            : base(doc)
        {
            _app = app;
            _pageRow = 1.1;
            _totalProgress = 0;
            _designDbsPerBuildList = new List<DesignDB>();
            SymMap = new Dictionary<string, CompoundFigure>();
            _libIds = new Dictionary<string, int>();
            _libToSymolIds = new Dictionary<string, List<string>>();
            _symbolMap = new Dictionary<string, BasicFigureContainer>();
            _symdocMap = new Dictionary<string, SymbolDocument>();
            _etcDatas = new Dictionary<string, ETCData>();

            _szObj = MessagePackSerializer.Get<object>();
            _szStr = MessagePackSerializer.Get<string>();
        }
        #endregion
        #region override method
        /// <summary>
        /// Runs the whole build. When sender is not a BackgroundWorker, _bw is null and the opening
        /// progress report is skipped.
        /// </summary>
        public override string Do(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker bw = sender as System.ComponentModel.BackgroundWorker;
            _bw = bw;
            if (_bw != null)
                _bw.ReportProgress((int)_totalProgress);

            // Has to come first: it fills _libIds, which the three loads below read.
            Dictionary<string, List<ObjectModel>> plugInfoMap = GetPlugInfoPerDesign();

            // The libraries' main symbols and their documents, read as the symbol editor keeps
            // them (its database: the drawings and the symbol documents).
            _symbolMap = CircuitDesignPresentor.Network.NetObjGetter.GetMainSymbolFcMapByLibraryIds(_libIds.Keys, SymbolViewType.Symbol, _libToSymolIds);

            // Symbol documents are fetched for the same ids as _symbolMap, so a symbol missing
            // from either map makes GetPlugFigs fall back to CreateDefaultFigure.
            _symdocMap = CircuitDesignPresentor.Network.NetObjGetter.FindDocuments<SymbolDocument>(
               DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.SymbolEditor.ToString())
               , CollectionNames.SymbolDocument
               , _symbolMap.Keys, null);

            // Cavity counts per library, read only when GetPlugFigs falls back to a generated
            // default symbol.
            _etcDatas = DBCommand.GetETCDatas(_libIds.Keys.ToList());

            string msg;
            // When no plug survives the filters, the run is marked cancelled and the localized
            // caption is returned as the message.
            if (plugInfoMap.Count != 0)
            {
                // Placements are keyed by sort key and then by page number; ArrangePlugSymbols
                // draws them before the pages are concatenated below.
                Dictionary<string, Dictionary<int, List<PlugPlacementInfo>>> ppiMap = GetPlugPlacementInfo(plugInfoMap);
                ArrangePlugSymbols(ppiMap);
                PlugPlaceMap = new Dictionary<string, List<PlugPlacementInfo>>();
                // These keys are the harness-code sort keys from GetPlugDatas, not design ids.
                // SelectMany joins each key's page lists in the order the pages were added.
                foreach (string designId in ppiMap.Keys)
                    PlugPlaceMap.Add(designId, ppiMap[designId].SelectMany(d => d.Value).ToList());
                // Sets the bar to 100 at the end, since the stage slices only advance it in steps
                // above 1.
                if (_bw != null)
                    _bw.ReportProgress(100);
            }
            else
            {
                e.Cancel = true;
                msg = _doc._lcz.GetCaption(LocalizationPackage.MenuStrings.MSG_REMOVE_PLUG1);
                return msg;
            }
            // An empty message tells the caller the build succeeded.
            msg = string.Empty;
            return msg;
        }

        /// <summary>
        /// Builds the result panel from the maps Do filled. It returns null when Do produced no
        /// figures, for example after the cancel path.
        /// </summary>
        public override DevExpress.XtraEditors.XtraUserControl Create()
        {
            if (FiguresMap == null)
                return null;
            else if (FiguresMap.Count == 0)
                return null;

            // The panel as the current symbol drawing report builds it (051 SymbolDrawing): this
            // report keeps no symbols per harness code, and the panel draws its pages in Set.
            var pnl = new ReportResult.Gui.PnlSymbolDrawing(_app, _doc, FiguresMap, PlugPlaceMap, SymMap,
                new Dictionary<string, Dictionary<string, BasicFigureContainer>>())
            {
                Tag = _doc._lcz.GetCaption(LocalizationPackage.MenuStrings.MSG_REMOVE_PLUG1)
            };
            // Set draws the pages into the panel, so it runs before the panel is returned.
            pnl.Set();
            return pnl;
        }
        #endregion

        #region private method
        /// <summary>
        /// Sorts the groups by sort key and rebuilds the map from that sorted sequence, so its keys
        /// are added in key order. Later stages walk this map when they lay out and number the
        /// pages.
        /// </summary>
        private Dictionary<string, List<ObjectModel>> GetPlugInfoPerDesign()
        {
            Dictionary<string, List<ObjectModel>> plugInfo = GetPlugDatas();
            plugInfo = plugInfo.OrderBy(c => c.Key).ToDictionary(c => c.Key, c => c.Value);
            return plugInfo;
        }

        /// <summary>
        /// Groups plug objects by harness-code sort key. Each plug's harness code is split on
        /// spaces, commas and slashes. For each code, the plug gets a copy that holds only the
        /// glued wires whose own codes include that code. Example: a plug coded "A/B" with wires
        /// coded "A" and "B,C" lands under A with the first wire and under B with the second.
        /// </summary>
        private Dictionary<string, List<ObjectModel>> GetPlugDatas()
        {
            Dictionary<string, List<ObjectModel>> plugInfo = new Dictionary<string, List<ObjectModel>>();

            char[] delimiters = new char[] { ' ', ',', '/' };

            // Progress step per connector: 20 divided by the count of _doc.WireSchmMap.
            // sumInterval gathers the steps and pushes them once the total passes 1.
            double stdInterval = 1.0 / _doc.WireSchmMap.Count * 20;
            double sumInterval = 0;

            // Each entry bundles a connector's schematic (schm), connectivity (cvty) and entity
            // (enty) records with its design id.
            foreach (KeyValuePair<string, ObjectDocument> connPair in _doc.ConnSchmMap)
            {
                if (connPair.Value == null)
                    continue;

                // Records that fail CheckDB, and records that are not PLUG models, are skipped
                // before any manager is looked up.
                if (!CheckDB(connPair.Value))
                    continue;

                if (!CheckModel(connPair.Value, EntityType.PLUG))
                    continue;

                // Each design names three managers: schematic connections, entity connections and
                // entities. GetMatchWireInfo needs all three to walk from a wire to its pins.
                DesignDB dgnDb = _doc.DesignMap[connPair.Value.designId];

                string schmMgrId = _doc.DesignMap[dgnDb.Id].SchematicConnMgrId;
                string cvtyMgrId = _doc.DesignMap[dgnDb.Id].EntityConnMgrId;
                string entyMgrId = _doc.DesignMap[dgnDb.Id].EntityMgrId;

                EntityManager schmMgr = _doc.ModelMap[schmMgrId];
                EntityManager cvtyMgr = _doc.ModelMap[cvtyMgrId];
                EntityManager entyMgr = _doc.ModelMap[entyMgrId];

                // A connector without an entity record yields no plug object.
                if (connPair.Value.enty == null)
                    continue;

                SchmConn ik = connPair.Value.schm;
                EntityConn ce = connPair.Value.cvty;
                EntityPack pe = connPair.Value.enty;
                // Base object for this connector. Per-code copies are made from it below, and it
                // is never stored itself.
                ObjectModel plugOm = new ObjectModel(pe, ce, ik, null);
                plugOm.DesignId = connPair.Value.designId;

                List<MatchWireInfo> matchInfo = GetMatchWireInfo(dgnDb, ik, schmMgr, cvtyMgr, entyMgr);

                // An empty or blank harness code still yields one region, the empty string, so the
                // plug is grouped under that key rather than dropped.
                string[] regions = pe.HarnessCode.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                if (regions.Length == 0)
                    regions = new[] { string.Empty };
                // Every library id is recorded here, even for plugs dropped later in placement, so
                // Do can fetch all symbols and cavity data at once.
                if (!_libIds.ContainsKey(connPair.Value.enty.LibraryId))
                    _libIds.Add(connPair.Value.enty.LibraryId, 0);

                foreach (string originalBbCode in regions)
                {
                    string bbCode = originalBbCode;
                    string sortKey = bbCode;
                    // HncMap turns a harness code into its sort key; a missing or empty mapping
                    // keeps the code itself. Example: code "A" with HncMap["A"] = "01" is grouped
                    // under "01".
                    if (_doc.HncMap.ContainsKey(bbCode))
                    {
                        if (!string.IsNullOrEmpty(_doc.HncMap[bbCode]))
                            sortKey = _doc.HncMap[bbCode];
                    }

                    List<MatchWireInfo> childMatch = new List<MatchWireInfo>();
                    // A wire is kept when any of its own codes equals this region's code exactly.
                    // A wire with a blank code matches only the empty region.
                    foreach (MatchWireInfo mSchem in matchInfo)
                    {
                        if (mSchem == null)
                            continue;

                        if (mSchem.WireEnty == null)
                            continue;

                        bool bExisted = false;

                        string[] bbCodes = mSchem.WireEnty.HarnessCode.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        if (bbCodes.Length == 0)
                            bbCodes = new[] { string.Empty };
                        foreach (string code in bbCodes)
                        {
                            if (code == bbCode)
                                bExisted = true;
                        }
                        if (bExisted)
                            childMatch.Add(mSchem);
                    }

                    // One copy per region, so each group carries its own wire list.
                    ObjectModel plugOm2 = new ObjectModel(plugOm);
                    plugOm2.MatchInfosByChild = childMatch;

                    // When the same plug reaches the same key again, for example through two codes
                    // mapped to one sort key, its wires are merged into the stored object instead
                    // of listing the plug twice.
                    if (plugInfo.ContainsKey(sortKey))
                    {
                        List<ObjectModel> bomList = plugInfo[sortKey];
                        ObjectModel existBom = bomList.Find(p => p.Enty.Id == pe.Id);
                        if (existBom != null)
                        {
                            existBom.MatchInfosByChild.AddRange(plugOm2.MatchInfosByChild);
                        }
                        else
                        {
                            plugInfo[sortKey].Add(plugOm2);
                        }
                    }
                    else
                    {
                        plugInfo.Add(sortKey
                                 , new List<ObjectModel>() { plugOm2 });
                    }
                }
                // Progress is pushed only once the gathered steps exceed 1, and the counter then
                // restarts at 0.
                sumInterval += stdInterval;
                if (sumInterval > 1)
                {
                    _totalProgress += sumInterval;
                    _bw.ReportProgress((int)_totalProgress);
                    sumInterval = 0;
                }
            }
            // Within a key, plugs are ordered by entity name with StringLogicalComparer. This is
            // the order in which they are placed on the pages.
            foreach (string key in plugInfo.Keys)
                plugInfo[key].Sort(ComparePlugName);
            return plugInfo;
        }

        /// <summary>
        /// Walks from a plug's schematic connection to the pins its wires are glued to. Each child
        /// id of the plug is looked up as a wire. Each glue element of a wire leads to a segment,
        /// then to the segment's parent connection, that parent's entity connection and finally its
        /// entity. One MatchWireInfo is made for each glue element that resolves fully, pairing the
        /// pin entity with the wire entity, so a wire glued at two pins gives two entries.
        /// </summary>
        private List<MatchWireInfo> GetMatchWireInfo(DesignDB dgnDb, SchmConn ps, EntityManager schmMgr
                                                , EntityManager cvtyMgr, EntityManager entyMgr)
        {
            List<MatchWireInfo> matchWs = new List<MatchWireInfo>();
            foreach (string wireId in ps.ChildIds.Keys)
            {
                SchmConn wireSchm = schmMgr.Find<SchmConn>(wireId);
                if (wireSchm == null)
                {
                    // Each lookup failure is logged twice through two Add overloads: a detailed
                    // row with the design name and id, and a short one. Then that child is
                    // skipped.
                    _eas[EntityType.WIRE].Add(dgnDb.Name, dgnDb.Id, wireId, string.Empty, string.Empty, (int)EntityType.WIRE,
                        Report.Error.ReportMsg.Msg(EntityType.WIRE, Report.Error.ErrType.SCHM_CONN, Report.Error.DbType.FIND));
                    _eas[EntityType.WIRE].Add(dgnDb.Name, wireId, Report.Error.ErrType.SCHM_CONN,
                        Report.Error.ReportMsg.Msg(EntityType.WIRE, Report.Error.ErrType.SCHM_CONN, Report.Error.DbType.FIND));
                    continue;
                }

                // Children that are not wires, and wires without glue, are skipped with no error
                // entry.
                if (wireSchm.Type != (int)EntityType.WIRE)
                    continue;

                if (wireSchm.ExistGluier == false)
                    continue;

                EntityConn wireCvty = cvtyMgr.Find<EntityConn>(wireSchm.EntityConnId);
                if (wireCvty == null)
                {
                    _eas[EntityType.WIRE].Add(dgnDb.Name, dgnDb.Id, wireId, string.Empty, string.Empty, (int)EntityType.WIRE,
                        Report.Error.ReportMsg.Msg(EntityType.WIRE, Report.Error.ErrType.ENTITY_CONN, Report.Error.DbType.FIND));
                    _eas[EntityType.WIRE].Add(dgnDb.Name, wireId, Report.Error.ErrType.ENTITY_CONN,
                        Report.Error.ReportMsg.Msg(EntityType.WIRE, Report.Error.ErrType.ENTITY_CONN, Report.Error.DbType.FIND));
                    continue;
                }

                EntityPack wireEnt = null;

                // Standard parts are looked up in the shared entity manager and the others in the
                // design's own manager; the pin lookup below uses the same rule.
                if (wireCvty.EntityChar == EntityCharacter.Standard)
                    wireEnt = _doc.SharedEntyMgr.Find<EntityPack>(wireCvty.EntityId);
                else
                    wireEnt = entyMgr.Find<EntityPack>(wireCvty.EntityId);

                if (wireEnt == null)
                {
                    _eas[EntityType.WIRE].Add(dgnDb.Name, dgnDb.Id, wireId, wireCvty.EntityId, string.Empty, (int)EntityType.WIRE,
                        Report.Error.ReportMsg.Msg(EntityType.WIRE, Report.Error.ErrType.ENTITY, Report.Error.DbType.FIND));
                    _eas[EntityType.WIRE].Add(dgnDb.Name, wireId, Report.Error.ErrType.ENTITY,
                        Report.Error.ReportMsg.Msg(EntityType.WIRE, Report.Error.ErrType.ENTITY, Report.Error.DbType.FIND));
                    continue;
                }

                foreach (GluePoint gp in wireSchm.GluePoints)
                {
                    if (gp == null)
                        continue;

                    foreach (GlueElement gi in gp.Glueiers)
                    {
                        // gi.SchemSegmentId names a segment connection. Its ParentId is the
                        // connection whose entity becomes the pin.
                        SchmConn pinSchm = schmMgr.Find<SchmConn>(gi.SchemSegmentId);
                        if (pinSchm == null)
                        {
                            _eas[EntityType.WIRE_SEGMENT].Add(dgnDb.Name, dgnDb.Id, gi.SchemSegmentId, string.Empty, string.Empty,
                                (int)EntityType.WIRE_SEGMENT,
                            Report.Error.ReportMsg.Msg(EntityType.WIRE_SEGMENT, Report.Error.ErrType.SCHM_CONN, Report.Error.DbType.FIND));
                            _eas[EntityType.WIRE_SEGMENT].Add(dgnDb.Name, gi.SchemSegmentId, Report.Error.ErrType.SCHM_CONN,
                                Report.Error.ReportMsg.Msg(EntityType.WIRE_SEGMENT, Report.Error.ErrType.SCHM_CONN, Report.Error.DbType.FIND));
                            continue;
                        }

                        SchmConn pinCvty = schmMgr.Find<SchmConn>(pinSchm.ParentId);
                        if (pinCvty == null)
                        {
                            _eas[EntityType.WIRE_SEGMENT].Add(dgnDb.Name, dgnDb.Id, pinSchm.ParentId, string.Empty, string.Empty,
                                (int)EntityType.WIRE_SEGMENT,
                            Report.Error.ReportMsg.Msg(EntityType.WIRE_SEGMENT, Report.Error.ErrType.SCHM_CONN, Report.Error.DbType.FIND));
                            _eas[EntityType.WIRE_SEGMENT].Add(dgnDb.Name, pinSchm.ParentId, Report.Error.ErrType.SCHM_CONN,
                                Report.Error.ReportMsg.Msg(EntityType.WIRE_SEGMENT, Report.Error.ErrType.SCHM_CONN, Report.Error.DbType.FIND));
                            continue;
                        }

                        EntityConn pinCvity = cvtyMgr.Find<EntityConn>(pinCvty.EntityConnId);
                        if (pinCvity == null)
                        {
                            _eas[EntityType.WIRE_SEGMENT].Add(dgnDb.Name, dgnDb.Id, pinSchm.Id, string.Empty, string.Empty,
                                (int)EntityType.WIRE_SEGMENT,
                            Report.Error.ReportMsg.Msg(EntityType.WIRE_SEGMENT, Report.Error.ErrType.ENTITY_CONN, Report.Error.DbType.FIND));
                            _eas[EntityType.WIRE_SEGMENT].Add(dgnDb.Name, pinCvty, Report.Error.ErrType.ENTITY_CONN,
                                Report.Error.ReportMsg.Msg(EntityType.WIRE_SEGMENT, Report.Error.ErrType.ENTITY_CONN, Report.Error.DbType.FIND));
                            continue;
                        }

                        EntityPack pinEnty = null;
                        if (pinCvity.EntityChar == EntityCharacter.Standard)
                            pinEnty = _doc.SharedEntyMgr.Find<EntityPack>(pinCvity.EntityId);
                        else
                            pinEnty = entyMgr.Find<EntityPack>(pinCvity.EntityId);

                        if (pinEnty == null)
                        {
                            _eas[EntityType.WIRE_SEGMENT].Add(dgnDb.Name, dgnDb.Id, pinCvty.Id, pinCvity.EntityId, string.Empty,
                                (int)EntityType.WIRE_SEGMENT,
                            Report.Error.ReportMsg.Msg(EntityType.WIRE_SEGMENT, Report.Error.ErrType.ENTITY, Report.Error.DbType.FIND));
                            _eas[EntityType.WIRE_SEGMENT].Add(dgnDb.Name, pinCvty, Report.Error.ErrType.ENTITY,
                                Report.Error.ReportMsg.Msg(EntityType.WIRE_SEGMENT, Report.Error.ErrType.ENTITY, Report.Error.DbType.FIND));
                            continue;
                        }

                        MatchWireInfo mw = new MatchWireInfo(pinEnty, pinCvity, pinCvty, wireEnt);
                        matchWs.Add(mw);
                    }
                }
            }
            return matchWs;
        }

        /// <summary>
        /// Works in two passes. The first sizes every plug and gives it a page/row key, and the
        /// second turns the keys into coordinates. The result maps sort key, then page number, to
        /// placements.
        /// </summary>
        private Dictionary<string, Dictionary<int, List<PlugPlacementInfo>>> GetPlugPlacementInfo(Dictionary<string, List<ObjectModel>> plugInfoMap)
        {
            Dictionary<string, SortedList<double, List<PlugCollection>>> pcsMap
                         = GetPlugCollectionPerPageRow(plugInfoMap);
            Dictionary<string, Dictionary<int, List<PlugPlacementInfo>>> ppiMap = SetPlugPlacementInfo(pcsMap);
            return ppiMap;

        }

        /// <summary>
        /// Builds each plug's symbol and wire-name texts, then lays the symbols out left to right,
        /// row by row and page by page, filing each under its page/row key. curCol, curRow and
        /// maxCol pass the used row width, the used height and the remaining page height into
        /// SetPlugCollectionInfo and back.
        /// </summary>
        private Dictionary<string, SortedList<double, List<PlugCollection>>> GetPlugCollectionPerPageRow(Dictionary<string, List<ObjectModel>> plugInfoMap)
        {
            Dictionary<string, SortedList<double, List<PlugCollection>>> pcsPerPageRow
                        = new Dictionary<string, SortedList<double, List<PlugCollection>>>();
            // This CadControl is used only to measure text bounds through its view.
            CadControl cad = new CadControl();

            double curCol = 0;
            double curRow = 0;
            double maxCol = 0;
            // Progress slice of about 25, stepped once per sort key.
            double stdInterval = 1.0 / plugInfoMap.Keys.Count * 25;
            double sumInterval = 0;
            foreach (string key in plugInfoMap.Keys)
            {
                // Each sort key starts its own page set at page 1, row 1, with the usable area
                // inset by four border intervals.
                _pageRow = 1.1; 
                pcsPerPageRow.Add(key, new SortedList<double, List<PlugCollection>>());

                curCol = SymbolDrawingSize.PageBorderInterval * 4;
                curRow = SymbolDrawingSize.PageBorderInterval * 4;
                // maxCol holds the page height that is still free: the full page height minus the
                // top inset.
                maxCol = SymbolDrawingSize.PageHeight - SymbolDrawingSize.PageBorderInterval * 4;

                foreach (ObjectModel om in plugInfoMap[key])
                {
                    DesignDB dgnDb = _doc.DesignMap[om.DesignId];

                    if (om.Enty == null)
                        continue;

                    // A plug whose library record or library base cannot be found is logged as a
                    // PLUG_SYMBOL error and left off the drawing.
                    LibraryInfo libInfo = LibraryForRevision(om.Enty, _doc.RecentData);
                    if (libInfo == null)
                    {
                        _eas[EntityType.PLUG_SYMBOL].Add(dgnDb.Name, dgnDb.Id, om.SchmCvty.Id, om.Enty.Id, om.Enty.Name,
                            (int)EntityType.PLUG_SYMBOL,
                            Report.Error.ReportMsg.Msg(EntityType.PLUG_SYMBOL, Report.Error.ErrType.PLUG_LIBRARY, Report.Error.DbType.FIND));
                        _eas[EntityType.PLUG_SYMBOL].Add(om.Enty.LibraryId, om.Enty.Id, om.Enty.Name, Report.Error.ErrType.PLUG_LIBRARY,
                            Report.Error.ReportMsg.Msg(EntityType.PLUG_SYMBOL, Report.Error.ErrType.PLUG_LIBRARY, Report.Error.DbType.FIND));
                        continue;
                    }

                    if (libInfo.LibBase == null)
                    {
                        _eas[EntityType.PLUG_SYMBOL].Add(dgnDb.Name, dgnDb.Id, om.SchmCvty.Id, om.Enty.Id, om.Enty.Name,
                            (int)EntityType.PLUG_SYMBOL,
                            Report.Error.ReportMsg.Msg(EntityType.PLUG_SYMBOL, Report.Error.ErrType.PLUG_LIBRARY, Report.Error.DbType.FIND));
                        _eas[EntityType.PLUG_SYMBOL].Add(om.Enty.LibraryId, om.Enty.Id, om.Enty.Name, Report.Error.ErrType.PLUG_LIBRARY,
                            Report.Error.ReportMsg.Msg(EntityType.PLUG_SYMBOL, Report.Error.ErrType.PLUG_LIBRARY, Report.Error.DbType.FIND));
                        continue;
                    }

                    LibraryBasis lb = libInfo.LibBase;

                    // GetPlugFigs fills this with each cavity's pair of figures.
                    // ArrangePlugSymbols later uses the pairs to place wire names on the cavities.
                    Dictionary<string, Pair<IFigure, IFigure>> cavInfoMap
                        = new Dictionary<string, Pair<IFigure, IFigure>>();
                    List<IFigure> partssFigs = GetPlugFigs(cad.View, om.Enty.LibraryId, ref cavInfoMap);

                    if (partssFigs == null)
                    {
                        _eas[EntityType.Symbol].Add(dgnDb.Name, dgnDb.Id, 
                                om.SchmCvty.Id, om.Enty.Id, om.Enty.Name,
                            (int)EntityType.PLUG_SYMBOL,
                            Report.Error.ReportMsg.Msg(EntityType.PLUG_SYMBOL, Report.Error.ErrType.STD_SYM, Report.Error.DbType.FIND));
                        _eas[EntityType.Symbol].Add(om.Enty.Name, om.SchmCvty,
                            Report.Error.ErrType.STD_SYM,
                            Report.Error.ReportMsg.Msg(EntityType.PLUG_SYMBOL, Report.Error.ErrType.STD_SYM, Report.Error.DbType.FIND));
                        continue;
                    }

                    Dictionary<string, List<IFigure>> pinToWire = new Dictionary<string, List<IFigure>>();
                    Dictionary<string, List<IFigure>> pinToWireExtend = new Dictionary<string, List<IFigure>>();
                    // Splits the wire names per pin: up to three per pin go into pinToWire and the
                    // rest into pinToWireExtend.
                    SetPinToWire(om, pinToWire, pinToWireExtend);

                    // Each text figure of the symbol whose text is not a pin key with wires
                    // becomes "-", and its bound box is measured again because the text changed.
                    // In a generated default symbol these are the same text objects held in
                    // cavInfoMap, so an unwired cavity's label changes there too.
                    foreach (IFigure fg in partssFigs)
                    {
                        if (!(fg is IText))
                            continue;

                        IText fcText = fg as IText;

                        if (!pinToWire.ContainsKey(fcText.Text))
                            fcText.Text = "-";

                        IText fcTxt = fg as IText;
                        ZenbeNex.Kernel.Rectangle2D rect = FigureItemUtil.GetTextBoundBox(fcTxt, cad.View.ViewHandler);
                        fg.SetBoundBoxes(rect);
                    }

                    // The symbol's figures are wrapped into one compound so they can be measured,
                    // scaled and moved as a unit.
                    CompoundFigure pf = new CompoundFigure(partssFigs);

                    if (pf == null)
                        continue;

                    // The overflow table is ordered by cavity. If every key parses as an int, all
                    // keys are sorted as integers.
                    Dictionary<string, List<IFigure>> pinToWireExtended = new Dictionary<string, List<IFigure>>();
                    if (pinToWireExtend.Count > 0)
                    {
                        int parsedKey;
                        // Example: keys "10", "2" and "9" sort as 2, 9, 10. With one more key
                        // "A1", all keys sort as text, giving "10", "2", "9", "A1".
                        bool allKeysNumeric = pinToWireExtend.Keys.All(k => int.TryParse(k, out parsedKey));
                        if (allKeysNumeric)
                            pinToWireExtended = pinToWireExtend
                                .OrderBy(ow => Convert.ToInt32(ow.Key))
                                .ToDictionary(ow => ow.Key, ow => ow.Value);
                        else
                            pinToWireExtended = pinToWireExtend.OrderBy(ow => ow.Key)
                                                               .ToDictionary(ow => ow.Key, ow => ow.Value);
                    }

                    // The connector's symbol information as the placement classes and the symbol
                    // drawing panel carry it (SymbolDrawingConnInfo), from its library record.
                    SymbolDrawingConnInfo pi = new SymbolDrawingConnInfo
                    {
                        FigureId = pf.UniqueName, EntityId = om.Enty.Id, ConnectorName = om.Enty.Name,
                        PartNumber = lb.PARTNo, Series = lb.SerialNo, CustomerNumber = lb.CustomerNo,
                        Manufacturer = lb.Manufacturer, Type = lb.Type, SubType = lb.SubType,
                        WireMap = pinToWire, OverFlowWireMap = pinToWireExtended, CavInfoMap = cavInfoMap,
                        PlugSymbolFigure = pf
                    };
                    // Chooses the page/row key for this plug and advances the running layout
                    // values.
                    SetPlugCollectionInfo(pcsPerPageRow[key], pi
                                        , ref curCol, ref curRow, ref maxCol);  
                }
                // Progress is pushed once per sort key, after its plugs are filed.
                sumInterval += stdInterval;
                if (sumInterval > 1)
                {
                    _totalProgress += sumInterval;
                    _bw.ReportProgress((int)_totalProgress);
                    sumInterval = 0;
                }
            }
            return pcsPerPageRow;
        }

        /// <summary>
        /// Returns Copy() results of the library's main symbol figures and fills cavInfoMap from
        /// the symbol document. When any piece is missing, it falls back to CreateDefaultFigure,
        /// which generates a symbol from the library's cavity count.
        /// </summary>
        private List<IFigure> GetPlugFigs(IView view, string libId, ref Dictionary<string, Pair<IFigure, IFigure>> cavInfoMap)
        {
            List<IFigure> figs = new List<IFigure>();

            if (_libToSymolIds == null || _libToSymolIds.Count == 0)
            {
                cavInfoMap = CreateDefaultFigure(libId, figs);
                return figs;
            }
            else if (_symbolMap == null || _symbolMap.Count() == 0)
            {
                cavInfoMap = CreateDefaultFigure(libId, figs);
                return figs;
            }
            else if (!_libToSymolIds.ContainsKey(libId))
            {
                cavInfoMap = CreateDefaultFigure(libId, figs);
                return figs;
            }

            List<string> symbolIds = _libToSymolIds[libId];

            if (symbolIds.Count == 0)
            {
                cavInfoMap = CreateDefaultFigure(libId, figs);
                return figs;
            }

            // Only the first symbol listed for the library is drawn.
            string symbolId = symbolIds.First();

            if (!_symbolMap.ContainsKey(symbolId))
            {
                cavInfoMap = CreateDefaultFigure(libId, figs);
                return figs;
            }

            if (!_symdocMap.ContainsKey(symbolId))
            {
                cavInfoMap = CreateDefaultFigure(libId, figs);
                return figs;
            }

            BasicFigureContainer sfc = _symbolMap[symbolId];

            if (sfc.DefaultFigures.Count() == 0)
            {
                cavInfoMap = CreateDefaultFigure(libId, figs);
                return figs;
            }

            SymbolDocument symdoc = _symdocMap[symbolId];
            // Each hole pairs a cavity id with the id of its inner boundary area. Both figures are
            // looked up in the symbol and stored as Copy() results: the cavity in FirstItem and
            // the inner area in SecondItem. A cavity id seen twice keeps its first pair.
            foreach (var holePair in symdoc.Holes)
            {
                if (holePair.Value == null)
                    continue;

                string cavId = holePair.Key;
                string innerId = holePair.Value.BoundaryAreaId;

                if (string.IsNullOrEmpty(cavId))
                    continue;

                if (string.IsNullOrEmpty(innerId))
                    continue;

                if (!cavInfoMap.ContainsKey(cavId))
                {
                    cavInfoMap.Add(cavId, new Pair<IFigure, IFigure>());
                    IFigure cavFig = sfc.FindFigure(cavId);
                    IFigure innerFig = sfc.FindFigure(innerId);
                    // Either figure may be missing. The pair then keeps that slot unset, and
                    // ArrangePlugSymbols handles a missing second item.
                    if (cavFig != null)
                        cavInfoMap[cavId].FirstItem = cavFig.Copy();
                    if (innerFig != null)
                        cavInfoMap[cavId].SecondItem = innerFig.Copy();
                }
            }

            // The drawn symbol consists of Copy() results of every non-null default figure.
            foreach (IFigure fg in sfc.DefaultFigures)
            {
                if (fg == null)
                    continue;

                figs.Add(fg.Copy());
            }
            return figs;
        }

        /// <summary>
        /// Generates a plain symbol with CreateDefaultSymbol for the library's cavity count. Text
        /// figures and untagged rectangles become the drawn figures. Rectangles tagged with a
        /// cavity id stay out of the drawing and serve only as cavity boxes, each paired with the
        /// text whose UniqueName equals that id.
        /// </summary>
        private Dictionary<string, Pair<IFigure, IFigure>> CreateDefaultFigure(string plugLibId, List<IFigure> figs)
        {
            Dictionary<string, Pair<IFigure, IFigure>> cavInfoMap = new Dictionary<string, Pair<IFigure, IFigure>>();

            // Without cavity data, both the figure list and the cavity map stay empty; the caller
            // still gets a list, not null.
            if (_etcDatas == null)
                return cavInfoMap;

            ETCData etcData = _etcDatas[plugLibId];

            if (etcData == null)
                return cavInfoMap;

            int cavSize = etcData.CavityNum;
            CreateDefaultSymbol createSymbol = new CreateDefaultSymbol(cavSize, _app.ActiveDesign);
            List<IFigure> _defaultFigures = createSymbol.Run();

            // An empty generated result leaves figs untouched.
            if (_defaultFigures.Count == 0)
                return cavInfoMap;

            List<IFigure> tfigs = _defaultFigures.Where(f => f is TextFigure).ToList();
            List<IFigure> rfigs = _defaultFigures.Where(f => f is RectangleFigure && f.Tag == null).ToList();
            IEnumerable<IFigure> cavs = _defaultFigures.Where(f => f is RectangleFigure && f.Tag != null);

            figs.AddRange(tfigs);
            figs.AddRange(rfigs);

            foreach (IFigure cavFig in cavs)
            {
                if (cavFig == null)
                    continue;

                string cavId = (string)cavFig.Tag;

                if (string.IsNullOrEmpty(cavId))
                    continue;

                if (!cavInfoMap.ContainsKey(cavId))
                {
                    cavInfoMap.Add(cavId, new Pair<IFigure, IFigure>());
                    // FirstItem is the same text object that was added to figs, so later edits to
                    // that text show in both places. It is null when no text carries the id.
                    cavInfoMap[cavId].FirstItem = tfigs.Find(c => c.UniqueName == cavId);
                    cavInfoMap[cavId].SecondItem = cavFig;
                }
            }
            return cavInfoMap;
        }

        /// <summary>
        /// Turns each matched wire into a name text keyed by its pin. The key is the pin number, or
        /// the pin name when the number is -1. Non-pin entities, unnamed wires and pins with
        /// neither number nor name are skipped. A pin keeps at most three names in wireMap, and
        /// later ones go to overFlowWireMap. Example: five wires on pin 7 put the first three in
        /// wireMap["7"] and the other two in overFlowWireMap["7"].
        /// </summary>
        private void SetPinToWire(ObjectModel plugOm, Dictionary<string, List<IFigure>> wireMap
                                 , Dictionary<string, List<IFigure>> overFlowWireMap)
        {
            foreach (MatchWireInfo mi in plugOm.MatchInfosByChild)
            {
                PinEntity pin = mi.PinEnty as PinEntity;
                if (pin == null)
                    continue;

                if (string.IsNullOrEmpty(mi.WireEnty.Name))
                    continue;

                string pinMatchNo = string.Empty;

                // A number of -1 is treated as absent, and the name is used instead.
                if (pin.Number != -1)
                    pinMatchNo = pin.Number.ToString();
                else if (!string.IsNullOrEmpty(pin.Name))
                    pinMatchNo = pin.Name;

                if (string.IsNullOrEmpty(pinMatchNo))
                    continue;

                Color wireColor = GetWireColor(mi.WireEnty);
                // Texts are created at the origin; ArrangePlugSymbols or the overflow table moves
                // them into place.
                TextFigure tf = new TextFigure(mi.WireEnty.Name
                                                , new PointD(0, 0), SymbolDrawingSize.CirHeight)
                                                {
                                                    FillColor = wireColor
                                                };

                if (wireMap.ContainsKey(pinMatchNo))
                {
                    // Three is the most a cavity shows inside the symbol, and ArrangePlugSymbols
                    // centres exactly that many around the cavity.
                    if (wireMap[pinMatchNo].Count >= 3)
                    {
                        if (overFlowWireMap.ContainsKey(pinMatchNo))
                            overFlowWireMap[pinMatchNo].Add(tf);
                        else
                            overFlowWireMap.Add(pinMatchNo, new List<IFigure>() { tf });
                    }
                    else
                        wireMap[pinMatchNo].Add(tf);
                }
                else
                    wireMap.Add(pinMatchNo, new List<IFigure>() { tf });
            }

            // Only the in-symbol lists are sorted, after they are filled, so which names overflow
            // depends on match order rather than name order.
            if (wireMap.Count > 0)
            {
                foreach (string key in wireMap.Keys)
                    wireMap[key].Sort(CompareWireName);
            }
        }

        private Color GetWireColor(EntityPack ce)
        {
            WireEntity we = ce as WireEntity;
            if (we == null)
                return Color.White;

            Color ct = Color.White;
            return ct;
        }

        /// <summary>
        /// Sizes one plug and files it under the current page/row key. sumWidth is the used width
        /// of the row, sumHeight the height above the row and remainHeight the height left on the
        /// page; all three carry over between calls through ref. A plug that overruns the row width
        /// starts the next row, and one taller than the remaining height starts row 1 of the next
        /// page.
        /// </summary>
        private void SetPlugCollectionInfo(SortedList<double, List<PlugCollection>> pcs, SymbolDrawingConnInfo pi
                        , ref double sumWidth, ref double sumHeight, ref double remainHeight)
        {
            // The orig sizes are the symbol's rounded fit box. The border sizes come from
            // BorderCalc with the minimum template sizes, and the layout uses those.
            double plugOrigWidth = Math.Round(pi.PlugSymbolFigure.FitBox.Width);
            double plugOrigHeight = Math.Round(pi.PlugSymbolFigure.FitBox.Height);
            double plugWidth = BorderCalc.CSTemplateWidth(SymbolDrawingSize.MinWidth, pi.PlugSymbolFigure.FitBox.Width);
            double plugHeight = BorderCalc.CSTemplateHeight(SymbolDrawingSize.MinHeight, pi.PlugSymbolFigure.FitBox.Height);

            // A symbol whose border is larger than the page interior in either direction is shrunk
            // first and then measured again.
            if (plugHeight > SymbolDrawingSize.PageHeight - SymbolDrawingSize.PageBorderInterval * 4 ||
                plugWidth > SymbolDrawingSize.PageWidth - SymbolDrawingSize.PageBorderInterval * 4)
            {
                ChangeSizeFigure(pi.FigureId, pi, plugHeight);
                plugOrigWidth = Math.Round(pi.PlugSymbolFigure.FitBox.Width);
                plugOrigHeight = Math.Round(pi.PlugSymbolFigure.FitBox.Height);
                plugWidth = BorderCalc.CSTemplateWidth(SymbolDrawingSize.MinWidth, plugOrigWidth);
                plugHeight = BorderCalc.CSTemplateHeight(SymbolDrawingSize.MinHeight, plugOrigHeight);
            }

            // The overflow table sits to the right of the border, so its width counts toward the
            // plug's width in the row.
            Pair<double, double> overFlowSizePair = GetOverFlowBorderCoord(pi.OverFlowWireMap, plugHeight);
            double overFlowWireWidth = overFlowSizePair.SecondItem;

            sumWidth += plugWidth + overFlowWireWidth;

            // Row wrap, only once the current row holds a plug, because pcs[_pageRow] is read.
            // The row height grows by the tallest border in it plus a margin of 5, and the row
            // digit is raised by 0.1.
            if (sumWidth >= SymbolDrawingSize.PageWidth && pcs.ContainsKey(_pageRow))
            {
                double maxHeightInRow = pcs[_pageRow].Max(c => c.BorderHeight);
                sumHeight += maxHeightInRow + 5;                   // margin..
                _pageRow += 0.1;
                sumWidth = plugWidth + overFlowWireWidth + (SymbolDrawingSize.PageBorderInterval * 4);
                remainHeight = SymbolDrawingSize.PageHeight - sumHeight;
            }

            // A gap of 5 follows every plug, matching the gap GetBorderInfo leaves when placing.
            sumWidth += 5;  // margin 
            // Page break: the floor of the key plus 1.1 gives row 1 of the next page, so 1.3
            // becomes 2.1. Width, height and remaining height restart from the inset page.
            if (remainHeight < plugHeight)
            {
                double floor = Math.Floor(_pageRow);
                floor += 1.1;
                _pageRow = floor;
                sumWidth = plugWidth + overFlowWireWidth + (SymbolDrawingSize.PageBorderInterval * 4);
                sumHeight = (SymbolDrawingSize.PageBorderInterval * 4);
                remainHeight = SymbolDrawingSize.PageHeight - (SymbolDrawingSize.PageBorderInterval * 4);
            }

            // Keys are compared as doubles. A row reached by adding 0.1 (1.1 + 0.1 is
            // 1.2000000000000002) is its own key, and SetPlugPlacementInfo rounds when it decodes.
            if (pcs.ContainsKey(_pageRow))
                pcs[_pageRow].Add(new PlugCollection(plugOrigWidth, plugOrigHeight, plugWidth, plugHeight, pi));
            else
                pcs.Add(_pageRow, new List<PlugCollection>() { new PlugCollection(plugOrigWidth, plugOrigHeight, plugWidth, plugHeight, pi) });
        }

        /// <summary>
        /// Shrinks an oversize symbol so its border fits the page interior, and scales its cavity
        /// figures the same way. bh is the border height. The step factor is 1 / (bh / interior),
        /// cut to tenths and capped at 0.9. Example: bh 300 with an interior of 200 gives ratio
        /// 1.5, then 1 / 1.5 = 0.67, so the factor is 0.6.
        /// </summary>
        private void ChangeSizeFigure(string orgId, SymbolDrawingConnInfo pi, double bh)
        {
            // orgCpf is where the scaling passes start, and cpf receives the result.
            IFigure orgCpf = pi.PlugSymbolFigure.Copy();
            IFigure cpf = pi.PlugSymbolFigure.Copy();
            double targetPartsSize = (SymbolDrawingSize.PageHeight - SymbolDrawingSize.PageBorderInterval * 4);
            double ratio = Math.Round(bh / targetPartsSize, 2);  
            // A symbol that is only too wide, or barely too tall, gives 1 or more here; the factor
            // is then held at 0.9 so every pass shrinks it.
            double lastRatio = Math.Min((double)((int)((1 / ratio) * 10)) / 10, 0.9);  

            Debug.Assert(lastRatio > 0);

            // Height and centre before scaling; they give the overall factor and the point the
            // cavities scale about.
            double orgHeight = pi.PlugSymbolFigure.FitBox.Height;
            PointD orgCenter = new PointD(pi.PlugSymbolFigure.FitBox.CenterX, pi.PlugSymbolFigure.FitBox.CenterY);
            RecursiveChangeSize(lastRatio, orgCpf, ref cpf);
            // Every pass scales about the symbol's centre, so the cavity figures take the whole
            // factor about the same point and the wire names stay on their cavities.
            double totalRatio = orgHeight > 0 ? cpf.FitBox.Height / orgHeight : lastRatio;
            foreach (Pair<IFigure, IFigure> cav in pi.CavInfoMap.Values)
            {
                if (cav.FirstItem != null)
                    cav.FirstItem = cav.FirstItem.ScaleAt(totalRatio, orgCenter);
                if (cav.SecondItem != null)
                    cav.SecondItem = cav.SecondItem.ScaleAt(totalRatio, orgCenter);
            }
            // The scaled figure gets the old UniqueName and FigureId back, so it is still found
            // and keyed (SymMap) under its original name.
            pi.PlugSymbolFigure = cpf as CompoundFigure;
            pi.PlugSymbolFigure.UniqueName = orgId;
            pi.FigureId = orgId;
        }

        /// <summary>
        /// Scales the figure by ratio about its own centre and repeats while the bordered size
        /// still exceeds the page interior. psf always holds the latest result. Example: a factor
        /// of 0.9 applied three times leaves 0.729 of the size.
        /// </summary>
        private void RecursiveChangeSize(double ratio, IFigure cpf, ref IFigure psf)
        {
            cpf = cpf.ScaleAt(ratio, new PointD(cpf.FitBox.CenterX, cpf.FitBox.CenterY));
            psf = cpf as CompoundFigure;

            double plugOrigWidth = Math.Round(cpf.FitBox.Width);
            double plugOrigHeight = Math.Round(cpf.FitBox.Height);
            double plugWidth = BorderCalc.CSTemplateWidth(SymbolDrawingSize.MinWidth, plugOrigWidth);
            double plugHeight = BorderCalc.CSTemplateHeight(SymbolDrawingSize.MinHeight, plugOrigHeight);
            // A factor outside 0 to 1 never shrinks the symbol, so no further pass is made with it.
            if (ratio > 0 && ratio < 1 &&
                (plugHeight > SymbolDrawingSize.PageHeight - SymbolDrawingSize.PageBorderInterval * 4 ||
                plugWidth > SymbolDrawingSize.PageWidth - SymbolDrawingSize.PageBorderInterval * 4))
            {
                RecursiveChangeSize(ratio, cpf, ref psf);
            }
        }

        /// <summary>
        /// Returns (height, width) of the overflow table. Two rows are added for the header. When the
        /// rows exceed the plug height they wrap into more columns. Example: 5 wires make 7 rows.
        /// If 7 rows are 2.5 times bh, cnt is 3 columns and the height is clamped to bh.
        /// </summary>
        private Pair<double, double> GetOverFlowBorderCoord(Dictionary<string, List<IFigure>> overWireMap, double bh)
        {
            Pair<double, double> borderPair = new Pair<double, double>();

            int allRowCount = 0;
            // Counts every overflow wire name over all cavities; each takes one row of
            // OverCircuitHeight.
            foreach (List<IFigure> idx in overWireMap.Values)
                allRowCount += idx.Count;

            if (allRowCount == 0)
                return borderPair;

            allRowCount += 2;

            double height = allRowCount * SymbolDrawingSize.OverCircuitHeight;
            int cnt = (int)(height / bh) + 1;

            double width = cnt * (SymbolDrawingSize.StdOverFlowWidth);
            if (height > bh)
                height = bh;

            borderPair.FirstItem = height;
            borderPair.SecondItem = width;

            return borderPair;
        }

        /// <summary>
        /// Turns page/row keys into rectangles. Pages lie side by side in x, each PageWidth wide,
        /// and rows run downward in negative y from the top inset. Plugs in a row share the row's
        /// bottom line and advance right by their border width plus 5, plus their overflow table
        /// width.
        /// </summary>
        private Dictionary<string, Dictionary<int, List<PlugPlacementInfo>>> SetPlugPlacementInfo(
                            Dictionary<string, SortedList<double, List<PlugCollection>>> pcs)
        {
            // A border made from StdBorderPt. Only its fit-box height is used, as the least row
            // height in GetMaxHeightInRow.
            CompoundFigure stdBorder = new CompoundFigure(new List<IFigure>() {
                new PolylineFigure(SymbolDrawingSize.StdBorderPt, true)
            });

            Dictionary<string, Dictionary<int, List<PlugPlacementInfo>>> ppiMap
                    = new Dictionary<string, Dictionary<int, List<PlugPlacementInfo>>>();

            double nextCol = 0;
            double nextRow = 0;
            List<BorderInfo> brs = new List<BorderInfo>();
            // Progress slice of about 25, stepped once per sort key.
            double stdInterval = 1.0 / pcs.Keys.Count * 25;
            double sumInterval = 0;
            foreach (string designId in pcs.Keys)
            {
                if (ppiMap.ContainsKey(designId))
                    continue;

                nextCol = 0;
                nextRow = 0;

                ppiMap.Add(designId, new Dictionary<int, List<PlugPlacementInfo>>());

                // Row heights are stored negative: each is the downward distance its row takes up.
                Dictionary<double, double> tmpMaxHeightInRow = GetMaxHeightInRow(stdBorder, pcs[designId]);

                foreach (double decimalPointRow in pcs[designId].Keys)
                {
                    double key = (double)decimalPointRow;
                    // Decodes the key numerically. Example: 2.3 is page 2, row 3. A tenth row
                    // reaches the next whole number, so 2.0 is page 1, row 10.
                    int scaledKey = (int)Math.Round(key * 10);
                    int page = (scaledKey - 1) / 10;
                    int row = scaledKey - page * 10;
                    // Looked up with the same double key that built the map, so no rounding is
                    // needed for this lookup.
                    double maxHeightInRow = tmpMaxHeightInRow[key];

                    // Sets x to the page's left inset. y is reset only on row 1; otherwise it
                    // continues below the previous row.
                    InitRowCol(page, row, ref nextCol, ref nextRow);

                    foreach (PlugCollection pc in pcs[designId][key])
                    {
                        BorderInfo bInfo = GetBorderInfo(stdBorder, pc, maxHeightInRow, ref nextCol, ref nextRow);
                        BorderInfo bOverInfo = GetOverFlowWireBorderInfo(bInfo, pc.Pi);

                        // nextCol has already moved past the border plus 5, and the table's width
                        // is added so the next plug starts after it.
                        if (bOverInfo != null)
                            nextCol += bOverInfo.BorderLoc.Width;

                        PlugPlacementInfo ppi = new PlugPlacementInfo(bInfo, bOverInfo, pc.Pi);

                        if (ppiMap[designId].ContainsKey(page))
                            ppiMap[designId][page].Add(ppi);
                        else
                            ppiMap[designId].Add(page, new List<PlugPlacementInfo>() { ppi });
                    }
                    // maxHeightInRow is negative, so this moves y down by the row height plus 5.
                    nextRow += maxHeightInRow - 5;
                }
                sumInterval += stdInterval;
                if (sumInterval > 1)
                {
                    _totalProgress += sumInterval;
                    _bw.ReportProgress((int)_totalProgress);
                    sumInterval = 0;
                }
            }
            return ppiMap;
        }

        /// <summary>
        /// For each row key, takes the tallest plug border height, raises it to at least the
        /// standard border's height with CSTemplateHeight, and stores it negated.
        /// </summary>
        private Dictionary<double, double> GetMaxHeightInRow(CompoundFigure border, SortedList<double, List<PlugCollection>> pcs)
        {
            Dictionary<double, double> maxHeightInRow = new Dictionary<double, double>();

            foreach (double key in pcs.Keys)
            {
                double dkey = key;
                double plugMaxHeight = pcs[dkey].Max(c => c.PlugHeight);
                double borderMaxHeight = BorderCalc.CSTemplateHeight(border.FitBox.Height, plugMaxHeight);
                maxHeightInRow.Add(dkey, -borderMaxHeight);
            }
            return maxHeightInRow;
        }

        /// <summary>
        /// Example: page 3 starts at x = 2 × PageWidth + 2 × PageBorderInterval, and row 1 starts
        /// at y = −2 × PageBorderInterval, just below the page top.
        /// </summary>
        private void InitRowCol(int page, int row, ref double nextCol, ref double nextRow)
        {
            if (page == 1)
                nextCol = SymbolDrawingSize.PageBorderInterval * 2;
            else
                nextCol = ((double)(page - 1)) * SymbolDrawingSize.PageWidth
                        + SymbolDrawingSize.PageBorderInterval * 2;

            if (row == 1)
                nextRow = -(SymbolDrawingSize.PageBorderInterval * 2);
        }

        /// <summary>
        /// Places the overflow table against the plug border's right edge, aligned to its top, with
        /// the size from GetOverFlowBorderCoord, so it is never taller than the border. Null means
        /// the plug has no overflow wires.
        /// </summary>
        private BorderInfo GetOverFlowWireBorderInfo(BorderInfo bi, SymbolDrawingConnInfo pi)
        {
            if (pi.OverFlowWireMap.Count == 0)
                return null;

            Pair<double, double> borderPair = GetOverFlowBorderCoord(pi.OverFlowWireMap, bi.BorderLoc.Height);
            double locationHeight = borderPair.FirstItem;
            double locationWidth = borderPair.SecondItem;

            Report.Location bl = new Report.Location();
            bl.Width = locationWidth;
            bl.Height = locationHeight;
            bl.Left = bi.BorderLoc.Right;
            bl.Right = bl.Left + locationWidth;
            bl.Top = bi.BorderLoc.Top;
            // y grows upward, so the bottom is the top minus the height.
            bl.Bottom = bl.Top - locationHeight;

            BorderInfo broInfo = new BorderInfo(bl);
            return broInfo;
        }

        /// <summary>
        /// Places a plug border at the current x with its bottom on the row's bottom line (nextRow
        /// plus the negative row height), so shorter plugs in a row are bottom-aligned. Then it
        /// moves x past the border by 5.
        /// </summary>
        private BorderInfo GetBorderInfo(CompoundFigure stdBorder, PlugCollection pc, double maxHeightInRow
                            , ref double nextCol, ref double nextRow)
        {
            double plugBrdWidth = pc.BorderWidth;
            double plugBrdHeight = pc.BorderHeight;

            Report.Location bl = new Report.Location();
            bl.Width = plugBrdWidth;
            bl.Height = plugBrdHeight;
            bl.Left = nextCol;
            bl.Right = bl.Left + plugBrdWidth;
            bl.Bottom = nextRow + maxHeightInRow;
            bl.Top = bl.Bottom + plugBrdHeight;

            nextCol = bl.Right + 5;    
            BorderInfo bi = new BorderInfo(bl);

            return bi;
        }

        /// <summary>
        /// Creates the final figures per sort key. The multi-page template comes first. Then, for
        /// each placement, come the border, the overflow table, the symbol centred in its border,
        /// the four label texts and the wire names stacked at each cavity. All are stroked white,
        /// added to FiguresMap and grouped per symbol into SymMap.
        /// </summary>
        private void ArrangePlugSymbols(Dictionary<string, Dictionary<int, List<PlugPlacementInfo>>> ppiMap)
        {
            FiguresMap = new Dictionary<string, List<IFigure>>();
            // Progress slice of about 30, stepped once per sort key.
            double stdInterval = 1.0 / ppiMap.Keys.Count * 30;
            double sumInterval = 0;
            foreach (string key in ppiMap.Keys)
            {
                // A key with no pages gets no entry in FiguresMap.
                if (ppiMap[key].Count == 0)
                    continue;

                // A fresh CadControl per key, used for measuring text.
                CadControl cad = new CadControl();
                List<IFigure> figResults = new List<IFigure>();

                // The template is as wide as the highest page number, so 3 pages span 3 ×
                // PageWidth.
                CompoundFigure p = DrawTemplateFigure(ppiMap[key].Max(c => c.Key));

                FiguresMap.Add(key, new List<IFigure>());
                FiguresMap[key].Add(p);

                foreach (int page in ppiMap[key].Keys)
                {
                    foreach (PlugPlacementInfo ppi in ppiMap[key][page])
                    {
                        List<IFigure> pfigs = new List<IFigure>();
                        CompoundFigure bFigures = GetBorderFigures(ppi.Bi);

                        if (bFigures == null)
                            continue;

                        CompoundFigure obFigures = GetOverFlowBorderFigures(ppi.Bi, ppi.OverBi, ppi.Pi.OverFlowWireMap);
                        List<TextFigure> texts = GetPlugTxtFigures(ppi.Pi, bFigures, cad);
                        CompoundFigure plugFc = ppi.Pi.PlugSymbolFigure;

                        if (plugFc == null)
                            continue;

                        // Bounds are recomputed before the centre is read, since the symbol may
                        // have been scaled.
                        plugFc.SetBoundBoxes();

                        // cenAlign moves the symbol's centre onto the border's centre. The cavity
                        // figures are held apart from the symbol and have to take the same shift.
                        Vector2D cenAlign = new Vector2D(bFigures.FitBox.CenterX - plugFc.FitBox.CenterX,
                                                     bFigures.FitBox.CenterY - plugFc.FitBox.CenterY);

                        plugFc.Move(cenAlign);

                        pfigs.Add(bFigures);
                        if (obFigures != null)
                            pfigs.Add(obFigures);

                        pfigs.Add(plugFc);
                        pfigs.AddRange(texts);

                        // Only cavities whose first figure is a text with wires in WireMap get
                        // names. The others are neither moved nor drawn here.
                        foreach (Pair<IFigure, IFigure> pis in ppi.Pi.CavInfoMap.Values)
                        {
                            IFigure innerFg = pis.FirstItem;
                            IFigure cavitybFg = pis.SecondItem;
                            IText isText = innerFg as IText;

                            if (isText == null)
                                continue;

                            if (!ppi.Pi.WireMap.ContainsKey(isText.Text))
                                continue;

                            // Only the figure that guides placement is moved: the cavity box when
                            // there is one, otherwise the text.
                            if (cavitybFg != null)
                            {
                                cavitybFg.Move(cenAlign);
                                cavitybFg.SetBoundBoxes();
                            }
                            else
                                innerFg.Move(cenAlign);

                            double cnt = ppi.Pi.WireMap[isText.Text].Count;
                            double margin = SymbolDrawingSize.CirHeight + SymbolDrawingSize.CirInterval;
                            double cirHeight = 0;
                            // Names stack downward one step (CirHeight + CirInterval) at a time.
                            // Under a text they start at its bottom. In a box they start at its
                            // centre, lifted one step when the cavity has three names: with step
                            // m, three names sit at +m, 0 and −m about the centre, and two sit at
                            // 0 and −m.
                            foreach (IFigure wf in ppi.Pi.WireMap[isText.Text])
                            {
                                // Bounds are measured before use because the texts were created at
                                // the origin.
                                ZenbeNex.Kernel.Rectangle2D rect = FigureItemUtil.GetTextBoundBox(wf as IText, cad.ViewHandler);
                                wf.SetBoundBoxes(rect);

                                Vector2D pic = null;
                                if (cavitybFg == null)
                                {
                                    pic = new Vector2D(innerFg.FitBox.CenterX - wf.FitBox.CenterX,
                                                     innerFg.FitBox.Bottom - wf.FitBox.CenterY - cirHeight);
                                }
                                else
                                {
                                    pic = new Vector2D(cavitybFg.FitBox.CenterX - wf.FitBox.CenterX, 0);

                                    if (cnt < 3)
                                        pic.Y = cavitybFg.FitBox.CenterY - wf.FitBox.CenterY - cirHeight;
                                    else
                                        pic.Y = cavitybFg.FitBox.CenterY - wf.FitBox.CenterY + margin - cirHeight;
                                }

                                wf.Move(pic);
                                pfigs.Add(wf as TextFigure);
                                cirHeight += SymbolDrawingSize.CirHeight + SymbolDrawingSize.CirInterval;
                            }
                        }
                        figResults.AddRange(pfigs);

                        foreach (IFigure f in pfigs)
                            f.StrokeColor = Color.White;

                        // The plug's figures again, as one compound for SymMap.
                        CompoundFigure symbolFigure = new CompoundFigure(pfigs);
                        symbolFigure.StrokeColor = Color.White;

                        // Keyed by symbol UniqueName. Only the first plug per name is stored.
                        if (!SymMap.ContainsKey(plugFc.UniqueName))
                            SymMap.Add(plugFc.UniqueName, symbolFigure);
                    }
                }

                sumInterval += stdInterval;
                if (sumInterval > 1)
                {
                    _totalProgress += sumInterval;
                    _bw.ReportProgress((int)_totalProgress);
                    sumInterval = 0;
                }
                // Added after all pages, so the template stays the first figure of the key.
                FiguresMap[key].AddRange(figResults);
            }
        }

        /// <summary>
        /// Draws the sheet frame for maxPage pages side by side. It has an outer rectangle from (0,
        /// 0) to (PageWidth × maxPage, −PageHeight), an inner one inset by TemplateBorderInterval,
        /// and a dashed gray line at each page boundary inside. Example: maxPage 3 puts separators
        /// at PageWidth and 2 × PageWidth.
        /// </summary>
        private CompoundFigure DrawTemplateFigure(int maxPage)
        {
            int x1 = 0;
            double x2 = SymbolDrawingSize.PageWidth * maxPage;
            int y1 = 0;
            double y2 = y1 - SymbolDrawingSize.PageHeight;

            List<IFigure> borderFigs = new List<IFigure>();
            List<SegmentFigure> pageSegFigs = new List<SegmentFigure>();

            BaseFigure[] pageBorders = new BaseFigure[]
                {
                    new SegmentFigure( new PointD(x1, y1), new PointD(x2, y1)),
                    new SegmentFigure( new PointD(x1, y2), new PointD(x2, y2)),
                    new SegmentFigure( new PointD(x1, y1), new PointD(x1, y2)),
                    new SegmentFigure( new PointD(x2, y1), new PointD(x2, y2))
                };

            BaseFigure[] figBorders = new BaseFigure[]
                {
                    new SegmentFigure( new PointD(x1 + SymbolDrawingSize.TemplateBorderInterval, y1 - SymbolDrawingSize.TemplateBorderInterval),
                                      new PointD(x2 - SymbolDrawingSize.TemplateBorderInterval, y1 - SymbolDrawingSize.TemplateBorderInterval)),
                    new SegmentFigure( new PointD(x1 + SymbolDrawingSize.TemplateBorderInterval, y2 + SymbolDrawingSize.TemplateBorderInterval),
                                      new PointD(x2 - SymbolDrawingSize.TemplateBorderInterval, y2 + SymbolDrawingSize.TemplateBorderInterval)),
                    new SegmentFigure( new PointD(x1 + SymbolDrawingSize.TemplateBorderInterval, y1 - SymbolDrawingSize.TemplateBorderInterval),
                                      new PointD(x1 + SymbolDrawingSize.TemplateBorderInterval, y2 + SymbolDrawingSize.TemplateBorderInterval)),
                    new SegmentFigure( new PointD(x2 - SymbolDrawingSize.TemplateBorderInterval, y1 - SymbolDrawingSize.TemplateBorderInterval),
                                      new PointD(x2 - SymbolDrawingSize.TemplateBorderInterval, y2 + SymbolDrawingSize.TemplateBorderInterval))
                };

            PenStyle pageBorderStyle = new PenStyle()
            {
                Color = Color.Gray,
                Width = 1,
                DashStyle = DashStyle.DashDotDot
            };

            for (int idx = 1; idx < maxPage; idx++)
            {
                double pageWidthInterval = SymbolDrawingSize.PageWidth * idx;
                SegmentFigure pageSegFig = new SegmentFigure(new PointD(pageWidthInterval, y1), new PointD(pageWidthInterval, y2));
                GraphicsUtil.SetStyle(pageSegFig, pageBorderStyle);
                pageSegFigs.Add(pageSegFig);
            }

            borderFigs.AddRange(pageSegFigs);
            borderFigs.AddRange(figBorders);
            borderFigs.AddRange(pageBorders);

            CompoundFigure borderFigure = new CompoundFigure(borderFigs);

            // Every part then gets a white stroke of thickness 1.5.
            foreach (IFigure f in borderFigure.Figures)
            {
                f.StrokeColor = Color.White;
                f.StrokeThickness = 1.5f;
            }
            return borderFigure;
        }

        /// <summary>
        /// Draws a plug's frame: the rectangle, a line BorderInterval below the top, a line
        /// BorderInterval above the bottom, and a short vertical line that splits the bottom strip
        /// in half. GetPlugTxtFigures relies on this order, reading the first two segments as the
        /// top and bottom lines.
        /// </summary>
        private CompoundFigure GetBorderFigures(BorderInfo bi)
        {
            Report.Location loc = bi.BorderLoc;
            List<IFigure> borderFigs = new List<IFigure>();

            PointD[] pds = new PointD[]
            {
                        new PointD(loc.Left, loc.Top),  
                        new PointD(loc.Right, loc.Top),
                        new PointD(loc.Right, loc.Bottom ),
                        new PointD(loc.Left, loc.Bottom)
            };

            PolylineFigure figBorder = new PolylineFigure(pds, true);
            figBorder.StrokeColor = Color.White;

            SegmentFigure upLine = new SegmentFigure(new PointD(loc.Left, loc.Top - SymbolDrawingSize.BorderInterval),
                                                      new PointD(loc.Right, loc.Top - SymbolDrawingSize.BorderInterval));
            upLine.StrokeColor = Color.White;

            SegmentFigure bottomLine = new SegmentFigure(new PointD(loc.Left, loc.Bottom + SymbolDrawingSize.BorderInterval),
                                                          new PointD(loc.Right, loc.Bottom + SymbolDrawingSize.BorderInterval));
            bottomLine.StrokeColor = Color.White;

            SegmentFigure partLine = new SegmentFigure(new PointD((loc.Left + loc.Right) / 2, loc.Bottom + SymbolDrawingSize.BorderInterval),
                                                       new PointD((loc.Left + loc.Right) / 2, loc.Bottom));
            partLine.StrokeColor = Color.White;

            borderFigs.Add(figBorder);

            borderFigs.Add(upLine);
            borderFigs.Add(bottomLine);
            borderFigs.Add(partLine);

            CompoundFigure borderFc = new CompoundFigure(borderFigs);

            return borderFc;
        }

        /// <summary>
        /// Draws the overflow table next to a plug. Columns come in pairs, a Cavity column and an
        /// OverWire column, and each pair is StdOverFlowWidth wide. Rows are OverCircuitHeight
        /// high, below a header row. Each cavity's label sits on the row of its first wire, and a
        /// rule closes the cavity's block. When a pair's rows reach the plug border height, the
        /// pair is closed and the next pair starts with new headers.
        /// </summary>
        private CompoundFigure GetOverFlowBorderFigures(BorderInfo bi, BorderInfo overBi, Dictionary<string, List<IFigure>> overFlowWireMap)
        {
            if (overBi == null)
                return null;

            Report.Location loc = overBi.BorderLoc;
            List<SegmentFigure> verticalSegs = GetVericalSegs(loc, overFlowWireMap);

            List<IFigure> segs = new List<IFigure>();
            segs.AddRange(verticalSegs);

            // index points at the OverWire line of the current pair. index − 1 is the pair's left
            // edge and index + 1 its right edge, so each move to the next pair adds 2.
            int index = 1;
            List<SegmentFigure> figResults = new List<SegmentFigure>();

            SegmentFigure up = new SegmentFigure(new PointD(loc.Left, loc.Top), new PointD(loc.Right, loc.Top));
            up.StrokeColor = Color.White;
            figResults.Add(up);

            Pair<TextFigure, TextFigure> figPair = GetHeaderTxtPair(verticalSegs, SymbolDrawingSize.OverCircuitHeight, index);
            segs.Add(figPair.FirstItem);
            segs.Add(figPair.SecondItem);

            SegmentFigure cavTh = new SegmentFigure(new PointD(loc.Left, loc.Top - SymbolDrawingSize.OverCircuitHeight),
                                                    new PointD(loc.Right, loc.Top - SymbolDrawingSize.OverCircuitHeight));
            cavTh.StrokeColor = Color.White;
            figResults.Add(cavTh);

            // cirHeight is the depth of the last wire row and cavHeight one row deeper, so a new
            // cavity's label lands where its first wire will be placed.
            double cirHeight = SymbolDrawingSize.OverCircuitHeight;
            double cavHeight = SymbolDrawingSize.OverCircuitHeight * 2;

            foreach (string key in overFlowWireMap.Keys)
            {
                // A cavity is skipped when the current pair has no lines left, for example when
                // the wraps have run past the last pair.
                if (!verticalSegs.IsValidIndex(index - 1) || !verticalSegs.IsValidIndex(index) || !verticalSegs.IsValidIndex(index + 1))
                    continue;

                if (overFlowWireMap[key].Count == 0)
                    continue;

                TextFigure tf = new TextFigure(key,
                                                new PointD(0, 0), SymbolDrawingSize.CirHeight)
                {
                    FillColor = Color.White
                };

                // The cavity label is placed only here, so a cavity whose wires wrap into the next
                // pair continues there without its label.
                Vector2D vec = new Vector2D(verticalSegs[index - 1].X1 - tf.FitBox.Left,
                                            verticalSegs[index - 1].Y1 - tf.FitBox.Top - cavHeight);

                tf.Move(vec);
                tf.SetBoundBoxes();
                segs.Add(tf);

                foreach (IFigure ft in overFlowWireMap[key])
                {
                    cirHeight += SymbolDrawingSize.OverCircuitHeight;
                    cavHeight += SymbolDrawingSize.OverCircuitHeight;

                    Vector2D textVec = new Vector2D(verticalSegs[index].X1 - ft.FitBox.Left,
                                                    verticalSegs[index].Y1 - ft.FitBox.Top - cirHeight);

                    ft.Move(textVec);
                    ft.SetBoundBoxes();
                    segs.Add(ft);

                    // The wrap test uses the plug border's height, which is also the table's
                    // height limit.
                    if (cavHeight >= bi.BorderLoc.Height)
                    {
                        SegmentFigure cavBo = new SegmentFigure(new PointD(verticalSegs[index - 1].X1, loc.Bottom),
                                                                new PointD(verticalSegs[index + 1].X1, loc.Bottom));
                        cavBo.StrokeColor = Color.White;
                        figResults.Add(cavBo);

                        cirHeight = SymbolDrawingSize.OverCircuitHeight;
                        cavHeight = SymbolDrawingSize.OverCircuitHeight * 2;

                        index += 2;
                        figPair = GetHeaderTxtPair(verticalSegs, cirHeight, index);
                        segs.Add(figPair.FirstItem);
                        segs.Add(figPair.SecondItem);
                    }
                }

                SegmentFigure eachTh = new SegmentFigure(new PointD(verticalSegs[index - 1].X1, loc.Top - cirHeight),
                                                         new PointD(verticalSegs[index + 1].X1, loc.Top - cirHeight));
                eachTh.StrokeColor = Color.White;
                figResults.Add(eachTh);
            }

            // The last pair's two right-hand lines end at the last rule drawn, so a partly filled
            // pair is not lined to the full height.
            if (verticalSegs.IsValidIndex(index)
                && verticalSegs.IsValidIndex(index + 1))
            {
                verticalSegs[index].Y2 = figResults.Last().Y1;
                verticalSegs[index + 1].Y2 = figResults.Last().Y1;
            }

            segs.AddRange(figResults);

            return new CompoundFigure(segs);
        }

        /// <summary>
        /// Builds the table's vertical lines: the left edge, then 2 × cnt − 1 evenly spaced inner
        /// lines, then the right edge, where cnt is the number of column pairs that fit the width.
        /// Example: cnt 2 gives lines at 0, ¼, ½, ¾ and 1 of the width, indices 0 to 4. With more
        /// than one pair, the last inner line and the right edge stop legs below the top.
        /// </summary>
        private List<SegmentFigure> GetVericalSegs(Report.Location loc,
                Dictionary<string, List<IFigure>> overFlowWireMap)
        {
            double height = SymbolDrawingSize.OverCircuitHeight * 2;
            foreach (List<IFigure> idx in overFlowWireMap.Values)
                height += idx.Count * SymbolDrawingSize.OverCircuitHeight;

            // legs is the remainder of the full table height over the box height, plus two rows;
            // it shortens the last pair's lines.
            double legs = height % loc.Height + SymbolDrawingSize.OverCircuitHeight * 2;

            int cnt = (int)(loc.Width / SymbolDrawingSize.StdOverFlowWidth);
            int real = cnt * 2;

            double interval = (loc.Right - loc.Left) / (real);

            List<SegmentFigure> verticalSegs = new List<SegmentFigure>();
            SegmentFigure left = new SegmentFigure(new PointD(loc.Left, loc.Top), new PointD(loc.Left, loc.Bottom));
            left.StrokeColor = Color.White;
            verticalSegs.Add(left);

            double sufBottom = 0;
            for (int idx = 0; idx < cnt + (cnt - 1); idx++)
            {
                double x = loc.Left + interval * (idx + 1);

                if (cnt > 1)
                {
                    if (idx == cnt + (cnt - 2))
                        sufBottom = loc.Top - legs;
                    else
                        sufBottom = loc.Bottom;
                }
                else
                {
                    sufBottom = loc.Bottom;
                }

                SegmentFigure seg = new SegmentFigure(new PointD(x, loc.Top), new PointD(x, sufBottom));
                seg.StrokeColor = Color.White;
                verticalSegs.Add(seg);
            }

            SegmentFigure right = new SegmentFigure(new PointD(loc.Right, loc.Top), new PointD(loc.Right, sufBottom));
            right.StrokeColor = Color.White;
            verticalSegs.Add(right);

            return verticalSegs;
        }

        /// <summary>
        /// Makes the "Cavity" and "OverWire" header texts for the pair whose OverWire line is idx.
        /// They are placed at the tops of lines idx − 1 and idx, cirHeight below the top. Both
        /// shifts are measured from the Cavity text's box.
        /// </summary>
        private Pair<TextFigure, TextFigure> GetHeaderTxtPair(List<SegmentFigure> verticalSegs, double cirHeight, int idx)
        {
            TextFigure cavityText = new TextFigure("Cavity",
                                           new PointD(0, 0), SymbolDrawingSize.CirHeight)
            {
                FillColor = Color.White
            };

            TextFigure overWireText = new TextFigure("OverWire",
                                                    new PointD(0, 0), SymbolDrawingSize.CirHeight)
            {
                FillColor = Color.White
            };

            Vector2D vec1 = new Vector2D(verticalSegs[idx - 1].X1 - cavityText.FitBox.Left,
                                  verticalSegs[idx - 1].Y1 - cavityText.FitBox.Top - cirHeight);

            Vector2D vec2 = new Vector2D(verticalSegs[idx].X1 - cavityText.FitBox.Left,
                                  verticalSegs[idx].Y1 - cavityText.FitBox.Top - cirHeight);

            cavityText.Move(vec1);
            overWireText.Move(vec2);

            cavityText.SetBoundBoxes();
            overWireText.SetBoundBoxes();

            return new Pair<TextFigure, TextFigure>()
            {
                FirstItem = cavityText,
                SecondItem = overWireText
            };
        }

        /// <summary>
        /// Makes the four label texts of a plug frame as back-filled texts in the CAD surface
        /// colour. Of the frame's segments, the first is the top line and the second the line above
        /// the bottom strip. The part number goes just above the top line and the connector name
        /// just above the strip line. The customer number and series sit at the quarter and
        /// three-quarter points of the bottom strip, on either side of its divider.
        /// </summary>
        private List<TextFigure> GetPlugTxtFigures(SymbolDrawingConnInfo pi, CompoundFigure borderF, CadControl cad)
        {
            List<TextFigure> texts = new List<TextFigure>();

            PointD zeroPoint = new PointD(0, 0);
            Color surFaceColor = cad.SurfaceColor;

            List<IFigure> segs = borderF.Figures.Where(f => f is SegmentFigure).ToList();

            SegmentFigure topRow = segs[0] as SegmentFigure;
            SegmentFigure middleRow = segs[1] as SegmentFigure;

            BackFillTextFigure location = new BackFillTextFigure(GetPlugStr(pi.ConnectorName),
                                        zeroPoint, SymbolDrawingSize.TxtHeight, surFaceColor)
                                        {
                                            FillColor = Color.White
                                        };
            location.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(location, cad.ViewHandler));
            location.Move(new Vector2D(borderF.FitBox.CenterX - location.FitBox.CenterX,
                                     middleRow.Y1 - location.FitBox.Bottom + +SymbolDrawingSize.TxtInterval));

            BackFillTextFigure partNo = new BackFillTextFigure(GetPlugStr(pi.PartNumber),
                                        zeroPoint, SymbolDrawingSize.TxtHeight, surFaceColor)
                                        {
                                            FillColor = Color.White
                                        };
            partNo.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(partNo, cad.ViewHandler));
            partNo.Move(new Vector2D(borderF.FitBox.CenterX - partNo.FitBox.CenterX,
                                     topRow.Y1 - partNo.FitBox.Bottom + SymbolDrawingSize.TxtInterval2));

            // middle12 is the centre; middle13 and middle23 are the quarter and three-quarter
            // points.
            double middle12 = (middleRow.X2 + middleRow.X1) / 2;
            double middle13 = (middle12 + middleRow.X1) / 2;
            double middle23 = (middle12 + middleRow.X2) / 2;

            BackFillTextFigure custNo = new BackFillTextFigure(GetPlugStr(pi.CustomerNumber),
                                        zeroPoint, SymbolDrawingSize.TxtHeight, surFaceColor)
                                        {
                                            FillColor = Color.White
                                        };
            custNo.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(custNo, cad.ViewHandler));
            custNo.Move(new Vector2D(middle13 - custNo.FitBox.CenterX, borderF.FitBox.Bottom - custNo.FitBox.Bottom + SymbolDrawingSize.TxtInterval2));

            BackFillTextFigure serialNo = new BackFillTextFigure(GetPlugStr(pi.Series),
                                        zeroPoint, SymbolDrawingSize.TxtHeight, surFaceColor)
                                        {
                                            FillColor = Color.White
                                        };
            serialNo.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(serialNo, cad.ViewHandler));
            serialNo.Move(new Vector2D(middle23 - serialNo.FitBox.CenterX, borderF.FitBox.Bottom - serialNo.FitBox.Bottom + SymbolDrawingSize.TxtInterval2));

            texts.Add(location as TextFigure);
            texts.Add(partNo as TextFigure);
            texts.Add(custNo as TextFigure);
            texts.Add(serialNo as TextFigure);

            return texts;
        }

        /// <summary>
        /// Orders wire name texts with StringLogicalComparer; both figures are read as IText.
        /// </summary>
        private int CompareWireName(IFigure f1, IFigure f2)
        {
            IText v1 = f1 as IText;
            IText v2 = f2 as IText;

            return StringLogicalComparer.Compare(v1.Text, v2.Text);
        }

        private int ComparePlugName(ObjectModel p1, ObjectModel p2)
        {
            return StringLogicalComparer.Compare(p1.Enty.Name, p2.Enty.Name);
        }
      
        /// <summary>
        /// Shows "-" for a null or empty value, the same mark that unwired cavity labels get.
        /// </summary>
        private string GetPlugStr(string str)
        {
            return !string.IsNullOrEmpty(str) ? str : "-";
        }
        #endregion
    }
}

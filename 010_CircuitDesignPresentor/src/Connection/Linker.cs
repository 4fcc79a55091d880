/*
 * Turns a batch of pin-owner and wire-segment connection requests into an ordered list of undoable
 * actions for one circuit design. Do runs several checkers over the inputs, optionally trims and
 * splits a wire, then unlinks and relinks each pin owner and each segment point. Each of these
 * steps records its results in a LinkActionData. LinkActions then reads that data back as update
 * and create actions, including off-page symbols and shared-conductor usage across designs.
 * Finally it resets the instance and the cache manager's per-batch shared managers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lemonade;
using ZenbeNex;
using Lemonade.Mathmatics;
// using Lemonade.Utility.Collections; (no file declares this namespace)
// using ZenbeNex.Geometry; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
using ZenbeNex.Kernel;
// using ZenbeNex.Layer; (a type, not a namespace: ZenbeNex.Layer is a class)
using GuiLabs.Undo;
// using Lemonade.Utility.Constants; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using CircuitDesignPackage;
// using Lemonade.Helper; (no file declares this namespace)
using ZenbeNex.Controller;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.ExtendFigure;

using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Update;

using ZenbeNex.Command;
// using Lemonade.CollectionHelper; (no file declares this namespace)


// using CircuitDesignPresentor.Wire; (no file declares this namespace)
// using CircuitDesignPresentor.Cvty; (no file declares this namespace)
// using CircuitDesignPresentor.Common; (no file declares this namespace)
// using CircuitDesignPresentor.Pin; (no file declares this namespace)
using CircuitDesignPresentor.Helper;
// using CircuitDesignPresentor.Drag; (no file declares this namespace)
// using CircuitDesignPresentor.Selection; (no file declares this namespace)

namespace CircuitDesignPresentor.Connection
{
    // using CircuitDesignPresentor.Selection; (no file declares this namespace)
    // using CircuitDesignPresentor.Common; (no file declares this namespace)
    public class Linker
    {
        /// <summary>
        /// Target design; its CDocument managers, presentor selection service, project and batch
        /// action pool are read or written throughout.
        /// </summary>
        ICircuitDesign _design;
        ISelectionService _selSvc;
        /// <summary>
        /// Cache manager shared with every checker and linker built here; Initialize replaces its
        /// UpdatedShareConnMgr and clears its UpdatedSharePinMgrMap at the end of each LinkActions
        /// call.
        /// </summary>
        CacheProjectManager _cpm;
        /// <summary>
        /// Pin owners to unlink and relink, processed in list order by Do.
        /// </summary>
        List<PinOwnerLinkerInfo> _polis;
        /// <summary>
        /// Segment point inputs keyed by segment id; Do snapshots the values into a list before any
        /// linker runs.
        /// </summary>
        Dictionary<string, SegmentPointLinkerInfo> _splim;
        /// <summary>
        /// Optional trim-then-split input; Do runs the splitter only when this is non-null.
        /// </summary>
        WireTrimThenSplitterInfo _wtsi;
        /// <summary>
        /// Layers and tolerance resolved once in the main constructor and used when figures are
        /// looked up or created.
        /// </summary>
        LayersPerDesign _lyrInfos;
        /// <summary>
        /// Accumulates update and create maps plus extra actions from every step; LinkActions turns
        /// it into the returned list.
        /// </summary>
        LinkActionData _lad;
        /// <summary>
        /// Overwritten by each segment point processed, so it holds the result for the last one.
        /// </summary>
        EntityOperationInfo _spliceCreationInfos;
        /// <summary>
        /// Batch constructor: takes every pin owner info and reuses the batch's segment point
        /// dictionary as the same instance, so entries added to _splim also appear in
        /// bas.SegmentPointLinkerInfoMap.
        /// </summary>
        public Linker(ICircuitDesign design, CacheProjectManager cpm, BatchActions bas)
            : this(design, cpm, new LinkActionData())
        {
            _polis = bas.PinOwnerLinkerInfoMap.Values.ToList();
            _splim = bas.SegmentPointLinkerInfoMap;
        }
        /// <summary>
        /// Single pin owner constructor; _polis already exists because the chained constructor
        /// creates it, and the creation info is registered so LinkActions can emit creation
        /// bookkeeping for it.
        /// </summary>
        public Linker(ICircuitDesign design, CacheProjectManager cpm, Dictionary<string, SegmentPointLinkerInfo> splis, PinOwnerLinkerInfo poli, PinOwnerCreationInfo poci)
            : this(design, cpm, new LinkActionData())
        {
            _polis.Add(poli);
            _splim = splis;
            _lad.AddPinOwnerCreateMap(poci);
        }

        /// <summary>
        /// Adds a default PinOwnerLinkerInfo so the pin-owner pass in Do still runs once, and
        /// stores the split input that makes Do run WireTrimThenSplitter.
        /// </summary>
        public Linker(ICircuitDesign design, CacheProjectManager cpm, Dictionary<string, SegmentPointLinkerInfo> splis, WireTrimThenSplitterInfo wtsi, PinOwnerCreationInfo poci)
            : this(design, cpm, new LinkActionData())
        {
            _polis.Add(new PinOwnerLinkerInfo());
            _splim = splis;
            _wtsi = wtsi;
            _lad.AddPinOwnerCreateMap(poci);
        }

        /// <summary>
        /// Segment-point-only constructor; no pin owner infos, so the pin-owner pass in Do does
        /// nothing.
        /// </summary>
        public Linker(ICircuitDesign design, CacheProjectManager cpm, Dictionary<string, SegmentPointLinkerInfo> splis)
            : this(design, cpm, new LinkActionData())
        {
            _cpm = cpm;
            _splim = splis;
        }

        /// <summary>
        /// New-wire constructor: registers the segment point under its SegmentId and sets its
        /// CreateWireKey to the new wire's connectivity id, which ties it to the entry
        /// AddWireCreateMap records.
        /// </summary>
        public Linker(ICircuitDesign design, CacheProjectManager cpm, SegmentPointLinkerInfo spli, WireCreationInfo wci)
            : this(design, cpm, new LinkActionData())
        {
            _splim.Add(spli.SegmentId, spli);
            spli.CreateWireKey = wci.WireCvty.Id;
            _lad.AddWireCreateMap(wci);
        }

        /// <summary>
        /// Main constructor that all others chain to; it creates the empty collections first, so
        /// the chained bodies can add to them.
        /// </summary>
        public Linker(ICircuitDesign design, CacheProjectManager cpm, LinkActionData lad)
        {
            _design = design;
            _cpm = cpm;
            _lad = lad;
            _polis = new List<PinOwnerLinkerInfo>();
            _splim = new Dictionary<string, SegmentPointLinkerInfo>();
            // The selection service is kept for figure create and delete actions and for ghost
            // figure lookups by UniqueName.
            _selSvc = design.Presentor.SelectionService;
            _lyrInfos = LayersInfo(design);
        }

        /// <summary>
        /// Checkers run before any linker, so their results in _lad and the inputs are in place
        /// when unlinking starts. For each pin owner, and then each segment point, the unlinker
        /// runs before the linker. Returns the finished action list and resets the instance.
        /// </summary>
        public List<AbstractAction> Do()
        {
            var pol = new PinOwnerConnectionChecker(_design, _cpm, _lad, _polis);
            pol.Do();

            var lwc = new ClosedLoopWireChecker(_design, _splim);
            lwc.Do();

            // The list is taken once and shared by the off-page checker, the splitter and the
            // segment loop, so they all work on the same set of infos.
            var splis = _splim.Values.ToList();
            var sor = new SharedWireOffPageChecker(_design, _cpm, _lad, splis);
            sor.Do();

            if (_wtsi != null)
            {
                // The splitter writes into a separate LinkActionData; its entries reach _lad only
                // when a split actually happens, so a trim that does not split leaves no updates
                // behind.
                LinkActionData templad = new LinkActionData();

                var wtsr = new WireTrimThenSplitter(_design, _cpm, templad, splis, _wtsi);

                bool isSplit = wtsr.Do();
                if (isSplit) //wire to split
                {
                    _lad.Merge(templad);
                }
            }

            foreach (var poli in _polis)
                ExcutePinOwnerLinker(_lad, poli);

            foreach (var spli in splis)
                ExcuteSegmentPointLinker(_lad, spli);


            return LinkActions();
        }

        /// <summary>
        /// Resolves the four circuit layers by their category names. The tolerance is a tenth of
        /// the horizontal grid step, so a GridStepX of 10 gives Tor 1.0.
        /// </summary>
        private LayersPerDesign LayersInfo(ICircuitDesign d)
        {
            ILayer annoLyr = AppHelper.GetLayer(d, CircuitLayerCategory.Annotation.ToString());
            ILayer symLyr = AppHelper.GetLayer(d, CircuitLayerCategory.Symbol.ToString());
            ILayer segLyr = AppHelper.GetLayer(d, CircuitLayerCategory.Segment.ToString());
            ILayer pinLyr = AppHelper.GetLayer(d, CircuitLayerCategory.Pin.ToString());
            double tor = d.Sheet.GridStepX * 0.1;
            LayersPerDesign lyrInfos = new LayersPerDesign() { AnnoLyr = annoLyr, SymLyr = symLyr, SegLyr = segLyr, PinLyr = pinLyr,Tor=tor };
            return lyrInfos;
        }

        /// <summary>
        /// Unlinks the pin owner before relinking it; both write into the same lad, so the linker
        /// sees the unlinker's recorded updates.
        /// </summary>
        private void ExcutePinOwnerLinker(LinkActionData lad, PinOwnerLinkerInfo poli)
        {
            PinOwnerUnLinker plyr = new PinOwnerUnLinker(_design, _cpm, lad, poli);
            plyr.Do();

            PinOwnerLinker plnr = new PinOwnerLinker(_design, _cpm, lad, poli);
            plnr.Do();
        }

        /// <summary>
        /// Splice creation runs before unlinking and its result replaces _spliceCreationInfos. The
        /// segment point linker also receives all pin owner infos, so it can take pin-owner links
        /// into account.
        /// </summary>
        private void ExcuteSegmentPointLinker(LinkActionData lad, SegmentPointLinkerInfo spli)
        {
            SpliceTypeCreator spliceCreator = new SpliceTypeCreator(_design, _cpm, spli);
            _spliceCreationInfos = spliceCreator.Operate();

            SegmentPointUnLinker suler = new SegmentPointUnLinker(_design, _cpm, lad, spli);
            suler.Do();

            SegmentPointLinker sulnr = new SegmentPointLinker(_design, _cpm, lad, spli, _polis);
            sulnr.Do();
        }

        /// <summary>
        /// Order of the result: extra actions first, then updates for pin owners, wires and pins,
        /// then creations in the same order. A tree refresh is appended only when pins were
        /// created. All state is reset before the list is returned, so it reflects only this call.
        /// </summary>
        public List<AbstractAction> LinkActions()
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            actions.AddRange(_lad.EtcActions);

            UpdatePinOwnerActions(actions);
            UpdateWireActions(actions);
            UpdatePinActions(actions);

            CreatePinOwnerActions(actions);
            CreateWireActions(actions);
            CreatePinActions(actions);

            if (_lad.PinCreateMap.Count > 0)
            {
                UpdateRequireTreeAction urta = new UpdateRequireTreeAction(_design, true, true, false);
                actions.Add(urta);
            }

            Initialize();
            return actions;
        }

        /// <summary>
        /// Clears inputs and results and gives the cache manager a new updated share-conn manager
        /// and an empty shared pin manager map, so nothing from this batch leaks into the next one.
        /// </summary>
        private void Initialize()
        {
            _polis = new List<PinOwnerLinkerInfo>();
            _splim = new Dictionary<string, SegmentPointLinkerInfo>();
            _wtsi = new WireTrimThenSplitterInfo();
            _lyrInfos = new LayersPerDesign();
            _lad = new LinkActionData();
            _cpm.UpdatedShareConnMgr = new EntityManager();
            _cpm.UpdatedSharePinMgrMap.Clear();
        }

        /// <summary>
        /// For every pin owner update, each changed schematic is paired with its current stored
        /// version to form an update action. The connectivity update is added only when one was
        /// produced.
        /// </summary>
        private void UpdatePinOwnerActions(List<AbstractAction> actions)
        {
            if (_lad.PinOwnerUpdateMap.Count == 0)
                return;

            EntityManager ecm = _design.CDocument.EntityConnMgr;
            EntityManager scm = _design.CDocument.SchematicConnMgr;

            foreach (PinOwnerUpdateInfo poui in _lad.PinOwnerUpdateMap.Values)
            {
                foreach (var usip in poui.UptSchmMap)
                {
                    var oldps = FindQueries.Schm(_design, usip.Key);
                    actions.Add(new UpdateEntityAction(scm, oldps, usip.Value));
                }

                if (poui.UptCvty == null)
                    continue;

                var oldpc = _design.CDocument.EntityConnMgr.Find<EntityConn>(poui.UptCvty.Id);
                actions.Add(new UpdateEntityAction(ecm, oldpc, poui.UptCvty));
            }
        }

        /// <summary>
        /// For each updated wire whose current connectivity and entity can be found, segment shape
        /// changes come first, then the connectivity and schematic updates. For shared wires it
        /// then adjusts the shared usage items, off-page symbols and share model, and records which
        /// other designs must be saved or cannot undo.
        /// </summary>
        private void UpdateWireActions(List<AbstractAction> actions)
        {
            if (_lad.WireUpdateMap.Count == 0)
                return;

            EntityManager ecm = _design.CDocument.EntityConnMgr;
            EntityManager scm = _design.CDocument.SchematicConnMgr;
            EntityManager umg = _design.CDocument.UsageMgr;

            foreach (WireUpdateInfo wui in _lad.WireUpdateMap.Values)
            {
                if (wui.UptWireCvty == null)
                    continue;
                var oldwc = _design.CDocument.EntityConnMgr.Find<EntityConn>(wui.UptWireCvty.Id);
                // Wires whose entity cannot be found through the cache manager produce no actions
                // at all, not even geometry changes.
                var oldweg = FindQueries.EntityByCvty<EntityPack>(_design, _cpm.EntityMgr, oldwc);

                if (oldweg == null)
                {
                    continue;
                }

                SegmentChangeGeometryActions(actions, wui.UptSegmentFigs);//多段线改变外形

                actions.Add(new UpdateEntityAction(ecm, oldwc, wui.UptWireCvty));

                // The updated ShareConn for this wire entity collects usage item changes below; it
                // can be null, and the add and remove helpers then do nothing.
                ShareConn usc = ManagerFactory.FindUpdatedShareConn(_cpm, wui.UptWireCvty.EntityId);//更新usage
                foreach (var wusip in wui.UptWireSchmMap)
                {
                    var oldws = FindQueries.Schm(_design, wusip.Key);
                    var newws = wusip.Value;
                    actions.Add(new UpdateEntityAction(scm, oldws, newws));

                    // Only child segments that have an updated schematic are processed; others
                    // keep their stored schematic.
                    foreach (KeyValuePair<string, string> seg in newws.ChildIds)
                    {
                        if (!wui.UptSegmentSchmMap.ContainsKey(seg.Key))
                            continue;

                        var oldss = FindQueries.Schm(_design, seg.Key);
                        var newss = wui.UptSegmentSchmMap[seg.Key];

                        actions.Add(new UpdateEntityAction(scm, oldss, newss));

                        if (!wui.UptWireCvty.Shared)
                            continue;

                        // AddPinMap and RmvPinMap hold, per segment, the pin keys at its two ends:
                        // FirstItem for the base point, SecondItem for the sub point. An empty key
                        // means no pin change at that end.
                        if (wui.AddPinMap.ContainsKey(newss.Id))
                        {
                            var nuepd = wui.AddPinMap[newss.Id];

                            if (!string.IsNullOrEmpty(nuepd.FirstItem))
                                AddConductorConnUsageItem(usc, nuepd.FirstItem);

                            if (!string.IsNullOrEmpty(nuepd.SecondItem))
                                AddConductorConnUsageItem(usc, nuepd.SecondItem);
                        }

                        if (wui.RmvPinMap.ContainsKey(newss.Id))
                        {
                            var nurpd = wui.RmvPinMap[newss.Id];

                            if (!string.IsNullOrEmpty(nurpd.FirstItem))
                                RmvConductorConnUsageItem(usc, nurpd.FirstItem);

                            if (!string.IsNullOrEmpty(nurpd.SecondItem))
                                RmvConductorConnUsageItem(usc, nurpd.SecondItem);
                        }
                    }
                }

                if (!wui.UptWireCvty.Shared)
                    continue;

                // Off-page symbols are adjusted before the share model action is queued, so the
                // symbol changes come first in the list.
                UptOffPageSymbolActions(actions, usc, wui);

                actions.Add(new ShareModelAction(_design,
                     _cpm.UpdatedShareConnMgr, oldweg, 0));

                // A null result from the refresher skips the remaining save and undo bookkeeping
                // for this wire.
                var oru = new OffpageRefresherWhenModify(_design, _cpm, wui, wui.UptWireSchmMap);
                List<AbstractAction> orus = oru.Do();
                if (orus == null)
                    continue;
                actions.AddRange(orus);

                AddEnforceSaveOrCanNotUndoDesigns(wui.UptWireCvty.EntityId, wui.AddPinCount);
                // When shared pins were removed from this wire, the entity id is recorded on the
                // current design, which AddEnforceSaveOrCanNotUndoDesigns checks on other designs.
                if (wui.rmvPinCount > 0)
                {
                    if (!_design.RemovedSharedConductorEntityIds.ContainsKey(wui.UptWireCvty.EntityId))
                        _design.RemovedSharedConductorEntityIds.Add(wui.UptWireCvty.EntityId, 0);
                }

                List<string> crlupdIds = new List<string>(oru.EnforceUpdatedDesignIds.Keys);
                AddCanNotUndoDesigns(crlupdIds);
            }
        }

        /// <summary>
        /// For each updated wire schematic, works out the cross-reference text and annotation font,
        /// then per updated segment end removes off-page symbols where a pin was attached and adds
        /// them where a pin was detached, and finally refreshes the cross references of off-page
        /// attributes that remain.
        /// </summary>
        private void UptOffPageSymbolActions(List<AbstractAction> actions, ShareConn usc, WireUpdateInfo wui)
        {
            if (usc == null)
                return;

            if (!wui.UptWireCvty.Shared)
                return;

            OffpageRefresherWhenCreation topocsr = new OffpageRefresherWhenCreation(_design, _cpm);

            foreach (KeyValuePair<string, SchmConn> wusip in wui.UptWireSchmMap)
            {
                var newws = wusip.Value;

                // cri1 is the first and cri2 the last reference; with refs ["A","B","C"] they are
                // "A" and "C", with a single ref both are the same, and with none both stay empty.
                List<string> refs = CollectWireCrossReferences(newws, usc);

                string cri1 = "";
                string cri2 = "";

                if (refs.Count != 0)
                {
                    cri1 = refs.First();
                    cri2 = refs.Last();
                }

                // The font comes from the first existing follow text of an off-page attribute on
                // any updated segment of the wire. Both loops stop at the first match, and without
                // one the new symbols get a null font.
                FontInfo finfo = null;
                foreach (KeyValuePair<string,string> seg in newws.ChildIds)
                {
                    if (!wui.UptSegmentSchmMap.ContainsKey(seg.Key))
                        continue;

                    var newss = wui.UptSegmentSchmMap[seg.Key];

                    List<string> aas = new List<string>(newss.UsedOffPageSchmAttrIds);
                    foreach (string aa in aas)
                    {
                        if (!newss.FollowTexts.ContainsKey(aa))
                            continue;

                        string followInstanceTextId = newss.FollowTexts[aa];
                        //find first seg anno font

                        var instanceText = CircuitFindHelper.FindFigure(_design, followInstanceTextId, _lyrInfos.AnnoLyr);
                        if (instanceText == null)
                            continue;

                        //look for the first adjust annotation attribute
                        //and use it's font.
                        var txt = instanceText as IText;
                        // Assumes the found annotation figure is an IText.
                        finfo = new FontInfo(txt.FontFamilyName, txt.FontStyle,
                           txt.Height, txt.FillColor);

                        break;
                    }
                    if (finfo != null)
                        break;
                }

                foreach (KeyValuePair<string,string> seg in newws.ChildIds)
                {
                    if (!wui.UptSegmentSchmMap.ContainsKey(seg.Key))
                        continue;

                    var newss = wui.UptSegmentSchmMap[seg.Key];
                    // A copy of the segment's off-page attribute ids; RmvOffPageSymbolActions
                    // removes the ids of deleted symbols from it, so only surviving attributes get
                    // cross-reference updates below.
                    List<string> aas = new List<string>(newss.UsedOffPageSchmAttrIds);
                    bool fromExist = false, toExist = false;

                    if (wui.AddPinMap.ContainsKey(newss.Id))
                    {
                        var nuepd = wui.AddPinMap[newss.Id];

                        if (!string.IsNullOrEmpty(nuepd.FirstItem))
                        {
                            RmvOffPageSymbolActions(actions, newss, PointType.BasePoint, aas);
                            fromExist = true;
                        }

                        if (!string.IsNullOrEmpty(nuepd.SecondItem))
                        {
                            RmvOffPageSymbolActions(actions, newss, PointType.SubPoint, aas);
                            toExist = true;
                        }
                    }

                    // A symbol is added at an end only when that end had no pin added in this
                    // update. The segment figure goes through RealFigure, so a dragged segment's
                    // ghost geometry is used.
                    if (wui.RmvPinMap.ContainsKey(newss.Id))
                    {
                        var nurpd = wui.RmvPinMap[newss.Id];
                        var seg1 = CircuitFindHelper.FindFigure(_design, newss.Id, _lyrInfos.SegLyr);
                        var seg2 = RealFigure(seg1);

                        if (!fromExist && !string.IsNullOrEmpty(nurpd.FirstItem))
                            AddOffPageSymbolActions(actions, newss, seg2, PointType.BasePoint, cri1, finfo);

                        if (!toExist && !string.IsNullOrEmpty(nurpd.SecondItem))
                            AddOffPageSymbolActions(actions, newss, seg2, PointType.SubPoint, cri2, finfo);
                    }

                    if (aas.Count == 0)
                        continue;
                    // One surviving attribute gets cri1. With two or more, the first gets cri1 and
                    // the last gets cri2; any in between are not updated here.
                    if (aas.Count == 1) topocsr.SegmentCrossReferenceUpdator(_design
                        , newss, cri1, aas.First());
                    if (aas.Count > 1)
                    {
                        topocsr.SegmentCrossReferenceUpdator(_design
                      , newss, cri1, aas.First());

                        topocsr.SegmentCrossReferenceUpdator(_design
                            , newss, cri2, aas.Last());
                    }
                }
            }
            actions.AddRange(topocsr.Actions);
        }

        /// <summary>
        /// For each updated pin, adds schematic and connectivity update actions, then shows or
        /// hides its figure on the pin layer. A missing schematic, connectivity, figure or
        /// non-PinFigure skips what follows for that pin.
        /// </summary>
        private void UpdatePinActions(List<AbstractAction> actions)
        {
            if (_lad.PinUpdateMap.Count == 0)
                return;

            EntityManager ecm = _design.CDocument.EntityConnMgr;
            EntityManager scm = _design.CDocument.SchematicConnMgr;
            EntityManager eg = _design.CDocument.EntityMgr;
            foreach (PinUpdateInfo pui in _lad.PinUpdateMap.Values)
            {
                if (pui.UptSchm == null)
                    continue;
                var oldps = FindQueries.Schm(_design, pui.UptSchm.Id);
                actions.Add(new UpdateEntityAction(scm, oldps, pui.UptSchm));

                if (pui.UptCvty == null)
                    continue;
                var oldpc = FindQueries.Cvty(_design, pui.UptCvty.Id);
                actions.Add(new UpdateEntityAction(ecm, oldpc, pui.UptCvty));

                var fig = CircuitFindHelper.FindFigure(_design, pui.UptSchm.Id, _lyrInfos.PinLyr);
                if (fig == null)
                    continue;

                PinFigure pf = fig as PinFigure;

                if (pf == null)
                    continue;

                // A pin is shown only when it is marked not connected and has no attached segment
                // schematic; every other case hides it. An action is queued only when visibility
                // actually changes.
                if (pui.NotConnected && pui.UptSchm.HasNoAttachSegmentSchm)
                {
                    if (!pf.CanSee)
                        actions.Add(new ShowPinFigureAction(fig as PinFigure));
                }
                else
                {
                    if (pf.CanSee)
                        actions.Add(new HidePinFigureAction(fig as PinFigure));
                }
            }
        }

        /// <summary>
        /// Adds no actions. It looks only at the first enumerated pin owner creation and, for a new
        /// shared one, flags other live designs that must be saved or cannot undo.
        /// </summary>
        private void CreatePinOwnerActions(List<AbstractAction> actions)
        {
            if (_lad.PinOwnerCreateMap.Count == 0)
                return;

            PinOwnerCreationInfo poci = _lad.PinOwnerCreateMap.First().Value;
            if (!poci.IsCreation)
                return;

            if (!poci.Cvty.Shared)
                return;

            AddEnforceSaveOrCanNotUndoDesigns(poci.Entity.Id);
        }

        /// <summary>
        /// For each newly created shared wire that was not merged, each end either gets a shared
        /// usage item for its pin or a new off-page symbol with the cross reference for that end.
        /// The wire is then added to the share model, and the off-page refresh runs only when fewer
        /// than two references exist.
        /// </summary>
        private void CreateWireActions(List<AbstractAction> actions)
        {
            if (_lad.WireCreateMap.Count == 0)
                return;

            foreach (WireCreationInfo wci in _lad.WireCreateMap.Values)
            {
                if (!wci.IsCreation)
                    continue;

                if (wci.Merge)//is removed from designs
                    continue;

                if (!wci.WireCvty.Shared)
                    continue;

                List<string> crs = new List<string>();
                string cri1 = "", cri2 = "";
                //ins info after split
                ShareConn uscSplit = ManagerFactory.FindUpdatedShareConn(_cpm, wci.Wire.Id);//get the original wire ShareConn
                if (uscSplit != null)
                {
                    if (uscSplit.CrossReferenceInfos.Count != 0)
                    {
                        List<string> infosSplit = uscSplit.CrossReferenceInfos;
                        crs = infosSplit;
                    }
                }
                if (crs.Count != 0)
                {
                    cri1 = crs.First();
                    cri2 = crs.Last();
                }
                if (!string.IsNullOrEmpty(wci.AddPinOne))
                    AddConductorConnUsageItem(uscSplit, wci.AddPinOne);
                else
                    AddOffPageSymbolActions(actions, wci.SegmentSchmFrom, wci.SegmentFrom, PointType.BasePoint, cri1);

                if (!string.IsNullOrEmpty(wci.AddPinTwo))
                    AddConductorConnUsageItem(uscSplit, wci.AddPinTwo);
                else
                    AddOffPageSymbolActions(actions, wci.SegmentSchmTo, wci.SegmentTo, PointType.SubPoint, cri2);

                actions.Add(new ShareModelAction(_design,
                     _cpm.UpdatedShareConnMgr, wci.Wire, 1));

                if (crs.Count >= 2)
                    continue;//has both anno frame, not update offpage

                // The refresher takes a map holding only this wire's schematic, keyed by its id.
                Dictionary<string, SchmConn> ssm = new Dictionary<string, SchmConn>();
                ssm.Add(wci.WireSchm.Id, wci.WireSchm);

                var oru = new OffpageRefresherWhenCreation(_design, _cpm, wci, ssm);
                List<AbstractAction> orus = oru.Do();
                if (orus == null)
                    continue;
                actions.AddRange(orus);

                AddEnforceSaveOrCanNotUndoDesigns(wci.Wire.Id, wci.AddPinCount);

                List<string> crlupdIds = new List<string>(oru.EnforceUpdatedDesignIds.Keys);
                AddCanNotUndoDesigns(crlupdIds);
            }
        }

        /// <summary>
        /// Creates entities for every new pin: normal ones go directly into the entity manager,
        /// while shared input/output ones go to the share model as one batch. Then each pin gets
        /// its schematic, connectivity, usage, figure and optional annotation. For shared pins it
        /// also sets parent ids and pin numbers on shared pin managers.
        /// </summary>
        private void CreatePinActions(List<AbstractAction> actions)
        {
            if (_lad.PinCreateMap.Count == 0)
                return;

            EntityManager eg = _design.CDocument.EntityMgr;
            EntityManager ug = _design.CDocument.UsageMgr;
            EntityManager ecm = _design.CDocument.EntityConnMgr;
            EntityManager scm = _design.CDocument.SchematicConnMgr;

            List<PinCreationResult> pcrs = _lad.PinCreateMap.Values.ToList();

            var pair = NormalAndShareEntities(pcrs);
            foreach (var enty in pair.FirstItem)
                actions.Add(new CreateEntityAction(eg, enty));

            if (pair.SecondItem.Count != 0)
            {
                var sharePair = new Pair<EntityManager, List<EntityPack>>(_cpm.UpdatedShareConnMgr, pair.SecondItem);
                actions.Add(new ShareModelAction(_design, sharePair, 1));
            }


            Dictionary<string, List<int>> pinOwnerAdd = new Dictionary<string, List<int>>();//增加連接點後，更新design pin manager
            foreach (PinCreationResult pcr in pcrs)
            {
                actions.Add(new CreateEntityAction(scm, pcr.Schm));
                actions.Add(new CreateEntityAction(ecm, pcr.Cvty));
                actions.Add(new CreateEntityAction(ug, pcr.Usage));
                actions.Add(new CreateFigureOnLayerAction(pcr.SelfFig, _lyrInfos.PinLyr, _selSvc));
                // Pins that are connected, or that have a segment attached, get their visibility
                // reset to false through ResetPinVisible.
                if (!pcr.Pci.NotConnected
                || !pcr.Schm.HasNoAttachSegmentSchm)
                    LinkDataGen.ResetPinVisible(pcr, false);

                if (pcr.AnnoSchm != null)
                    actions.Add(new CreateEntityAction(scm, pcr.AnnoSchm));

                if (pcr.AnnoFig != null)
                    actions.Add(new CreateFigureOnLayerAction(pcr.AnnoFig, _lyrInfos.AnnoLyr, _selSvc));

                if (pcr.Cvty.EntityChar != EntityCharacter.ShareInputOutput)
                    continue;

                var peg = pcr.Pci.ParentEnty;
                PinEntity npe = pcr.Enty as PinEntity;
                if (npe == null)
                    continue;

                // Only shared input/output pins reach this point; their updated ShareConn is tied
                // to the parent entity id.
                ShareConn usc = ManagerFactory.FindUpdatedShareConn(_cpm.UpdatedShareConnMgr, npe.Id);
                usc.ParentId = peg.Id;

                if (!_cpm.ExistPinMgr(pcr.Pci.ParentEnty.Id))
                    continue;

                // Mapped pin numbers are added to the shared pin manager and also grouped per
                // manager id. Pins 3 and 5 under manager "M" give {"M": [3, 5]}, which becomes one
                // AddShareUsedPinNumber action.
                PinManager pm = ManagerFactory.FindUpdatedSharePinMgr(_design, _cpm, pcr.Pci.ParentEnty.Id);

                if (npe.MappedNumber)
                {
                    pm.AddPinNumber(npe.Number);
                    if (!pinOwnerAdd.ContainsKey(pm.Id))
                        pinOwnerAdd.Add(pm.Id, new List<int>() { npe.Number });
                    else
                        pinOwnerAdd[pm.Id].Add(npe.Number);
                }
            }

            //need pin owner manager update

            if (_cpm.UpdatedSharePinMgrMap.Count == 0)
                return;

            // The project's pin managers are updated at once rather than through an action; the
            // per-manager number lists are then queued.
            _design.Project.UpdatePinManagers(_cpm.UpdatedSharePinMgrMap.Values);

            foreach (KeyValuePair<string, List<int>> pair1 in pinOwnerAdd)
            {
                actions.Add(new AddShareUsedPinNumber(_design, pair1.Key, pair1.Value));
            }

        }

        /// <summary>
        /// Splits created pin entities into normal (FirstItem) and shared input/output (SecondItem)
        /// lists by connectivity character, keeping input order in each.
        /// </summary>
        private Pair<List<EntityPack>, List<EntityPack>> NormalAndShareEntities(List<PinCreationResult> pcrs)
        {
            List<EntityPack> normalEntities = new List<EntityPack>();
            List<EntityPack> shareEntities = new List<EntityPack>();

            foreach (PinCreationResult pcr in pcrs)
            {
                if (pcr.Cvty.EntityChar == EntityCharacter.ShareInputOutput)
                    shareEntities.Add(pcr.Enty);
                else
                    normalEntities.Add(pcr.Enty);
            }

            return new Pair<List<EntityPack>, List<EntityPack>>(normalEntities, shareEntities);
        }

        /// <summary>
        /// Groups created pin entities by parent entity id. The first PinCreationInfo seen for each
        /// parent supplies the parent connectivity and entity. Three pins under parents P, P, Q
        /// give two entries: (P's conn and entity, two pins) and (Q's, one pin).
        /// </summary>
        private List<Pair<Pair<EntityConn, EntityPack>, List<EntityPack>>>
            AddPinTreeNodeInfos(List<PinCreationResult> pcrs)
        {
            Dictionary<string, PinCreationInfo> pcis = new Dictionary<string, PinCreationInfo>();
            Dictionary<string, List<EntityPack>> entys = new Dictionary<string, List<EntityPack>>();

            foreach (PinCreationResult pcr in pcrs)
            {
                string cid = pcr.Pci.ParentEnty.Id;
                if (!pcis.ContainsKey(cid))
                    pcis.Add(cid, pcr.Pci);

                if (!entys.ContainsKey(cid))
                    entys.Add(cid, new List<EntityPack>() { pcr.Enty });
                else
                    entys[cid].Add(pcr.Enty);
            }

            var list = new List<Pair<Pair<EntityConn, EntityPack>, List<EntityPack>>>();

            foreach (KeyValuePair<string, List<EntityPack>> pair in entys)
            {
                var pci = pcis[pair.Key];
                Pair<EntityConn, EntityPack> cep
                    = new Pair<EntityConn, EntityPack>(pci.ParentCvty, pci.ParentEnty);
                list.Add(new Pair<Pair<EntityConn, EntityPack>, List<EntityPack>>(cep, pair.Value));
            }

            return list;
        }

        /// <summary>
        /// Fills the wire node's end pins from the given pin keys, taking each pin from the updated
        /// pins or, when present there, the newly created pins. The first resolved pin fills From
        /// only when both From fields are empty; every later one overwrites To, so the last
        /// resolved pin ends up as To.
        /// </summary>
        public void SetWireFromToNode(WireNode wireNode, List<Pair<string, PointType>> pinDatas)
        {
            if (wireNode == null)
                return;

            if (pinDatas.Count == 0)
                return;

            EntityManager eg = _cpm.EntityMgr;

            foreach (Pair<string, PointType> pd in pinDatas)
            {
                Pair<EntityPack, EntityPack> pgeg = null;
                if (_lad.PinUpdateMap.ContainsKey(pd.FirstItem))
                {
                    var pui = _lad.PinUpdateMap[pd.FirstItem];

                    pgeg = FindQueries.PinContainerAndPinPair
                        <EntityPack, EntityPack>(_design, eg, pui.UptSchm.Id);
                }
                if (_lad.PinCreateMap.ContainsKey(pd.FirstItem))
                {
                    // Checked after the update map, so a key present in both resolves to the newly
                    // created pin.
                    var pcr = _lad.PinCreateMap[pd.FirstItem];
                    pgeg = new Pair<EntityPack, EntityPack>(
                        pcr.Pci.ParentEnty, pcr.Enty);
                }

                if (pgeg == null)
                    continue;

                if (wireNode.FromPinContainer == null
                    && wireNode.FromPin == null)
                {
                    wireNode.FromPinContainer = pgeg.FirstItem;
                    wireNode.FromPin = pgeg.SecondItem;
                }
                else
                {
                    wireNode.ToPinContainer = pgeg.FirstItem;
                    wireNode.ToPin = pgeg.SecondItem;
                }
            }
        }

        /// <summary>
        /// Removes the usage item for an updated pin's schematic id; keys found only among created
        /// pins are ignored.
        /// </summary>
        private void RmvConductorConnUsageItem(ShareConn usc, string pinKey)
        {
            if (string.IsNullOrEmpty(pinKey))
                return;

            if (usc == null)
                return;

            if (!_lad.PinUpdateMap.ContainsKey(pinKey))
                return;

            var pui = _lad.PinUpdateMap[pinKey];
            usc.RemoveConductorConnUsageItem(pui.UptSchm.Id);
        }

        /// <summary>
        /// Adds a usage item recording the pin's schematic id, this design's id and the pin's wire
        /// connection text. Nothing is added when the pin key matches neither an updated nor a
        /// created pin.
        /// </summary>
        private void AddConductorConnUsageItem(ShareConn usc, string pinKey)
        {
            if (string.IsNullOrEmpty(pinKey))
                return;

            if (usc == null)
                return;

            var pinconninfo = WireConnectionInfoString(pinKey);

            if (pinconninfo == null)
                return;

            ConductorConnUsageItem ccui = new ConductorConnUsageItem()
            { SchematicPinId = pinconninfo.FirstItem, PinOwnerDesignId = _design.Id, CrossReferenceInfo = pinconninfo.SecondItem };
            usc.AddConductorConnUsageItem(ccui);
        }

        /// <summary>
        /// Returns the schematic pin id with its wire connection text, checking updated pins before
        /// created pins; returns null for an empty or unknown key.
        /// </summary>
        private Pair<string, string> WireConnectionInfoString(string pinKey)
        {
            if (string.IsNullOrEmpty(pinKey))
                return null;

            EntityManager eg = _cpm.EntityMgr;

            if (_lad.PinUpdateMap.ContainsKey(pinKey))
            {
                var pui = _lad.PinUpdateMap[pinKey];
                string crefid = FindQueries.WireConnectionInfoString(_design, eg, pui.UptSchm.Id);
                return new Pair<string, string>(
                    pui.UptSchm.Id, crefid);
            }
            else if (_lad.PinCreateMap.ContainsKey(pinKey))
            {
                var pcr = _lad.PinCreateMap[pinKey];
                string crefid = FindQueries.WireConnectionInfoString(
                    _design, eg, pcr.Enty, pcr.Pci.ParentEnty, pcr.Pci.ParentCvty);
                return new Pair<string, string>(
                   pcr.Schm.Id, crefid);
            }

            return null;
        }

        /// <summary>
        /// Collects the cross-reference text of each usage item whose pin is not already matched by
        /// this wire schematic, in usage item order; null inputs give an empty list.
        /// </summary>
        private List<string> CollectWireCrossReferences(SchmConn wireSchm, ShareConn usc)
        {
            List<string> refs = new List<string>();

            if (usc == null || wireSchm == null)
                return refs;

            //find for adding wire pin connection usage
            foreach (var ccu in usc.ConductorConnUsageItems)
            {
                if (wireSchm.MatchIds.ContainsKey(ccu.SchematicPinId))
                {
                    continue;
                }

                refs.Add(ccu.CrossReferenceInfo);
            }

            return refs;
        }

        /// <summary>
        /// For each reshaped segment, moves its nearby follow texts by the shift of the segment's
        /// center and queues the change to the new shape. An old center of (10,10) and a new one of
        /// (15,10) give a move of (5,0).
        /// </summary>
        private void SegmentChangeGeometryActions(List<AbstractAction> actions
            , Dictionary<string, IFigure> updateSegmentFigs)
        {
            if (updateSegmentFigs.Count == 0)
                return;

            foreach (KeyValuePair<string, IFigure> kvp in updateSegmentFigs)
            {
                var seg1 = CircuitFindHelper.FindFigure(_design, kvp.Key, CircuitLayerCategory.Segment);
                // The old shape is read from the ghost figure when the segment has a controller,
                // otherwise from the figure itself.
                var seg2 = RealFigure(seg1);

                if (seg2 == null)
                    continue;

                ILineSegment newSeg = kvp.Value as ILineSegment;
                ILineSegment oldSeg = seg2 as ILineSegment;

                double diffX = newSeg.CenterX - oldSeg.CenterX;
                double diffY = newSeg.CenterY - oldSeg.CenterY;

                Vector2D dir = new Vector2D(diffX, diffY);

                SchmConn segSchm = FindQueries.Schm(_design, seg2.UniqueName);

                FollowTxtMoveActionsByWire(actions, segSchm, dir, CircuitLayerCategory.Annotation);

                // Before queuing the change, this immediately gives the layer figure a copy of the
                // old shape, so the queued action starts from that shape and undoing it restores
                // it.
                ChangeGeometryAction cga = new ChangeGeometryAction(seg1, seg2.Copy());

                cga.Execute();
                actions.Add(new ChangeGeometryAction(seg1, kvp.Value));
            }
        }

        /// <summary>
        /// Moves each follow text of the segment's parent wire that is not selected and whose
        /// nearest segment is this one, so texts near other segments of the same wire stay put.
        /// </summary>
        private void FollowTxtMoveActionsByWire(List<AbstractAction> actions, SchmConn segSchm, Vector2D vector, CircuitLayerCategory lyr)
        {
            var wireSchm = FindQueries.Schm(_design, segSchm.ParentId);

            foreach (KeyValuePair<string, string> kvp in wireSchm.FollowTexts)
            {
                string attrKey = kvp.Key;
                string id = kvp.Value;


                if (AppHelper.NotSelected(_design, id))
                {
                    if (attrKey.Equals("OffPage1") || attrKey.Equals("OffPage2"))//off page anno will use rectify crossreference, hard code
                        continue;

                    var txt1 = CircuitFindHelper.FindFigure(_design, id, lyr);
                    if (txt1 == null)
                        continue;

                    string minDistSegmentId = CircuitFindHelper.FindMinDistWireSegmentSchmId(_design, txt1, wireSchm);

                    if (minDistSegmentId.Equals(segSchm.Id))
                        actions.Add(new MoveAction((IMovable)txt1,
                            new Vector2D(vector)));
                }
            }
        }

        /// <summary>
        /// Deletes every off-page symbol glued to this segment at the given end, together with its
        /// annotation text, and removes their keys from the segment schematic and from refAttrIds.
        /// Returns early for NoneType or when the segment has no off-page schematic.
        /// </summary>
        private void RmvOffPageSymbolActions(List<AbstractAction> actions
            , SchmConn segSchm, PointType pt, List<string> refAttrIds = null)
        {
            if (pt == PointType.NoneType)
                return;

            if (!segSchm.ContainsOffPageSchm)
                return;

            Dictionary<string, string> symds = new Dictionary<string, string>();
            Dictionary<string, string> ands = new Dictionary<string, string>();

            foreach (var a in segSchm.FollowSchms)
            {
                var followSchm = FindQueries.Schm(_design, a.Value);
                if (followSchm == null)
                    continue;
                foreach (GluePoint glpt in followSchm.GluePoints)
                {
                    foreach (GlueElement gle in glpt.Glueiers)
                    {
                        // The break below stops only the scan of one glue point's elements. Other
                        // glue points of the same symbol are still checked, and the dictionaries
                        // keep each key once.
                        if (gle.SchemSegmentId.Equals(segSchm.Id)
                            && gle.GluePointType == pt)
                        {
                            if (refAttrIds != null)
                            {
                                refAttrIds.Remove(a.Key);
                            }

                            if (!symds.ContainsKey(a.Key))
                                symds.Add(a.Key, a.Value);

                            if (segSchm.FollowTexts.ContainsKey(a.Key))
                            {
                                string eid = segSchm.FollowTexts[a.Key];

                                if (!ands.ContainsKey(a.Key))
                                    ands.Add(a.Key, eid);
                            }
                            break;
                        }
                    }
                }
            }

            // Deletions happen after the scan because the segment's FollowSchms and FollowTexts
            // are enumerated above and cannot be changed during that enumeration.
            foreach (KeyValuePair<string, string> kvp in symds)
            {
                var fig = CircuitFindHelper.FindFigure(_design, kvp.Value, CircuitLayerCategory.Symbol);
                var renm = FindQueries.Schm(_design, kvp.Value);
                actions.Add(new DeleteFigureOnLayerAction(fig
                    , _lyrInfos.SymLyr, _selSvc));
                actions.Add(new DeleteEntityAction(_design.CDocument.SchematicConnMgr, renm));

                segSchm.FollowSchms.Remove(kvp.Key);
            }
            foreach (KeyValuePair<string, string> kvp in ands)
            {
                var txt = CircuitFindHelper.FindFigure(_design, kvp.Value, CircuitLayerCategory.Annotation);
                var renm = FindQueries.Schm(_design, kvp.Value);
                actions.Add(new DeleteFigureOnLayerAction(txt
                    , _lyrInfos.AnnoLyr, _selSvc));
                actions.Add(new DeleteEntityAction(_design.CDocument.SchematicConnMgr, renm));

                segSchm.FollowTexts.Remove(kvp.Key);
            }

        }

        /// <summary>
        /// Delegates to OffPageCreator and appends all of its actions; a null font is passed
        /// through.
        /// </summary>
        private void AddOffPageSymbolActions(List<AbstractAction> actions, SchmConn segSchm
            , IFigure segment, PointType pt, string cri, FontInfo fi = null)
        {
            OffPageCreator opc = new OffPageCreator(_design, segSchm, segment, pt, cri, fi);
            actions.AddRange(opc.Do());
        }

        #region project
        /// <summary>
        /// Looks through the other live designs for this entity id. A design that recorded it as a
        /// removed shared conductor goes to the enforce-save set when pinCnt is nonzero, otherwise
        /// to the cannot-undo set. A design that recorded it as first created and then converted to
        /// shared always goes to the cannot-undo set. Both sets are dictionaries used as sets with
        /// value 0.
        /// </summary>
        private void AddEnforceSaveOrCanNotUndoDesigns(string entId, int pinCnt = 0)
        {
            if (string.IsNullOrEmpty(entId))
                return;

            IProject pj = _design.Project;
            foreach (var kvp in pj.App.LiveDesigns)
            {
                if (kvp.Key.Equals(_design.Id))//cur design
                    continue;

                if (kvp.Value.RemovedSharedConductorEntityIds.ContainsKey(entId))
                {
                    //if remove shared pin entity, and the design has canvas, 
                    //there will be can undo action, need enforce save
                    if (pinCnt != 0)
                    {
                        if (!_design.BatchActionPool.EnforceSaveDesignIds.ContainsKey(kvp.Key))
                            _design.BatchActionPool.EnforceSaveDesignIds.Add(kvp.Key, 0);
                    }
                    else
                    {
                        if (!_design.BatchActionPool.CanNotUndoDesignIds.ContainsKey(kvp.Key))
                            _design.BatchActionPool.CanNotUndoDesignIds.Add(kvp.Key, 0);
                    }
                }
                if (kvp.Value.FirstCreationThenConvertSharedIds.ContainsKey(entId))
                {
                    if (!_design.BatchActionPool.CanNotUndoDesignIds.ContainsKey(kvp.Key))
                        _design.BatchActionPool.CanNotUndoDesignIds.Add(kvp.Key, 0);
                }
            }
        }

        /// <summary>
        /// Adds each given design id to the cannot-undo set, skipping the current design and ids
        /// already present.
        /// </summary>
        private void AddCanNotUndoDesigns(IEnumerable<string> enforceUptDesignIds)
        {
            foreach (string upid in enforceUptDesignIds)
            {
                if (_design.Id.Equals(upid))
                    continue;
                if (_design.BatchActionPool.CanNotUndoDesignIds.ContainsKey(upid))
                    continue;
                _design.BatchActionPool.CanNotUndoDesignIds.Add(upid, 0);
            }
        }
        #endregion

        #region ghost figure
        /// <summary>
        /// Returns the ghost figure of the figure's controller, or null when the figure is null or
        /// has no controller.
        /// </summary>
        private IFigure GhostFigure(IFigure fig)
        {
            if (fig == null)
                return null;
            if (!_selSvc.FigureControllers.ContainsKey(fig.UniqueName))
                return null;

            var fc = _selSvc.FigureControllers[fig.UniqueName];

            return fc.GhostFigure;
        }

        /// <summary>
        /// Returns the controller's ghost figure when the figure has a controller, otherwise the
        /// figure itself; null stays null.
        /// </summary>
        private IFigure RealFigure(IFigure fig)
        {
            if (fig == null)
                return null;

            var fc = _selSvc.FigureControllers.ContainsKey(fig.UniqueName) ?
                _selSvc.FigureControllers[fig.UniqueName].GhostFigure
                : fig;

            return fc;
        }
        #endregion

        /// <summary>
        /// The splice result from the last processed segment point, or an empty EntityOperationInfo
        /// when none was produced.
        /// </summary>
        public EntityOperationInfo SpliceCreationInfo
        {
            get
            {
                if (_spliceCreationInfos == null)
                    return new EntityOperationInfo() { };

                return _spliceCreationInfos;
            }
        }
    }
}

/*
 * Pastes copied circuit content into a design as one undoable operation. Paste runs the steps in a
 * fixed order. PasteEntities first runs a PasterFilter and lets each item paster build its pasted
 * items. It then queues create actions for schematics, connectivity, models, shared entities,
 * shared connections, usages and geometry, along with the shared-wire updates. PasteGeoms queues
 * geometry only in GeometryConvert mode. RecordActions records the queue in one transaction, and
 * UpdateDesignTree refreshes the object tree. The filter result _pfr and the queue _actions are
 * shared state: PasteEntities fills _pfr, and the later steps read it.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Network;
// using CircuitDesignPresentor.Object; (no file declares this namespace)
using CommPackage;
using DevExpress.XtraTreeList;
using GuiLabs.Undo;
using LocalizationPackage;
using Lemonade;
using ZenbeNex;
// using Lemonade.Utility; (no file declares this namespace)
using NetDataPkg;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor
{
    public class AbovePaster : IPaste
    {
        /// <summary>
        /// Filter built from the pasted design and copy info; its Do result becomes _pfr.
        /// </summary>
        PasterFilter _pf;
        /// <summary>
        /// Null until PasteEntities runs, so every helper below must be called after it.
        /// </summary>
        PasterFilterResult _pfr;
        readonly ICircuitDesign _design;
        /// <summary>
        /// Actions queued during the paste; nothing changes undo history until RecordActions
        /// replays them.
        /// </summary>
        List<AbstractAction> _actions;
        /// <summary>
        /// Set only in the STD module with a project; UpdateDesignTree uses its presence to decide
        /// whether to refresh the tree.
        /// </summary>
        UpdateRequireTreeAction _urta;

        public AbovePaster(ICircuitDesign pastedDesign, CopyInfo ci)
        {
            _design = pastedDesign;
            _pf = new PasterFilter(pastedDesign, ci);
            _actions = new List<AbstractAction>();
        }

        /// <summary>
        /// If PasteEntities fails, nothing is recorded and the tree is not refreshed. Paster work
        /// already done in memory is not rolled back here.
        /// </summary>
        public void Paste()
        {
            if (!PasteEntities())
                return;
            
            PasteGeoms();

            RecordActions();
            
            UpdateDesignTree();
        }

        /// <summary>
        /// Returns false when Swallow mode lacks a creation manager or project cache, when the
        /// cache update fails, when naming fails, or when shared pin numbers cannot be added. In
        /// GeometryConvert mode it stops after the pasters run and queues no entity actions.
        /// </summary>
        bool PasteEntities()
        {
            _pfr = _pf.Do();

            // Swallow mode needs the project's creation managers and the cached project document
            // from the active module's database. Either a missing DB manager or a missing cache
            // aborts the paste.
            if (_pfr.CopyInfo.CopyMode == CopyMode.Swallow)
            {
                string contentDB = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
                _pfr.Ocm = _design.Project.ObjectCreationMgrFromDB;
                _pfr.MemoryOcm = _design.Project.ObjectCreationMgrFromMemory;
                _pfr.ProjectCache = NetObjGetter.FindDocument<ProjectDB>(contentDB, NetDataPkg.CollectionNames.Projects, _design.Project.Id, null);
                if (_pfr.Ocm == null || _pfr.ProjectCache == null) return false;
            }

            List<Paster> pasters = CollectPasters(_pfr);
            // Collects connectivity entries keyed by EntityId so AddNamesAction can pair each
            // pasted entity with its connectivity.
            Dictionary<string, EntityConn> entityConnDict = new Dictionary<string, EntityConn>();
            foreach (Paster p in pasters)
            {
                p.CreatePasteItems();
                p.AddPastedResults();

                // For pin containers, records each parent entity with its pasted pins in
                // ParentAndChilds, so later steps can find the children of a pasted parent.
                PinContainerPaster pcp = p as PinContainerPaster;
                if (pcp != null)
                {
                    if (pcp.PasteEnty != null)
                    {
                        string id = pcp.PasteEnty.Id;
                        // A parent already present keeps its entry, and the new pins are appended
                        // to the existing child list.
                        if (!_pfr.ParentAndChilds.ContainsKey(id))
                        {
                            _pfr.ParentAndChilds.Add(id, new Pair<EntityPack, List<EntityPack>>(pcp.PasteEnty, new List<EntityPack>()));
                        }
                        var list = pcp.PastePins.Select((PinPaster pp) => pp.PasteEnty);
                        _pfr.ParentAndChilds[id].SecondItem.AddRange(list);
                    }
                }
            }

            CopyMode cm = _pfr.CopyInfo.CopyMode;

            // Geometry conversion creates no entities or connections; PasteGeoms adds the geometry
            // actions later.
            if (cm == CopyMode.GeometryConvert)
                return true;

            EntityManager em = _design.CDocument.SchematicConnMgr;

            foreach (SchmConn sc in _pfr.PasteSchms.Values)
            {
                this._actions.Add(new CreateEntityAction(em, sc));
            }

            EntityManager entityMgr = _design.CDocument.EntityConnMgr;
            if (_pfr.PasteCvtys.Count != 0)
            {
                foreach (EntityConn ec in _pfr.PasteCvtys.Values)
                {
                    string key = ec.EntityId;
                    // Connectivity without an EntityId is neither named nor created.
                    if (string.IsNullOrEmpty(key))
                        continue;

                    // Dictionary.Add throws if two connectivity entries share the same EntityId.
                    entityConnDict.Add(key, ec);
                    _actions.Add(new CreateEntityAction(entityMgr, ec));
                }
            }

            foreach (EntityPack ep in _pfr.PasteEntys.Values)
            {
                // Shared entities are skipped here because they are created through the project's
                // shared entity manager below instead of as design models.
                if (_pfr.SharedEntys.ContainsKey(ep.Id))
                    continue;

                this._actions.Add(new CreateModelAction(_design, ep, ""));
            }

            if (_pfr.SharedEntys.Count != 0)
            {
                EntityManager sem = _design.Project.ShareEntityMgrFromMemory;
                foreach (EntityPack ep in _pfr.SharedEntys.Values)
                {
                    this._actions.Add(new CreateEntityAction(sem, ep));
                }
            }

            if (_pfr.SharedConns.Count != 0)
            {
                EntityManager sconmgr = _design.Project.ShareConnMgrFromMemory;
                foreach (ShareConn sconn in _pfr.SharedConns.Values)
                {
                    this._actions.Add(new CreateEntityAction(sconmgr, sconn));
                }
            }

            if (_pfr.PasteUsages.Count != 0)
            {
                EntityManager usageMgr = _design.CDocument.UsageMgr;
                foreach (Usage u in _pfr.PasteUsages.Values)
                {
                    this._actions.Add(new CreateEntityAction(usageMgr, u));
                }
            }

            // Geometry actions go into the queue here for ordinary pastes. PasteGeoms adds them
            // only in GeometryConvert mode, so they are queued once either way.
            _actions.AddRange(_pfr.PasteGeoms.Values);
            UpdateSharedInlineUsages();

            // The shared-wire updates below change the shared connection objects that were queued
            // above. They run before recording, so the queued objects already carry the new data.
            var wps = CollectWirePasters();
            UpdateSharedWireUsages(wps);
            UpdateSharedWireOffpageSymbols(wps);
            // Only pastes that create entities push the project cache to the STD database and
            // register names.
            if (_pfr.PasteEntys.Count > 0)
            {
                string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.STD.ToString());
                if (_pfr.ProjectCache != null)
                {
                    bool ok = CircuitDesignPresentor.Network.NetObjUtil.SendUpdateContent<ProjectDB>(dbName, NetDataPkg.CollectionNames.Projects, _pfr.ProjectCache);
                    if (!ok)
                    {
                        _design.App.AppendOutputTxt(MenuStrings.CacheDocError);
                        return false;
                    }
                }
                // AddNamesAction runs immediately instead of being queued, so it happens outside
                // the transaction opened by RecordActions.
                AddNamesAction aa = new AddNamesAction(_design, new List<EntityPack>(_pfr.PasteEntys.Values), entityConnDict);
                aa.Execute();
                if (!aa.Success)
                {
                    _design.App.AppendOutputTxt(MenuStrings.AddEntityRowFalure);
                    return false;
                }
            }

            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.STD.ToString() &&
                _design.Project != null)
            {
                // In the STD module, shared pin numbers are added in a batch. The helper may
                // append to _actions, which is why the list is passed in.
                bool ok = SharedConvertUtil.BatchAddShareUsedPinNumbers(_design, _pfr, _actions);
                if (!ok)
                {
                    _design.App.AppendOutputTxt(MenuStrings.BatchAddShareUsedPinNumberFailure);
                    return false;
                }

                //加入当前图纸的FirstCreationThenConvertSharedIds
                foreach (string id in _pfr.SharedConns.Keys)
                {
                    // Marks each pasted shared connection id on the design with value 0. Ids that
                    // are already marked keep their existing value.
                    if (!this._design.FirstCreationThenConvertSharedIds.ContainsKey(id))
                        this._design.FirstCreationThenConvertSharedIds.Add(id, 0);
                }

                // Queued last, so the tree-requirement update is recorded after all creation
                // actions.
                _urta = new UpdateRequireTreeAction(_design, true, true, false);
                _actions.Add(_urta);
            }
            return true;
        }

        void PasteGeoms()
        {
            // Complements the unconditional AddRange in PasteEntities, which is never reached in
            // GeometryConvert mode.
            if (_pfr.CopyInfo.CopyMode == CopyMode.GeometryConvert)
                _actions.AddRange(this._pfr.PasteGeoms.Values);
        }

        void RecordActions()
        {
            // Recording inside a single Transaction groups every queued action into one undo step.
            using (Transaction.Create(_design.ActionManager))
            {
                ActionManager ma = _design.ActionManager;
                foreach (AbstractAction a in _actions)
                {
                    ma.RecordAction(a);
                }
            }
        }

        void UpdateDesignTree()
        {
            if (_urta != null)
            {
                var tl = _design.ObjectTree.TreeGui as TreeList;
                // Suspends TreeList redraws while UpdateTreeAction rebuilds nodes. The matching
                // EndUnboundLoad call is skipped if Execute throws.
                if (tl != null) tl.BeginUnboundLoad();
                UpdateTreeAction ta = new UpdateTreeAction(_design, _urta);
                ta.Execute();
                if (tl != null) tl.EndUnboundLoad();
            }
        }

        /// <summary>
        /// 收集pfr中全部图元
        /// </summary>
        List<Paster> CollectPasters(PasterFilterResult pfr)
        {
            // Order sets processing order in PasteEntities: devices, connectors, multicores,
            // wires, annotations, then primitives.
            List<Paster> pasters = new List<Paster>();
            pasters.AddRange(pfr.Devices.Values);
            pasters.AddRange(pfr.Connectors.Values);
            pasters.AddRange(pfr.Multicores.Values);
            pasters.AddRange(pfr.Wires.Values);
            pasters.AddRange(pfr.Annotations.Values);
            pasters.AddRange(pfr.Primitives.Values);
            return pasters;
        }

        //收集拷贝WireInfo对应的WirePaster
        List<WirePaster> CollectWirePasters()
        {
            // Keyed by the wire's schematic id to drop duplicates. Multicores are scanned first,
            // so a wire found both inside a multicore and on its own keeps the multicore's paster.
            // That paster carries the MulticorePaster link used to set ParentId.
            Dictionary<string, WirePaster> wdic = new Dictionary<string, WirePaster>();

            foreach (var mcp in _pfr.Multicores.Values)
            {
                foreach (var wp in mcp.WirePasters)
                {
                    var wschm = wp.PasteSchm;
                    if (wschm != null && !wdic.ContainsKey(wschm.Id))
                        wdic.Add(wschm.Id, wp);
                }
            }

            foreach (var wp in _pfr.Wires.Values)
            {
                var wschm = wp.PasteSchm;
                if (wschm != null && !wdic.ContainsKey(wschm.Id))
                    wdic.Add(wschm.Id, wp);
            }

            return new List<WirePaster>(wdic.Values);
        }

        //更新内联导线的共享导线的Match信息
        void UpdateSharedInlineUsages()
        {
            // For each shared usage that has a pasted shared connection, copies the match ids of
            // its pasted allowed connector schematics onto that connection. The pasted entity ids
            // are used, so only matches that were also pasted are added.
            foreach (var uu in _pfr.SharedUsgs.Values)
            {
                if (!_pfr.SharedConns.ContainsKey(uu.Id))
                    continue;

                var scid = _pfr.SharedConns[uu.Id];
                foreach (var sui in uu.SchemUsageItems)
                {
                    if (!_pfr.PasteSchms.ContainsKey(sui.Id))
                        continue;

                    var sc = _pfr.PasteSchms[sui.Id];
                    if (_pfr.AllowConnectorTypes.ContainsKey((EntityType)sc.Type) && sc.ExistMatchs)
                    {
                        foreach (var mchid in sc.MatchIds.Keys)
                        {
                            // A match whose entity was not pasted is skipped.
                            var mce = _pfr.FindPasteEntity(mchid);
                            if (mce != null)
                            {
                                scid.AddMatchId(mce.Id);
                            }
                        }
                    }
                }
            }
        }

        //更新共享导线的共享符号引用信息
        void UpdateSharedWireUsages(List<WirePaster> wps)
        {
            // For each pasted wire backed by a shared connection, adds one conductor usage item
            // per pasted matched pin. Each item's cross-reference text is built from the pin's
            // entity and its parent.
            foreach (var wp in wps)
            {
                var wpe = wp.PasteEnty;
                if (wpe != null && _pfr.SharedConns.ContainsKey(wpe.Id))
                {
                    var scid = _pfr.SharedConns[wpe.Id];
                    var wsc = wp.PasteSchm;

                    if (wp.MulticorePaster != null)
                    {
                        var mce = wp.MulticorePaster.PasteEnty;
                        // A wire pasted as part of a multicore gets the pasted multicore entity as
                        // its shared parent.
                        scid.ParentId = mce.Id;
                    }

                    // Read once per wire. When this setting, read with fallback 1000, equals 0,
                    // the pin entity is listed before its parent; otherwise the parent comes
                    // first.
                    bool isforward = FindSettings.OffpageOrderNumber(_design, 1000) == 0;

                    foreach (var mchid in wsc.MatchIds.Keys)
                    {
                        // Matches to pins outside the paste produce no usage item.
                        if (!_pfr.PasteSchms.ContainsKey(mchid))
                            continue;


                        List<EntityPack> eps = new List<EntityPack>();

                        var msc = _pfr.PasteSchms[mchid];
                        var mce = _pfr.FindPasteEntity(mchid);
                        var mcpe = _pfr.FindPasteEntity(msc.ParentId);

                        if (isforward)
                        {
                            if (mce != null) eps.Add(mce);
                            if (mcpe != null) eps.Add(mcpe);
                        }
                        else
                        {
                            if (mcpe != null) eps.Add(mcpe);
                            if (mce != null) eps.Add(mce);
                        }

                        // If neither the pin nor its parent was pasted, no usage item is added for
                        // that match.
                        if (eps.Count > 0)
                        {
                            string ss = FindQueries.WireConnectionInfoString(_design, eps);
                            var cui = new ConductorConnUsageItem()
                            {
                                SchematicPinId = mchid,
                                PinOwnerDesignId = _design.Id,
                                CrossReferenceInfo = ss
                            };
                            scid.AddConductorConnUsageItem(cui);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For pasted shared wires with fewer than two matches, creates off-page symbols at
        /// whichever path end is not matched at its own glue point. Cross-reference text comes from
        /// usage items on pins this wire does not match.
        /// </summary>
        void UpdateSharedWireOffpageSymbols(List<WirePaster> wps)
        {
            foreach (var wp in wps)
            {
                var wpe = wp.PasteEnty;
                if (wpe != null && _pfr.SharedConns.ContainsKey(wpe.Id))
                {
                    var scid = _pfr.SharedConns[wpe.Id];
                    var wsc = wp.PasteSchm;
                    // Wires matched at both ends need no off-page symbols.
                    if (wsc.MatchIds.Count >= 2)
                        continue;

                    Dictionary<string, SchmConn> scs = new Dictionary<string, SchmConn>();
                    Dictionary<string, IFigure> fs = new Dictionary<string, IFigure>();
                    foreach (var sp in wp.SegmentPasters)
                    {
                        var scc = sp.PasteSchm;
                        // Dictionary.Add throws if two segments share a schematic id, and the
                        // PasteFigures indexer throws if a segment has no pasted figure.
                        scs.Add(scc.Id, scc);
                        var f = _pfr.PasteFigures[scc.Id];
                        fs.Add(scc.Id, f);
                    }

                    // path runs from the start segment to the end segment; the first and last
                    // elements are the two wire ends.
                    var path = FindQueries.Path(scs, null, false);
                    SchmConn frms = path[0];
                    var dic = scid.ConductorConnUsagePinSchmIds();
                    foreach (var mchid in wsc.MatchIds.Keys)
                    {
                        // Removes this wire's own matched pins, leaving usage pins connected
                        // elsewhere as sources for cross-reference text.
                        dic.Remove(mchid);
                    }

                    List<string> keys = new List<string>(dic.Keys);

                    List<SchmConn> mscs = new List<SchmConn>();
                    foreach (var key in wsc.MatchIds.Keys)
                    {
                        if (!_pfr.PasteSchms.ContainsKey(key))
                            continue;
                        mscs.Add(_pfr.PasteSchms[key]);
                    }

                    PointType fpointType = PointType.None;
                    // Only the first matched schematic is checked for how it glues to the start
                    // segment.
                    if (mscs.Count > 0)
                        fpointType = mscs[0].GetGluePointType(frms.Id);

                    // A start symbol is needed when the first segment has no matches, or the first
                    // match is not glued at its Start point. Its text comes from the first
                    // remaining usage key, or stays empty if there is none.
                    if (!frms.ExistMatchs || fpointType != PointType.Start)
                    {
                        string fout = "";
                        if (keys.Count > 0)
                        {
                            var fcui = scid.FindConductorConnUsageItem(keys[0]);
                            if (fcui != null)
                                fout = fcui.CrossReferenceInfo;
                        }
                        // Off-page creation returns actions that are queued rather than executed,
                        // so they are recorded with the rest of the paste.
                        OffPageCreator oc = new OffPageCreator(_design, frms, fs[frms.Id], PointType.Start, fout, null);
                        List<AbstractAction> actions = oc.Do();
                        this._actions.AddRange(actions);
                    }

                    var toCon = path[path.Count - 1];
                    var tpointType = PointType.None;
                    if (mscs.Count > 0)
                        tpointType = mscs[0].GetGluePointType(toCon.Id);

                    // Same rule as the start end, using the last path segment, the Stop point and
                    // the last remaining usage key. With one segment, both checks use the same
                    // schematic.
                    if (!toCon.ExistMatchs || tpointType != PointType.Stop)
                    {
                        string tout = "";
                        if (keys.Count > 0)
                        {
                            var tcui = scid.FindConductorConnUsageItem(keys[keys.Count - 1]);
                            if (tcui != null)
                                tout = tcui.CrossReferenceInfo;
                        }
                        OffPageCreator oc = new OffPageCreator(_design, toCon, fs[toCon.Id], PointType.Stop, tout, null);
                        List<AbstractAction> actions = oc.Do();
                        this._actions.AddRange(actions);
                    }
                }
            }
        }
    }
}

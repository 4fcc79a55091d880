/*
 * Turns a copied selection into undoable actions that recreate its entities in the target circuit
 * design. The constructor builds a PasterFilter, and Paste runs it once, keeping its result in
 * _pfr. Every paster from that result then creates its items, and outside GeometryConvert mode
 * creation actions are queued for schematic connections, entity connections, entities, shared
 * entities and connections, usages and geometries. Shared-connection usages and off-page symbols
 * are then worked out, and names and project data are written to the database. All queued actions
 * are recorded as one transaction, and the tree is refreshed if an update-tree action was queued.
 * A false result from PasteEntities stops Paste before anything is recorded.
 */
namespace CircuitDesignPresentor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using GuiLabs.Undo;
    using CircuitDesignPackage.Document;
    using CircuitDesignPackage.Entity;
    using ZenbeNex.Command;
    // using Lemonade.Utility; (no file declares this namespace)
    using CircuitDesignPackage.Connectivity;
    using CommPackage;
    using CircuitDesignPackage;
    using CircuitDesignPackage.Manager;
    using CircuitDesignPackage.Setting;
    using CircuitDesignPresentor.Network;
    using DevExpress.XtraTreeList;
    using CircuitDesignPresentor.Action;
    using LocalizationPackage;
    using NetDataPkg;
    using ZenbeNex;
    using CircuitDesignPresentor.Create;
    using CircuitDesignPackage.Foundation;
    // using CircuitDesignPackage.SymbolMgr; (no file declares this namespace)

    /// <summary>
    /// paste copyInfo base on buss logic
    /// </summary>
    public class AbovePaster : IPaste
    {
        /// <summary>
        /// The pasted design
        /// </summary>
        private readonly ICircuitDesign _design;

        /// <summary>
        /// A class can execute paste filter
        /// </summary>
        private PasterFilter _pf;

        /// <summary>
        /// A result class after paste filtering
        /// </summary>
        private PasterFilterResult _pfr;

        /// <summary>
        /// A collection of actions will be create entity
        /// </summary>
        private List<AbstractAction> _actions;

        /// <summary>
        /// A action that representative update tree 
        /// </summary>
        private UpdateRequireTreeAction _urta;

        /// <summary>
        /// Constructor
        /// </summary>
        public AbovePaster(ICircuitDesign pastedDesign, CopyInfo ci)
        {
            _design = pastedDesign;
            // The filter only stores its inputs here; its Do method runs later, when PasteEntities
            // is called.
            _pf = new PasterFilter(pastedDesign, ci);
            // Actions are replayed in RecordActions in the same order they are appended here.
            _actions = new List<AbstractAction>();
        }

        /// <summary>
        /// Implements IPaste.Paste
        /// 1. Paste entities
        /// 2. Paste geoms
        /// 3. Record actions
        /// 4. Udate design tree
        /// </summary>
        public void Paste()
        {
            // 1. Paste entities
            if(!PasteEntities()) return;

            // 1.1 geom on model layout
            PasteGeoms();

            // 3. Record actions
            RecordActions();
            
            // 4. Update design tree
            UpdateDesignTree();
        }

        /// <summary>
        /// To paste entities
        /// </summary>
        private bool PasteEntities()
        {
            // 1. Calculate pasted  from PasterFilter
            _pfr = _pf.Do();

            // Swallow mode needs the object-creation manager and the project cache, because
            // SendUpdate later sends _pfr.ProjectCache back to the database.
            if (_pfr.CopyInfo.CopyMode == CopyMode.Swallow)
            {
                // Obtain db project caches once time for updating 
                _pfr.Ocm = _design.Project.ObjectCreationMgrFromDB;
                // The project record is fetched once for the whole paste and kept on the filter
                // result, so later steps use this one cached copy.
                _pfr.ProjectCache = NetObjGetter.FindOneDocument<ProjectDB>(
                    Tables.Project,
                    _design.Project.Id,
                    Apps.Logic.ToString());
                // Aborting here returns false to Paste, so no paster runs, nothing is recorded and
                // the tree is not updated.
                if (_pfr.Ocm == null || _pfr.ProjectCache == null) return false;
            }

            // 2. Find all paste paster
            var pasters = CollectPasters(_pfr);

            // 3. Create paste items and then added pasted results 
            Dictionary<string, EntityConn> addConnentyMap = new Dictionary<string, EntityConn>();
            foreach (var p in pasters)
            {
                // Each paster creates its items before adding its results, and pasters run in the
                // order given by CollectPasters.
                p.CreatePasteItems();
                p.AddPastedResults();

                // 4. for containter parent and chids
                PinContainerPaster pcp = p as PinContainerPaster;
                // Only pin-container pasters add to ParentAndChilds; other paster kinds pass
                // through this block.
                if (pcp != null)
                {
                    if (pcp.PasteEnty != null)
                    {
                        string key = pcp.PasteEnty.Id;
                        // A parent id met a second time reuses the existing entry. For example,
                        // two pasters with parent id "A" and two pins each give one entry holding
                        // four pins.
                        if (!_pfr.ParentAndChilds.ContainsKey(key))
                        {
                            _pfr.ParentAndChilds.Add(key, new Lemonade.Pair<EntityPack, List<EntityPack>>(pcp.PasteEnty,
                                new List<EntityPack>()));
                        }
                        var pins = pcp.PastePins.Select(pp => pp.PasteEnty);
                        _pfr.ParentAndChilds[key].SecondItem.AddRange(pins);
                    }
                }
            }

            switch (_pfr.CopyInfo.CopyMode)
            {
                // GeometryConvert creates no entities, database records or shared data; its
                // geometries are queued afterwards by PasteGeoms.
                case CopyMode.GeometryConvert:// create tags on modesl layout result in
                    return true;
                default://check share
                    // 5. Create action by paste entity and paste schm
                    EntityManager smgr = _design.CDocument.SchematicConnMgr;
                    foreach (var schm in _pfr.PasteSchms.Values)
                    {
                        _actions.Add(new CreateEntityAction(smgr, schm));
                    }

                    // add "EntityConn" for use schematic model
                    EntityManager ecm = _design.CDocument.EntityConnMgr;
                    if (_pfr.PasteCvtys.Count != 0)
                    {
                        foreach (var cvty in _pfr.PasteCvtys.Values)
                        {
                            string entyId = cvty.EntityId;
                            // A connectivity record without an entity id gets no action and no
                            // entry in the map passed to AddNamesAction. Two records with the same
                            // entity id would make the Add below throw.
                            if (string.IsNullOrEmpty(entyId)) continue;
                            addConnentyMap.Add(entyId, cvty);
                            _actions.Add(new CreateEntityAction(ecm, cvty));
                        }
                    }

                    // add paste entitys
                    foreach (var e in _pfr.PasteEntys.Values)
                    {
                        // Shared entities are skipped here because the loop below creates them
                        // through the project's shared-entity manager, so none is created twice.
                        if (_pfr.SharedEntys.ContainsKey(e.Id)) continue;
                        _actions.Add(new CreateModelAction(_design, e, ""));
                    }

                    // add shared entitys
                    if (_pfr.SharedEntys.Count != 0)
                    {
                        // Shared entities and shared connections go to project-level managers,
                        // while the other kinds go to managers of the current document.
                        EntityManager sem = _design.Project.ShareEntityMgrFromMemory;
                        foreach (var e in _pfr.SharedEntys.Values)
                        {
                            _actions.Add(new CreateEntityAction(sem, e));
                        }
                    }

                    // add shared connects
                    if (_pfr.SharedConns.Count != 0)
                    {
                        EntityManager scm = _design.Project.ShareConnMgrFromMemory;
                        foreach (var c in _pfr.SharedConns.Values)
                        {
                            _actions.Add(new CreateEntityAction(scm, c));
                        }
                    }

                    // add pasted usages
                    if (_pfr.PasteUsages.Count != 0)
                    {
                        EntityManager usm = _design.CDocument.UsageMgr;
                        foreach (var u in _pfr.PasteUsages.Values)
                        {
                            _actions.Add(new CreateEntityAction(usm, u));
                        }
                    }

                    // add record actions to stack
                    _actions.AddRange(_pfr.PasteGeoms.Values);

                    // then count shared in-line usages
                    UpdateSharedInlineUsages();

                    // further calulate wire usages and off-page symbols
                    List<WirePaster> allWps = CollectWirePasters();
                    // Both steps use the same list, which holds wires from multicores and
                    // standalone wires with no schematic id listed twice.
                    UpdateSharedWireUsages(allWps);
                    UpdateSharedWireOffpageSymbols(allWps);

                    // add shared id and names in logic project
                    // must "after creating pasted entities"
                    if (_pfr.PasteEntys.Count > 0)
                    {
                        // The project cache is sent only when at least one entity was pasted. On
                        // failure the queued actions are dropped without being recorded.
                        bool rusult = NetObjUtil.SendUpdate(
                            Tables.Project,
                            _pfr.ProjectCache,
                            Apps.Logic.ToString());
                        if (!rusult)
                        {
                            _design.App.AppendOutputTxt(MenuStrings.PasteFailed);
                            return false;
                        }

                        var an = new AddNamesAction(_design, new List<EntityPack>(_pfr.PasteEntys.Values), addConnentyMap);
                        // AddNamesAction is executed directly and is not added to _actions, so it
                        // is not part of the recorded transaction.
                        an.Execute();
                        if (!an.Success)
                        {
                            _design.App.AppendOutputTxt(MenuStrings.AddDBNamesFailed);
                            return false;
                        }
                    }

                    // Adding pin number to used pin numbers
                    bool isb = SharedConvertUtil.BatchAddShareUsedPinNumbers(_design, _pfr, _actions);
                    if (!isb)
                    {
                        _design.App.AppendOutputTxt(MenuStrings.AddUsedPinNumberFailed);
                        return false;
                    }

                    // register shared connect ids for first creating convert addtionaly
                    foreach (var key in _pfr.SharedConns.Keys)
                    {
                        // The dictionary is used as a set with a dummy value of 0, and the check
                        // keeps an id that is already registered from making Add throw.
                        if(!_design.FirstCreationThenConvertSharedIds.ContainsKey(key))
                            _design.FirstCreationThenConvertSharedIds.Add(key, 0);
                    }

                    // 6. Update logic exlorer or other navigator
                    if(AccessConfigService.AccessConfiguration.ActiveModule
                        == Apps.Logic.ToString())
                    {
                        // The tree-update action is queued only when the Logic module is active. A
                        // non-null _urta is what later makes UpdateDesignTree run.
                        _urta = new UpdateRequireTreeAction(_design, true, true, false);
                        _actions.Add(_urta);
                    }
                    return true;
            }
        }

        /// <summary>
        /// Paste geoms
        /// </summary>
        private void PasteGeoms()
        {
            switch (_pfr.CopyInfo.CopyMode)
            {
                // Geometries are queued here only in GeometryConvert mode; the other modes already
                // queued them in PasteEntities.
                case CopyMode.GeometryConvert:
                    _actions.AddRange(_pfr.PasteGeoms.Values);
                    break;
            }
        }

        /// <summary>
        /// To record actions
        /// </summary>
        private void RecordActions()
        {
            // Recording paste actions
            using (Transaction.Create(_design.ActionManager))
            {
                ActionManager manager = _design.ActionManager;
                foreach (var a in _actions)
                {
                    // Recording inside one transaction groups every paste action into a single
                    // undo step.
                    manager.RecordAction(a);
                }
            }
        }

        /// <summary>
        /// To update design tree
        /// </summary>
        private void UpdateDesignTree()
        {
            // Update logic explorer view
            if (_urta != null)
            {
                TreeList tl = _design.ObjectTree.TreeGui as TreeList;
                // BeginUnboundLoad and EndUnboundLoad batch the node changes on the DevExpress
                // tree. If the tree GUI is not a TreeList, the update runs without batching.
                if (tl != null) tl.BeginUnboundLoad();

                // The tree update reuses the recorded update-tree action to know what to refresh.
                UpdateTreeAction uta = new UpdateTreeAction(_design, _urta);
                uta.Execute();

                if (tl != null) tl.EndUnboundLoad();
            }
        }

        /// <summary>
        /// To collect pasters from PasterFilterResult
        /// </summary>
        private List<Paster> CollectPasters(PasterFilterResult pfr)
        {
            var pasters = new List<Paster>();

            // Devices come first, then connectors, multicores, wires, annotations and primitives;
            // the pasters run in this order.
            foreach (var item in pfr.Devices.Values)
            {
                pasters.Add(item);
            }
            foreach (var item in pfr.Connectors.Values)
            {
                pasters.Add(item);
            }
            foreach (var item in pfr.Multicores.Values)
            {
                pasters.Add(item);
            }
            foreach (var item in pfr.Wires.Values)
            {
                pasters.Add(item);
            }
            foreach (var item in pfr.Annotations.Values)
            {
                pasters.Add(item);
            }
            foreach (var item in pfr.Primitives.Values)
            {
                pasters.Add(item);
            }
            return pasters;
        }

        /// <summary>
        /// To collect wire pasters from paster
        /// </summary>
        private List<WirePaster> CollectWirePasters()
        {
            // Wires are keyed by schematic id. A wire reached both through a multicore and through
            // Wires is kept once, as the multicore's wire, because multicores are read first.
            Dictionary<string, WirePaster> children = new Dictionary<string, WirePaster>();
            foreach (var mp in _pfr.Multicores.Values)
            {
                foreach (var wp in mp.WirePasters)
                {
                    var item = wp;
                    SchmConn schm = item.PasteSchm;
                    // Wire pasters without a schematic connection are left out of the result.
                    if (schm != null && !children.ContainsKey(schm.Id))
                    children.Add(schm.Id, item);
                }
            }
            foreach (var wp in _pfr.Wires.Values)
            {
                var item = wp;
                SchmConn schm = item.PasteSchm;
                if (schm != null && !children.ContainsKey(schm.Id))
                children.Add(schm.Id, item);
            }
            List<WirePaster> result = new List<WirePaster>(children.Values);
            return result;
        }

        /// <summary>
        /// To record usages as shared connect's in-line usages
        /// </summary>
        private void UpdateSharedInlineUsages()
        {
            // shared connect must in this doc
            foreach (Usage usg in _pfr.SharedUsgs.Values)
            {
                // Only usages whose id is also a pasted shared connection are handled; the
                // connection is looked up by the usage id.
                if (!_pfr.SharedConns.ContainsKey(usg.Id)) continue;

                ShareConn sc = _pfr.SharedConns[usg.Id];

                foreach (SchemUsageItem usgItem in usg.SchemUsageItems)
                {
                    // Usage items that point to schematic connections outside this paste are
                    // skipped.
                    if (!_pfr.PasteSchms.ContainsKey(usgItem.Id)) continue;

                    SchmConn sm = _pfr.PasteSchms[usgItem.Id];
                    // Only connector types allowed by the filter add matches; their match ids are
                    // mapped to pasted entities and added to the shared connection.
                    if (_pfr.AllowConnectorTypes.ContainsKey((EntityType) sm.Type))
                    {
                        if (sm.ExistMatchs)
                        {
                            foreach (string mId in sm.MatchIds.Keys)
                            {
                                EntityPack epNew = _pfr.FindPasteEntity(mId);
                                if (epNew != null)
                                {
                                    sc.AddMatchId(epNew.Id);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// To record wire pasters as shared connect's conductor connect's in-line usages
        /// </summary>
        private void UpdateSharedWireUsages(List<WirePaster> wps)
        {
            foreach (WirePaster wp in wps)
            {
                EntityPack ep = wp.PasteEnty;

                // shared connect with uniqueid in the doc
                if (ep == null) continue;
                // Only wires whose pasted entity is a shared connection get conductor usage items.
                if (!_pfr.SharedConns.ContainsKey(ep.Id)) continue;

                ShareConn sc = _pfr.SharedConns[ep.Id];
                SchmConn schmWire = wp.PasteSchm;

                if(wp.MulticorePaster != null)
                {
                    var mulEp = wp.MulticorePaster.PasteEnty;
                    // A wire that belongs to a multicore takes the multicore's pasted entity as
                    // the shared connection's parent.
                    sc.ParentId = mulEp.Id;
                }
                           
                // An off-page order setting of 0 lists the pin before the multicore. For example,
                // pin P on multicore M gives [P, M] for 0 and [M, P] for any other value.
                bool isPinBefore = FindSettings.OffpageOrderNumber(_design) == 0;
                foreach (string matchId in schmWire.MatchIds.Keys)
                {
                    // skip pins that are not among the pasted ones
                    if (!_pfr.PasteSchms.ContainsKey(matchId)) continue;

                    var entitys = new List<EntityPack>();
                    var schmPin = _pfr.PasteSchms[matchId];

                    // first pin then multicore
                    EntityPack pinEntity = _pfr.FindPasteEntity(matchId);
                    // The multicore is looked up through the pin's parent id; either lookup may
                    // return null, and a null entity is left out of the list.
                    EntityPack mulEntity = _pfr.FindPasteEntity(schmPin.ParentId);

                    if (isPinBefore)
                    {
                        if (pinEntity != null) entitys.Add(pinEntity);
                        if (mulEntity != null) entitys.Add(mulEntity);
                    }
                    else
                    {
                        if (mulEntity != null) entitys.Add(mulEntity);
                        if (pinEntity != null) entitys.Add(pinEntity);
                    }
                    // When neither pin nor multicore is among the pasted entities, no usage item
                    // is added for that match.
                    if (entitys.Count == 0) continue;

                    // add references    
                    string xref = FindQueries.WireConnectionInfoString(_design, entitys);
                    // Each usage item ties the matched pin and this design's id to the
                    // cross-reference text built from the ordered entities.
                    var usages = new ConductorConnUsageItem()
                                     {
                                         SchematicPinId = matchId,
                                         PinOwnerDesignId = _design.Id,
                                         CrossReferenceInfo = xref
                                     };
                    sc.AddConductorConnUsageItem(usages);
                }
            }
        }

        /// <summary>
        /// To record wire pasters as shared connect's conductor connect's off-page symbol usages
        /// </summary>
        private void UpdateSharedWireOffpageSymbols(List<WirePaster> wps)
        {
            foreach (WirePaster wp in wps)
            {
                EntityPack ep = wp.PasteEnty;

                if (ep == null) continue;
                if (!_pfr.SharedConns.ContainsKey(ep.Id)) continue;

                ShareConn sc = _pfr.SharedConns[ep.Id];
                SchmConn schmWire = wp.PasteSchm;

                // Wires matched to two or more pins are skipped, so off-page symbols are only made
                // for wires with zero or one match.
                if (schmWire.MatchIds.Count >= 2) continue;
                //now, matches count is 0 or 1

                // segments
                var schms = new Dictionary<string, SchmConn>();
                var figs = new Dictionary<string, IFigure>();
                foreach (SegmentPaster sp in wp.SegmentPasters)
                {
                    SchmConn schmSegment = sp.PasteSchm;
                    schms.Add(schmSegment.Id, schmSegment);
                    // Every segment must have a pasted figure under its id, and segment ids must
                    // be unique, or these lookups and adds throw.
                    IFigure fig = _pfr.PasteFigures[schmSegment.Id];
                    figs.Add(schmSegment.Id, fig);
                }
                List<SchmConn> orderedSegments = FindQueries.Path(schms);
                // FindQueries.Path orders the segments, and its first element is taken as the
                // wire's start. A wire with no segments would make this index throw.
                SchmConn firstSegment = orderedSegments[0];

                // The pins recorded on the shared connection, minus those this wire matches, are
                // the other pins whose cross-reference text the off-page symbols show.
                Dictionary<string, int> sourceUpms = sc.ConductorConnUsagePinSchmIds();
                foreach (var id in schmWire.MatchIds.Keys)
                {
                    sourceUpms.Remove(id);
                }
                var pinIds = new List<string>(sourceUpms.Keys);
                var matchSchms = new List<SchmConn>();
                foreach (string matchId in schmWire.MatchIds.Keys)
                {
                    if (!_pfr.PasteSchms.ContainsKey(matchId)) continue;
                    matchSchms.Add(_pfr.PasteSchms[matchId]);
                }

                // check first segment
                PointType pt0 = PointType.Undefined;
                // The first matched pin's glue point on the first segment decides the start. With
                // no match, pt0 stays Undefined and a start symbol is always created.
                if(matchSchms.Count > 0 )
                    pt0 = matchSchms[0].GetGluePointType(firstSegment.Id);
                // A start off-page symbol is created unless the first segment has matches and the
                // matched pin is glued at its Start. For example, one pin glued only at the wire's
                // end leaves the start open and gets a symbol.
                if (!firstSegment.ExistMatchs || pt0 != PointType.Start)
                {
                    string xref = "";
                    if (pinIds.Count > 0)
                    {
                        // The start symbol shows the first remaining pin's cross-reference text,
                        // or an empty string when no other pin exists.
                        ConductorConnUsageItem item = sc.FindConductorConnUsageItem(pinIds[0]);
                        if (item != null) xref = item.CrossReferenceInfo;
                    }
                    var offPageFirst = new OffPageCreator(
                        _design,
                        firstSegment,
                       figs[firstSegment.Id],
                        PointType.Start,
                        xref);
                    // Off-page actions are appended after the geometries, so they are recorded
                    // after them.
                    _actions.AddRange(offPageFirst.Do());
                }

                SchmConn lastSegment = orderedSegments[orderedSegments.Count - 1];
                PointType pt1 = PointType.Undefined;
                if (matchSchms.Count > 0)
                    pt1 = matchSchms[0].GetGluePointType(lastSegment.Id);
                // The end is checked the same way as the start, using the last segment,
                // PointType.End and the last remaining pin.
                if (!lastSegment.ExistMatchs || pt1 != PointType.End)
                {
                    string xref = "";
                    if (pinIds.Count > 0)
                    {
                        ConductorConnUsageItem item = sc.FindConductorConnUsageItem(pinIds[pinIds.Count - 1]);
                        if (item != null) xref = item.CrossReferenceInfo;
                    }
                    var offPageLast = new OffPageCreator(
                        _design,
                        lastSegment,
                       figs[lastSegment.Id],
                        PointType.End,
                        xref);
                    _actions.AddRange(offPageLast.Do());
                }
            }
        }
    }
}

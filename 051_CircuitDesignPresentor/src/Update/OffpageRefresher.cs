/*
 * Builds undoable actions that refresh the off-page cross-reference texts on wire segments after a
 * shared wire changes. The abstract base keeps per-run caches. Edits are made on copies of
 * schematic connections and usages obtained through UptSchm and UptUsage, and each original is
 * recorded the first time it is copied. AddUpdateActions then turns every copy into an
 * UpdateEntityAction against its design's manager. The creation subclass's Do checks the wire
 * creation info, refreshes the current design and then the other live designs using the shared
 * connection, queues text create, change or delete actions, and appends the entity updates last.
 */
using MongoDB.Driver;
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Network;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Linq;
using NetDataAccess;
using AccessConfigService;
using CommPackage;
using NetDataPkg;
using CircuitDesignPresentor.Action;
using CircuitDesignPackage.Data;
// using CircuitDesignPackage.Utility; (no file declares this namespace)

namespace CircuitDesignPresentor.Update
{
    /// <summary>
    /// Shared state and copy-on-write helpers for off-page refreshers; subclasses fill _actions in
    /// Do.
    /// </summary>
    public abstract class OffpageRefresher
    {
        protected ICircuitDesign _design;
        protected CacheProjectManager _cpm;
        protected ISelectionService _selSvc;
        /// <summary>
        /// Ids of other designs already given a RenderCadViewAction; values are always 0, so only
        /// the keys matter.
        /// </summary>
        protected Dictionary<string, int> _enforceUpdatedDesigns;
        /// <summary>
        /// Schematics the caller already updated, keyed by id; UptSchm returns these without
        /// copying, and RefreshDesign skips wire schematics listed here.
        /// </summary>
        protected Dictionary<string, SchmConn> _uptPrvSchms;
        /// <summary>
        /// Original of each copied schematic, recorded on its first copy so the update action gets
        /// the before state.
        /// </summary>
        protected Dictionary<string, SchmConn> _uptOrgSchms;
        /// <summary>
        /// Editable copies keyed by schematic id, paired with the design whose SchematicConnMgr
        /// receives the update.
        /// </summary>
        protected Dictionary<string, Pair<ICircuitDesign, SchmConn>> _uptNewSchms;
        protected Dictionary<string, Usage> _uptPrvUsages;
        protected Dictionary<string, Usage> _uptOrgUsages;
        /// <summary>
        /// Usage copies keyed by design id concatenated with usage id, because the same usage id
        /// can appear in several designs.
        /// </summary>
        protected Dictionary<string, Pair<ICircuitDesign, Usage>> _uptNewUsages;
        protected Dictionary<string, LayersPerDesign> _layerInfos;
        /// <summary>
        /// Actions in the order they were queued; entity updates are appended by AddUpdateActions.
        /// </summary>
        protected List<AbstractAction> _actions;

        /// <summary>
        /// Non-null dictionaries passed in are kept by reference, so entries the caller added are
        /// seen here. Without a design there is no selection service, and GetGhostFigure then
        /// returns null.
        /// </summary>
        public OffpageRefresher(ICircuitDesign design, CacheProjectManager cpm, Dictionary<string, SchmConn> uptPrvSchms, Dictionary<string, Usage> uptPrvUsages)
        {
            _design = design;
            _cpm = cpm;
            if (design != null) _selSvc = design.Presentor.SelectionService;
            _enforceUpdatedDesigns = new Dictionary<string, int>();
            _uptPrvSchms = new Dictionary<string, SchmConn>();
            if (uptPrvSchms != null) _uptPrvSchms = uptPrvSchms;
            _uptOrgSchms = new Dictionary<string, SchmConn>();
            _uptNewSchms = new Dictionary<string, Pair<ICircuitDesign, SchmConn>>();
            _uptPrvUsages = new Dictionary<string, Usage>();
            if (uptPrvUsages != null) _uptPrvUsages = uptPrvUsages;
            _uptOrgUsages = new Dictionary<string, Usage>();
            _uptNewUsages = new Dictionary<string, Pair<ICircuitDesign, Usage>>();
            _layerInfos = new Dictionary<string, LayersPerDesign>();
            _actions = new List<AbstractAction>();
        }

        public Dictionary<string, int> EnforceUpdatedDesignIds { get { return _enforceUpdatedDesigns; } }

        /// <summary>
        /// Each call appends one action per copy made so far, schematics before usages; edits made
        /// after the call are not covered.
        /// </summary>
        public void AddUpdateActions()
        {
            _actions.AddRange(UptSchmActions());
            _actions.AddRange(UptUsageActions());
        }

        /// <summary>
        /// Maps each distinct segment connectivity id behind the given schematics to its
        /// ShareConn's cross-reference infos. For example, two schematic ids resolving to the same
        /// segment entity yield one entry; ids that do not resolve, non-segments and ids without a
        /// ShareConn are dropped.
        /// </summary>
        protected Dictionary<string, List<string>> CollectAllCrossInfos(EntityManager scm, List<string> delOrReleaseConnWireSchmIds)
        {
            Dictionary<string, List<string>> crossInfos = new Dictionary<string, List<string>>();
            Dictionary<string, int> updateShareConnIds = new Dictionary<string, int>();
            foreach (var schmId in delOrReleaseConnWireSchmIds)
            {
                SchmConn delSchm = FindQueries.Schm(_design, schmId);
                if (delSchm == null) continue;
                EntityConn cvty = FindQueries.Cvty(_design, delSchm);
                if (cvty == null) continue;
                if (cvty.EntityChar != EntityCharacter.Segment) continue;
                if (updateShareConnIds.ContainsKey(cvty.EntityId)) continue;
                updateShareConnIds.Add(cvty.EntityId, 0);
            }
            foreach (var id in updateShareConnIds.Keys)
            {
                ShareConn usc = scm.Find<ShareConn>(id);
                if (usc == null) continue;
                crossInfos.Add(id, usc.CrossReferenceInfos);
            }
            return crossInfos;
        }

        /// <summary>
        /// Fills cacheUsageMgrs for every design using the wire and skips designs already cached.
        /// Live designs give their in-memory UsageMgr; others are loaded from the database by the
        /// design's usage manager id and are left out if that load returns null. Returns a new list
        /// of the share connection's cross-reference infos.
        /// </summary>
        protected List<string> CrossInfos(EntityManager shareConnMgr, Dictionary<string, EntityManager> cacheUsageMgrs, string wireId)
        {
            var sc = shareConnMgr.Find<ShareConn>(wireId);
            var designIds = new List<string>(sc.UsedSchemCountPerDesignMap.Keys);
            var liveDesigns = _design.App.LiveDesigns;
            var domain = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            foreach (string id in designIds)
            {
                if (cacheUsageMgrs.ContainsKey(id)) continue;
                if (liveDesigns.ContainsKey(id)) cacheUsageMgrs.Add(id, liveDesigns[id].CDocument.UsageMgr);
                else
                {
                    var dDB = _design.Project.FindDesignMetaFromDB(id);
                    var um = Network.NetObjGetter.FindDocument<EntityManager>(domain, CollectionNames.EntityManager, dDB.DesignUsageMgrId, null);
                    if (um != null) cacheUsageMgrs.Add(id, um);
                }
            }
            return new List<string>(sc.CrossReferenceInfos);
        }

        /// <summary>
        /// Lookup order is caller-updated schematics, then existing copies, then a new copy. The
        /// design argument is only stored on the first copy.
        /// </summary>
        protected SchmConn UptSchm(ICircuitDesign design, SchmConn schm)
        {
            if (_uptPrvSchms.ContainsKey(schm.Id)) return _uptPrvSchms[schm.Id];
            if (_uptNewSchms.ContainsKey(schm.Id)) return _uptNewSchms[schm.Id].SecondItem;

            if (!_uptOrgSchms.ContainsKey(schm.Id)) _uptOrgSchms.Add(schm.Id, schm);
            var newOne = new SchmConn(schm);
            _uptNewSchms.Add(schm.Id, new Pair<ICircuitDesign, SchmConn>(design, newOne));
            return newOne;
        }

        protected Usage UptUsage(ICircuitDesign design, Usage usage)
        {
            // The caller's usage dictionary describes only this refresher's own design, so the
            // shortcut applies only there.
            if (_design.Id.Equals(design.Id) && _uptPrvUsages.ContainsKey(usage.Id)) return _uptPrvUsages[usage.Id];

            // For example, design "D1" and usage "U7" give the key "D1U7".
            string key = design.Id + usage.Id;
            if (_uptNewUsages.ContainsKey(key)) return _uptNewUsages[key].SecondItem;

            if (!_uptOrgUsages.ContainsKey(key)) _uptOrgUsages.Add(key, usage);
            var newOne = new Usage(usage);
            _uptNewUsages.Add(key, new Pair<ICircuitDesign, Usage>(design, newOne));
            return newOne;
        }

        /// <summary>
        /// UptSchm records the original before it adds a copy, so the original lookup always finds
        /// an entry.
        /// </summary>
        protected List<AbstractAction> UptSchmActions()
        {
            var result = new List<AbstractAction>();
            foreach (var item in _uptNewSchms)
            {
                var entMgr = item.Value.FirstItem.CDocument.SchematicConnMgr;
                var changedOne = item.Value.SecondItem;
                var org = _uptOrgSchms[item.Key];
                result.Add(new UpdateEntityAction(entMgr, org, changedOne));
            }
            return result;
        }

        protected List<AbstractAction> UptUsageActions()
        {
            var result = new List<AbstractAction>();
            foreach (var item in _uptNewUsages)
            {
                var entMgr = item.Value.FirstItem.CDocument.UsageMgr;
                var changedOne = item.Value.SecondItem;
                var org = _uptOrgUsages[item.Key];
                result.Add(new UpdateEntityAction(entMgr, org, changedOne));
            }
            return result;
        }

        /// <summary>
        /// Cached per design id. Tor is a tenth of the horizontal grid step, so a step of 10 gives
        /// 1.0.
        /// </summary>
        protected LayersPerDesign LayersInfo(ICircuitDesign d)
        {
            if (_layerInfos.ContainsKey(d.Id)) return _layerInfos[d.Id];

            var annoLyr = d.GetLayer(CircuitLayerCategory.Annotation.ToString());
            var symLyr = d.GetLayer(CircuitLayerCategory.Symbol.ToString());
            var segLyr = d.GetLayer(CircuitLayerCategory.Segment.ToString());
            double tor = d.Sheet.GridStepX * 0.1;
            var result = new LayersPerDesign{AnnoLyr = annoLyr, SymLyr = symLyr, SegLyr = segLyr, Tor = tor};
            _layerInfos.Add(d.Id, result);
            return result;
        }

        public abstract List<AbstractAction> Do();
    }

    /// <summary>
    /// Refreshes cross-references after a wire is created, using the wire, its usage and its
    /// connectivity from WireCreationInfo.
    /// </summary>
    public class OffpageRefresherWhenCreation : OffpageRefresher
    {
        private WireCreationInfo _wci;

        /// <summary>
        /// Without wire creation info, Do returns the empty action list.
        /// </summary>
        public OffpageRefresherWhenCreation(ICircuitDesign design, CacheProjectManager cpm)
            : this(design, cpm, null, null)
        {
        }

        /// <summary>
        /// A fresh empty usage dictionary is passed, so UptUsage never takes its caller-updated
        /// shortcut here.
        /// </summary>
        public OffpageRefresherWhenCreation(ICircuitDesign design, CacheProjectManager cpm, WireCreationInfo wci, Dictionary<string, SchmConn> uptPrvSchms)
            :base(design, cpm, uptPrvSchms, new Dictionary<string, Usage>())
        {
            _wci = wci;
        }

        public override List<AbstractAction> Do()
        {
            if (_wci == null) return _actions;
            if (_wci.Wire == null) return _actions;
            if (_wci.WireUsage == null) return _actions;
            // Only shared connectivity carries cross-page references, so other wires need no
            // refresh.
            if (_wci.WireCvty.Shared == false) return _actions;
            var usc = ManagerFactory.FindUpdatedShareConn(_cpm, _wci.Wire.Id);
            if (usc == null) return _actions;
            // The own design is refreshed first, then passed as the excluded id so it is not
            // processed twice.
            RefreshDesign(_design, usc, _wci.Wire.Id);
            RefreshOtherLiveDesigns(usc, _wci.Wire.Id, _design.Id);
            AddUpdateActions();
            return _actions;
        }

        /// <summary>
        /// Designs in the usage map that are not open are skipped; each refreshed design other than
        /// the refresher's own gets one RenderCadViewAction.
        /// </summary>
        public void RefreshOtherLiveDesigns(ShareConn usc, string wireEntId, string notUpdateDesignId = null)
        {
            foreach (var item in usc.UsedSchemCountPerDesignMap)
            {
                if (string.IsNullOrEmpty(notUpdateDesignId) == false)
                {
                    if (notUpdateDesignId.Equals(item.Key))
                    {
                        continue;
                    }
                }
                if (!_design.Project.App.LiveDesigns.ContainsKey(item.Key)) continue;
                var otherLiveDesign = _design.Project.App.LiveDesigns[item.Key];
                RefreshDesign(otherLiveDesign, usc, wireEntId);

                // With a null excluded id, the own design is refreshed in this loop but gets no
                // render action.
                if(!_design.Id.Equals(item.Key))
                {
                    if (!_enforceUpdatedDesigns.ContainsKey(item.Key))
                    {
                        _enforceUpdatedDesigns.Add(item.Key, 0);
                        _actions.Add(new RenderCadViewAction(_design.Project, otherLiveDesign));
                    }
                }
            }
        }

        /// <summary>
        /// For each schematic use of the wire in this design, writes the far-end cross-references
        /// onto that wire's off-page segments.
        /// </summary>
        public void RefreshDesign(ICircuitDesign design, ShareConn usc, string wireEntId)
        {
            Usage wireUsage = FindQueries.Usage(design, wireEntId);
            if (wireUsage == null) return;

            foreach (var su in wireUsage.SchemUsageItems)
            {
                if (_uptPrvSchms != null)
                {
                    if (_uptPrvSchms.ContainsKey(su.Id)) continue;
                }
                SchmConn wireSchm = FindQueries.Schm(design, su.Id);
                if (wireSchm == null) continue;
                var crossReferencesInfos = CollectCrossReferenceInfos(usc, wireSchm);
                // Empty strings mean there is no far end: an existing follow text is then deleted
                // and no new text is created.
                string from = "";
                string to = "";
                // With infos ["A3", "C5"], from is "A3" and to is "C5"; with a single info, both
                // ends get the same value.
                if (crossReferencesInfos.Count != 0)
                {
                    from = crossReferencesInfos.First();
                    to = crossReferencesInfos.Last();
                }
                var offPageSegments = FindQueries.OffPageSegmentSchms(design, wireSchm);
                if (offPageSegments.Count == 0) continue;
                // A single segment holds both ends as its OffPage1 and OffPage2 attributes.
                if (offPageSegments.Count == 1)
                {
                    var segSchmUsed = offPageSegments.First();
                    var uptSegSchm = UptSchm(design, segSchmUsed);
                    if(uptSegSchm.FollowSchms.ContainsKey("OffPage1"))
                        SegmentCrossReferenceUpdator(design, uptSegSchm, from, "OffPage1");
                    if (uptSegSchm.FollowSchms.ContainsKey("OffPage2"))
                        SegmentCrossReferenceUpdator(design, uptSegSchm, to, "OffPage2");
                }
                // With several segments, the first carries "from" on its first used off-page
                // attribute and the last carries "to" on its last one.
                if (offPageSegments.Count > 1)
                {
                    var segSchmUsed = offPageSegments.First();
                    var uptSegSchm = UptSchm(design, segSchmUsed);
                    var attrIdsFrom = uptSegSchm.UsedOffPageSchmAttrIds;
                    var segSchmUsed2 = offPageSegments.Last();
                    var uptSegSchm2 = UptSchm(design, segSchmUsed2);
                    var attrIdsTo = uptSegSchm2.UsedOffPageSchmAttrIds;

                    if (attrIdsFrom.Count != 0)
                        SegmentCrossReferenceUpdator(design, uptSegSchm, from, attrIdsFrom.First());
                    if (attrIdsTo.Count != 0)
                        SegmentCrossReferenceUpdator(design, uptSegSchm2, to, attrIdsTo.Last());
                }
            }
        }

        /// <summary>
        /// Updates an existing follow text if there is one. Otherwise it creates a new
        /// cross-reference text placed beside the off-page symbol bound to attrId.
        /// </summary>
        public void SegmentCrossReferenceUpdator(ICircuitDesign design, SchmConn uptSegSchm, string crossReference, string attrId)
        {
            var layerInfo = LayersInfo(design);

            if (!uptSegSchm.ContainsOffPageSchm) return;
            if (!uptSegSchm.FollowSchms.ContainsKey(attrId)) return;
            // A true result means an existing text was changed or deleted, so no new text is
            // created.
            if (FollowTextUpdator(design, uptSegSchm, crossReference, attrId)) return;
            if (string.IsNullOrEmpty(crossReference)) return;

            var ops = new OffPageSymbolCreator(design);
            Pair<IRectangle2D, Direction> rrDir = null;
            // When the selection service has a controller for this segment, the box and direction
            // come from its ghost figure; otherwise they come from the symbol layer.
            IFigure ghostFig = GetGhostFigure(uptSegSchm.Id);// get ghost figure when created.
            if (ghostFig != null)
            {
                var stdSymSchmId = uptSegSchm.FollowSchms[attrId];
                SchmConn stdSymSchm = FindQueries.Schm(design, stdSymSchmId);
                foreach (var gp in stdSymSchm.GluePoints)
                    foreach (var ge in gp.Glueiers)
                    {
                        // Only the glue entry attached to this segment decides where the symbol
                        // sits.
                        if (!ge.Match(uptSegSchm.Id)) continue;
                        PointType pt = ge.GluePointType;
                        var posDir = ops.CreateOffPageSymbol(ghostFig, pt);
                        var pd = posDir.FirstItem;
                        var cfg = posDir.SecondItem;
                        // The placement direction is recomputed from the created position's
                        // direction and the glue point type.
                        var dir = FindQueries.ReDirection(pd.SecondItem, pt);
                        rrDir = new Pair<IRectangle2D, Direction> { FirstItem = cfg.FitBox, SecondItem = dir };
                        break;
                    }
            }
            else
            {
                rrDir = FindQueries.OffpageFitBoxWithDir(layerInfo.SymLyr, uptSegSchm, attrId);
            }
            // No box could be found, so there is nowhere to place the text.
            if (rrDir == null) return;
            var textCrossrefCreator = new CrossRefTextCreator(design, uptSegSchm, rrDir);
            _actions.AddRange(textCrossrefCreator.CreateActions(crossReference, attrId, null));
        }

        /// <summary>
        /// Returns false when attrId has no follow text or its figure is not on the annotation
        /// layer; the caller then creates a new text.
        /// </summary>
        private bool FollowTextUpdator(ICircuitDesign design, SchmConn uptSegSchm, string crossReference, string attrId)
        {
            var annoLyr = design.GetLayer(CircuitLayerCategory.Annotation.ToString());
            if (!uptSegSchm.FollowTexts.ContainsKey(attrId)) return false;
            string followTxtUniqueName = uptSegSchm.FollowTexts[attrId];
            var followFig = annoLyr.FindFigure(followTxtUniqueName);
            if (followFig == null) return false;
            var selSvc = design.Presentor.SelectionService;
            if (string.IsNullOrEmpty(crossReference))
            {
                // The removal edits the copy, which AddUpdateActions later writes back through an
                // UpdateEntityAction.
                uptSegSchm.FollowTexts.Remove(attrId);
                _actions.Add(new DeleteFigureOnLayerAction(followFig, annoLyr, selSvc));
                // The text's own schematic entity, found by the figure's unique name, is deleted
                // together with the figure.
                _actions.Add(new CircuitDesignPresentor.Action.DeleteEntityAction(design.CDocument.SchematicConnMgr, FindQueries.Schm(design, followFig.UniqueName)));
            }
            else
            {
                var textCreator = new CrossRefTextCreator(design, null, null);
                _actions.AddRange(textCreator.ChangeActions(followFig, crossReference, null));
            }
            return true;
        }

        /// <summary>
        /// Keeps the infos of conductor usages whose pin is not matched by this wire schematic, so
        /// only the far ends remain, in ConductorConnUsageItems order.
        /// </summary>
        private List<string> CollectCrossReferenceInfos(ShareConn sc, SchmConn wireSchm)
        {
            var crossReferencesInfos = new List<string>();//from & to
            if (sc == null || wireSchm == null) return crossReferencesInfos;
            foreach (var up in sc.ConductorConnUsageItems)
            {
                if (wireSchm.MatchIds.ContainsKey(up.SchematicPinId)) continue;
                crossReferencesInfos.Add(up.CrossReferenceInfo);
            }
            return crossReferencesInfos;
        }

        /// <summary>
        /// Returns null when there is no id, no selection service or no controller for the id.
        /// </summary>
        private IFigure GetGhostFigure(string id)
        {
            if (string.IsNullOrEmpty(id)) return null;
            if (_selSvc == null) return null;
            if (_selSvc.FigureControllers.ContainsKey(id) == false) return null;
            return _selSvc.FigureControllers[id].GhostFigure;
        }

        public List<AbstractAction> Actions
        {
            get { return _actions; }
        }
    }
}

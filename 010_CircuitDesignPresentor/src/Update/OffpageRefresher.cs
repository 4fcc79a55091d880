/*
 * Abstract base for offpage refreshes, whose subclasses implement Do to return undoable actions.
 * UptSchm and UptUsage copy a schematic connection or usage the first time it is touched and
 * remember both the original and the copy, so later edits in the same pass reuse that copy.
 * AddUpdateActions then turns each original/copy pair into an UpdateEntityAction and appends it to
 * _actions. Objects the caller already retains bypass this copying. CollectAllCrossInfos and
 * CrossInfos read wire cross-reference data from ShareConn entries, and LayersInfo caches the
 * layers and tolerance for each design.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Network;
using CommPackage;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
// using Lemonade.Utility; (no file declares this namespace)
using NetDataPkg;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Update
{
    public abstract class OffpageRefresher
    {
        #region - Members -

        protected ICircuitDesign _design;
        protected CacheProjectManager _cpm;
        protected ISelectionService _selSvc;

        /// <summary>
        /// Keys are design ids. The int value is never read here; callers reach the map through
        /// EnforceUpdatedDesignIds.
        /// </summary>
        protected Dictionary<string, int> _enforceUpdatedDesigns; // offpage connectivity를 갖고 있지 않은 타 design id를 갖고 있을 수 있다.

        /// <summary>
        /// When a schm id is present here, UptSchm returns this object as is, and no update action
        /// is produced for it.
        /// </summary>
        protected Dictionary<string, SchmConn> _uptPrvSchms; // 이미 호출자가 갖고 있어서 schemaConnRepo에서 찾을 필요가 없는 previous
                                                             // retained
        protected Dictionary<string, SchmConn> _uptOrgSchms; // key: Id, update 된 orignal schemaConnRepo
        /// <summary>
        /// Keyed by schm id. The pair's design decides which SchematicConnMgr receives the update
        /// action.
        /// </summary>
        protected Dictionary<string, Pair<ICircuitDesign, SchmConn>> _uptNewSchms; // 본 모듈에서 update 된 updated schamaConnRepo
                                                                                   // retained
        protected Dictionary<string, Usage> _uptPrvUsages; // 이미 호출자가 갖고 있어서 schemaConnRepo에서 찾을 필요가 없는 previous
                                                           // retained
        protected Dictionary<string, Usage> _uptOrgUsages; // key: Id, update 된 original usageRepo
        /// <summary>
        /// Keyed by design id concatenated with usage id, so the same usage id in two designs gets
        /// two separate copies and two actions.
        /// </summary>
        protected Dictionary<string, Pair<ICircuitDesign, Usage>> _uptNewUsages; // 본 모듈에서 update 된 updated usageRepo
                                                                                 // retained

        protected Dictionary<string, LayersPerDesign> _layerInfos; // key: design id

        /// <summary>
        /// Filled by AddUpdateActions. Each call appends the actions again.
        /// </summary>
        protected List<AbstractAction> _actions;

        #endregion

        public OffpageRefresher(ICircuitDesign design, CacheProjectManager cpm, Dictionary<string, SchmConn> uptPrvSchms, Dictionary<string, Usage> uptPrvUsages)
        {
            _design = design;
            _cpm = cpm;
            // With a null design, _selSvc stays null.
            if (design != null) _selSvc = design.Presentor.SelectionService;

            _enforceUpdatedDesigns = new Dictionary<string, int>();
            _uptPrvSchms = new Dictionary<string, SchmConn>();
            // The caller's dictionary instance itself is kept, not copied, so caller and refresher
            // share it.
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

        public abstract List<AbstractAction> Do();

        /// <summary>
        /// Call this only after all UptSchm and UptUsage edits are finished, because the actions
        /// are built from the maps as they are at this moment. Calling it twice adds duplicate
        /// actions.
        /// </summary>
        public void AddUpdateActions()
        {
            _actions.AddRange(UptSchmActions());
            _actions.AddRange(UptUsageActions());
        }

        /// <summary>
        /// Resolves each schm id to its connectivity entity and keeps only wires, de-duplicated by
        /// wire id. For example, three schm ids on the same wire W give one entry W. The result
        /// maps each wire found in scm to its CrossReferenceInfos; unresolved schms, non-wire
        /// entities and unsaved wires are skipped.
        /// </summary>
        protected Dictionary<string, List<string>> CollectAllCrossInfos(EntityManager scm, List<string> delOrReleaseConnWireSchmIds)
        {
            var xInfos = new Dictionary<string, List<string>>();

            // offpage가 많은 경우 wireId로 중복 방지 필요
            var wireIdMap = new Dictionary<string, int>();

            foreach (string schmId in delOrReleaseConnWireSchmIds)
            {
                SchmConn schm = FindQueries.Schm(_design, schmId);
                if (schm == null) continue;
                EntityConn e = FindQueries.Cvty(_design, schm);
                if (e == null) continue;
                if (e.EntityChar != EntityCharacter.Wire) continue;
                string wireId = e.EntityId;
                if (wireIdMap.ContainsKey(wireId)) continue; // 이미 추가되었슴
                else wireIdMap.Add(wireId, 0);
            }

            foreach (string wireId in wireIdMap.Keys)
            {
                ShareConn sc = scm.Find<ShareConn>(wireId);
                if (sc == null) continue; // cacheDB에 없을 수 있슴!! (한번도 save 되지 않은 경우)
                else xInfos.Add(wireId, sc.CrossReferenceInfos);
            }

            return xInfos;
        }

        // from cacheDB
        protected List<string> CrossInfos(EntityManager shareConnMgr, Dictionary<string, EntityManager> cacheUsageMgrs, string wireId)
        {
            // Side effect: adds to cacheUsageMgrs the usage manager of every design that uses the
            // wire. A live design's in-memory UsageMgr is taken before the cacheDB copy. The
            // returned list is a new list holding the cross-reference infos.
            var shareConn = shareConnMgr.Find<ShareConn>(wireId);
            var designIds = new List<string>(shareConn.UsedSchemCountPerDesignMap.Keys);

            var liveDesigns = _design.App.LiveDesigns; // memory 우선
            foreach (var id in designIds)
            {
                // cacheUsageMgrs can be passed across calls for several wires, so each design is
                // looked up once.
                if (cacheUsageMgrs.ContainsKey(id)) continue; // already searched
                else if (liveDesigns.ContainsKey(id)) cacheUsageMgrs.Add(id, liveDesigns[id].CDocument.UsageMgr); // from memory
                else
                { // from cacheDB
                    var metaData = _design.Project.FindDesignMetaFromDB(id);
                    var mgr = NetObjGetter.FindOneDocument<EntityManager>(Tables.EntityManager, metaData.DesignUsageMgrId, Apps.CircuitDiagram.ToString());
                    // A design whose manager is not found in the DB is simply left out of the map.
                    if (mgr != null) cacheUsageMgrs.Add(id, mgr);
                }
            }

            return new List<string>(shareConn.CrossReferenceInfos);
        }

        /// <summary>
        /// Copy on first write. The method returns the caller-retained object, or else the copy
        /// made earlier, or else it records the original and returns a new copy. Callers must edit
        /// the returned object, not the argument. For example, calling it twice with schm S returns
        /// the same copy both times.
        /// </summary>
        protected SchmConn UptSchm(ICircuitDesign design, SchmConn schm)
        {
            if (_uptPrvSchms.ContainsKey(schm.Id)) return _uptPrvSchms[schm.Id]; // current, already retained
            else
            {
                if (_uptNewSchms.ContainsKey(schm.Id)) return _uptNewSchms[schm.Id].SecondItem; // 이미 uptSchm 되었다.
                else
                {
                    // Keeps the first original seen for this id, so the action's "before" state is
                    // the untouched entity.
                    if (!_uptOrgSchms.ContainsKey(schm.Id)) _uptOrgSchms.Add(schm.Id, schm);
                    var updatedSchm = new SchmConn(schm);
                    _uptNewSchms.Add(schm.Id, new Pair<ICircuitDesign, SchmConn>(design, updatedSchm));
                    return updatedSchm;
                }
            }
        }

        protected Usage UptUsage(ICircuitDesign design, Usage usage)
        {
            // Caller-retained usages apply only to the current design. For any other design, the
            // same usage id goes through copying.
            if (_design.Id.Equals(design.Id) && _uptPrvUsages.ContainsKey(usage.Id)) return _uptPrvUsages[usage.Id]; // current, already retained
            else
            {
                // For example, design "D1" and usage "U7" give the key "D1U7", which _uptOrgUsages
                // shares so that UptUsageActions can pair them.
                string designId_usageId = design.Id + usage.Id;
                if (_uptNewUsages.ContainsKey(designId_usageId)) return _uptNewUsages[designId_usageId].SecondItem; // 이미 uptUsage 되었다.
                else
                {
                    if (!_uptOrgUsages.ContainsKey(designId_usageId)) _uptOrgUsages.Add(designId_usageId, usage);
                    var updatedUsage = new Usage(usage);
                    _uptNewUsages.Add(designId_usageId, new Pair<ICircuitDesign, Usage>(design, updatedUsage));
                    return updatedUsage;
                }
            }
        }

        /// <summary>
        /// Builds one UpdateEntityAction per copied schm, against its owning design's
        /// SchematicConnMgr. The _uptOrgSchms lookup cannot miss, because UptSchm fills both maps
        /// together.
        /// </summary>
        protected List<AbstractAction> UptSchmActions()
        {
            List<AbstractAction> del = new List<AbstractAction>();
            foreach (var pair in _uptNewSchms)
            {
                EntityManager schmMgr = pair.Value.FirstItem.CDocument.SchematicConnMgr;
                SchmConn updatedSchm = pair.Value.SecondItem;
                SchmConn originalSchm = _uptOrgSchms[pair.Key];
                del.Add(new UpdateEntityAction(schmMgr, originalSchm, updatedSchm));
            }
            return del;
        }

        /// <summary>
        /// Same as UptSchmActions, but for usages on each design's UsageMgr, keyed by design id
        /// plus usage id.
        /// </summary>
        protected List<AbstractAction> UptUsageActions()
        {
            List<AbstractAction> del = new List<AbstractAction>();
            foreach (var pair in _uptNewUsages)
            {
                EntityManager mgr = pair.Value.FirstItem.CDocument.UsageMgr;
                Usage updatedObj = pair.Value.SecondItem;
                Usage originalObj = _uptOrgUsages[pair.Key];
                del.Add(new UpdateEntityAction(mgr, originalObj, updatedObj));
            }
            return del;
        }

        /// <summary>
        /// Computed once per design id and then cached, so later changes to that design's layers or
        /// grid step are not picked up.
        /// </summary>
        protected LayersPerDesign LayersInfo(ICircuitDesign d)
        {
            if (_layerInfos.ContainsKey(d.Id)) return _layerInfos[d.Id];
            else
            {
                var annoLyr = AppHelper.GetLayer(d, CircuitLayerCategory.Annotation.ToString());
                var symLyr = AppHelper.GetLayer(d, CircuitLayerCategory.Symbol.ToString());
                var segLyr = AppHelper.GetLayer(d, CircuitLayerCategory.Wire.ToString());
                // The tolerance is one tenth of the horizontal grid step. For example, a step of
                // 10 gives 1.0.
                var pitch = d.Sheet.GridStepX * 0.1; // Lw or Ls
                var layers = new LayersPerDesign()
                {
                    AnnoLyr = annoLyr,
                    SymLyr = symLyr,
                    SegLyr = segLyr,
                    Tor = pitch
                };
                _layerInfos.Add(d.Id, layers);
                return layers;
            }
        }
    }
}

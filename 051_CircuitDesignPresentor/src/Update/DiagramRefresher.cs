// using Cad.View.Template; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
// using CircuitDesignPresentor.Property; (no file declares this namespace)
using Lemonade;
using ZenbeNex;
// using ZenbeNex.Figure; (no file declares this namespace)
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Update
{
    /// <summary>
    /// Brings a design's shared-connection data up to date. Refresh resolves the layers, records
    /// this design's usage counts on each shared connection, then runs the cross-reference,
    /// share-name and title-tag updates in that order.
    /// </summary>
    public class DiagramRefresher
    {
        #region Field & Ctor

        private readonly ICircuitDesign _design;
        private readonly CacheProjectManager _cpm;

        private ILayer _wireLyr;
        private ILayer _annoLyr;
        private ILayer _symLyr;

        /// <summary>
        /// Filled during Refresh; keyed by ShareConn Id and holding only the shared connections
        /// that this design's usage entities point to.
        /// </summary>
        private Dictionary<string, ShareConn> _shareConns;

        //usage check 후 cache 설계도를 찾을 때 꼭 필요하다.
        private Dictionary<string, Design> _cacheDesigns;

        /// <summary>
        /// The cache dictionary is held by reference, so designs that FindDesign loads into it
        /// through GetShareDesigns also appear in the caller's dictionary.
        /// </summary>
        public DiagramRefresher(ICircuitDesign icd, CacheProjectManager cpm, Dictionary<string, Design> cacheDesigns)
        {
            _design = icd;
            _cpm = cpm;

            _cacheDesigns = cacheDesigns;
        }

        #endregion Field & Ctor

        /// <summary>
        /// Layers and _shareConns must be set before the updators run: FindSharedWireMap reads
        /// _wireLyr, and the share-name step reads _shareConns.
        /// </summary>
        public void Refresh()
        {
            _wireLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.WIRE.ToString());
            _annoLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.ANNOTATION.ToString());
            _symLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.SCHMATIC_CONNECTOR.ToString());

            _shareConns = GetShareConnByCurrentDesign();

            ExcuteCrossReferenceUpdator();
            ExcuteShareNameUpdator();
            ExcuteTagNameUpdator();
        }

        /// <summary>
        /// _design 번호가 포함된 Details 가져오기
        /// 1) CurrentDesign.UsageMgr.Usage를 사용하고,
        ///    ShareConn은 CacheProjectMananger.ShareConnMgr에서 찾는다
        /// 2) SharedConn중 CurrentDesign.UsageMgr.Usage에 있는 것만 가져온다.
        /// 3) 현재 설계도와 연관된 share conn 중에서 usage에 있는 탭만 업데이트 한다.
        /// </summary>
        private Dictionary<string, ShareConn> GetShareConnByCurrentDesign()
        {
            var shareMgr = _cpm.ShareConnMgr;
            var currentUsage = _design.CDocument.UsageMgr;
            Dictionary<string, ShareConn> ret = new Dictionary<string, ShareConn>();
            foreach (var item in currentUsage.Entities)
            {
                var cUsage = item.Value as Usage;//entity connectivity의 tag connectivity
                // Usages whose entity connectivity is missing or not shared are skipped.
                var enCvty = FindQueries.Cvty(_design, cUsage.EntityConnectivityId);
                if (enCvty == null)
                    continue;

                //Usage count를 설계도 영속성에 기록
                if (!enCvty.Shared)
                    continue;
                var shCvty = shareMgr.Find<ShareConn>(enCvty.EntityId);
                if (shCvty == null)
                    continue;

                // Besides collecting, this inserts or overwrites the usage count for _design.Id on
                // each matching ShareConn, so every returned connection has that key; the
                // share-name step relies on it.
                if (!shCvty.UsedSchemCountPerDesignMap.ContainsKey(_design.Id))
                    shCvty.UsedSchemCountPerDesignMap.Add(_design.Id, cUsage.SchemUsageCount);
                else
                    shCvty.UsedSchemCountPerDesignMap[_design.Id] = cUsage.SchemUsageCount;

                //_design이랑 연관된 ShareConn만 찾아옴
                if (!ret.ContainsKey(shCvty.Id))
                    ret.Add(shCvty.Id, shCvty);
            }

            return ret;
        }

        //공유 커넥션을 사용하는 설계도를 수집하고, 찾을 수 없는 설계도는 맵에서 제거함
        private Dictionary<string, CircuitDesign> GetShareDesigns()
        {
            // Each design id is wrapped once in a new CircuitDesign keyed by design id, even when
            // several connections use that design.
            var ret = new Dictionary<string, CircuitDesign>();

            var app = _design.App;

            var usedConns = _shareConns.Values.ToList();
            foreach (var item in usedConns)
            {
                // Ids of designs that no longer load are gathered here and removed after the key
                // loop, because the map cannot change while its Keys are being enumerated.
                var deleteKeys = new List<string>();
                foreach (var schemId in item.UsedSchemCountPerDesignMap.Keys)
                {
                    if (ret.ContainsKey(schemId))
                        continue;

                    Design curUsingDesign = null;
                    // Open designs are preferred; any other design comes from the cache or,
                    // failing that, from the database through FindDesign.
                    if (app.LiveDesigns.ContainsKey(schemId))
                        curUsingDesign = app.LiveDesigns[schemId].CDocument;
                    else
                        curUsingDesign = FindDesign(schemId, _cacheDesigns);

                    if (curUsingDesign == null)
                    {
                        deleteKeys.Add(schemId);
                        continue;//DB의 설계도에서 삭제됨
                    }

                    var cDesign = new CircuitDesign(_design.App, curUsingDesign, null);
                    cDesign.Name = curUsingDesign.Name;
                    ret.Add(curUsingDesign.Id, cDesign);
                }
                if (deleteKeys.Count == 0)
                    continue;

                foreach (var del in deleteKeys)
                {
                    item.UsedSchemCountPerDesignMap.Remove(del);
                }
            }

            return ret;
        }

        #region Local Type Refresher

        private void ExcuteCrossReferenceUpdator()
        {
            var shareMgr = _cpm.ShareConnMgr;
            // One entry per shared entity id found on the wire layer; each value repeats its key.
            var sheetRefDic = FindSharedWireMap();
            // One refresher instance is reused for every shared id; each pass refreshes it for
            // that connection, builds its update actions and executes them immediately.
            var occwc = new OffpageRefresherWhenCreation(_design, _cpm);

            foreach (var item in sheetRefDic)
            {
                // Entity ids without a matching ShareConn are skipped.
                var shareConn = shareMgr.Find<ShareConn>(item.Key);
                if (shareConn == null)
                    continue;

                occwc.RefreshDesign(_design, shareConn, item.Key);
                occwc.AddUpdateActions();

                var actions = occwc.Actions;
                foreach (var item1 in actions)
                {
                    item1.Execute();
                };
            }
        }

        private void ExcuteShareNameUpdator()
        {
            var entMgr = _cpm.EntityMgr;
            var schemMgr = _design.CDocument.SchematicConnMgr;

            var usedConns = _shareConns.Values.ToList();
            // Actions are only collected inside the loops and are executed together at the end, in
            // the order they were added.
            var actions = new List<GuiLabs.Undo.AbstractAction>();

            var pattern = _design.Project.Setting.WireNameCompositionOrderPattern;
            foreach (var usedConn in usedConns)
            {
                // Skips connections with no count for this design; after
                // GetShareConnByCurrentDesign, every entry in _shareConns has one.
                if (!usedConn.UsedSchemCountPerDesignMap.ContainsKey(_design.Id))
                    continue;

                var entPack = entMgr.Find<EntityPack>(usedConn.Id);
                if (entPack == null)
                    continue;

                var schms = FindQueries.Usage(_design, usedConn.Id);
                foreach (var schmConId in schms.SchemUsageItems)
                {
                    var schCvty = FindQueries.Schm(_design, schmConId.Id);
                    if (schCvty == null)
                        continue;

                    var name = string.Empty;

                    // Wires get a name built from the project's wire-name pattern; every other
                    // type uses the entity pack's name unchanged.
                    if (schCvty.Type == (int)EntityType.WIRE)
                        name = Create.Text.NameCreationUtil.GetWireNameConsiderVisibleAttr(entPack, pattern);
                    else
                        name = entPack.Name;

                    //Update Followtexts
                    if (BoolQueries.IsMulticore((EntityType)schCvty.Type))
                    {
                        // Multicore items update only the follow texts of their matched
                        // connectors, and only when matches exist; no entity update action is
                        // added for them.
                        if (!schCvty.ExistMatchs)
                            continue;
                        foreach (var matchId in schCvty.MatchIds.Keys)
                        {
                            var match2 = _design.CDocument.SchematicConnMgr.Find<SchmConn>(matchId);
                            if (match2 == null)
                                continue;

                            Util.AttributesUtil.UpdateFollowTextNameActions(actions, _design, match2, entPack, name);
                        }
                    }
                    else
                    {
                        // Edits go into a copy, so the update action receives both the unchanged
                        // original and the new state.
                        var clone = new SchmConn(schCvty);
                        Util.AttributesUtil.UpdateFollowTextNameActions(actions, _design, clone, entPack, name);
                        if (BoolQueries.IsConnector((EntityType)schCvty.Type))
                        {
                            // Connectors also refresh the follow texts of their pin owners.
                            Util.AttributesUtil.UpdatePinOwnerFollowTextActions(actions, _design, clone, entPack, null);
                        }

                        //Update Figure
                        actions.Add(new Action.UpdateEntityAction(schemMgr, schCvty, clone));
                    }
                }
            }

            foreach (var action in actions)
            {
                action.Execute();
            }
        }

        private void ExcuteTagNameUpdator()
        {
            var canvas = _design.Presentor as ZenbeNex.CadControl;
            var updator = new Util.DiagramTemplateCreator(canvas);

            var dName = _design.Name;
            // The revision is the database sequence number turned into text.
            var rev = _design.CDocument.FromDB.SequenceNumber.ToString();
            var sheet = _design.CDocument.Sheet;

            var sheetSName = sheet.SizeChar;
            var sheetSize = updator.GetSheetSize(sheet);

            // Each SystemVariables name is added once, since Add throws on a repeated key.
            var vars = new Dictionary<string, string>();
            vars.Add(CircuitDesignPackage.Setting.SystemVariables.DRAWING_NAME.ToString(), dName); //도면명명
            vars.Add(CircuitDesignPackage.Setting.SystemVariables.REVISION.ToString(), rev); //Revision
            vars.Add(CircuitDesignPackage.Setting.SystemVariables.SHEET_SIZE_CHAR.ToString(), sheetSName); //Sheet Size Name 'A1', 'A2', etc
            vars.Add(CircuitDesignPackage.Setting.SystemVariables.SHEET_SIZE.ToString(), sheetSize); //Sheet size 'W1189xH841', etc

            updator.TagUpdate(vars);
        }

        #endregion Local Type Refresher

        #region Utiliy

        //Wire 레이어의 figure 중 공유된 entity connectivity의 EntityId를 모음
        private Dictionary<string, string> FindSharedWireMap()
        {
            var ret = new Dictionary<string, string>();
            // Without a wire layer there is nothing to cross-reference, and the map stays empty.
            if (_wireLyr == null)
                return ret;

            foreach (var item in _wireLyr.Figures)
            {
                // Wire figures are matched to schematic connectivities by unique name, then
                // followed up to their parent entity connectivity.
                var schmConn = FindQueries.Schm(_design, item.UniqueName);
                if (schmConn == null)
                    continue;

                var entCvty = FindQueries.EntCvtyBySchmId(_design, schmConn.ParentId);
                if (entCvty == null)
                    continue;

                if (!entCvty.Shared)
                    continue;

                // Several wires belonging to one shared entity contribute a single entry.
                if (ret.ContainsKey(entCvty.EntityId))
                    continue;
                ret.Add(entCvty.EntityId, entCvty.EntityId);
            }

            return ret;
        }

        #endregion Utiliy

        /// <summary>
        /// Looks in the cache first. On a miss it reads the design record from the database named
        /// by the active domain and module, then delegates so the loaded design is cached.
        /// </summary>
        public static Design FindDesign(string designId, Dictionary<string, Design> caches)
        {
            if (caches != null && caches.ContainsKey(designId))
                return caches[designId];

            var dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            var dgnDb = Network.NetObjGetter.FindDocument<DesignDB>(dbName, NetDataPkg.CollectionNames.DESIGN, designId);
            if (dgnDb == null)
                return null;

            return FindDesign(dgnDb, caches);
        }

        /// <summary>
        /// Caches by the record's Id only when a cache is given; with a null cache, every call
        /// loads again. For example, the first lookup of an id loads and stores the design, and a
        /// second lookup returns the stored object.
        /// </summary>
        public static Design FindDesign(DesignDB dgnDb, Dictionary<string, Design> caches)
        {
            if (caches != null && caches.ContainsKey(dgnDb.Id))
                return caches[dgnDb.Id];

            var design = Network.NetObjGetter.GetDesign(dgnDb);
            if (design == null)
                return null;

            if (caches != null)
                caches.Add(dgnDb.Id, design);

            return design;
        }
    }
}

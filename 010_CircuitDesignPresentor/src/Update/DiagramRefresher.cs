/*
 * Refreshes a design's diagram after shared connections change. Refresh resolves the wire,
 * annotation and symbol layers and gathers the shared connections this design uses. It then
 * updates cross references for shared wires, renames text that follows shared entities and refills
 * the title-block tags, in that order. Shared connections come from the cache project manager and
 * get their per-design usage counts written back as a side effect. Designs are looked up live, in
 * the passed cache, or loaded through the static FindDesign helpers.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Util;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Cell;
using ZenbeNex.Kernel;
using ZenbeNex.Text;
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Update
{
    public class DiagramRefresher
    {
        private readonly ICircuitDesign _design;
        private readonly CacheProjectManager _cpm;

        private ILayer _wireLyr;
        private ILayer _annoLyr;
        private ILayer _symLyr;

        /// <summary>
        /// Keyed by share connection id; filled by Refresh and read by the later steps.
        /// </summary>
        private Dictionary<string, ShareConn> _shareConns;

        /// <summary>
        /// Caller-supplied cache keyed by design id; FindDesign may add loaded designs to it, so
        /// the caller's dictionary grows.
        /// </summary>
        private Dictionary<string, Design> _cacheDesigns;

        public DiagramRefresher(ICircuitDesign icd, CacheProjectManager cpm, Dictionary<string, Design> cacheDesigns)
        {
            _design = icd;
            _cpm = cpm;
            _cacheDesigns = cacheDesigns;
        }
        public void Refresh()
        {
            _wireLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.IntraConnectLine.ToString());
            _annoLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.AnnotationLabel.ToString());
            _symLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Diagram.ToString());

            // Has to run before the updators, since ExcuteShareNameUpdator reads _shareConns and
            // the usage counts recorded here for this design.
            _shareConns = GetShareConnByCurrentDesign();

            ExcuteCrossReferenceUpdator();

            ExcuteShareNameUpdator();

            ExcuteTagNameUpdator();
        }
        /// <summary>
        /// Keeps each usage whose connectivity exists, is shared, and has a share connection known
        /// to the cache project manager. It then stores that usage's schematic count under this
        /// design id in the connection's map, adding or overwriting. A connection reached through
        /// several usages appears once in the result, but each usage writes its count, so the last
        /// one wins.
        /// </summary>
        private Dictionary<string, ShareConn> GetShareConnByCurrentDesign()
        {
            EntityManager mgr = _cpm.ShareConnMgr;

            EntityManager usageMgr = _design.CDocument.UsageMgr;

            Dictionary<string, ShareConn> dict = new Dictionary<string, ShareConn>();

            foreach (var pair in usageMgr.Entities)
            {
                Usage usage = pair.Value as Usage;
                
                EntityConn conn = FindQueries.Cvty(_design, usage.EntityConnectivityId);
                if (conn == null)
                {
                    continue;
                }
                if (conn.Shared == false)
                {
                    continue;
                }
                ShareConn shareConn = mgr.Find<ShareConn>(conn.EntityId);
                if (shareConn == null)
                {
                    continue;
                }
                if (!shareConn.UsedSchemCountPerDesignMap.ContainsKey(_design.Id))
                    shareConn.UsedSchemCountPerDesignMap.Add(_design.Id, usage.SchemUsageCount);
                else
                    shareConn.UsedSchemCountPerDesignMap[_design.Id] = usage.SchemUsageCount;

                if(!dict.ContainsKey(shareConn.Id))
                    dict.Add(shareConn.Id, shareConn);
            }
            return dict;
        }
        /// <summary>
        /// Maps each design id referenced by the gathered share connections to a CircuitDesign
        /// wrapper, preferring live designs over cached or stored ones. Ids that cannot be resolved
        /// are removed from that connection's usage map.
        /// </summary>
        private Dictionary<string, CircuitDesign> GetShareDesigns()
        {
            Dictionary<string, CircuitDesign> dict = new Dictionary<string, CircuitDesign>();

            IApp app = _design.App;

            List<ShareConn> shareConns = _shareConns.Values.ToList();
            foreach (ShareConn conn in shareConns)
            {
                List<string> notFounDesignIds = new List<string>();

                foreach (string designId in conn.UsedSchemCountPerDesignMap.Keys)
                {
                    if (dict.ContainsKey(designId)) continue;

                    Design dgn = null;
                    if (app.LiveDesigns.ContainsKey(designId))
                        dgn = app.LiveDesigns[designId].CDocument;
                    else
                        dgn = FindDesign(designId,_cacheDesigns);

                    if (dgn == null)
                    {
                        notFounDesignIds.Add(designId);
                        continue;
                    }

                    CircuitDesign cdgn = new CircuitDesign(_design.App, dgn, null);
                    cdgn.Name = dgn.Name;

                    dict.Add(dgn.Id, cdgn);
                }
                // Removal waits until the key enumeration ends, because changing a Dictionary
                // while enumerating its keys throws InvalidOperationException.
                if (notFounDesignIds.Count == 0) continue;

                foreach (string id in notFounDesignIds)
                {
                    conn.UsedSchemCountPerDesignMap.Remove(id);
                }
            }
            return dict;
        }
        /// <summary>
        /// For each distinct shared entity drawn on the wire layer, the offpage refresher rebuilds
        /// that entity's cross references in this design, and the actions it produces are executed
        /// straight away.
        /// </summary>
        private void ExcuteCrossReferenceUpdator()
        {
            EntityManager mgr = _cpm.ShareConnMgr;

            Dictionary<string, string> sharedMap = FindSharedWireMap();

            // One refresher serves every entity; RefreshDesign and AddUpdateActions are called per
            // entity before its Actions list is read.
            OffpageRefresherWhenCreation refresher = new OffpageRefresherWhenCreation(_design, _cpm);
            foreach (var pair in sharedMap)
            {
                ShareConn conn = mgr.Find<ShareConn>(pair.Key);
                if (conn == null) continue;

                refresher.RefreshDesign(_design, conn, pair.Key);
                refresher.AddUpdateActions();

                List<AbstractAction> actions = refresher.Actions;

                foreach (AbstractAction action in actions)
                {
                    action.Execute();
                }
            }
        }
        /// <summary>
        /// Builds the display name of each shared entity used here and pushes it into the follow
        /// texts of every schematic that uses it. Wires get a name built from the project's
        /// composition pattern, and other types use the entity's plain name. All actions are
        /// collected first and executed together after the loops.
        /// </summary>
        private void ExcuteShareNameUpdator()
        {
            EntityManager mgr = _cpm.EntityMgr;
            EntityManager schMgr = _design.CDocument.SchematicConnMgr;
            List<ShareConn> shareConns = _shareConns.Values.ToList();

            List<AbstractAction> wireNameActions = new List<AbstractAction>();

            string nameOrderPattern = _design.Project.Setting.WireNameCompositionOrderPattern;

            foreach (ShareConn conn in shareConns)
            {
                // Only connections with a recorded count for this design are renamed.
                if (!conn.UsedSchemCountPerDesignMap.ContainsKey(_design.Id)) continue;

                // The share connection id is used both as the entity pack id and as the usage key.
                EntityPack entity = mgr.Find<EntityPack>(conn.Id);
                if (entity == null) continue;

                Usage usage = FindQueries.Usage(_design, conn.Id);

                foreach (SchemUsageItem item in usage.SchemUsageItems)
                {
                    SchmConn schm = FindQueries.Schm(_design, item.Id);
                    if (schm == null) continue;

                    string name = string.Empty;

                    if (schm.Type == EntityConnType.WIRE)
                        name = NameCreationUtil.GetWireNameConsiderVisibleAttr(entity, nameOrderPattern);
                    else
                        name = entity.Name;

                    // Multicore schematics are not renamed themselves; their matched schematics
                    // are updated in place, and a multicore schematic without matches is skipped.
                    if (((EntityType)schm.Type).IsMulticore())
                    {
                        if (!schm.ExistMatchs)
                        {
                            continue;
                        }
                        foreach (string matchId in schm.MatchIds.Keys)
                        {
                            SchmConn matchSchm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(matchId);
                            if (matchSchm == null) continue;

                            AttributesUtil.UpdateFollowTextNameActions(wireNameActions, _design, matchSchm, entity, name);

                        }
                    }
                    else
                    {
                        // Other types are edited on a copy, so the change is applied by an
                        // UpdateEntityAction from original to copy, queued after the follow-text
                        // actions; connectors also refresh their pin owner's follow text.
                        SchmConn copySchm = new SchmConn(schm);
                        AttributesUtil.UpdateFollowTextNameActions(wireNameActions, _design, copySchm, entity, name);

                        if (((EntityType)schm.Type).IsConnector())
                        {
                            AttributesUtil.UpdatePinOwnerFollowTextActions(wireNameActions, _design, copySchm, entity, null);
                        }

                        wireNameActions.Add(new UpdateEntityAction(schMgr, schm, copySchm));
                    }
                }
            }
            foreach (AbstractAction action in wireNameActions)
            {
                action.Execute();
            }
        }
        /// <summary>
        /// Fills the diagram template tags from four values keyed by system variable names: the
        /// design name, the document's sequence number, the sheet's SizeChar value and the
        /// height-width text from GetSheetSize.
        /// </summary>
        private void ExcuteTagNameUpdator()
        {
            CadControl cad = _design.Presentor as CadControl;

            DiagramTemplateCreator creator = new DiagramTemplateCreator(cad);

            string modelName = _design.Name;
            string seqNumber = (_design.CDocument.FromDB as CircuitDocument).SequenceNumber.ToString();

            CircuitSheet sheet = _design.CDocument.Sheet;

            string sheetSizeInChar = sheet.SizeChar;
            string sheetHWText = creator.GetSheetSize(sheet);
            
            Dictionary<string, string> mappers = new Dictionary<string, string>();
            mappers.Add(SystemVariables.Common_MODEL.ToString(), modelName);
            mappers.Add(SystemVariables.Common_SEQ_NUMBER.ToString(), seqNumber);
            mappers.Add(SystemVariables.Common_SHEET_SIZE_IN_CHAR.ToString(), sheetSizeInChar);
            mappers.Add(SystemVariables.Common_SHEET_SIZE.ToString(), sheetHWText);
            
            creator.TagUpdate(mappers);
        }
        /// <summary>
        /// Collects the entity ids of the shared connectivities behind the wire-layer figures; the
        /// dictionary serves as a set, with each key mapping to itself. A missing wire layer yields
        /// an empty map.
        /// </summary>
        private Dictionary<string, string> FindSharedWireMap()
        {
            Dictionary<string, string> sharedMap = new Dictionary<string, string>();
            if (_wireLyr == null) return sharedMap;
            foreach (IFigure fig in _wireLyr.Figures)
            {
                SchmConn schm = FindQueries.Schm(_design, fig.UniqueName);
                if (schm == null) continue;

                // A figure maps to its schematic by unique name, and the schematic's parent id
                // leads to the entity connectivity.
                EntityConn entVty = FindQueries.EntCvtyBySchmId(_design, schm.ParentId);
                if (entVty == null) continue;

                if (entVty.Shared == false) continue;

                if (sharedMap.ContainsKey(entVty.EntityId)) continue;

                sharedMap.Add(entVty.EntityId, entVty.EntityId);
            }
            return sharedMap;
        }

        /// <summary>
        /// Resolves a design by id, taking it from the cache when present. Otherwise it queries the
        /// stored design document and loads it through the second overload, returning null when no
        /// document exists.
        /// </summary>
        public static Design FindDesign(string designId, Dictionary<string,Design> caches)
        {
            if(caches !=null && caches.ContainsKey(designId))
                return caches[designId];

            DesignDB dgnDb = NetObjGetter.FindOneDocument<DesignDB>(NetDataPkg.Tables.Design, 
                                                                                       designId, CommPackage.Apps.Manager.ToString());
            if (dgnDb == null) return null;

            return FindDesign(dgnDb, caches);
        }
        /// <summary>
        /// The cache is checked again under the document's id, and a freshly loaded design is added
        /// to it so later calls reuse it; passing a null cache just turns caching off.
        /// </summary>
        public static Design FindDesign(DesignDB dgnDb, Dictionary<string, Design> caches)
        {            
            if (caches != null && caches.ContainsKey(dgnDb.Id))
                return caches[dgnDb.Id];

            Design dgn = NetObjGetter.GetDesign(dgnDb);
            if (dgn == null) return null;

            if (caches != null)
                caches.Add(dgnDb.Id, dgn);

            return dgn;
        }
    }
}

/*
 * Shared machinery for design-rule checkers. A subclass's Do calls the base Do first, so the
 * result map holds a list for its result type, and then runs its own Check, which draws on the
 * helpers here. The helpers check option expressions against the document's option manager, check
 * library ids and their part numbers and series, and find duplicate entity names inside a design
 * and across designs. They also walk from a schematic connection through its glue points to the
 * wires and pins attached to it. Those walks resolve ids through _sem, _cem and _em or through the
 * document's shared entity manager, so a subclass must set those fields and _dgnId before using
 * them.
 */
namespace CircuitDesignPresentor.DesignRuleCheck.Check
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using Lemonade;

    using CircuitDesignPackage;
    using CircuitDesignPackage.Connectivity;
    using CircuitDesignPackage.Document;
    using CircuitDesignPackage.Entity;
    using CircuitDesignPackage.Foundation;
    using CircuitDesignPackage.Manager;
    using CircuitDesignPackage.Report;
    using CircuitDesignPackage.Schematic;

    /// <summary>
    /// Subclasses implement Check; an overriding Do should call the base Do first so the result
    /// list for _rt exists before Check appends to it.
    /// </summary>
    public abstract class Checker
    {
        /// <summary>
        /// Design id of the design being checked; GetWireEntities falls back to it when no design
        /// id is passed, and PinAndWireEntsOtherDgn skips this design.
        /// </summary>
        protected string _dgnId;

        /// <summary>
        /// Rule names enabled for this checker's result type; NamingChecker fills it from the check
        /// map and looks for DrcList.DupNames in it.
        /// </summary>
        protected List<string> _checkList;

        /// <summary>
        /// Schematic connection manager of the current design; the wire and pin walks resolve
        /// schematic ids and their parents through it.
        /// </summary>
        protected EntityManager _sem;

        /// <summary>
        /// Entity connection manager of the current design, used to turn a SchmConn's EntityConnId
        /// into an EntityConn.
        /// </summary>
        protected EntityManager _cem;

        /// <summary>
        /// Entity manager of the current design, used when an entity is looked up locally rather
        /// than in the document's shared entity manager.
        /// </summary>
        protected EntityManager _em;

        protected DrcDocument _doc;

        protected DrcResultType _rt;

        protected BackgroundWorker _bw;

        /// <summary>
        /// Progress value at the time Do was called; the helpers advance the ref parameter instead,
        /// so this copy does not follow later changes.
        /// </summary>
        protected int _progress;

        /// <summary>
        /// Runs the checker's rules and adds findings to dr; progress is passed by ref so the
        /// caller sees how far the helpers moved it.
        /// </summary>
        protected abstract void Check(ref int progress, DrcResult dr, List<ObjectInfo> ois = null);

        public Checker(DrcDocument doc, DrcResultType rt)
        {
            _doc = doc;
            _rt = rt;
        }

        public virtual void Do(BackgroundWorker bw, ref int progress, DrcResult dr, Dictionary<DrcResultType, List<string>> CheckMap = null)
        {
            _bw = bw;
            _progress = progress;

            // The list for this type is created only once, so several checkers or runs sharing a
            // type add to one list instead of failing on a duplicate key.
            if (!dr.ResultMap.ContainsKey(_rt))
                dr.ResultMap.Add(_rt, new List<DrcResultInfo>());
        }
               
        /// <summary>
        /// Returns the option names used in the entity's option expression that the option manager
        /// does not know or marks as Obsolute. Splitting on the operator and parenthesis characters
        /// turns "A*(B+C)" into A, B and C, and the empty pieces between adjacent separators are
        /// skipped. With no option manager or no entities in it, nothing is reported; an entry
        /// found under the key that is not an Option is not reported either.
        /// </summary>
        protected List<string> CheckOption(EntityPack ce)
        {
            var exOptions = new List<string>();

            string exp = ce.OptionExpression;
            if (!string.IsNullOrEmpty(exp))
            {
                char[] seperators = { '*', '+', '^', '(', ')' };
               
                string[] opts = exp.Split(seperators);
                foreach (var op in opts)
                {
                    if (string.IsNullOrEmpty(op))
                        continue;

                    string key = op.Trim();

                    if (_doc.OptionMgr == null)
                        continue;

                    if (_doc.OptionMgr.Entities == null)
                        continue;

                    if (_doc.OptionMgr.Entities.Count == 0)
                        continue;

                    if (!_doc.OptionMgr.Entities.ContainsKey(key))
                       exOptions.Add(key);
                    else
                    {
                        Option fOption = _doc.OptionMgr.Entities[key] as Option;
                        if (fOption != null)
                        {
                            if(fOption.Obsolute)
                                exOptions.Add(key);
                        }
                    }
                }
            }

            return exOptions;
        }

        /// <summary>
        /// Returns false only when the library entry exists but lacks data: an empty part number
        /// for a wire, or an empty part number or series for a connector, terminal or accessory. A
        /// missing library id, an id absent from the library maps and every other entity type give
        /// true; CheckExistLirary reports the first two cases.
        /// </summary>
        protected bool CheckNumberInLibrary(EntityPack ce)
        {
            string lid = ce.LibraryId;
            if (!string.IsNullOrEmpty(lid))
            {
                if (ce.Type == (int)EntityType.WIRE)
                {
                    if (_doc.WireLibs.ContainsKey(lid))
                    {
                        string pn = _doc.WireLibs[lid].PartNumber;
                        if (string.IsNullOrEmpty(pn))
                            return false;
                    }
                }

                if (ce.Type == (int)EntityType.CONNECTOR || ce.Type == (int)EntityType.TERMINAL || ce.Type == (int)EntityType.ACCESSORY)
                {
                    if (_doc.ConnectorLibs.ContainsKey(lid))
                    {
                        string pn = _doc.ConnectorLibs[lid].PartNumber;
                        if (string.IsNullOrEmpty(pn))
                            return false;

                        string series = _doc.ConnectorLibs[lid].Series;
                        if (string.IsNullOrEmpty(series))
                            return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns false when the entity has no library id, or when a wire's id is missing from
        /// WireLibs or a connector's, terminal's or accessory's id is missing from ConnectorLibs;
        /// any other type with a non-empty id passes.
        /// </summary>
        protected bool CheckExistLirary(EntityPack ce)
        {
            if (string.IsNullOrEmpty(ce.LibraryId))
                return false;
            else
            {
                if (ce.Type == (int)EntityType.WIRE)
                {
                    if (!_doc.WireLibs.ContainsKey(ce.LibraryId))
                        return false;
                }

                if (ce.Type == (int)EntityType.CONNECTOR || ce.Type == (int)EntityType.TERMINAL || ce.Type == (int)EntityType.ACCESSORY)
                {
                    if (!_doc.ConnectorLibs.ContainsKey(ce.LibraryId))
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Finds entities that share a name with another entity of the same schematic type, inside
        /// one design and across designs, and fills the two result dictionaries and
        /// detailResultMap. A name is reported once per design: the first entity met with that
        /// design id and name yields a DrcResultInfo listing every other clashing entity as a
        /// reference. Later entities with the same design and name are skipped by the lookup sets.
        /// </summary>
        protected virtual void CheckNamings(ref int progress, List<ObjectInfo> totalOis, Dictionary<string, DrcResultInfo> dupNameAcrossDesignRis, Dictionary<string, DrcResultInfo> dupNameInDesignRis, Dictionary<string, List<DrcDetailInfo>> detailResultMap)
        {
            // Lookup sets keyed by design id plus entity name: the first guards clashes inside one
            // design (message DupNamesInDesign), the second clashes with other designs (message
            // DupNamesDesigns).
            Dictionary<string, string> dupNameAcrossDesign = new Dictionary<string, string>();
            Dictionary<string, string> dupNameInDesign = new Dictionary<string, string>();

            // Each checked element adds progressVal / count to currVal, and once currVal passes
            // 1.0 its whole part goes into progress and the remainder is dropped. For 200 elements
            // and a progressVal of 50, percent is 0.25, so every fifth element raises progress by
            // 1, because four steps make exactly 1.0, which is not greater. An empty list makes
            // percent infinite, but the loop body never runs.
            double percent = (1.0 / totalOis.Count) * _doc.progressVal;
            double currVal = 0.0;
            foreach (var oi in totalOis)
            {
                if (oi == null)
                    continue;

                if (oi.Schm == null)
                    continue;

                if (oi.Cvty == null)
                    continue;

                if (oi.Enty == null)
                    continue;

                // Elements that are null or have no Schm or Enty are left out of the filter, since
                // the name checks below read o.Enty.
                var ois = totalOis.FindAll(o => o != null && o.Schm != null && o.Enty != null && o.Schm.Type == oi.Schm.Type);
                if (ois == null)
                    continue;

                if (ois.Count == 0)
                    continue;

                // Symbols and general entities are exempt from the naming rules.
                if (oi.Schm.Type == (int)EntityType.SYMBOL)
                    continue;

                if (oi.Schm.Type == (int)EntityType.GENERAL)
                    continue;
                    
                bool dup = false;
                bool dupDesign = false;

                List<DrcDetailInfo> dupNameInDesignDrc = new List<DrcDetailInfo>();
                List<DrcDetailInfo> dupNameAcrossDesignDrc = new List<DrcDetailInfo>();

                DrcResultInfo dri = null;
                if (!dupNameAcrossDesign.ContainsKey(oi.DesignId + oi.Enty.Name))
                {
                    // Same design, same name, different entity id; matching is confined to ois, so
                    // entities of another schematic type never count as clashes.
                    var duplicatedOis = ois.FindAll(o=>o.Enty.Id != oi.Enty.Id && o.DesignId == oi.DesignId && o.Enty.Name == oi.Enty.Name);
                    if (duplicatedOis.Count != 0)
                    {
                        dup = true;
                        dupNameAcrossDesign.Add(oi.DesignId + oi.Enty.Name, oi.DesignId + oi.Enty.Name);
                        
                        // Both KeyID and the dictionary key below join the design id with the
                        // schematic id.
                        string key = oi.DesignId + ((Connectivity)oi.Schm).Id;
                        dri = new DrcResultInfo();
                        dri.KeyID = key;
                        dri.DgnId = oi.DesignId;
                        dri.Schm = oi.Schm;
                        dri.Cvty = oi.Cvty;
                        dri.Enty = oi.Enty;

                        dri.Msg = _doc.Drm.DupNamesInDesign;

                        foreach (var doi in duplicatedOis)
                        {
                            dri.AddReference(doi.DesignId, doi.Schm, doi.Cvty, doi.Enty);
                            dupNameInDesignDrc.Add(new DrcDetailInfo(doi.DesignId, doi.Schm.Id, doi.Enty.Id, doi.Enty.Name, _doc.Drm.DupNamesInDesign, doi.Enty.Type.ToString(), key));
                        }
                        dupNameAcrossDesignRis.Add(oi.DesignId + oi.Schm.Id, dri);
                    }
                }

                if (!dupNameInDesign.ContainsKey(oi.DesignId + oi.Enty.Name))
                {
                    // Different design, same name: every such entity elsewhere is listed, so each
                    // design using the name gets its own record. Name N in designs D1 and D2
                    // yields one record under D1 and one under D2, each pointing at the other.
                    var duplicatedOis = ois.FindAll(o => o.Enty.Id != oi.Enty.Id && o.DesignId != oi.DesignId && o.Enty.Name == oi.Enty.Name);
                    if (duplicatedOis.Count != 0)
                    {
                        dupDesign = true;
                        dupNameInDesign.Add(oi.DesignId + oi.Enty.Name, oi.DesignId + oi.Enty.Name);

                        // This record and its dictionary entry are keyed by design id plus entity
                        // id, not by the schematic id used for same-design clashes.
                        string key = oi.DesignId + oi.Enty.Id;
                        dri = new DrcResultInfo();
                        dri.KeyID = key;
                        dri.DgnId = oi.DesignId;
                        dri.Schm = oi.Schm;
                        dri.Cvty = oi.Cvty;
                        dri.Enty = oi.Enty;

                        dri.Msg = _doc.Drm.DupNamesDesigns;

                        foreach (var doi in duplicatedOis)
                        {
                            dri.AddReference(doi.DesignId, doi.Schm, doi.Cvty, doi.Enty);
                            dupNameAcrossDesignDrc.Add(new DrcDetailInfo(doi.DesignId, doi.Schm.Id, doi.Enty.Id, doi.Enty.Name, _doc.Drm.DupNamesDesigns, doi.Enty.Type.ToString(), key));
                        }
                        dupNameInDesignRis.Add(oi.DesignId + oi.Enty.Id, dri);
                    }
                }

                // Detail rows are grouped by message text, so every element's same-design clashes
                // land in one list and its cross-design clashes in another.
                if (dup)
                {                    
                    if (!detailResultMap.ContainsKey(_doc.Drm.DupNamesInDesign))
                        detailResultMap.Add(_doc.Drm.DupNamesInDesign, new List<DrcDetailInfo>());
                    detailResultMap[_doc.Drm.DupNamesInDesign].AddRange(dupNameInDesignDrc);
                }

                if (dupDesign) 
                {
                    if (!detailResultMap.ContainsKey(_doc.Drm.DupNamesDesigns))
                        detailResultMap.Add(_doc.Drm.DupNamesDesigns, new List<DrcDetailInfo>());
                    detailResultMap[_doc.Drm.DupNamesDesigns].AddRange(dupNameAcrossDesignDrc);
                }

                // Only elements that got past every continue above add to the progress total.
                currVal += percent;
                if (currVal > 1.0)
                {
                    progress = progress + (int)currVal;
                    _bw.ReportProgress(progress);
                    currVal = 0.0;
                }
            }
        }

        /// <summary>
        /// Collects the wires glued to a schematic connection. Each glue segment is resolved to its
        /// parent schematic, then its EntityConn, then its entity, which comes from the shared
        /// entity manager for COMMON connections and from _em otherwise. A link that cannot be
        /// resolved skips that glueier, the results carry no design id, and null or empty
        /// GluePoints give an empty list.
        /// </summary>
        protected List<ObjectInfo> GetSchmWire(SchmConn schm)
        {
            var wires = new List<ObjectInfo>();
            EntityPack wEp = null;
            ObjectInfo wOi = null;

            if (schm.GluePoints == null)
                return new List<ObjectInfo>();

            if (schm.GluePoints.Count == 0)
                return new List<ObjectInfo>();

            foreach (var gp in schm.GluePoints)
            {
                if (gp == null)
                    continue;

                foreach (var g in gp.Glueiers)
                {
                    if (g == null)
                        continue;

                    var wSc = _sem.Find<SchmConn>(g.SchemSegmentId);
                    if (wSc == null)
                        continue;

                    var wScParent = _sem.Find<SchmConn>(wSc.ParentId);
                    if (wScParent == null)
                        continue;

                    var wc = _cem.Find<EntityConn>(wScParent.EntityConnId);
                    if (wc == null)
                        continue;

                    if (wc.EntityChar == EntityCharacter.COMMON)
                    {
                        if (_doc.SharedEntyMgr == null)
                            continue;
                        wEp = _doc.SharedEntyMgr.Find<EntityPack>(wc.EntityId);
                    }
                    else
                        wEp = _em.Find<EntityPack>(wc.EntityId);

                    if (wEp == null)
                        continue;

                    wOi = new ObjectInfo();
                    wOi.Schm = wScParent;
                    wOi.Cvty = wc;
                    wOi.Enty = wEp;

                    wires.Add(wOi);
                }
            }

            return wires;
        }

        /// <summary>
        /// PinAndWireEnts - Pin,Wire 순서로 넣는다.
        /// </summary>
        protected List<Pair<P, List<ObjectInfo>>> PinAndWireEnts<P>(ObjectInfo oi) where P : EntityPack
        {
            // A GENERAL connection is searched only in this design. Otherwise the shared
            // connection manager is required and null is returned without it. A shared connector
            // used in a single design is handled like a local one; one used in more designs also
            // gets the pairs from each other design appended after this design's pairs.
            EntityConn ec = oi.Cvty;
            SchmConn sc = oi.Schm;
            if (ec.EntityChar == EntityCharacter.GENERAL)
                return PinAndWireEntsInDgn<P>(ec, sc);
            else
            {
                if (_doc.SharedConnMgr == null)
                    return null;

                var ret = PinAndWireEntsInDgn<P>(ec, sc);
                var shareConn = _doc.SharedConnMgr.Find<ShareConn>(ec.EntityId);
                if (shareConn.UsedSchemCountPerDesignMap.Count == 1)
                    return PinAndWireEntsInDgn<P>(ec, sc);

                var rets = PinAndWireEntsOtherDgn<P>(shareConn.UsedSchemCountPerDesignMap.Keys.ToList(), ec, sc);
                ret.AddRange(rets);

                return ret;
            }
        }

        /// <summary>
        /// Walks the parent schematic's children and resolves each to an entity of type P: from _em
        /// for GENERAL connections, otherwise from the shared entity manager. Only pins are kept.
        /// SecondItem stays unset when GetWireEntities returns null, that is when the pin has no
        /// glue.
        /// </summary>
        private List<Pair<P, List<ObjectInfo>>> PinAndWireEntsInDgn<P>(EntityConn parentEc, SchmConn parentSc) where P : EntityPack
        {
            var gchidIds = parentSc.ChildIds.Keys.ToList();
            var ret = new List<Pair<P, List<ObjectInfo>>>();

            P p = null;
            foreach (var gcId in gchidIds)
            {
                var gcSc = _sem.Find<SchmConn>(gcId);
                if (gcSc == null)
                    continue;

                var gEc = _cem.Find<EntityConn>(gcSc.EntityConnId);
                if (gEc == null)
                    continue;

                if (gEc.EntityChar == EntityCharacter.GENERAL)
                    p = _em.Find<P>(gEc.EntityId);
                else
                {
                    if (_doc.SharedEntyMgr == null)
                        continue;
                    p = _doc.SharedEntyMgr.Find<P>(gEc.EntityId);
                }                    
                if (p == null)
                    continue;

                EntityType et = (EntityType)p.Type;
                if (et != EntityType.PIN)
                    continue;

                Pair<P, List<ObjectInfo>> pair = new Pair<P, List<ObjectInfo>>();
                pair.FirstItem = p;
                var wires = GetWireEntities(gcSc);
                if (wires != null)
                    pair.SecondItem = wires;

                ret.Add(pair);
            }

            return ret;
        }

        /// <summary>
        /// For each other design that uses the shared connector, takes that design's managers from
        /// ModelMgr, finds the connector's Usage there, then each schematic that places it and that
        /// schematic's pin children. Pins here come only from the shared entity manager, and their
        /// wires are resolved with the other design's managers and id.
        /// </summary>
        private List<Pair<P, List<ObjectInfo>>> PinAndWireEntsOtherDgn<P>(List<string> designIds, EntityConn parentEc, SchmConn parentSc) where P : EntityPack
        {
            var ret = new List<Pair<P, List<ObjectInfo>>>();
            foreach (var designId in designIds)
            {
                if(designId.Equals(_dgnId))
                    continue;

                var designDB = _doc.DesignMap[designId];
                var sem = _doc.ModelMgr[designDB.SchematicConnMgrId];
                var cem = _doc.ModelMgr[designDB.EntityConnMgrId];
                var em = _doc.ModelMgr[designDB.EntityMgrId];
                var uem = _doc.ModelMgr[designDB.DesignUsageMgrId];

                var usage = uem.Find<Usage>(parentEc.EntityId);
                if (usage == null)
                    continue;

                foreach (var sui in usage.SchemUsageItems)
                {
                    if (sui == null)
                        continue;

                    string schmId = sui.Id;
                    var ssc = sem.Find<SchmConn>(schmId);
                    if (ssc == null)
                        continue;

                    foreach (var cid in ssc.ChildIds.Keys)
                    {
                        var gscid = sem.Find<SchmConn>(cid);
                        if (gscid == null)
                            continue;

                        var gecid = cem.Find<EntityConn>(gscid.EntityConnId);
                        if (gecid == null)
                            continue;

                        P p = null;
                        if (_doc.SharedEntyMgr == null)
                            continue;
                        p = _doc.SharedEntyMgr.Find<P>(gecid.EntityId);
                        if (p == null)
                            continue;

                        EntityType et = (EntityType)p.Type;
                        if (et != EntityType.PIN)
                            continue;

                        Pair<P, List<ObjectInfo>> pair = new Pair<P, List<ObjectInfo>>();
                        pair.FirstItem = p;
                        var wires = GetWireEntities(gscid, designId, sem, cem, em);
                        if (wires != null)
                            pair.SecondItem = wires;

                        ret.Add(pair);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Without optional arguments this uses the checker's own design managers and _dgnId;
        /// PinAndWireEntsOtherDgn passes another design's managers and id. Returns null when the
        /// pin has no glue at all, and an empty list when it has glue points but none of them
        /// resolve.
        /// </summary>
        private List<ObjectInfo> GetWireEntities(SchmConn pinSc, string dgnId = null, EntityManager sm = null, EntityManager cm = null, EntityManager em = null)
        {
            if (!pinSc.ExistGluier)
                return null;

            if (pinSc.GluePoints.Count == 0)
                return null;

            var schms = new List<ObjectInfo>();
            EntityManager sem = sm == null ? _sem : sm;
            EntityManager cem = cm == null ? _cem : cm;
            EntityManager em2 = em == null ? _em : em;

            string did = dgnId == null ? _dgnId : dgnId;

            foreach (var gp in pinSc.GluePoints)
            {
                if (gp == null)
                    continue;

                if (gp.Glueiers == null)
                    continue;

                if (gp.Glueiers.Count == 0)
                    continue;

                foreach (var ge in gp.Glueiers)
                {
                    if (ge == null)
                        continue;

                    var wSc = sem.Find<SchmConn>(ge.SchemSegmentId);
                    if (wSc == null)
                        continue;

                    var wScParent = sem.Find<SchmConn>(wSc.ParentId);
                    if (wScParent == null)
                        continue;

                    var wc = cem.Find<EntityConn>(wScParent.EntityConnId);
                    if (wc == null)
                        continue;

                    // Only GENERAL connections are looked up in the design's entity manager; any
                    // other kind goes to the shared entity manager, whereas GetSchmWire uses the
                    // shared manager only for COMMON.
                    EntityPack wEp = null;
                    if (wc.EntityChar == EntityCharacter.GENERAL)
                        wEp = em2.Find<EntityPack>(wc.EntityId);
                    else
                    {
                        if (_doc.SharedEntyMgr == null)
                            continue;
                        wEp = _doc.SharedEntyMgr.Find<EntityPack>(wc.EntityId);
                    }

                    if (wEp == null)
                        continue;

                    ObjectInfo oi = new ObjectInfo(did, wEp, wc, wScParent, (EntityType)wEp.Type);
                    oi.DesignId = did;
                    oi.Schm = wScParent;
                    oi.Cvty = wc;
                    oi.Enty = wEp;
                    schms.Add(oi);
                }
            }

            return schms;
        }
    }

    /// <summary>
    /// Holder for one entity with its design id, schematic connection and entity connection, the
    /// same four parts ObjectInfo carries in the walks above.
    /// </summary>
    public class EntityInfo
    {
        public string DesignId { get; set; }

        public SchmConn Schm { get; set; }

        public EntityConn Cvty { get; set; }

        public EntityPack Enty { get; set; }
    }
}

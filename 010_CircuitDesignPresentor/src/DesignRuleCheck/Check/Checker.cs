/*
 * Provides the shared base for design rule checks: a derived checker is built with a document and
 * the result type it fills, and Do records the background worker and the starting progress and
 * makes sure the result map has a list for that type. Helpers check an entity's option expression
 * against the document's option manager, check that wire and plug entities point at a library with
 * the needed numbers, and find entities whose names repeat inside one design or across designs.
 * The wire and pin helpers walk the schematic graph. Glue points lead to wire segments, segments
 * lead to their parent wire, and the wire's connectivity record leads to an entity in either the
 * design's own entity manager or the shared one. Those helpers read _sem, _cem, _em and _dgnId,
 * which must hold the current design's managers and id before they are called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Schematic;
using Lemonade;

namespace CircuitDesignPresentor.DesignRuleCheck.Check
{
    /// <summary>
    /// Base for one rule family; each instance is bound to a single DrcDocument and to the
    /// DrcResultType under which its findings are filed.
    /// </summary>
    public abstract class Checker
    {
        /// <summary>
        /// Id of the design being checked. GetWireEntities stamps it on wires when no other design
        /// id is given, and PinAndWireEntsOtherDgn skips it so the current design is not visited a
        /// second time.
        /// </summary>
        protected string _dgnId;
        protected List<string> _checkList;
        /// <summary>
        /// Resolves segment, wire and pin schematic ids for the current design; the wire and pin
        /// helpers call Find on it without a null check.
        /// </summary>
        protected EntityManager _sem;           //SchematicConnMgr
        /// <summary>
        /// Maps EntityConnId values to EntityConn records, which say whether an entity is original
        /// or shared and carry its EntityId.
        /// </summary>
        protected EntityManager _cem;           //ConnectivityEntityMgr
        /// <summary>
        /// Holds the design's own (original) entities; shared entities are looked up in
        /// _doc.SharedEntyMgr instead.
        /// </summary>
        protected EntityManager _em;            //EntityMgr
        protected DrcDocument _doc;
        protected DrcResultType _rt;
        /// <summary>
        /// Worker that CheckNamings reports progress through; it is assigned in Do, so Do has to
        /// run before CheckNamings.
        /// </summary>
        protected BackgroundWorker _bw;
        /// <summary>
        /// Copy of the caller's progress taken when Do starts; Do takes progress by ref but does
        /// not write it back.
        /// </summary>
        protected int _progress;

        /// <summary>
        /// Callback shape for getting library information from an entity pack and a report type.
        /// </summary>
        public delegate CircuitDesignPackage.Data.LibraryInfo BringLibrary(EntityPack ep, ReportType rt);
        public BringLibrary _bringLibraryDelegate;

        /// <summary>
        /// Implemented by each rule: adds findings to dr and advances progress by ref, optionally
        /// working from a supplied object list.
        /// </summary>
        protected abstract void Check(ref int progress, DrcResult dr, List<ObjectInfo> ois = null);
        public Checker(DrcDocument doc, DrcResultType rt)
        {
            _doc = doc;
            _rt = rt;
        }

        /// <summary>
        /// Stores the worker and the starting progress and makes sure dr.ResultMap has a list for
        /// _rt, so later code can append under _rt without checking for the key; a repeated call
        /// keeps the existing list.
        /// </summary>
        public virtual void Do(BackgroundWorker bw, ref int progress, DrcResult dr,
            Dictionary<DrcResultType, List<string>> CheckMap = null)
        {
            _bw = bw;
            _progress = progress;

            if (dr.ResultMap.ContainsKey(_rt) == false)
                dr.ResultMap.Add(_rt, new List<DrcResultInfo>());
        }

        #region OptionRule
        /// <summary>
        /// Returns the names in an entity's option expression that the document does not know, or
        /// that are flagged Obsolute; an empty or missing expression gives an empty list.
        /// </summary>
        protected List<string> CheckOption(EntityPack ce)
        {
            List<string> list = new List<string>();

            string completeOption = ce.OptionExpression;
            if (!string.IsNullOrEmpty(completeOption))
            {
                //* -> and, + -> or, ^ -> not... -> check to discriminate to operation
                char[] c = new char[] { '*', '+', '^', '(', ')' };
                // Splitting on the operator and parenthesis characters leaves only option names.
                // For example, "A*(B+^C)" gives "A", "", "B", "", "C", "", and the empty pieces
                // are skipped below.
                string[] optionSet = completeOption.Split(c);
                foreach (string str in optionSet)
                {
                    if (string.IsNullOrEmpty(str))
                        continue;

                    string options = str.Trim();
                    // With no option manager, or an empty one, no name is reported at all, so the
                    // rule passes instead of flagging every option.
                    if (_doc.OptionMgr != null && _doc.OptionMgr.Entities != null && _doc.OptionMgr.Entities.Count != 0)
                    {
                        // A name missing from the manager is reported; a name that is present but
                        // not an Option is not. Repeats are kept, so "A*A" with A unknown yields A
                        // twice.
                        if (!_doc.OptionMgr.Entities.ContainsKey(options))
                            list.Add(options);
                        else
                        {
                            Option option = _doc.OptionMgr.Entities[options] as Option;
                            if (option != null)
                            {
                                if (option.Obsolute == true)
                                    list.Add(options);
                            }
                        }
                    }
                }
            }

            return list;
        }
        #endregion

        #region LibraryRule
        /// <summary>
        /// Returns false only when the library entry is found, has a LibBase and lacks a required
        /// number. An empty library id, an id missing from the maps or a null LibBase all give
        /// true, and CheckExistLirary is the check that reports missing libraries.
        /// </summary>
        protected bool CheckNumberInLibrary(EntityPack ce)
        {
            string libraryId = ce.LibraryId;
            if (!string.IsNullOrEmpty(libraryId))
            {
                // GENERIC entities are wires: their library comes from WireLibs, and only the part
                // number is required.
                if (ce.Type == (int)EntityType.GENERIC)
                {
                    if (_doc.WireLibs.ContainsKey(libraryId))
                    {
                        LibraryInfo linfo = _doc.WireLibs[libraryId];
                        if (linfo.LibBase != null)
                        {
                            string partNo = linfo.LibBase.PARTNo;
                            if (string.IsNullOrEmpty(partNo))
                                return false;
                        }
                    }
                }
                // Plug, left plug and right plug share PlugLibs and need both a serial number and
                // a part number; the serial number is tested first.
                if (ce.Type == (int)EntityType.PLUG ||
                    ce.Type == (int)EntityType.PLUG_LEFT || ce.Type == (int)EntityType.PLUG_RIGHT)
                {
                    if (_doc.PlugLibs.ContainsKey(libraryId))
                    {
                        LibraryInfo linfo = _doc.PlugLibs[libraryId];
                        if (linfo.LibBase != null)
                        {
                            string serialNo = linfo.LibBase.SerialNo;
                            if (string.IsNullOrEmpty(serialNo))
                                return false;
                            string partNo = linfo.LibBase.PARTNo;
                            if (string.IsNullOrEmpty(partNo))
                                return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// False when the library id is empty, or when a GENERIC or plug entity's id is not in its
        /// library map. Any other entity type with a non-empty id passes without a lookup.
        /// </summary>
        protected bool CheckExistLirary(EntityPack ce)
        {
            if(string.IsNullOrEmpty(ce.LibraryId))
                return false;

            if (ce.Type == (int)EntityType.GENERIC)
            {
                if (!_doc.WireLibs.ContainsKey(ce.LibraryId))
                    return false;
            }

            if (ce.Type == (int)EntityType.PLUG ||
                ce.Type == (int)EntityType.PLUG_LEFT || ce.Type == (int)EntityType.PLUG_RIGHT)
            {
                if (!_doc.PlugLibs.ContainsKey(ce.LibraryId))
                    return false;
            }
            return true;
        }
        #endregion

        #region NamingRule


        /// <summary>
        /// Finds same-named entities among objects of the same schematic type, both within one
        /// design and across designs, and fills the two result maps plus the detail map, which is
        /// grouped by message text. Null objects, objects lacking Schm, Cvty or Enty, and primitive
        /// or wiring schematics are skipped.
        /// </summary>
        protected virtual void CheckNamings(ref int progress, List<ObjectInfo> totalOis,
           Dictionary<string, DrcResultInfo> dupNameAcrossDesignRis,
           Dictionary<string, DrcResultInfo> dupNameInDesignRis,
           Dictionary<string, List<DrcDetailInfo>> detailResultMap)
        {
            // Design-plus-name keys already reported. Each duplicate group is reported once, from
            // its first member met, instead of once per member.
            Dictionary<string, string> keyValue_Design = new Dictionary<string, string>();
            Dictionary<string, string> keyValue_Dgn = new Dictionary<string, string>();

            // Share of _doc.progressVal earned per object; for example, 200 objects with
            // progressVal 50 give 0.25 each. With an empty list the loop below never runs.
            double valUnit = (double)1 / (double)totalOis.Count * _doc.progressVal;
            double tempProg = 0;

            foreach (ObjectInfo oi in totalOis)
            {
                if (oi == null)
                    continue;

                //pin에 연결된 schematic이 null인 경우 -> 실제 sts파일에 그렇게 입력된 경우임(파일이 깨진듯!)
                //schematic이 null인 경우 다음 로직에서 오류발생 하므로 체크 패스함!
                if (oi.Schm == null || oi.Cvty == null || oi.Enty == null)
                    continue;

                // Only objects with the same schematic type are compared, so objects of different
                // schematic types may share a name without being reported.
                List<ObjectInfo> eqOis = totalOis.FindAll(o => o != null && o.Schm != null && o.Enty != null && o.Schm.Type == oi.Schm.Type);

                if (eqOis == null)
                    continue;

                if (eqOis.Count == 0)
                    continue;

                //wire is ignored
                if (oi.Schm.Type == (int)SchmType.SCHEMATIC_PRIMITIVE)
                    continue;

                if (oi.Schm.Type == (int)SchmType.WIRING)
                    continue;

                bool existSameInDesign = false;
                bool existSameDesigns = false;
                List<DrcDetailInfo> detailDupInDesignList = new List<DrcDetailInfo>();
                List<DrcDetailInfo> detailDupInDesignsList = new List<DrcDetailInfo>();

                DrcResultInfo tempDri = null;
                if (keyValue_Design.ContainsKey(oi.DesignId + oi.Enty.Name) == false)
                {
                    // Looks for other entities (different Enty.Id) in the same design with the
                    // same name, such as two objects named K1 in design D1. When the second K1 is
                    // reached later, the D1+K1 key is already stored, so it produces no second
                    // result.
                    List<ObjectInfo> dupOis = eqOis.FindAll(o => o.Enty.Id != oi.Enty.Id && o.DesignId == oi.DesignId && o.Enty.Name == oi.Enty.Name);

                    if (dupOis.Count != 0)
                    {
                        existSameInDesign = true;
                        keyValue_Design.Add(oi.DesignId + oi.Enty.Name, oi.DesignId + oi.Enty.Name);
                        // The in-design result is keyed by design id plus the first member's
                        // connectivity id and stored in dupNameAcrossDesignRis. Each detail row
                        // carries the same key so it can be tied back to this result.
                        string tempDrkey = oi.DesignId + ((Connectivity)oi.Schm).Id;
                        tempDri = new DrcResultInfo();
                        tempDri.KeyID = tempDrkey;
                        tempDri.DgnId = oi.DesignId;
                        tempDri.Schm = oi.Schm;
                        tempDri.Cvty = oi.Cvty;
                        tempDri.Enty = oi.Enty;
                        tempDri.Msg = _doc.Drm.DupNamesInDesign;

                        foreach (ObjectInfo dupOi in dupOis)
                        {
                            tempDri.AddReference(dupOi.DesignId, dupOi.Schm, dupOi.Cvty, dupOi.Enty);
                            detailDupInDesignList.Add(new DrcDetailInfo(dupOi.DesignId, ((Connectivity)dupOi.Schm).Id,
                                dupOi.Enty.Id, dupOi.Enty.Name, _doc.Drm.DupNamesInDesign, dupOi.Enty.Type.ToString(), tempDrkey));
                        }

                        dupNameAcrossDesignRis.Add(oi.DesignId + ((Connectivity)oi.Schm).Id, tempDri);
                    }
                }
                if (keyValue_Dgn.ContainsKey(oi.DesignId + oi.Enty.Name) == false)
                {
                    // Looks for the same name in any other design. Here every design gets its own
                    // result: K1 in D1 and D2 gives one result from D1 that lists D2's object and
                    // one from D2 that lists D1's object.
                    List<ObjectInfo> dupOis = eqOis.FindAll(o => o.Enty.Id != oi.Enty.Id
                            && o.DesignId != oi.DesignId && o.Enty.Name == oi.Enty.Name);

                    if (dupOis.Count != 0)
                    {
                        existSameDesigns = true;
                        keyValue_Dgn.Add(oi.DesignId + oi.Enty.Name, oi.DesignId + oi.Enty.Name);
                        // The across-design result is keyed by design id plus entity id and stored
                        // in dupNameInDesignRis.
                        string tempDrkey = oi.DesignId + oi.Enty.Id;
                        tempDri = new DrcResultInfo();
                        tempDri.KeyID = tempDrkey;
                        tempDri.DgnId = oi.DesignId;
                        tempDri.Schm = oi.Schm;
                        tempDri.Cvty = oi.Cvty;
                        tempDri.Enty = oi.Enty;
                        tempDri.Msg = _doc.Drm.DupNamesDesigns;

                        foreach (ObjectInfo dupOi in dupOis)
                        {
                            tempDri.AddReference(dupOi.DesignId, dupOi.Schm, dupOi.Cvty, dupOi.Enty);
                            detailDupInDesignsList.Add(new DrcDetailInfo(dupOi.DesignId, ((Connectivity)dupOi.Schm).Id,
                                dupOi.Enty.Id, dupOi.Enty.Name, _doc.Drm.DupNamesDesigns, dupOi.Enty.Type.ToString(), tempDrkey));
                        }

                        dupNameInDesignRis.Add(oi.DesignId + oi.Enty.Id, tempDri);
                    }
                }

                // Detail rows go into lists keyed by the message text, each list created on first
                // use, so every row with the same rule message ends up in one list.
                if (existSameInDesign)
                {
                    if (!detailResultMap.ContainsKey(_doc.Drm.DupNamesInDesign))
                        detailResultMap.Add(_doc.Drm.DupNamesInDesign, new List<DrcDetailInfo>());

                    detailResultMap[_doc.Drm.DupNamesInDesign].AddRange(detailDupInDesignList);
                }

                if (existSameDesigns)
                {
                    if (!detailResultMap.ContainsKey(_doc.Drm.DupNamesDesigns))
                        detailResultMap.Add(_doc.Drm.DupNamesDesigns, new List<DrcDetailInfo>());

                    detailResultMap[_doc.Drm.DupNamesDesigns].AddRange(detailDupInDesignsList);
                }

                // Progress is reported only once the accumulated share exceeds 1; the whole part
                // is added and the fraction is dropped. At 0.25 per object, four objects reach
                // exactly 1.0, which is not enough, and the fifth reaches 1.25, which adds 1 and
                // resets the share to 0. Objects skipped by continue add nothing.
                tempProg += valUnit;
                if (tempProg > 1)
                {
                    progress += (int)tempProg;
                    _bw.ReportProgress(progress);
                    tempProg = 0;
                }
            }
        }

        #endregion

        #region Wire&Pin

        /// <summary>
        /// Collects the wires glued to a schematic connection. Each glue element names a wire
        /// segment, the segment's parent is the wire, and the wire's connectivity record leads to
        /// its entity. Steps that do not resolve are skipped, the result is an empty list rather
        /// than null when there are no glue points, and the ObjectInfo items carry no DesignId.
        /// </summary>
        protected List<ObjectInfo> GetSchmWire(SchmConn schm)
        {
            List<ObjectInfo> wires = new List<ObjectInfo>();
            EntityPack ep = null;
            ObjectInfo oi = null;

            if (schm.GluePoints == null)
                return new List<ObjectInfo>();
            if (schm.GluePoints.Count == 0)
                return new List<ObjectInfo>();

            foreach (GluePoint gp in schm.GluePoints)
            {
                if (gp == null)
                    continue;

                foreach (GlueElement ge in gp.Glueiers)
                {
                    if (ge == null)
                        continue;

                    //wire
                    SchmConn sc = _sem.Find<SchmConn>(ge.SchemSegmentId);
                    if (sc == null)
                        continue;

                    //generic wire
                    SchmConn sc2 = _sem.Find<SchmConn>((sc as Connectivity).ParentId);
                    if (sc2 == null)
                        continue;

                    EntityConn ec = _cem.Find<EntityConn>(sc2.EntityConnId);
                    if (ec == null)
                        continue;

                    // Shared entities come from the document-wide manager, and the wire is dropped
                    // when that manager is absent; any other character is looked up in _em.
                    if (ec.EntityChar == EntityCharacter.SHARED)
                    {
                        if (_doc.SharedEntyMgr == null)
                            continue;
                        ep = _doc.SharedEntyMgr.Find<EntityPack>(ec.EntityId);
                    }
                    else
                        ep = _em.Find<EntityPack>(ec.EntityId);

                    if (ep == null)
                        continue;

                    oi = new ObjectInfo();
                    oi.Schm = sc2;
                    oi.Cvty = ec;
                    oi.Enty = ep;
                    wires.Add(oi);
                }
            }

            return wires;
        }

        /// <summary>
        /// Returns each pin under the object's schematic, paired with the wires glued to it.
        /// Original parents are resolved in the current design only. Shared parents need
        /// _doc.SharedConnMgr, and the method returns null without it; pins from the other designs
        /// in the ShareConn's usage map are then appended.
        /// </summary>
        protected List<Pair<P, List<ObjectInfo>>> PinAndWireEnts<P>(ObjectInfo oi) where P : EntityPack
        {
            EntityConn parentEc = oi.Cvty;
            SchmConn parentSc = oi.Schm;

            if (parentEc.EntityChar == EntityCharacter.ORIGINAL)
                return PinAndWireEntsInDgn<P>(parentEc, parentSc);
            else
            {
                if (_doc.SharedConnMgr == null)
                    return null;

                List<Pair<P, List<ObjectInfo>>> pairs1 = PinAndWireEntsInDgn<P>(parentEc, parentSc);

                ShareConn sc = _doc.SharedConnMgr.Find<ShareConn>(parentEc.EntityId);

                // With map keys {D1}, only the current design's pins are returned. With keys {D1,
                // D2} and _dgnId D1, the current pins come first, followed by D2's pins.
                if (sc.UsedSchemCountPerDesignMap.Count == 1)
                    return PinAndWireEntsInDgn<P>(parentEc, parentSc);

                List<Pair<P, List<ObjectInfo>>> pairs2
                    = PinAndWireEntsOtherDgn<P>(sc.UsedSchemCountPerDesignMap.Keys.ToList(), parentEc, parentSc);

                pairs1.AddRange(pairs2);

                return pairs1;
            }
        }

        /// <summary>
        /// Children of the parent schematic are treated as pins. Each is resolved through _sem and
        /// _cem to an entity, taken from _em when original and from SharedEntyMgr otherwise, and
        /// kept only if its type is PIN. When GetWireEntities returns null, SecondItem is left
        /// unset.
        /// </summary>
        private List<Pair<P, List<ObjectInfo>>> PinAndWireEntsInDgn<P>(EntityConn parentEc, SchmConn parentSc) where P : EntityPack
        {
            List<string> childIds = ((Connectivity)parentSc).ChildIds.Keys.ToList();    //child is pin

            List<Pair<P, List<ObjectInfo>>> pwList = new List<Pair<P, List<ObjectInfo>>>();

            P ep = default(P);
            foreach (string schddlId in childIds)
            {
                SchmConn pinSc = _sem.Find<SchmConn>(schddlId);
                if (pinSc == null)
                    continue;

                EntityConn pinEc = _cem.Find<EntityConn>(pinSc.EntityConnId);
                if (pinEc == null)
                    continue;

                if (pinEc.EntityChar == EntityCharacter.ORIGINAL)
                    ep = _em.Find<P>(pinEc.EntityId);
                else
                {
                    if (_doc.SharedEntyMgr == null)
                        continue;

                    ep = _doc.SharedEntyMgr.Find<P>(pinEc.EntityId);
                }
                if (ep == null)
                    continue;

                EntityType type = (EntityType)ep.Type;
                if (type != EntityType.PIN)
                    continue;

                Pair<P, List<ObjectInfo>> pair = new Pair<P, List<ObjectInfo>>();
                pair.FirstItem = ep;

                List<ObjectInfo> pairwires = GetWireEntities(pinSc);
                if (pairwires != null)
                    pair.SecondItem = pairwires;

                pwList.Add(pair);
            }

            return pwList;
        }

        /// <summary>
        /// For each listed design except _dgnId, loads that design's managers from _doc.ModelMgr
        /// using the ids in its DesignDB and finds the usage of the parent entity. It then walks
        /// the children of each schematic where that entity is used. Child entities are taken only
        /// from SharedEntyMgr, and wires are resolved with that design's managers and id.
        /// </summary>
        private List<Pair<P, List<ObjectInfo>>> PinAndWireEntsOtherDgn<P>(List<string> designIds, EntityConn parentEc, SchmConn parentSc) where P : EntityPack
        {
            List<Pair<P, List<ObjectInfo>>> pwList = new List<Pair<P, List<ObjectInfo>>>();

            foreach (string designId in designIds)
            {
                if (designId.Equals(_dgnId))
                    continue;

                DesignDB db = _doc.DesignMap[designId];

                EntityManager schm = _doc.ModelMgr[db.SchematicConnMgrId];      //for addressing pin
                EntityManager cvty = _doc.ModelMgr[db.EntityConnMgrId];         //for addressing pin
                EntityManager enty = _doc.ModelMgr[db.EntityMgrId];             //for addressing pin
                EntityManager deus = _doc.ModelMgr[db.DesignUsageMgrId];        //for addressing parent entity

                Usage parentDu = deus.Find<Usage>(parentEc.EntityId);       //find parent entity that has same entityId as pin entityId
                if (parentDu == null)
                    continue;

                foreach (SchemUsageItem sui in parentDu.SchemUsageItems)
                {
                    if (sui == null)
                        continue;

                    // Each usage item's Id is a schematic id of the parent in this design, and its
                    // children are the candidate pins.
                    string pinSchmId = sui.Id;
                    SchmConn pinSc = schm.Find<SchmConn>(pinSchmId);
                    if (pinSc == null)
                        continue;

                    foreach (string schmId in (pinSc as Connectivity).ChildIds.Keys)
                    {
                        SchmConn psc = schm.Find<SchmConn>(schmId);
                        if (psc == null)
                            continue;

                        EntityConn ec = cvty.Find<EntityConn>(psc.EntityConnId);
                        if (ec == null)
                            continue;

                        if (_doc.SharedEntyMgr == null)
                            continue;
                        P ep = _doc.SharedEntyMgr.Find<P>(ec.EntityId);
                        if (ep == null)
                            continue;

                        EntityType type = (EntityType)ep.Type;
                        if (type != EntityType.PIN)
                            continue;

                        Pair<P, List<ObjectInfo>> pair = new Pair<P, List<ObjectInfo>>();
                        pair.FirstItem = ep;

                        List<ObjectInfo> pairwires = GetWireEntities(psc, designId, schm, cvty, enty);
                        if (pairwires != null)
                            pair.SecondItem = pairwires;

                        pwList.Add(pair);
                    }
                }
            }

            return pwList;
        }

        /// <summary>
        /// Returns null, not an empty list, when the pin has no glue flag or no glue points, and
        /// PinAndWireEnts* then leave the pair's wire list unset; otherwise it returns a list that
        /// may be empty. Managers or a design id left out fall back to the current design's fields.
        /// </summary>
        private List<ObjectInfo> GetWireEntities(SchmConn pinSc, string dgnId = null,
            EntityManager sm = null, EntityManager cm = null, EntityManager em = null)
        {
            if (pinSc.ExistGluier == false)   //wire does not exist...
                return null;
            if (pinSc.GluePoints.Count == 0)   //wire does not exist...
                return null;

            List<ObjectInfo> wires = new List<ObjectInfo>();
            var tsm = sm == null ? _sem : sm;
            var tcm = cm == null ? _cem : cm;
            var tem = em == null ? _em : em;
            string tDgnId = dgnId == null ? _dgnId : dgnId;

            foreach (GluePoint gp in pinSc.GluePoints)
            {
                if (gp == null)
                    continue;
                if (gp.Glueiers == null)
                    continue;
                if (gp.Glueiers.Count == 0)
                    continue;

                foreach (GlueElement ge in gp.Glueiers)
                {
                    if (ge == null)
                        continue;

                    //wire
                    SchmConn tsc = tsm.Find<SchmConn>(ge.SchemSegmentId);
                    if (tsc == null)
                        continue;

                    SchmConn tsc2 = tsm.Find<SchmConn>((tsc as Connectivity).ParentId);
                    if (tsc2 == null)
                        continue;

                    EntityConn ec = tcm.Find<EntityConn>(tsc2.EntityConnId);
                    if (ec == null)
                        continue;

                    EntityPack wep = null;

                    // The test here is the reverse of GetSchmWire's: ORIGINAL goes to the design's
                    // entity manager and any other character goes to SharedEntyMgr.
                    if (ec.EntityChar == EntityCharacter.ORIGINAL)
                        wep = tem.Find<EntityPack>(ec.EntityId);
                    else
                    {
                        if (_doc.SharedEntyMgr == null)
                            continue;
                        wep = _doc.SharedEntyMgr.Find<EntityPack>(ec.EntityId);
                    }

                    if (wep == null)
                        continue;

                    // DesignId is tDgnId, so wires found in another design carry that design's id
                    // rather than _dgnId.
                    ObjectInfo oi1 = new ObjectInfo(tDgnId, wep, ec, tsc2, (EntityType)wep.Type);
                    oi1.DesignId = tDgnId;
                    oi1.Schm = tsc2;
                    oi1.Cvty = ec;
                    oi1.Enty = wep;
                    wires.Add(oi1);
                }
            }

            return wires;
        }

        #endregion
    }
}

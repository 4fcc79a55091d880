/*
 * Runs the consistency part of design rule checking over every design in the document, looking for
 * problems with connectors and wires. Do points the shared connectivity and entity managers at one
 * design at a time and hands that design's object list to Check, which sends each entity pack once
 * to CheckConsistency. Obsolete-option and incompatible-connector findings go straight into the
 * Consistency result list. Missing-number and missing-library findings are held in dictionaries
 * and appended, sorted by entity name, once all designs are done.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Setting;
using System.ComponentModel;

namespace CircuitDesignPresentor.DesignRuleCheck.Check
{
    public class ConsistencyChecker : Checker
    {
        /// <summary>
        /// Entity pack ids already checked. It lives for the whole Do run, so a pack used by
        /// several designs is checked only for the first design that reaches it.
        /// </summary>
        private Dictionary<string, string> _completeMap; // String: EntityPackId, String: EntityPack's Name
        /// <summary>
        /// Findings held back until every design is processed, so Do can sort them by entity name
        /// and append them after the other results. There is at most one entry per pack id.
        /// </summary>
        private Dictionary<string, DrcResultInfo> _notSetupNumberRis; // String : EntityPackId, DrcResultInfo : DRC Result Infomation
        /// <summary>
        /// Same deferral as _notSetupNumberRis, for packs whose library cannot be found.
        /// </summary>
        private Dictionary<string, DrcResultInfo> _notExistLibraryRis; // String : EntityPackId, DrcResultInfo : DRC Result Infomation

        public ConsistencyChecker(DrcDocument doc, DrcResultType rt) : base(doc, rt)
        {
            _completeMap = new Dictionary<string, string>();
            _notSetupNumberRis = new Dictionary<string, DrcResultInfo>();
            _notExistLibraryRis = new Dictionary<string, DrcResultInfo>();
        }

        /// <summary>
        /// Walks every design, sets that design's managers and id before calling Check, and
        /// advances the progress bar. It then flushes the deferred findings. The Consistency entry
        /// must exist in both CheckMap and dr.ResultMap.
        /// </summary>
        public override void Do(BackgroundWorker bw, ref int progress, DrcResult dr, Dictionary<DrcResultType, List<string>> CheckMap)
        {
            base.Do(bw, ref progress, dr, null);

            // Without a design map nothing is checked and no deferred findings are added.
            if (_doc.DesignMap == null) return;

            _checkList = CheckMap[DrcResultType.Consistency];

            // Each design is worth progressVal / DesignMap.Count progress points; for example,
            // progressVal 10 over 4 designs gives 2.5.
            double workAmount = (1.0 / _doc.DesignMap.Count) * _doc.progressVal;
            double result = 0;
            double prevResult = 0;

            foreach (var designId in _doc.DesignMap.Keys)
            {
                var design = _doc.DesignMap[designId];
                if (design == null) continue;

                // A design that lacks any of its three managers or its object list is skipped
                // without advancing progress.
                if (!_doc.ModelMgr.ContainsKey(design.SchematicConnMgrId)) continue;
                if (!_doc.ModelMgr.ContainsKey(design.EntityConnMgrId)) continue;
                if (!_doc.ModelMgr.ContainsKey(design.EntityMgrId)) continue;
                if (!_doc.ObjectMap.ContainsKey(designId)) continue;

                // CheckConsistency reads these fields, so they must be set before Check runs for
                // this design.
                _sem = _doc.ModelMgr[design.SchematicConnMgrId];
                _cem = _doc.ModelMgr[design.EntityConnMgrId];
                _em = _doc.ModelMgr[design.EntityMgrId];

                _dgnId = designId;

                var ois = _doc.ObjectMap[designId];
                if (ois == null) continue;

                this.Check(ref progress, dr, ois);

                // Whole points are reported and the fraction is carried. With 2.5 per design, the
                // first pass reports 2 and keeps 0.5; the second pass has 2.5 + 0.5 = 3.0 and
                // reports 3.
                result += (workAmount + prevResult);
                if (result > 1)
                {
                    prevResult = result - (int)result;
                    progress = progress + (int)result;
                    bw.ReportProgress(progress);
                    result = 0;
                }
            }

            // Deferred entries without an entity are dropped, because the sort below reads
            // Enty.Name.
            List<DrcResultInfo> notSetupNums = new List<DrcResultInfo>();
            foreach (var notSetupNum in _notSetupNumberRis.Values)
            {
                if (notSetupNum == null) continue;
                if (notSetupNum.Enty == null) continue;
                notSetupNums.Add(notSetupNum);
            }

            if (notSetupNums.Count != 0)
            {
                notSetupNums.Sort(delegate(DrcResultInfo notSetupNum1, DrcResultInfo notSetupNum2)
                {
                    return notSetupNum1.Enty.Name.CompareTo(notSetupNum2.Enty.Name);
                });

                dr.ResultMap[DrcResultType.Consistency].AddRange(notSetupNums);
            }

            // Missing-library findings follow the missing-number ones, each group in its own name
            // order.
            List<DrcResultInfo> notExistLibs = new List<DrcResultInfo>();
            foreach (var notExistLib in _notExistLibraryRis.Values)
            {
                if (notExistLib == null) continue;
                if (notExistLib.Enty == null) continue;
                notExistLibs.Add(notExistLib);
            }

            if (notExistLibs.Count != 0)
            {
                notExistLibs.Sort(delegate(DrcResultInfo notExistLib1, DrcResultInfo notExistLib2)
                {
                    return notExistLib1.Enty.Name.CompareTo(notExistLib2.Enty.Name);
                });

                dr.ResultMap[DrcResultType.Consistency].AddRange(notExistLibs);
            }
        }

        /// <summary>
        /// Only complete object infos for standard connectors, custom connectors and wires are
        /// checked. Each entity pack is checked at most once per Do run, because _completeMap
        /// outlives the design loop.
        /// </summary>
        protected override void Check(ref int progress, DrcResult dr, List<ObjectInfo> ois = null)
        {
            var ris = dr.ResultMap[DrcResultType.Consistency];

            foreach (ObjectInfo oi in ois)
            {
                if (oi == null) continue;
                if (oi.Schm == null) continue;
                if (oi.Cvty == null) continue;
                if (oi.Enty == null) continue;

                if (oi.RealType == EntityType.StandardConnector || oi.RealType == EntityType.CustomConnector || oi.RealType == EntityType.Wire)
                {
                    if (_completeMap.ContainsKey(oi.Enty.Id))
                        continue;
                    _completeMap.Add(oi.Enty.Id, oi.Enty.Name);

                    CheckConsistency(ris, oi);
                }

            }
        }

        /// <summary>
        /// Runs up to four independent checks on one object, each enabled only when its DrcList
        /// entry is in _checkList. Results are tagged with the current _dgnId.
        /// </summary>
        private void CheckConsistency(List<DrcResultInfo> ris, ObjectInfo oi)
        {
            if (_checkList.Contains(DrcList.UseObsoleteOpt)) // 사용하지 않는 옵션 입니다
            {
                // CheckOption returns the reference texts that raise this finding; a non-empty
                // list yields one result carrying all of them.
                var refTexts = CheckOption(oi.Enty);

                if (refTexts.Count != 0)
                {
                    var result = new DrcResultInfo(_dgnId, oi.Schm, oi.Cvty, oi.Enty, _doc.Drm.UseObsoleteOpt);
                    result.refTexts.AddRange(refTexts);
                    ris.Add(result);
                }
            }

            if (_checkList.Contains(DrcList.NotSetUpNumberInLibrary))
            {
                // The message starts with the localized entity type. It gets the series text for
                // wires or the number text for connector types; any other type gets only the type
                // name.
                string message = ConvertorVariable.TypeToLocalizer((EntityType)oi.Enty.Type);

                if (!CheckNumberInLibrary(oi.Enty))
                {
                    if (oi.Enty.Type == (int)EntityType.Wire)
                        message = message + " " + _doc.Drm.NotSetUpSeriesInLibrary;
                    else if(oi.Enty.Type == (int)EntityType.Connector || oi.Enty.Type == (int)EntityType.StandardConnector || oi.Enty.Type == (int)EntityType.CustomConnector)
                        message = message + " " + _doc.Drm.NotSetUpNumberInLibrary;

                    // Dictionary.Add needs a new key here, and the _completeMap guard in Check
                    // keeps any id from reaching this point twice.
                    _notSetupNumberRis.Add(oi.Enty.Id, new DrcResultInfo(_dgnId, oi.Schm, oi.Cvty, oi.Enty, message));
                }
            }

            if (_checkList.Contains(DrcList.NotExistLibrary))
            {
                string message = ConvertorVariable.TypeToLocalizer((EntityType)oi.Enty.Type);

                if (!CheckExistLirary(oi.Enty))
                {
                    message = message + " " + _doc.Drm.NotExistLibrary;
                    _notExistLibraryRis.Add(oi.Enty.Id, new DrcResultInfo(_dgnId, oi.Schm, oi.Cvty, oi.Enty, message));
                }
            }

            // Compares a custom connector with the connectors it is matched to. The early return
            // below only ends this check, which is the last one.
            if (_checkList.Contains(DrcList.InCompatibleConn))
            {
                if (oi.RealType == EntityType.CustomConnector)
                {
                    if (!oi.Schm.ExistMatchs) return;

                    LibraryInfo pLib = _bringLibraryDelegate(oi.Enty, ReportType.DRC);
                    LibraryInfo cLib = null;
                    EntityPack cEnty = null;
                    // pCount is the custom connector's child count. cCount sums the child counts
                    // of matched standard connectors only, so other matched types add nothing. For
                    // example, 4 children against one matched standard connector with 3 gives an
                    // InCompatibleConn result.
                    var pCount = oi.Schm.ChildIds.Count;
                    var cCount = 0;

                    foreach (string temp in oi.Schm.MatchIds.Keys)
                    {
                        var cSchm = _sem.Find<SchmConn>(temp); // cSchm : Child Schematic Connectivity
                        if (cSchm == null) continue;

                        if (cSchm.Type == (int)EntityType.StandardConnector)
                            cCount += cSchm.ChildIds.Count;

                        var cEc = _cem.Find<EntityConn>(cSchm.EntityConnId); // cEc : Child Entity Connectivity
                        if (cEc == null) continue;

                        // A shared entity connection resolves through the document's shared
                        // manager; otherwise it resolves through this design's own entity manager.
                        if (cEc.Shared)
                        {
                            if (_doc.SharedEntyMgr == null) continue;
                            cEnty = _doc.SharedEntyMgr.Find<EntityPack>(cEc.EntityId);
                        }
                        else
                            cEnty = _em.Find<EntityPack>(cEc.EntityId);

                        if (cEnty == null) continue;

                        // cLib and cEnty are overwritten on each match, so the library comparison
                        // below uses the last match that resolved to an entity.
                        cLib = _bringLibraryDelegate(cEnty, ReportType.DRC);
                    }



                    if (pCount != cCount)
                        ris.Add(new DrcResultInfo(_dgnId, oi.Schm, oi.Cvty, oi.Enty, _doc.Drm.InCompatibleConn));

                    // A result is added when only one side has a library, or when both do and
                    // their cavity numbers differ. The CustomCompatibleConn result references
                    // cEnty under the object's design id.
                    if (pLib != null && cLib == null)
                    {
                        var result = new DrcResultInfo(_dgnId, oi.Schm, oi.Cvty, oi.Enty, _doc.Drm.CustomCompatibleConn);
                        result.refEnts.Add(oi.DesignId, new List<EntityPack>() { cEnty });
                        ris.Add(result);
                    }

                    else if (pLib == null && cLib != null)
                    {
                        var result = new DrcResultInfo(_dgnId, oi.Schm, oi.Cvty, oi.Enty, _doc.Drm.CustomCompatibleConn);
                        result.refEnts.Add(oi.DesignId, new List<EntityPack>() { cEnty });
                        ris.Add(result);
                    }

                    else if (pLib != null && cLib != null)
                    {
                        if (pLib.EtcData.CavityNum != cLib.EtcData.CavityNum)
                        {
                            var result = new DrcResultInfo(_dgnId, oi.Schm, oi.Cvty, oi.Enty, _doc.Drm.CustomCompatibleConn);
                            result.refEnts.Add(oi.DesignId, new List<EntityPack>() { cEnty });
                            ris.Add(result);
                        }
                    }
                }
            }
        }
    }
}

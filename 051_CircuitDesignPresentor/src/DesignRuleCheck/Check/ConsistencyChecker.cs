/*
 * Runs consistency rules once per entity across all designs: obsolete options, missing number or
 * series in the library, missing library and incompatible mating connectors. Do assigns the
 * per-design managers and _dgnId before each Check call, as the connectivity checker does. Check
 * filters to Conn, UserConn, Wire and Terminal objects and skips any entity id already seen in an
 * earlier design. Obsolete-option and incompatibility results go straight into the Consistency
 * list. Library results collect in two id-keyed dictionaries, and Do appends them after the walk,
 * each group sorted by entity name.
 */
using System.Collections.Generic;

namespace CircuitDesignPresentor.DesignRuleCheck.Check
{
    //---------------------------------------------Consistency---------------------------------------------

    public class ConsistencyChecker : Checker
    {
        /// <summary>
        /// Maps entity id to name for every entity already checked, across all designs. The key is
        /// the entity id alone, so an entity shared between designs is checked only in the first
        /// design that contains it.
        /// </summary>
        private Dictionary<string, string> _completeMap = null;
        /// <summary>
        /// Missing number or series results, keyed by entity id. The dedup in _completeMap keeps
        /// Dictionary.Add from meeting a duplicate key.
        /// </summary>
        private Dictionary<string, CircuitDesignPackage.Report.DrcResultInfo> _notSetupNumberRis = null;
        private Dictionary<string, CircuitDesignPackage.Report.DrcResultInfo> _notExistLibraryRis = null;

        public ConsistencyChecker(CircuitDesignPackage.Report.DrcDocument doc, CircuitDesignPackage.Report.DrcResultType rt) : base(doc, rt)
        {
            _completeMap = new Dictionary<string, string>();
            _notSetupNumberRis = new Dictionary<string, CircuitDesignPackage.Report.DrcResultInfo>();
            _notExistLibraryRis = new Dictionary<string, CircuitDesignPackage.Report.DrcResultInfo>();
        }

        /// <summary>
        /// CheckMap must contain the Consistency key. Progress is spread over the designs with the
        /// same carry scheme as in the connectivity checker.
        /// </summary>
        public override void Do(System.ComponentModel.BackgroundWorker bw, ref int progress, DrcResult dr, Dictionary<CircuitDesignPackage.Report.DrcResultType, List<string>> CheckMap)
        {
            base.Do(bw, ref progress, dr, null);

            if (_doc.DesignMap == null) return;

            _checkList = CheckMap[CircuitDesignPackage.Report.DrcResultType.Consistency];

            double factor = ((1.0 / _doc.DesignMap.Count) * _doc.progressVal);
            double total = 0.0, remainder = 0.0;

            foreach (string key in _doc.DesignMap.Keys)
            {
                CircuitDesignPackage.Document.DesignDB ddb = _doc.DesignMap[key];
                if (ddb == null) continue;

                if (!_doc.ModelMgr.ContainsKey(ddb.SchematicConnMgrId)) continue;
                if (!_doc.ModelMgr.ContainsKey(ddb.EntityConnMgrId)) continue;
                if (!_doc.ModelMgr.ContainsKey(ddb.EntityMgrId)) continue;

                if (!_doc.ObjectMap.ContainsKey(key)) continue;

                _sem = _doc.ModelMgr[ddb.SchematicConnMgrId];
                _cem = _doc.ModelMgr[ddb.EntityConnMgrId];
                _em = _doc.ModelMgr[ddb.EntityMgrId];
                _dgnId = key;

                List<CircuitDesignPackage.Report.ObjectInfo> ois = _doc.ObjectMap[key];
                if (ois == null) continue;

                Check(ref progress, dr, ois);

                total += factor + remainder;
                if (total > 1)
                {
                    remainder = total - (int)total;
                    progress += (int)total;
                    bw.ReportProgress(progress);

                    total = 0.0;
                }
            }

            // Library-number results are sorted by entity name and appended after the results
            // already added during the walk. Missing-library results follow them.
            List<CircuitDesignPackage.Report.DrcResultInfo> dri1s = new List<CircuitDesignPackage.Report.DrcResultInfo>();
            foreach (CircuitDesignPackage.Report.DrcResultInfo notSetupNumDri in _notSetupNumberRis.Values)
            {
                if (notSetupNumDri == null) continue;
                if (notSetupNumDri.Enty == null) continue;

                dri1s.Add(notSetupNumDri);
            }

            if (dri1s.Count != 0)
            {
                dri1s.Sort(delegate (CircuitDesignPackage.Report.DrcResultInfo notSetupNum1, CircuitDesignPackage.Report.DrcResultInfo notSetupNum2)
                {
                    return notSetupNum1.Enty.Name.CompareTo(notSetupNum2.Enty.Name);
                });

                dr.ResultMap[CircuitDesignPackage.Report.DrcResultType.Consistency].AddRange(dri1s);
            }


            List<CircuitDesignPackage.Report.DrcResultInfo> dri2s = new List<CircuitDesignPackage.Report.DrcResultInfo>();
            foreach (CircuitDesignPackage.Report.DrcResultInfo notExistLibDri in _notExistLibraryRis.Values)
            {
                if (notExistLibDri == null) continue;
                if (notExistLibDri.Enty == null) continue;

                dri2s.Add(notExistLibDri);
            }

            if (dri2s.Count != 0)
            {
                dri2s.Sort(delegate (CircuitDesignPackage.Report.DrcResultInfo notExistLib1, CircuitDesignPackage.Report.DrcResultInfo notExistLib2)
                {
                    return notExistLib1.Enty.Name.CompareTo(notExistLib2.Enty.Name);
                });

                dr.ResultMap[CircuitDesignPackage.Report.DrcResultType.Consistency].AddRange(dri2s);
            }
        }

        protected override void Check(ref int progress, DrcResult dr, List<CircuitDesignPackage.Report.ObjectInfo> ois = null)
        {
            List<CircuitDesignPackage.Report.DrcResultInfo> ris = dr.ResultMap[CircuitDesignPackage.Report.DrcResultType.Consistency];

            foreach (CircuitDesignPackage.Report.ObjectInfo oi in ois)
            {
                if (oi == null) continue;
                if (oi.Schm == null) continue;
                if (oi.Cvty == null) continue;
                if (oi.Enty == null) continue;
                if (oi.RealType == CircuitDesignPackage.EntityType.Conn || oi.RealType == CircuitDesignPackage.EntityType.UserConn || oi.RealType == CircuitDesignPackage.EntityType.Wire || oi.RealType == CircuitDesignPackage.EntityType.Terminal)
                {
                    // The entity is recorded before its checks run, so a later object with the
                    // same entity id is skipped even if that object's Schm or Cvty differs.
                    if (_completeMap.ContainsKey(oi.Enty.Id)) continue;

                    _completeMap.Add(oi.Enty.Id, oi.Enty.Name);

                    CheckConsistency(ris, oi);
                }
            }
        }

        /// <summary>
        /// Each rule runs only if listed in _checkList. A single object can produce results under
        /// several rules.
        /// </summary>
        private void CheckConsistency(List<CircuitDesignPackage.Report.DrcResultInfo> ris, CircuitDesignPackage.Report.ObjectInfo oi)
        {
            if (_checkList.Contains(CircuitDesignPackage.Report.DrcList.UseObsoleteOpt))
            {
                // Any non-empty list from CheckOption gives one result, with the returned texts
                // attached as refTexts.
                List<string> obsoleteOpts = CheckOption(oi.Enty);
                if (obsoleteOpts.Count != 0)
                {
                    CircuitDesignPackage.Report.DrcResultInfo dri = new CircuitDesignPackage.Report.DrcResultInfo(_dgnId, oi.Schm, oi.Cvty, oi.Enty, _doc.Drm.UseObsoleteOpt);
                    dri.refTexts.AddRange(obsoleteOpts);

                    ris.Add(dri);
                }
            }

            if (_checkList.Contains(CircuitDesignPackage.Report.DrcList.NotSetUpNumberInLibrary))
            {
                // The message starts with the localized type name and gets a rule-specific suffix.
                // Wires get the series text, Connector, Conn and UserConn get the number text, and
                // other types, such as Terminal, keep only the type name.
                string typeName = CircuitDesignPackage.Setting.ConvertorVariable.TypeToLocalizer((CircuitDesignPackage.EntityType)oi.Enty.Type);
                if (!CheckNumberInLibrary(oi.Enty))
                {
                    if (oi.Enty.Type == (int)CircuitDesignPackage.EntityType.Wire) typeName += " " + _doc.Drm.NotSetUpSeriesInLibrary;
                    else if (oi.Enty.Type == (int)CircuitDesignPackage.EntityType.Connector || oi.Enty.Type == (int)CircuitDesignPackage.EntityType.Conn || oi.Enty.Type == (int)CircuitDesignPackage.EntityType.UserConn) typeName += " " + _doc.Drm.NotSetUpNumberInLibrary;
                    _notSetupNumberRis.Add(oi.Enty.Id, new CircuitDesignPackage.Report.DrcResultInfo(_dgnId, oi.Schm, oi.Cvty, oi.Enty, typeName));
                }
            }

            if (_checkList.Contains(CircuitDesignPackage.Report.DrcList.NotExistLibrary))
            {
                string typeName = CircuitDesignPackage.Setting.ConvertorVariable.TypeToLocalizer((CircuitDesignPackage.EntityType)oi.Enty.Type);

                if (!CheckExistLirary(oi.Enty))
                {
                    // A missing-library result uses the localized type name followed by the
                    // NotExistLibrary text.
                    typeName += " " +_doc.Drm.NotExistLibrary;
                    _notExistLibraryRis.Add(oi.Enty.Id, new CircuitDesignPackage.Report.DrcResultInfo(_dgnId, oi.Schm, oi.Cvty, oi.Enty, typeName));
                }
            }

            if (_checkList.Contains(CircuitDesignPackage.Report.DrcList.InCompatibleConn))
            {
                // Only user connectors with at least one match are compared. The return ends just
                // this last rule.
                if (oi.RealType == CircuitDesignPackage.EntityType.UserConn)
                {
                    if (!oi.Schm.ExistMatchs) return;

                    NetDataPkg.NewLibData.Connector baseConn = _doc.FindConnectorLibrary(oi.Enty);

                    NetDataPkg.NewLibData.Connector oppoConn = null;
                    CircuitDesignPackage.Entity.EntityPack oppoEntyPack = null;

                    // c1 is this connector's child count, and c2 is the total child count of the
                    // matched Component connections. For example, 4 own children against a mated
                    // component with 3 gives a mismatch and an InCompatibleConn result.
                    int c1 = oi.Schm.ChildIds.Count;
                    int c2 = 0;

                    // oppoConn and oppoEntyPack are overwritten on each match whose lookups
                    // succeed, so the last such mate is the one compared below.
                    foreach (string matchId in oi.Schm.MatchIds.Keys)
                    {
                        CircuitDesignPackage.Connectivity.SchmConn oppoSchmConn = _sem.Find<CircuitDesignPackage.Connectivity.SchmConn>(matchId);
                        if (oppoSchmConn == null) continue;
                        if (oppoSchmConn.Type == CircuitDesignPackage.Connectivity.ConnectionType.Component) c2 += oppoSchmConn.ChildIds.Count;

                        CircuitDesignPackage.Connectivity.EntityConn oppoEntyConn = _cem.Find<CircuitDesignPackage.Connectivity.EntityConn>(oppoSchmConn.EntityConnId);
                        if (oppoEntyConn == null) continue;

                        if (oppoEntyConn.Shared)
                        {
                            if (_doc.SharedEntyMgr == null) continue;
                            oppoEntyPack = _doc.SharedEntyMgr.Find<CircuitDesignPackage.Entity.EntityPack>(oppoEntyConn.EntityId);
                        }
                        else
                            oppoEntyPack = _em.Find<CircuitDesignPackage.Entity.EntityPack>(oppoEntyConn.EntityId);
                        if (oppoEntyPack == null) continue;

                        oppoConn = _doc.FindConnectorLibrary(oppoEntyPack);
                    }

                    if (c1 != c2) ris.Add(new CircuitDesignPackage.Report.DrcResultInfo(_dgnId, oi.Schm, oi.Cvty, oi.Enty, _doc.Drm.InCompatibleConn));

                    // A CustomCompatibleConn result is raised when exactly one side has a library
                    // entry, or when both do but their cavity counts differ. When neither has one,
                    // nothing is reported. This can be added on top of the child-count result
                    // above.
                    if (baseConn != null && oppoConn == null)
                    {
                        CircuitDesignPackage.Report.DrcResultInfo dri = new CircuitDesignPackage.Report.DrcResultInfo(_dgnId, oi.Schm, oi.Cvty, oi.Enty, _doc.Drm.CustomCompatibleConn);
                        // The mate's entity pack is attached under this design id so the report
                        // can point to the other side.
                        dri.refEnts.Add(oi.DesignId, new List<CircuitDesignPackage.Entity.EntityPack>() { oppoEntyPack });

                        ris.Add(dri);
                    }
                    else if (baseConn == null && oppoConn != null)
                    {
                        CircuitDesignPackage.Report.DrcResultInfo dri = new CircuitDesignPackage.Report.DrcResultInfo(_dgnId, oi.Schm, oi.Cvty, oi.Enty, _doc.Drm.CustomCompatibleConn);
                        dri.refEnts.Add(oi.DesignId, new List<CircuitDesignPackage.Entity.EntityPack>() { oppoEntyPack });

                        ris.Add(dri);
                    }
                    else if (baseConn != null && oppoConn != null)
                    {
                        if (baseConn.NumberOfCavities != oppoConn.NumberOfCavities)
                        {
                            CircuitDesignPackage.Report.DrcResultInfo dri = new CircuitDesignPackage.Report.DrcResultInfo(_dgnId, oi.Schm, oi.Cvty, oi.Enty, _doc.Drm.CustomCompatibleConn);
                            dri.refEnts.Add(oi.DesignId, new List<CircuitDesignPackage.Entity.EntityPack>() { oppoEntyPack });

                            ris.Add(dri);
                        }
                    }
                }
            }
        }
    }
}

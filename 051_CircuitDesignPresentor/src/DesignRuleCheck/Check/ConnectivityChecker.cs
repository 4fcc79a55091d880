/*
 * Finds unconnected plugs, wires and splices in every design of the document and adds them to the
 * Connectivity result list. Do walks the designs and, for each one, loads that design's
 * schematic-connection, entity-connection and entity managers into shared fields before it calls
 * Check, because the lookups in CheckConnectivity read those fields. Splice failures go straight
 * into the result list during the walk. Plug and wire failures build up in two dictionaries across
 * all designs and are only sorted and appended once the walk ends.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Extensions;

namespace CircuitDesignPresentor.DesignRuleCheck.Check
{
    //---------------------------------------------Connectivity---------------------------------------------

    public class ConnectivityChecker : Checker
    {
        /// <summary>
        /// Plug results for all designs, keyed by design id joined to entity id. CheckConnectivity
        /// creates an entry for every plug it visits but sets Enty only when it flags an error, so
        /// Do reports only those entries.
        /// </summary>
        private Dictionary<string, CircuitDesignPackage.Report.DrcResultInfo> _connRis = null;
        /// <summary>
        /// Wire results, built the same way as _connRis: one entry per visited wire, filled in only
        /// when an error is found.
        /// </summary>
        private Dictionary<string, CircuitDesignPackage.Report.DrcResultInfo> _wireRis = null;

        public ConnectivityChecker(CircuitDesignPackage.Report.DrcDocument doc, CircuitDesignPackage.Report.DrcResultType rt) : base(doc, rt)
        {
            _connRis = new Dictionary<string, CircuitDesignPackage.Report.DrcResultInfo>();
            _wireRis = new Dictionary<string, CircuitDesignPackage.Report.DrcResultInfo>();
        }

        /// <summary>
        /// CheckMap must contain the Connectivity key, or the indexer below throws. The base call
        /// gets a null map.
        /// </summary>
        public override void Do(System.ComponentModel.BackgroundWorker bw, ref int progress, DrcResult dr, Dictionary<CircuitDesignPackage.Report.DrcResultType, List<string>> CheckMap)
        {
            base.Do(bw, ref progress, dr, null);

            if (_doc == null) return;
            if (_doc.DesignMap == null) return;

            _checkList = CheckMap[CircuitDesignPackage.Report.DrcResultType.Connectivity];

            // Spreads the document's progressVal over the designs. For example, with 4 designs and
            // progressVal 10 the factor is 2.5: the first design gives total 2.5, so progress
            // rises by 2 and remainder is 0.5. The second gives 2.5 + 0.5 = 3.0, so progress rises
            // by 3.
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

                // These per-design managers must be assigned before Check, since the Find calls in
                // CheckConnectivity resolve ids through them.
                _sem = _doc.ModelMgr[ddb.SchematicConnMgrId];
                _cem = _doc.ModelMgr[ddb.EntityConnMgrId];
                _em = _doc.ModelMgr[ddb.EntityMgrId];
                _dgnId = key;

                List<CircuitDesignPackage.Report.ObjectInfo> ois = _doc.ObjectMap[key];
                if (ois == null) continue;

                Check(ref progress, dr, ois);

                // Progress is reported only once the accumulated share passes 1, and only its
                // whole part is added.
                total += factor + remainder;
                if (total > 1)
                {
                    remainder = total - (int)total;
                    progress += (int)total;
                    bw.ReportProgress(progress);

                    total = 0.0;
                }
            }

            // Only plug entries with an Enty, meaning those flagged as errors, are kept. They are
            // sorted by entity name with culture-sensitive string comparison and appended after
            // any splice results added during the loop.
            List<CircuitDesignPackage.Report.DrcResultInfo> dri1s = new List<CircuitDesignPackage.Report.DrcResultInfo>();
            foreach (CircuitDesignPackage.Report.DrcResultInfo connDri in _connRis.Values)
            {
                if (connDri == null) continue;
                if (connDri.Enty == null) continue;

                dri1s.Add(connDri);
            }

            if (dri1s.Count != 0)
            {
                dri1s.Sort(delegate (CircuitDesignPackage.Report.DrcResultInfo connDri1, CircuitDesignPackage.Report.DrcResultInfo connDri2)
                {
                    return connDri1.Enty.Name.CompareTo(connDri2.Enty.Name);
                });

                dr.ResultMap[CircuitDesignPackage.Report.DrcResultType.Connectivity].AddRange(dri1s);
            }


            // Wire results are appended last, so the Connectivity list ends up with splices first,
            // then sorted plugs, then sorted wires.
            List<CircuitDesignPackage.Report.DrcResultInfo> dri2s = new List<CircuitDesignPackage.Report.DrcResultInfo>();
            foreach (CircuitDesignPackage.Report.DrcResultInfo wireDri in _wireRis.Values)
            {
                if (wireDri == null) continue;
                if (wireDri.Enty == null) continue;

                dri2s.Add(wireDri);
            }

            if (dri2s.Count != 0)
            {
                dri2s.Sort(delegate (CircuitDesignPackage.Report.DrcResultInfo wireDri1, CircuitDesignPackage.Report.DrcResultInfo wireDri2)
                {
                    return wireDri1.Enty.Name.CompareTo(wireDri2.Enty.Name);
                });

                dr.ResultMap[CircuitDesignPackage.Report.DrcResultType.Connectivity].AddRange(dri2s);
            }
        }

        /// <summary>
        /// Each of the three rules runs only if its DrcList entry is in _checkList. The ois list is
        /// dereferenced directly here, so it must not be null. Splices are checked only when their
        /// schematic connection is a PseudoSchmCrsSect.
        /// </summary>
        protected override void Check(ref int progress, DrcResult dr, List<CircuitDesignPackage.Report.ObjectInfo> ois = null)
        {
            if (_checkList.Contains(CircuitDesignPackage.Report.DrcList.UnConnPlug))
                CheckPlugConnectivity(dr.ResultMap[CircuitDesignPackage.Report.DrcResultType.Connectivity], dr.DetailResultMap, ois.Where(c => c.RealType == CircuitDesignPackage.EntityType.Conn || c.RealType == CircuitDesignPackage.EntityType.UserConn).ToList());

            if (_checkList.Contains(CircuitDesignPackage.Report.DrcList.UnConnWire))
                CheckWireConnectivity(dr.ResultMap[CircuitDesignPackage.Report.DrcResultType.Connectivity], dr.DetailResultMap, ois.Where(c => c.RealType == CircuitDesignPackage.EntityType.Wire).ToList());

            if (_checkList.Contains(CircuitDesignPackage.Report.DrcList.UnConnSplice))
                CheckSpliceConnectivity(dr.ResultMap[CircuitDesignPackage.Report.DrcResultType.Connectivity], ois.Where(c => c.Schm != null && c.Schm.Type == CircuitDesignPackage.Connectivity.ConnectionType.PseudoSchmCrsSect && c.RealType == CircuitDesignPackage.EntityType.Splice).ToList());
        }

        /// <summary>
        /// Plug errors are recorded in _connRis and in detailResultMap through CheckConnectivity,
        /// not through the returned value.
        /// </summary>
        private void CheckPlugConnectivity(List<CircuitDesignPackage.Report.DrcResultInfo> ris, Dictionary<string, List<CircuitDesignPackage.Report.DrcDetailInfo>> detailResultMap, List<CircuitDesignPackage.Report.ObjectInfo> ois)
        {
            foreach (CircuitDesignPackage.Report.ObjectInfo oi in ois)
            {
                if (oi == null) continue;
                if (oi.Schm == null) continue;
                if (oi.Cvty == null) continue;
                if (oi.Enty == null) continue;

                CheckConnectivity(oi, detailResultMap);
            }
        }

        /// <summary>
        /// Wire errors are recorded in _wireRis, and for shared wires in detailResultMap.
        /// </summary>
        private void CheckWireConnectivity(List<CircuitDesignPackage.Report.DrcResultInfo> ris, Dictionary<string, List<CircuitDesignPackage.Report.DrcDetailInfo>> detailResultMap, List<CircuitDesignPackage.Report.ObjectInfo> ois)
        {
            foreach (CircuitDesignPackage.Report.ObjectInfo oi in ois)
            {
                if (oi == null) continue;
                if (oi.Schm == null) continue;
                if (oi.Cvty == null) continue;
                if (oi.Enty == null) continue;

                CheckConnectivity(oi, detailResultMap);
            }
        }

        /// <summary>
        /// Unlike plugs and wires, each failing splice gets its own result at once. It passes no
        /// detail map, because the splice branch of CheckConnectivity never reads one.
        /// </summary>
        private void CheckSpliceConnectivity(List<CircuitDesignPackage.Report.DrcResultInfo> ris, List<CircuitDesignPackage.Report.ObjectInfo> ois)
        {
            foreach (CircuitDesignPackage.Report.ObjectInfo oi in ois)
            {
                if (oi == null) continue;
                if (oi.Schm == null) continue;
                if (oi.Cvty == null) continue;
                if (oi.Enty == null) continue;

                if (!CheckConnectivity(oi, null))
                    ris.Add(new CircuitDesignPackage.Report.DrcResultInfo(_dgnId, oi.Schm, oi.Cvty, oi.Enty, _doc.Drm.UnConnSplice));
            }
        }

        /// <summary>
        /// Only the splice branch can return false. The wire and plug branches always return true
        /// and report through _wireRis, _connRis and detailResultMap. Objects of any other RealType
        /// return true untouched.
        /// </summary>
        private bool CheckConnectivity(CircuitDesignPackage.Report.ObjectInfo oi, Dictionary<string, List<CircuitDesignPackage.Report.DrcDetailInfo>> detailResultMap = null)
        {
            if (oi.RealType == CircuitDesignPackage.EntityType.Wire)
            {
                bool isError = false;
                List<CircuitDesignPackage.Report.DrcDetailInfo> ddis = new List<CircuitDesignPackage.Report.DrcDetailInfo>();

                // The design id is part of the key, so the same entity id in two designs gives two
                // separate results. Visiting the same key again reuses and overwrites one entry.
                string keyId = oi.DesignId + oi.Enty.Id;
                if (!_wireRis.ContainsKey(keyId)) _wireRis.Add(keyId, new CircuitDesignPackage.Report.DrcResultInfo());
                CircuitDesignPackage.Report.DrcResultInfo wireDri = _wireRis[keyId];

                // A shared wire counts as connected only when exactly two of its conductor usage
                // items name a schematic pin. For example, one pinned end gives cnt 1 and an
                // error. If the shared manager is missing, the entity is absent or it is not a
                // ShareConn, no error is raised.
                if (oi.Cvty.Shared)
                {
                    if (_doc.SharedConnMgr != null)
                    {
                        if (_doc.SharedConnMgr.Entities.ContainsKey(oi.Enty.Id))
                        {
                            int cnt = 0;
                            CircuitDesignPackage.Connectivity.ShareConn shareConn = _doc.SharedConnMgr.Entities[oi.Enty.Id] as CircuitDesignPackage.Connectivity.ShareConn;
                            if (shareConn != null)
                            {
                                foreach (CircuitDesignPackage.Manager.ConductorConnUsageItem ccui in shareConn.ConductorConnUsageItems)
                                {
                                    if (!string.IsNullOrEmpty(ccui.SchematicPinId)) cnt++;
                                }

                                if (cnt != 2) isError = true;
                            }
                        }
                    }
                }
                else
                {
                    // A non-shared wire must match exactly two schematic items, one per end. Zero,
                    // one or three matches are all errors.
                    if (oi.Schm.MatchIds.Count != 2) isError = true;
                }

                if (isError)
                {
                    // For shared wires, a detail row is written only when the schematic has no
                    // matches at all. This branch indexes detailResultMap without a null test, so
                    // it relies on CheckWireConnectivity passing the result's map.
                    if (oi.Cvty.Shared)
                    {
                        wireDri.KeyID = keyId;
                        wireDri.DgnId = oi.DesignId;
                        wireDri.Schm = oi.Schm;
                        wireDri.Cvty = oi.Cvty;
                        wireDri.Enty = oi.Enty;

                        if (!oi.Schm.ExistMatchs)
                        {
                            ddis.Add(new CircuitDesignPackage.Report.DrcDetailInfo(oi.DesignId, oi.Schm.Id, oi.Enty.Id, oi.Enty.Name, _doc.Drm.UnConnWire,  oi.Enty.Type.ToString(), keyId));

                            if (!detailResultMap.ContainsKey(_doc.Drm.UnConnWire)) detailResultMap.Add(_doc.Drm.UnConnWire, new List<CircuitDesignPackage.Report.DrcDetailInfo>());
                            detailResultMap[_doc.Drm.UnConnWire].AddRange(ddis);
                        }
                    }
                    else
                    {
                        wireDri.KeyID = keyId;
                        wireDri.DgnId = oi.DesignId;
                        wireDri.Schm = oi.Schm;
                        wireDri.Cvty = oi.Cvty;
                        wireDri.Enty = oi.Enty;
                    }

                    wireDri.Msg = _doc.Drm.UnConnWire;
                }
            }
            else if (oi.RealType == CircuitDesignPackage.EntityType.Conn || oi.RealType == CircuitDesignPackage.EntityType.UserConn)
            {
                bool isError = false;
                List<CircuitDesignPackage.Report.DrcDetailInfo> ddis = new List<CircuitDesignPackage.Report.DrcDetailInfo>();

                // The plug key is built in the same way as the wire key, but lives in the separate
                // _connRis dictionary.
                string keyId = oi.DesignId + oi.Enty.Id;
                if (!_connRis.ContainsKey(keyId)) _connRis.Add(keyId, new CircuitDesignPackage.Report.DrcResultInfo());
                CircuitDesignPackage.Report.DrcResultInfo connDri = _connRis[keyId];

                // A plug that has a parent or matches is judged by its children. A plug that has
                // neither is flagged as a whole in the else branch.
                if (oi.Schm.ExistParent || oi.Schm.ExistMatchs)
                {
                    if (oi.Schm.ExistChilds)
                    {
                        foreach (string schmId in oi.Schm.ChildIds.Keys)
                        {
                            CircuitDesignPackage.Connectivity.SchmConn schmConn = _sem.Find<CircuitDesignPackage.Connectivity.SchmConn>(schmId);
                            if (schmConn == null) continue;
                            // Only cross-sheet pseudo children are checked. Children that are
                            // missing or of another type are skipped without error.
                            if (schmConn.Type != CircuitDesignPackage.Connectivity.ConnectionType.PseudoSchmCrsSch) continue;

                            CircuitDesignPackage.Connectivity.EntityConn entConn = _cem.Find<CircuitDesignPackage.Connectivity.EntityConn>(schmConn.EntityConnId);
                            if (entConn == null) continue;

                            CircuitDesignPackage.Entity.EntityPack entyPack = null;
                            // Shared entity connections resolve through the document-wide entity
                            // manager, and the rest through the current design's manager. If
                            // either lookup fails, that child is skipped.
                            if (entConn.Shared)
                            {
                                if (_doc.SharedEntyMgr == null) continue;
                                entyPack = _doc.SharedEntyMgr.Find<CircuitDesignPackage.Entity.EntityPack>(entConn.EntityId);
                            }
                            else
                                entyPack = _em.Find<CircuitDesignPackage.Entity.EntityPack>(entConn.EntityId);
                            if (entyPack == null) continue;

                            // A cross-sheet child with nothing glued to it marks the plug as
                            // unconnected. It adds a detail row and a reference on the plug's
                            // result for that child.
                            if (!schmConn.ExistGluier)
                            {
                                isError = true;
                                ddis.Add(new CircuitDesignPackage.Report.DrcDetailInfo(oi.DesignId, schmConn.Id, entyPack.Id, entyPack.Name, _doc.Drm.UnConnPlug, entyPack.Type.ToString(), keyId));
                                connDri.AddReference(oi.DesignId, schmConn, entConn, entyPack);
                            }
                        }
                    }
                }
                else
                {
                    isError = true;
                    ddis.Add(new CircuitDesignPackage.Report.DrcDetailInfo(oi.DesignId, oi.Schm.Id, oi.Enty.Id, oi.Enty.Name, _doc.Drm.UnConnPlug, oi.Enty.Type.ToString(), keyId));
                }

                if (isError)
                {
                    connDri.KeyID = keyId;
                    connDri.DgnId = oi.DesignId;
                    connDri.Enty = oi.Enty;

                    connDri.Msg = _doc.Drm.UnConnPlug;

                    // Detail rows are stored under the localized UnConnPlug message, which serves
                    // as the map key.
                    if (detailResultMap != null)
                    {
                        if (!detailResultMap.ContainsKey(_doc.Drm.UnConnPlug)) detailResultMap.Add(_doc.Drm.UnConnPlug, new List<CircuitDesignPackage.Report.DrcDetailInfo>());
                        detailResultMap[_doc.Drm.UnConnPlug].AddRange(ddis);
                    }
                }
            }
            else if (oi.RealType == CircuitDesignPackage.EntityType.Splice)
            {
                // Only the first child of the splice is inspected, and only glue point 0 is
                // counted.
                if (oi.Schm.ExistChilds)
                {
                    string schmId = oi.Schm.ChildIds.Keys.First();
                    CircuitDesignPackage.Connectivity.SchmConn schmConn = _sem.Find<CircuitDesignPackage.Connectivity.SchmConn>(schmId);
                    if (schmConn != null)
                    {
                        if (schmConn.GluePoints.Count > 0)
                        {
                            int cnt = schmConn.GluePoints.IsValidIndex(0) ? schmConn.GluePoints[0].Glueiers.Count : -1;
                            if (cnt != -1)
                            {
                                CircuitDesignPackage.Connectivity.SchmConn schmConn2 = _sem.Find<CircuitDesignPackage.Connectivity.SchmConn>(schmConn.ParentId);
                                if (schmConn2 != null)
                                {
                                    // The parent connection sets the minimum number of gluiers.
                                    // Inner matches need at least 1, and an existing parent needs
                                    // at least 3. For example, a parent with ExistParent and 2
                                    // gluiers returns false, and the caller reports UnConnSplice.
                                    // If any lookup fails, the splice passes.
                                    if (schmConn2.ExistInnerMatchs)
                                    {
                                        if (cnt < 1) return false;
                                    }
                                    if (schmConn2.ExistParent)
                                    {
                                        if (cnt < 3) return false;
                                    }
                                }
                            }
                        }
                    }
                }                
            }

            return true;
        }
    }
}

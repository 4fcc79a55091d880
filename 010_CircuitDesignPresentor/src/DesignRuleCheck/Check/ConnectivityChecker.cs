/*
 * Runs the connectivity part of a design-rule check over every design in a DrcDocument and reports
 * unconnected plugs, wires and splices. Do walks the designs, loads each design's schematic,
 * connectivity and entity managers into shared fields, reports progress to the BackgroundWorker,
 * and calls Check with the design's object list. Check filters objects by type and passes them to
 * CheckConnectivity through three per-kind loops. Plug and wire findings are gathered per design
 * and entity in _connRis and _wireRis and appended, sorted by name, after all designs are done.
 * Splice findings go straight into the result list during the walk.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.DesignRuleCheck.Check;

#region Alias

#endregion

namespace CircuitDesignPresentor.DesignRuleCheck.Check
{
    public class ConnectivityChecker : Checker
    {
        #region Private Property
        /// <summary>
        /// Plug results keyed by design id plus entity id, so a plug examined more than once keeps
        /// a single result; only entries whose Enty has been set are reported.
        /// </summary>
        private Dictionary<string, DrcResultInfo> _connRis;
        /// <summary>
        /// Same keyed store, for wire results.
        /// </summary>
        private Dictionary<string, DrcResultInfo> _wireRis;
        #endregion

        #region Public Method
        public ConnectivityChecker(DrcDocument doc, DrcResultType rt) : base(doc, rt)
        {
            _connRis = new Dictionary<string, DrcResultInfo>();
            _wireRis = new Dictionary<string, DrcResultInfo>();
        }

        /// <summary>
        /// 違反項目檢查
        /// </summary>
        /// <param name="bw"></param>
        /// <param name="progress"></param>
        /// <param name="dr"></param>
        /// <param name="CheckMap">要檢查的項目對應表</param>
        public override void Do(BackgroundWorker bw, ref int progress, DrcResult dr, Dictionary<DrcResultType, List<string>> CheckMap)
        {
            #region
            base.Do(bw, ref progress, dr, null);

            // With no document or no designs, nothing is reported. Past these checks, CheckMap
            // must hold a Connectivity entry, because the Dictionary indexer throws
            // KeyNotFoundException otherwise.
            if (_doc == null) return;
            if (_doc.DesignMap == null) return;

            // 檢視要檢查的項目
            _checkList = CheckMap[DrcResultType.Connectivity];

            // 單次檢查進度
            double perProgress = 1.0 / _doc.DesignMap.Count * _doc.progressVal;
            // tempProgress collects the share for each design, and miniProgress carries the
            // fraction cut off when a whole number is reported. With 4 designs and progressVal 10,
            // perProgress is 2.5. The first design reports 2 and keeps 0.5, the second reaches 3.0
            // and reports 3, so the four designs add 10 in total.
            double tempProgress = 0.0;
            double miniProgress = 0.0;

            foreach (string dgnId in _doc.DesignMap.Keys)
            {
                DesignDB design = _doc.DesignMap[dgnId];
                if (design == null) continue;

                // A design is skipped when any of its three managers or its object list is
                // missing, so no partial check runs on it.
                if (!_doc.ModelMgr.ContainsKey(design.SchematicConnMgrId)) continue;
                if (!_doc.ModelMgr.ContainsKey(design.EntityConnMgrId)) continue;
                if (!_doc.ModelMgr.ContainsKey(design.EntityMgrId)) continue;
                if (!_doc.ObjectMap.ContainsKey(dgnId)) continue;

                // CheckConnectivity reads these fields for child lookups, and _dgnId labels splice
                // results, so they must be set before Check is called.
                _sem = _doc.ModelMgr[design.SchematicConnMgrId];
                _cem = _doc.ModelMgr[design.EntityConnMgrId];
                _em = _doc.ModelMgr[design.EntityMgrId];

                _dgnId = dgnId;

                var ois = _doc.ObjectMap[dgnId];
                if (ois == null) continue;
                Check(ref progress, dr, ois);

                tempProgress += perProgress + miniProgress;

                if (tempProgress > 1)
                {
                    miniProgress = tempProgress - (int)tempProgress;

                    progress += (int)tempProgress;
                    bw.ReportProgress(progress);
                    tempProgress = 0.0;
                }
            }

            // 針對connId進行排序
            List<DrcResultInfo> connDris = new List<DrcResultInfo>();

            // Only entries that CheckConnectivity filled in are kept. It sets Enty only when it
            // finds an error, so keys created for error-free plugs and wires drop out here.
            foreach (var ri in _connRis.Values)
            {
                if (ri == null) continue;
                if (ri.Enty == null) continue;
                connDris.Add(ri);
            }

            if (connDris.Count != 0)
            {
                // Plug results are sorted by entity name and appended after any splice results
                // already added during the walk, and before the wire results below.
                connDris.Sort((connDri1, connDri2) => connDri1.Enty.Name.CompareTo(connDri2.Enty.Name));
                dr.ResultMap[DrcResultType.Connectivity].AddRange(connDris);
            }

            // 針對wireId進行排序
            List<DrcResultInfo> wireDris = new List<DrcResultInfo>();

            foreach (var ri in _wireRis.Values)
            {
                if (ri == null) continue;
                if (ri.Enty == null) continue;
                wireDris.Add(ri);
            }

            if (wireDris.Count != 0)
            {
                wireDris.Sort((wireDri1, wireDri2) => wireDri1.Enty.Name.CompareTo(wireDri2.Enty.Name));
                dr.ResultMap[DrcResultType.Connectivity].AddRange(wireDris);
            }
            #endregion
        }
        #endregion

        #region Protected Method
        /// <summary>
        /// 檢查違反規則
        /// </summary>
        /// <param name="progress"></param>
        /// <param name="dr"></param>
        /// <param name="ois"></param>
        protected override void Check(ref int progress, DrcResult dr, List<ObjectInfo> ois = null) //ObjectInfo [type:3002, 3003, 5003]
        {
            #region

            // Each rule runs only when it is listed in _checkList. Objects are split by RealType:
            // 3002 or 3003 for plugs, 5003 for wires, and 4000 with a schematic Type of 4002 for
            // splices. Only the plug and wire checks receive the detail map.
            if (_checkList.Contains(DrcList.UnConnPlug)) CheckPlugConnectivity(dr.ResultMap[DrcResultType.Connectivity], dr.DetailResultMap, ois.Where(c => (int)c.RealType == 3002 || (int)c.RealType == 3003).ToList());
            if (_checkList.Contains(DrcList.UnConnWire)) CheckWireConnectivity(dr.ResultMap[DrcResultType.Connectivity], dr.DetailResultMap, ois.Where(c => (int)c.RealType == 5003).ToList());
            if (_checkList.Contains(DrcList.UnConnSplice)) CheckSpliceConnectivity(dr.ResultMap[DrcResultType.Connectivity], ois.Where(c => c.Schm != null && c.Schm.Type == 4002 && (int)c.RealType == 4000).ToList());
            return;
            #endregion
        }

        /// <summary>
        /// Passes each plug object that has schematic, connectivity and entity records to
        /// CheckConnectivity. That method records any finding in _connRis and the detail map rather
        /// than returning it.
        /// </summary>
        private void CheckPlugConnectivity(List<DrcResultInfo> ris, Dictionary<string, List<DrcDetailInfo>> detailResultMap, List<ObjectInfo> ois)
        {
            #region

            foreach (var oi in ois)
            {
                if (oi == null) continue;
                if (oi.Schm == null) continue;
                if (oi.Cvty == null) continue;
                if (oi.Enty == null) continue;

                CheckConnectivity(oi, detailResultMap);
            }

            return;
            #endregion
        }

        /// <summary>
        /// Wire counterpart of CheckPlugConnectivity; its findings land in _wireRis.
        /// </summary>
        private void CheckWireConnectivity(List<DrcResultInfo> ris, Dictionary<string, List<DrcDetailInfo>> detailResultMap, List<ObjectInfo> ois)
        {
            #region

            foreach (var oi in ois)
            {
                if (oi == null) continue;
                if (oi.Schm == null) continue;
                if (oi.Cvty == null) continue;
                if (oi.Enty == null) continue;

                CheckConnectivity(oi, detailResultMap);
            }

            return;
            #endregion
        }

        /// <summary>
        /// Splices are the only kind whose result comes from the return value: each failing one is
        /// appended directly to the result list with the UnConnSplice message.
        /// </summary>
        private void CheckSpliceConnectivity(List<DrcResultInfo> ris, List<ObjectInfo> ois)
        {
            foreach (var oi in ois)
            {
                if (oi == null) continue;
                if (oi.Schm == null) continue;
                if (oi.Cvty == null) continue;
                if (oi.Enty == null) continue;

                if (!CheckConnectivity(oi)) ris.Add(new DrcResultInfo(_dgnId, oi.Schm, oi.Cvty, oi.Enty, _doc.Drm.UnConnSplice));
            }
        }

        /// <summary>
        /// 檢查連接性
        /// ======================
        /// 針對element的連接性 (插頭, 線, 繞接)
        /// 1.插頭為三層的結構, 需注意 連接插頭子元件的上層是否已經配對
        /// 2.插頭中的線 為兩層的結構, 需注意 是否已經配對
        /// 3.繞接 為一層的結構, 需注意 是否已經配對
        /// </summary>
        /// <param name="oi"></param>
        /// <returns></returns>
        private bool CheckConnectivity(ObjectInfo oi, Dictionary<string, List<DrcDetailInfo>> detailResultMap = null)
        {
            #region
            if ((int)oi.RealType == 5003) //線
            {
                bool hasError = false;
                List<DrcDetailInfo> wireDris = new List<DrcDetailInfo>();
                /*
                 * 因為同一條線會做兩次檢查
                 * 所以只要記住由同一條線做的檢查則視為同一個Instance
                 * 透過Dictionary來記住是同一個Instance的話，則不要再重複檢查
                 */
                string key = oi.DesignId + oi.Enty.Id;
                if (!_wireRis.ContainsKey(key)) _wireRis.Add(key, new DrcResultInfo());

                var ri = _wireRis[key];

                // A shared wire counts the ShareConn usage items that name a schematic pin and
                // passes only with exactly 2. If the shared manager, the entry or the ShareConn
                // cast is missing, no error is raised.
                if (oi.Cvty.Shared)
                {
                    if (_doc.SharedConnMgr != null)
                    {
                        if (_doc.SharedConnMgr.Entities.ContainsKey(oi.Enty.Id))
                        {
                            int count = 0;
                            var shareConn = _doc.SharedConnMgr.Entities[oi.Enty.Id] as ShareConn;
                            if (shareConn != null)
                            {
                                foreach (var item in shareConn.ConductorConnUsageItems)
                                {
                                    if (!String.IsNullOrEmpty(item.SchematicPinId)) count++;
                                }

                                if (count != 2) hasError = true;
                            }
                        }
                    }
                }
                else
                {
                    // An unshared wire needs exactly 2 match ids; 0, 1 or 3 all count as
                    // unconnected.
                    if (((Connectivity)oi.Schm).MatchIds.Count != 2) hasError = true;
                }

                if (hasError)
                {
                    if (oi.Cvty.Shared)
                    {
                        ri.KeyID = key;
                        ri.DgnId = oi.DesignId;
                        ri.Schm = oi.Schm;
                        ri.Cvty = oi.Cvty;
                        ri.Enty = oi.Enty;

                        // A failing shared wire gets a detail entry only when its schematic record
                        // has no matches at all. detailResultMap is used here without a null
                        // check, so callers reaching this branch must pass a map.
                        if (!((Connectivity)oi.Schm).ExistMatchs)
                        {
                            wireDris.Add(new DrcDetailInfo(oi.DesignId, ((Connectivity)oi.Schm).Id, oi.Enty.Id, oi.Enty.Name, _doc.Drm.UnConnWire, oi.Enty.Type.ToString(), key));

                            if (!detailResultMap.ContainsKey(_doc.Drm.UnConnWire)) detailResultMap.Add(_doc.Drm.UnConnWire, new List<DrcDetailInfo>());
                            detailResultMap[_doc.Drm.UnConnWire].AddRange(wireDris);
                        }
                    }
                    else
                    {
                        ri.KeyID = key;
                        ri.DgnId = oi.DesignId;
                        ri.Schm = oi.Schm;
                        ri.Cvty = oi.Cvty;
                        ri.Enty = oi.Enty;
                    }

                    // Both cases write into the same entry for the key, so a wire that is examined
                    // twice refills one result instead of adding a second.
                    ri.Msg = _doc.Drm.UnConnWire;
                }
            }
            else if ((int)oi.RealType == 3002 || (int)oi.RealType == 3003) //插頭
            {
                bool hasError = false;
                List<DrcDetailInfo> plugDris = new List<DrcDetailInfo>();
                /*
                 * 因為同一組插頭會做兩次檢查
                 * 所以只要記住由同一組插頭做的檢查則視為同一個Instance
                 * 透過Dictionary來記住是同一個Instance的話，則不要再重複檢查
                 */
                string key = oi.DesignId + oi.Enty.Id;
                if (!_connRis.ContainsKey(key)) _connRis.Add(key, new DrcResultInfo());

                var ri = _connRis[key];

                /*
                 * ok: 有父元件 + 連接到子元件
                 * ok: 無父元件
                 * error: 有父元件 + 未連接到子元件
                 */
                if (((Connectivity)oi.Schm).ExistParent || ((Connectivity)oi.Schm).ExistMatchs)
                {
                    if (((Connectivity)oi.Schm).ExistChilds)
                    {
                        foreach (string childId in ((Connectivity)oi.Schm).ChildIds.Keys)
                        {
                            var childSchm = _sem.Find<SchmConn>(childId);
                            if (childSchm == null) continue;
                            if (childSchm.Type != 1000) continue;

                            var childCvty = _cem.Find<EntityConn>(childSchm.EntityConnId);
                            if (childCvty == null) continue;

                            EntityPack value = null;
                            // Shared children resolve their entity through the document's shared
                            // entity manager, and the others through this design's entity manager;
                            // a child that cannot be resolved is skipped, not reported.
                            if (childCvty.Shared)
                            {
                                if (_doc.SharedEntyMgr == null) continue;
                                value = _doc.SharedEntyMgr.Find<EntityPack>(childCvty.EntityId);
                            }
                            else value = _em.Find<EntityPack>(childCvty.EntityId);

                            if (value == null) continue;
                            /*
                             * 針對插頭裡的插針（設備元件）是否有灌膠的檢查
                             * i. 灌膠 -> 通過
                             * ii. 未灌膠 -> 提出warning
                             * 
                             */
                            if (!childSchm.ExistGluier)
                            {
                                hasError = true;
                                plugDris.Add(new DrcDetailInfo(oi.DesignId, childSchm.Id, value.Id, value.Name, _doc.Drm.UnConnPlug, value.Type.ToString(), key));
                                ri.AddReference(oi.DesignId, childSchm, childCvty, value);
                            }
                        }
                    }
                }
                else
                {
                    hasError = true;
                    plugDris.Add(new DrcDetailInfo(oi.DesignId, ((Connectivity)oi.Schm).Id, oi.Enty.Id, oi.Enty.Name, _doc.Drm.UnConnPlug, oi.Enty.Type.ToString(), key));
                }

                // A plug whose checked children are all glued leaves hasError false, so its result
                // never gets an Enty and is dropped in Do.
                if (hasError)
                {
                    ri.KeyID = key;
                    ri.DgnId = oi.DesignId;
                    ri.Enty = oi.Enty;
                    ri.Msg = _doc.Drm.UnConnPlug;

                    if (detailResultMap != null)
                    {
                        if (!detailResultMap.ContainsKey(_doc.Drm.UnConnPlug)) detailResultMap.Add(_doc.Drm.UnConnPlug, new List<DrcDetailInfo>());
                        detailResultMap[_doc.Drm.UnConnPlug].AddRange(plugDris);
                    }
                }
            }
            else if ((int)oi.RealType == 4000)
            {
                if (((Connectivity)oi.Schm).ExistChilds)
                {
                    // Only the first child is examined. blue is the gluier count at its first glue
                    // point; when that index is invalid, blue is -1 and the splice passes.
                    string key = ((Connectivity)oi.Schm).ChildIds.Keys.First();
                    SchmConn childSchm = _sem.Find<SchmConn>(key);
                    if (childSchm != null)
                    {
                        if (childSchm.GluePoints.Count == 0) return true;

                        int blue = childSchm.GluePoints.IsValidIndex(0) ? childSchm.GluePoints[0].Glueiers.Count : -1;
                        if (blue == -1) return true;

                        SchmConn parentSchm = _sem.Find<SchmConn>(childSchm.ParentId);
                        if (parentSchm != null)
                        {
                            // The requirements stack by parent state: a parent with inner matches
                            // needs at least 1 gluier, and a parent that has its own parent needs
                            // at least 3. For example, 2 gluiers pass with only inner matches but
                            // fail once the parent also has a parent.
                            if (parentSchm.ExistInnerMatchs)
                            {
                                if (blue < 1) return false;
                            }

                            if (parentSchm.ExistParent)
                            {
                                if (blue < 3) return false;
                            }
                        }
                    }
                }
            }

            // Any object that reaches here counts as connected, including a splice with no child
            // or with a missing child or parent record. The plug and wire branches always end here
            // and report through the shared maps instead.
            return true;
            #endregion
        }
        #endregion
    }
}

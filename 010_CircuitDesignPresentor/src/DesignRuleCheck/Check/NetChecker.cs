/*
 * Runs the net-related design rule checks over every design in the document. Check first gathers,
 * for each design whose four model managers and object list are all present, an ObjectMgr bundling
 * them. It then builds two lookups of type-5001 items: one keyed by entity id and one keyed by
 * schematic connection id, each pairing the schematic connection, entity connectivity and entity.
 * The enabled checks then read these lookups and append findings to the NetList bucket of the
 * DrcResult, so both lookups must be built before any check runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

// using Lemonade.CollectionHelper; (no file declares this namespace)

using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Report;

namespace CircuitDesignPresentor.DesignRuleCheck.Check
{
    class NetChecker : Checker
    {
        /// <summary>
        /// Per-design manager bundles, rebuilt on each Check call and read by both lookup builders.
        /// </summary>
        List<ObjectMgr> _objectMgrs;
        /// <summary>
        /// Net lookup keyed by entity id; used by the duplicate-name and pin checks.
        /// </summary>
        Dictionary<string, DrcResultInfo> _netsByEntity;
        /// <summary>
        /// Net lookup keyed by schematic connection id; used by the unconnected-branch check, which
        /// also resolves child ids through it.
        /// </summary>
        Dictionary<string, DrcResultInfo> _netsBySchm;

        public NetChecker(DrcDocument doc, DrcResultType rt)
            : base(doc, rt)
        {

        }

        /// <summary>
        /// Returns early when the document has no design map; otherwise CheckMap must hold a
        /// NetList entry, because the indexer throws KeyNotFoundException for a missing key.
        /// </summary>
        public override void Do(BackgroundWorker bw, ref int progress, DrcResult dr, Dictionary<DrcResultType, List<string>> CheckMap)
        {
            base.Do(bw, ref progress, dr);
            if (_doc.DesignMap == null) return;

            _checkList = CheckMap[DrcResultType.NetList];
            Check(ref progress, dr);
        }

        protected override void Check(ref int progress, DrcResult dr, List<ObjectInfo> ois = null)
        {
            // A design is skipped unless all four manager ids resolve in ModelMgr and the design
            // has an object list, so the indexers below cannot miss.
            _objectMgrs = new List<ObjectMgr>();
            foreach (string did in _doc.DesignMap.Keys)
            {
                var designDB = _doc.DesignMap[did];
                if (designDB == null)
                {
                    continue;
                }
                if (!_doc.ModelMgr.ContainsKey(designDB.SchematicConnMgrId))
                {
                    continue;
                }
                if (!_doc.ModelMgr.ContainsKey(designDB.EntityConnMgrId))
                {
                    continue;
                }
                if (!_doc.ModelMgr.ContainsKey(designDB.EntityMgrId))
                {
                    continue;
                }
                if (!_doc.ModelMgr.ContainsKey(designDB.DesignUsageMgrId))
                {
                    continue;
                }

                if (!_doc.ObjectMap.ContainsKey(did))
                {
                    continue;
                }

                var objectMgr = new ObjectMgr();

                objectMgr.DesignId = did;
                objectMgr.SchmMgr = _doc.ModelMgr[designDB.SchematicConnMgrId];
                objectMgr.CvtyMgr = _doc.ModelMgr[designDB.EntityConnMgrId];
                objectMgr.EntyMgr = _doc.ModelMgr[designDB.EntityMgrId];
                objectMgr.UsageMgr = _doc.ModelMgr[designDB.DesignUsageMgrId];
                objectMgr.ObjectInfos = _doc.ObjectMap[did];

                _objectMgrs.Add(objectMgr);
            }

            // Both lookups are filled before the checks because each check only reads them.
            _netsByEntity = new Dictionary<string, DrcResultInfo>();
            FindNetByEntity();

            _netsBySchm = new Dictionary<string, DrcResultInfo>();
            FindNetBySchm();

            if (_checkList.Contains(DrcList.DuplicateNetName))
                DuplicateNetNameCheck(dr);

            if (_checkList.Contains(DrcList.NetToDrivingSourceConnection))
                PowerConnectionCheck(dr);

            if (_checkList.Contains(DrcList.NetToPinConnection))
                PinConnectionCheck(dr);

            if (_checkList.Contains(DrcList.NetUnconnected))
                NetUnconnectedCheck(dr);

            if (_checkList.Contains(DrcList.NetDifferentThickness))
                ThicknessCheck(dr);
        }

        /// <summary>
        /// Only the first net seen with a given name passes; every later one is reported. For three
        /// nets named "A", two findings are added, and dictionary enumeration order decides which
        /// one passes.
        /// </summary>
        private void DuplicateNetNameCheck(DrcResult dr)
        {
            Dictionary<string, string> nets = new Dictionary<string,string>();
            foreach (var info in _netsByEntity.Values)
            {
                if (!nets.ContainsKey(info.Enty.Name))
                    nets.Add(info.Enty.Name, info.Enty.Name);
                else
                {
                    info.Msg = _doc.Drm.DupNetName;
                    dr.ResultMap[DrcResultType.NetList].Add(info);
                }
            }
        }

        private void PowerConnectionCheck(DrcResult dr)
        {

        }

        /// <summary>
        /// A net whose entity connectivity has no matched ids is reported. A new result object
        /// carrying the same KeyID is added, so the Msg on the shared lookup entry is left
        /// unchanged.
        /// </summary>
        private void PinConnectionCheck(DrcResult dr)
        {
            foreach (var info in _netsByEntity.Values)
            {
                if (info.Cvty.MatchIds.Count == 0)
                {
                    var pinInfo = new DrcResultInfo(info.DgnId, info.Schm, info.Cvty, info.Enty, _doc.Drm.DisconnNetPin) { KeyID = info.KeyID };
                    dr.ResultMap[DrcResultType.NetList].Add(pinInfo);
                }
            }
        }

        /// <summary>
        /// Reports a parent schematic connection when one of its type-5001 children is left
        /// unconnected, adding the parent at most once. Child ids missing from the lookup are
        /// ignored.
        /// </summary>
        private void NetUnconnectedCheck(DrcResult dr)
        {
            foreach (var info in _netsBySchm.Values)
            {
                var schm = info.Schm;
                if (schm.ChildIds.Count == 0) continue;

                var nets = new Dictionary<string, string>();
                foreach (var id in schm.ChildIds.Keys)
                {
                    // Once the parent has been recorded, its remaining children are skipped.
                    if (nets.ContainsKey(info.Schm.Id))
                        continue;

                    if (!_netsBySchm.ContainsKey(id))
                        continue;

                    var childSchmConn = _netsBySchm[id].Schm;
                    // A child matched at both ends is connected.
                    if (childSchmConn.MatchIds.Count == 2)
                    {
                        continue;
                    }

                    // Glue points 0 and 1 are read as the trunk end and the branch end; their glue
                    // counts show what is attached at each end.
                    int trunkGlueIers = childSchmConn.GluePoints[0].Glueiers.Count;
                    int branchGlueIers = childSchmConn.GluePoints[1].Glueiers.Count;

                    // Worked cases: MatchIds 1 with glue counts (0,1) passes; MatchIds 0 with
                    // (1,1) passes at the next test; MatchIds 1 with (0,0), or MatchIds 0 with
                    // (1,0), falls through and reports the parent.
                    if (childSchmConn.MatchIds.Count == 1 && (trunkGlueIers > 0 || branchGlueIers > 0))
                    {
                        continue;
                    }
                    if (trunkGlueIers > 0 && branchGlueIers > 0)
                    {
                        continue;
                    }

                    nets.Add(info.Schm.Id, info.Schm.Id);
                    info.Msg = _doc.Drm.UnConnNetBranch;
                    dr.ResultMap[DrcResultType.NetList].Add(info);
                }
            }
        }

        private void ThicknessCheck(DrcResult dr)
        {

        }

        /// <summary>
        /// Every type-5001 entity must have a usage whose first schematic id and connectivity id
        /// resolve; the indexers throw otherwise, and Add throws if the same entity id recurs
        /// across designs.
        /// </summary>
        private void FindNetByEntity()
        {
            foreach (var objectMgr in _objectMgrs)
            {
                foreach (var ie in objectMgr.EntyMgr.Entities.Values)
                {
                    var entity = ie as EntityPack;
                    if (entity.Type != 5001)
                    {
                        continue;
                    }
                    var drcResyltInfo = new DrcResultInfo();
                    var usage = objectMgr.UsageMgr.Entities[entity.Id] as Usage;
                    var schm = objectMgr.SchmMgr.Entities[usage.SchmIds.First()] as SchmConn;
                    var conn = objectMgr.CvtyMgr.Entities[usage.EntityConnectivityId] as EntityConn;

                    string keyId;
                    // The key is the design id concatenated with the schematic id, so the same
                    // schematic id in two designs gives distinct keys.
                    keyId = objectMgr.DesignId + schm.Id;

                    drcResyltInfo.KeyID = keyId;
                    drcResyltInfo.DgnId = objectMgr.DesignId;
                    drcResyltInfo.Schm = schm;
                    drcResyltInfo.Cvty = conn;
                    drcResyltInfo.Enty = entity;

                    _netsByEntity.Add(entity.Id, drcResyltInfo);
                }
            }
        }

        /// <summary>
        /// Unlike the entity lookup, missing links are tolerated: the usage, entity and
        /// connectivity fall back to newly constructed empty objects.
        /// </summary>
        private void FindNetBySchm()
        {
            foreach (var objectMgr in _objectMgrs)
            {
                foreach (var ie in objectMgr.SchmMgr.Entities.Values)
                {
                    var schm = ie as SchmConn;
                    if (schm.Type != 5001)
                    {
                        continue;
                    }
                    var drcResyltInfo = new DrcResultInfo();
                    var s = schm as SchmConn;
                    Usage u = new Usage();
                    // Every usage is scanned and the last one whose first schematic id equals this
                    // connection's id is kept; if none matches, u stays the empty Usage created
                    // above.
                    foreach (var item in objectMgr.UsageMgr.Entities.Values)
                    {
                        var tempU = item as Usage;
                        if (tempU.SchmIds.First() == s.Id)
                            u = tempU;
                    }
                    EntityPack ep = new EntityPack();
                    if (objectMgr.EntyMgr.Entities.ContainsKey(u.Id))
                        ep = objectMgr.EntyMgr.Entities[u.Id] as EntityPack;
                    EntityConn e = new EntityConn();
                    if (u.EntityConnectivityId != null && objectMgr.CvtyMgr.Entities.ContainsKey(u.EntityConnectivityId))
                        e = objectMgr.CvtyMgr.Entities[u.EntityConnectivityId] as EntityConn;
                    string keyId;
                    keyId = objectMgr.DesignId + schm.Id;

                    drcResyltInfo.KeyID = keyId;
                    drcResyltInfo.DgnId = objectMgr.DesignId;
                    drcResyltInfo.Schm = schm;
                    drcResyltInfo.Cvty = e;
                    drcResyltInfo.Enty = ep;

                    // Keyed by the bare schematic id, which is how NetUnconnectedCheck resolves
                    // ChildIds keys.
                    _netsBySchm.Add(s.Id, drcResyltInfo);
                }
            }
        }
    }
}

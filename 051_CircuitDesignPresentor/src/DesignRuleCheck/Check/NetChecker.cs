/*
 * Checks the nets of every design in the document against the rules enabled for the Net result
 * type, and adds DrcResultInfo entries to the Net list of the DrcResult. Check builds a manager
 * bundle for each usable design. Before any rule runs, it fills two lookup maps over the entities
 * and schematic items of type 5001, and the rules read only those maps. The two maps hold separate
 * DrcResultInfo objects. Rules that report an existing entry set its Msg and add that same object
 * to the results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Report;

namespace CircuitDesignPresentor.DesignRuleCheck.Check
{
    /// <summary>
    /// Runs the net rule checks selected for DrcResultType.Net, working from two maps built
    /// once per run: nets keyed by entity id and nets keyed by schematic id.
    /// </summary>
    class NetChecker:Checker 
    {
        #region Variables
        /// <summary>
        /// One manager bundle per design that has all its managers and an object map entry; the
        /// bundles are rebuilt on each Check call.
        /// </summary>
        List<ObjectMgr> _objectMgrs;
        /// <summary>
        /// Net entries keyed by net entity id across all designs, filled by FindNetByEntity.
        /// </summary>
        Dictionary<string, DrcResultInfo> _netsByEntity;
        /// <summary>
        /// Net entries keyed by schematic item id, filled by FindNetBySchm. These are different
        /// objects from the entries in _netsByEntity.
        /// </summary>
        Dictionary<string, DrcResultInfo> _netsBySchm;
        #endregion

        #region Constructors
        public NetChecker(DrcDocument doc, DrcResultType rt): base(doc, rt) { }
        #endregion

        #region Methods
        /// <summary>
        /// Calls the base with a null map and returns early when there is no design map. CheckMap
        /// must hold a Net entry, because the dictionary indexer throws for a missing key.
        /// </summary>
        public override void Do(BackgroundWorker bw, ref int progress, DrcResult dr, Dictionary<DrcResultType, List<string>> CheckMap)
        {
            base.Do(bw, ref progress, dr, null);
            if (_doc.DesignMap == null) return;
            _checkList = CheckMap[DrcResultType.Net];
            Check(ref progress, dr);
        }

        protected override void Check(ref int progress, DrcResult dr, List<ObjectInfo> ois = null)
        {
            _objectMgrs = new List<ObjectMgr>();
            foreach (string key in _doc.DesignMap.Keys)
            {
                DesignDB designDB = _doc.DesignMap[key];
                if (designDB == null) continue;
                if (_doc.ModelMgr.ContainsKey(designDB.SchematicConnMgrId) == false) continue;
                if (_doc.ModelMgr.ContainsKey(designDB.EntityConnMgrId) == false) continue;
                if (_doc.ModelMgr.ContainsKey(designDB.EntityMgrId) == false) continue;
                if (_doc.ModelMgr.ContainsKey(designDB.DesignUsageMgrId) == false) continue;
                if (_doc.ObjectMap.ContainsKey(key) == false) continue;
                ObjectMgr objectMgr = new ObjectMgr();
                objectMgr.DesignId = key;
                objectMgr.SchmMgr = _doc.ModelMgr[designDB.SchematicConnMgrId];
                objectMgr.CvtyMgr = _doc.ModelMgr[designDB.EntityConnMgrId];
                objectMgr.EntyMgr = _doc.ModelMgr[designDB.EntityMgrId];
                objectMgr.UsageMgr = _doc.ModelMgr[designDB.DesignUsageMgrId];
                objectMgr.ObjectInfos = _doc.ObjectMap[key];
                _objectMgrs.Add(objectMgr);
            }
            // Both maps are recreated and filled before any rule runs, because every rule reads
            // them and none rebuilds them.
            _netsByEntity = new Dictionary<string, DrcResultInfo>();
            FindNetByEntity();
            _netsBySchm = new Dictionary<string, DrcResultInfo>();
            FindNetBySchm();


            // The rules run in this fixed order and all append to the same Net list.
            if (_checkList.Contains(DrcList.DuplicateNetName)) DuplicateNetNameCheck(dr);
            if (_checkList.Contains(DrcList.NetToDrivingSourceConnection)) PowerConnectionCheck(dr);
            if (_checkList.Contains(DrcList.NetToPinConnection)) PinConnectionCheck(dr);
            if (_checkList.Contains(DrcList.NetUnconnected)) NetUnconnectedCheck(dr);
            if (_checkList.Contains(DrcList.NetDifferentThickness)) ThicknessCheck(dr);
        }
        #region Checks
        /// <summary>
        /// Compares net entity names across all designs together, because _netsByEntity spans every
        /// design. The first net with a name is kept and each later net with that name is reported,
        /// so three nets with the same name give two findings. The dictionary's enumeration order
        /// decides which net counts as first.
        /// </summary>
        private void DuplicateNetNameCheck(DrcResult dr)
        {
            Dictionary<string, string> netNames = new Dictionary<string, string>();
            foreach (DrcResultInfo resInfo in _netsByEntity.Values)
            {
                if (netNames.ContainsKey(resInfo.Enty.Name) == false) netNames.Add(resInfo.Enty.Name, resInfo.Enty.Name);
                else
                {
                    // Sets the message on the shared DrcResultInfo; the pin check reports the same
                    // net with an entry of its own, so neither message replaces the other.
                    resInfo.Msg = _doc.Drm.DupNetName;
                    dr.ResultMap[DrcResultType.Net].Add(resInfo);
                }
            }
        }

        private void PowerConnectionCheck(DrcResult dr)
        {
            
        }

        /// <summary>
        /// Reports each net whose connectivity has no match ids. The report is a new DrcResultInfo
        /// that copies the net's fields and key, so the shared map entry keeps its own message.
        /// </summary>
        private void PinConnectionCheck(DrcResult dr)
        {
            foreach (DrcResultInfo resInfo in _netsByEntity.Values)
            {
                if (resInfo.Cvty.MatchIds.Count == 0)
                {
                    //결과 추가
                    var pinInfo = new DrcResultInfo(resInfo.DgnId, resInfo.Schm, resInfo.Cvty, resInfo.Enty, _doc.Drm.DisconnNetPin) { KeyID = resInfo.KeyID };
                    dr.ResultMap[DrcResultType.Net].Add(pinInfo);
                }
            }
        }

        /// <summary>
        /// For each net in _netsBySchm that has child ids, examines the children that are
        /// themselves nets in the map. A child is accepted when it has exactly two matches, when it
        /// has one match and either glue point is glued, or when both glue points are glued;
        /// otherwise the parent net is reported. Example: a child with no matches and glue counts 1
        /// and 0 is reported, and so is a child with one match and counts 0 and 0.
        /// </summary>
        private void NetUnconnectedCheck(DrcResult dr)
        {
            foreach (DrcResultInfo resInfo in _netsBySchm.Values)
            {
                SchmConn net = resInfo.Schm;
                if (net.ChildIds.Count == 0) continue;

                Dictionary<string, string> markMap = new Dictionary<string, string>();
                foreach (string childId in net.ChildIds.Keys)
                {
                    // The mark holds the parent net's id, so after the first finding the remaining
                    // children are skipped and each net is reported at most once.
                    if (markMap.ContainsKey(resInfo.Schm.Id)) continue;
                    if (_netsBySchm.ContainsKey(childId) == false) continue;
                    SchmConn childNet = _netsBySchm[childId].Schm;
                    if (childNet.MatchIds.Count == 2) continue;
                    // Reads the glue counts of the child's first two glue points.
                    int gp1 = childNet.GluePoints[0].Glueiers.Count;
                    int gp2 = childNet.GluePoints[1].Glueiers.Count;
                    if (childNet.MatchIds.Count == 1 && (gp1 > 0 || gp2 > 0)) continue;
                    if (gp1 > 0 && gp2 > 0) continue;

                    markMap.Add(resInfo.Schm.Id, resInfo.Schm.Id);
                    //결과 추가
                    resInfo.Msg = _doc.Drm.UnConnNetBranch;
                    dr.ResultMap[DrcResultType.Net].Add(resInfo);
                }
            }
        }

        private void ThicknessCheck(DrcResult dr)
        {
        }
        #endregion

        #region Subs
        /// <summary>
        /// For each entity of type 5001, finds its usage under the entity's own id. The first
        /// schematic id of that usage gives the placement, and the usage's connectivity id gives
        /// the connectivity; one entry is stored per entity id. Each such entity needs a usage with
        /// at least one schematic id and a stored connectivity, because the dictionary indexers
        /// throw otherwise. Add throws if two designs share an entity id.
        /// </summary>
        private void FindNetByEntity()
        {
            foreach (ObjectMgr om in _objectMgrs)
            {
                foreach (ICircuitEntity enty in om.EntyMgr.Entities.Values)
                {
                    EntityPack netEnty = enty as EntityPack;
                    if (netEnty.Type != 5001) continue;

                    DrcResultInfo resInfo = new DrcResultInfo();
                    Usage netUsage = om.UsageMgr.Entities[netEnty.Id] as Usage;
                    SchmConn netSchm = om.SchmMgr.Entities[netUsage.SchmIds.First()] as SchmConn;
                    EntityConn netCvty = om.CvtyMgr.Entities[netUsage.EntityConnectivityId] as EntityConn;
                    string keyId = om.DesignId + netSchm.Id;
                    resInfo.KeyID = keyId;
                    resInfo.DgnId = om.DesignId;
                    resInfo.Schm = netSchm;
                    resInfo.Cvty = netCvty;
                    resInfo.Enty = netEnty;
                    _netsByEntity.Add(netEnty.Id, resInfo);
                }
            }
        }

        /// <summary>
        /// For each schematic item of type 5001, scans every usage for one whose first schematic id
        /// equals the item's id. When no usage, entity or connectivity is found, newly constructed
        /// Usage, EntityPack or EntityConn objects are used in their place. Each entry is keyed by
        /// the schematic item's id.
        /// </summary>
        private void FindNetBySchm()
        {
            foreach (ObjectMgr om in _objectMgrs)
            {
                foreach (ICircuitEntity enty in om.SchmMgr.Entities.Values)
                {
                    SchmConn netSchm = enty as SchmConn;
                    if (netSchm.Type != 5001) continue;

                    DrcResultInfo resInfo = new DrcResultInfo();
                    SchmConn schmEnty = netSchm;
                    Usage netUsage = new Usage();
                    foreach (ICircuitEntity ice in om.UsageMgr.Entities.Values)
                    {
                        Usage usageEnty = ice as Usage;
                        // The loop has no break, so a later matching usage replaces an earlier one
                        // and the last match wins.
                        if (usageEnty.SchmIds.First() == schmEnty.Id) netUsage = usageEnty;
                    }

                    EntityPack netEnty = new EntityPack();
                    if (om.EntyMgr.Entities.ContainsKey(netUsage.Id)) netEnty = om.EntyMgr.Entities[netUsage.Id] as EntityPack;
                    EntityConn netCvty = new EntityConn();
                    if (netUsage.EntityConnectivityId != null && om.CvtyMgr.Entities.ContainsKey(netUsage.EntityConnectivityId)) netCvty = om.CvtyMgr.Entities[netUsage.EntityConnectivityId] as EntityConn;
                    // The key is built the same way as in FindNetByEntity, so both maps give the
                    // same KeyID for the same placement.
                    string keyId = om.DesignId + netSchm.Id;
                    resInfo.KeyID = keyId;
                    resInfo.DgnId = om.DesignId;
                    resInfo.Schm = netSchm;
                    resInfo.Cvty = netCvty;
                    resInfo.Enty = netEnty;
                    _netsBySchm.Add(schmEnty.Id, resInfo);
                }
            }
        }
        #endregion
        #endregion
    }
}

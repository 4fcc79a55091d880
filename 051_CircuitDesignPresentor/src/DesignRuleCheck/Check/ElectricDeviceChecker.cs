/*
 * Checks the electric devices of every design in the document against the rules enabled in the
 * check map, and adds one DrcResultInfo per finding to the ElectricDevice list of the DrcResult.
 * Do picks the rule list and calls Check. Check first gathers an ObjectMgr for each design that
 * has all four model managers and an object map entry; the ObjectMgr bundles the schematic,
 * connectivity, entity and usage managers. Each enabled rule then walks those bundles, resolving a
 * device from its schematic item to its connectivity to its entity, and follows the same chain for
 * each child pin. Every finding is keyed by the design id joined with the device's schematic id,
 * so all findings for one device share a key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Report;

namespace CircuitDesignPresentor.DesignRuleCheck.Check
{
    /// <summary>
    /// Runs the electric-device rule checks selected for DrcResultType.ElectricDevice and adds
    /// one DrcResultInfo per finding to that result list.
    /// </summary>
    class ElectricDeviceChecker:Checker 
    {
        #region Variables
        /// <summary>
        /// Per-design manager bundles, read by every rule method. The list is null until Check
        /// first runs and is rebuilt at the start of each Check call.
        /// </summary>
        List<ObjectMgr> _objectMgrs;
        #endregion

        #region Constructors
        public ElectricDeviceChecker(DrcDocument doc, DrcResultType rt): base(doc, rt) { }
        #endregion

        #region Methods
        /// <summary>
        /// Calls the base with a null check map, then stops if the document has no design map.
        /// CheckMap must hold an ElectricDevice entry, because the dictionary indexer throws for a
        /// missing key. That entry's list becomes _checkList, which Check reads.
        /// </summary>
        public override void Do(BackgroundWorker bw, ref int progress, DrcResult dr, Dictionary<DrcResultType, List<string>> CheckMap)
        {
            base.Do(bw, ref progress, dr, null);
            if (_doc.DesignMap == null) return;
            _checkList = CheckMap[DrcResultType.ElectricDevice];
            Check(ref progress, dr);
        }

        protected override void Check(ref int progress, DrcResult dr, List<ObjectInfo> ois = null)
        {
            // A new list is made on each run, so bundles from an earlier run are dropped.
            _objectMgrs = new List<ObjectMgr>();
            foreach (string key in _doc.DesignMap.Keys)
            {
                DesignDB designDB = _doc.DesignMap[key];
                // A design is left out of every rule when its entry is null, when any of its four
                // manager ids is absent from ModelMgr, or when it has no ObjectMap entry; nothing
                // is reported for such a design.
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

            // The rules run in this fixed order and each one appends to the same ElectricDevice
            // list, so findings appear grouped by rule in this order.
            if (_checkList.Contains(DrcList.DuplicateElectricDevPinName)) DuplicatePinNameCheck(dr);
            if (_checkList.Contains(DrcList.DuplicateElectricDevLocation)) DuplicateLocationCheck(dr);
            if (_checkList.Contains(DrcList.ElectricDevPinMapping)) PinMappingCheck(dr);
            if (_checkList.Contains(DrcList.ElectricDevPinToWireNetConnection)) PinToWireNetConnectionCheck(dr);
            if (_checkList.Contains(DrcList.ElectricDevPinToPowerGroundConnection)) PinToPowerGroundConnectionCheck(dr);
            if (_checkList.Contains(DrcList.ElectricDevToLibraryConnection)) LibraryConnectionCheck(dr);
        }
        #region Checks
        /// <summary>
        /// Handles each schematic item of type 2001 that has child ids. Each child is resolved to
        /// its pin entity, and pin names are tracked in a dictionary local to that device. The
        /// first pin with a given name is recorded and each later pin with that name is reported,
        /// so a name used three times gives two findings. Children whose schematic item,
        /// connectivity or pin entity can't be found are skipped.
        /// </summary>
        private void DuplicatePinNameCheck(DrcResult dr)
        {
            foreach (ObjectMgr om in _objectMgrs)
            {
                foreach (ICircuitEntity schmEnty in om.SchmMgr.Entities.Values)
                {
                    SchmConn devSchm = schmEnty as SchmConn;
                    if (devSchm == null) continue;
                    if (devSchm.Type != 2001) continue;
                    if (devSchm.ChildIds == null) continue;
                    if (devSchm.ChildIds.Count == 0) continue;

                    Dictionary<string, string> pinNames = new Dictionary<string, string>();
                    foreach (string childId in devSchm.ChildIds.Keys)
                    {
                        SchmConn pinSchm = om.SchmMgr.Find<SchmConn>(childId);
                        if (pinSchm == null) continue;
                        EntityConn pinCvty = om.CvtyMgr.Find<EntityConn>(pinSchm.EntityConnId);
                        if (pinCvty == null) continue;
                        PinEntity pinEnty = om.EntyMgr.Find<PinEntity>(pinCvty.EntityId);
                        if (pinEnty == null) continue;

                        // The dictionary's default comparer is ordinal and case-sensitive, so
                        // names that differ only in case don't count as duplicates.
                        if (pinNames.ContainsKey(pinEnty.Name) == false) pinNames.Add(pinEnty.Name, pinEnty.Name);
                        else
                        {
                            //결과 추가
                            DrcResultInfo resultInfo = null;
                            string keyId = om.DesignId + devSchm.Id;
                            // Cvty and Enty refer to the repeated pin, while Schm is the owning
                            // device.
                            resultInfo = new DrcResultInfo { KeyID = keyId, DgnId = om.DesignId, Schm = devSchm, Cvty = pinCvty, Enty = pinEnty, Msg = _doc.Drm.DupElectricDevPin };
                            dr.ResultMap[DrcResultType.ElectricDevice].Add(resultInfo);
                        }
                    }
                }
            }
        }

        private void DuplicateLocationCheck(DrcResult dr)
        {

        }

        /// <summary>
        /// Reports connected pins of a device that appear in neither the on nor the off pin table
        /// of the device entity. A pin counts as connected when its connectivity has at least one
        /// match id. A device whose connectivity or DeviceEntity can't be resolved is skipped
        /// entirely.
        /// </summary>
        private void PinMappingCheck(DrcResult dr)
        {
            foreach (ObjectMgr om in _objectMgrs)
            {
                foreach (KeyValuePair<string, ICircuitEntity> iCircuitSsmEntityPair in om.SchmMgr.Entities)
                {
                    SchmConn devSchm = iCircuitSsmEntityPair.Value as SchmConn;
                    if (devSchm == null) continue;
                    if (devSchm.Type != 2001) continue;
                    if (devSchm.ChildIds == null) continue;
                    if (devSchm.ChildIds.Count == 0) continue;

                    EntityConn devCvty = om.CvtyMgr.Find<EntityConn>(devSchm.EntityConnId);
                    if (devCvty == null) continue;
                    DeviceEntity devEnty = om.EntyMgr.Find<DeviceEntity>(devCvty.EntityId);
                    if (devEnty == null) continue;

                    // Example: with children {a, b, c}, where a and b are listed in the pin
                    // tables, this returns [c]; c is then reported only if its connectivity has
                    // matches.
                    List<string> infoIds = FindUnLinkedPins(devEnty, devSchm);
                    if (infoIds.Count == 0) continue;
                    foreach (string infoId in infoIds)
                    {
                        SchmConn pinSchm = om.SchmMgr.Find<SchmConn>(infoId);
                        if (pinSchm == null) continue;
                        EntityConn pinCvty = om.CvtyMgr.Find<EntityConn>(pinSchm.EntityConnId);
                        if (pinCvty == null) continue;
                        PinEntity pinEnty = om.EntyMgr.Find<PinEntity>(pinCvty.EntityId);
                        if (pinEnty == null) continue;

                        // An unlisted pin that has no connections is not reported.
                        if (pinCvty.MatchIds.Count == 0) continue;

                        //결과 추가
                        DrcResultInfo resultInfo = null;
                        string keyId = om.DesignId + devSchm.Id;
                        resultInfo = new DrcResultInfo { KeyID = keyId, DgnId = om.DesignId, Schm = devSchm, Cvty = pinCvty, Enty = pinEnty, Msg = _doc.Drm.ConnUnmappedPins };
                        dr.ResultMap[DrcResultType.ElectricDevice].Add(resultInfo);
                    }
                }
            }
        }

        private void PinToWireNetConnectionCheck(DrcResult dr)
        {

        }

        /// <summary>
        /// Reports pins that FindIncorrectTypePinEntyIds flags. The helper returns pin entity ids,
        /// and this method uses that same id to look up both the pin's Usage and its PinEntity. A
        /// pin is therefore reported only when a usage is stored under its entity id.
        /// </summary>
        private void PinToPowerGroundConnectionCheck(DrcResult dr)
        {
            foreach (ObjectMgr om in _objectMgrs)
            {
                foreach (KeyValuePair<string, ICircuitEntity> iCircuitSsmEntityPair in om.SchmMgr.Entities)
                {
                    SchmConn devSchm = iCircuitSsmEntityPair.Value as SchmConn;
                    if (devSchm == null) continue;
                    if (devSchm.Type != 2001) continue;
                    if (devSchm.ChildIds == null) continue;
                    if (devSchm.ChildIds.Count == 0) continue;

                    EntityConn devCvty = om.CvtyMgr.Find<EntityConn>(devSchm.EntityConnId);
                    if (devCvty == null) continue;
                    DeviceEntity devEnty = om.EntyMgr.Find<DeviceEntity>(devCvty.EntityId);
                    if (devEnty == null) continue;

                    // The helper can return the same id several times, once per mismatching
                    // neighbour, and each occurrence produces its own finding.
                    List<string> usageIds = FindIncorrectTypePinEntyIds(om, devSchm);
                    if (usageIds.Count == 0) continue;
                    foreach (string usageId in usageIds)
                    {
                        Usage pinUsage = om.UsageMgr.Find<Usage>(usageId);
                        if (pinUsage == null) continue;
                        // Here the pin connectivity comes from the usage, whereas the other pin
                        // checks take it from the pin's schematic item.
                        EntityConn pinCvty = om.CvtyMgr.Find<EntityConn>(pinUsage.EntityConnectivityId);
                        if (pinCvty == null) continue;
                        PinEntity pinEnty = om.EntyMgr.Find<PinEntity>(usageId);
                        if (pinEnty == null) continue;

                        //결과 추가
                        DrcResultInfo resultInfo = null;
                        string keyId = om.DesignId + devSchm.Id;
                        resultInfo = new DrcResultInfo { KeyID = keyId, DgnId = om.DesignId, Schm = devSchm, Cvty = pinCvty, Enty = pinEnty, Msg = _doc.Drm.DrivingSourceConnection };
                        dr.ResultMap[DrcResultType.ElectricDevice].Add(resultInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Walks entities instead of schematic items. Each DeviceEntity of type 2001 whose
        /// LibraryId is null or empty is reported. The device's usage is looked up under the
        /// entity's own id and supplies both the schematic placement and the connectivity. If the
        /// usage, schematic item or connectivity is missing, the device is dropped without a
        /// finding.
        /// </summary>
        private void LibraryConnectionCheck(DrcResult dr)
        {
            foreach (ObjectMgr om in _objectMgrs)
            {
                foreach (ICircuitEntity enty in om.EntyMgr.Entities.Values)
                {
                    DeviceEntity devEnty = enty as DeviceEntity;
                    if (devEnty == null) continue;
                    if (devEnty.Type != 2001) continue;
                    if (string.IsNullOrEmpty(devEnty.LibraryId) == false) continue;
                    Usage devUsage = om.UsageMgr.Find<Usage>(devEnty.Id);
                    if (devUsage == null) continue;
                    // A usage that lists no schematic ids is skipped; only the first schematic
                    // placement is reported.
                    if (devUsage.SchmIds.Any() == false) continue;
                    SchmConn devSchm = om.SchmMgr.Find<SchmConn>(devUsage.SchmIds.First());
                    if (devSchm == null) continue;
                    EntityConn devCvty = om.CvtyMgr.Find<EntityConn>(devUsage.EntityConnectivityId);
                    if (devCvty == null) continue;

                    DrcResultInfo resultInfo = null;
                    string keyId = om.DesignId + devSchm.Id;
                    resultInfo = new DrcResultInfo { KeyID = keyId, DgnId = om.DesignId, Schm = devSchm, Cvty = devCvty, Enty = devEnty, Msg = _doc.Drm.UnConnDevLibrary };
                    dr.ResultMap[DrcResultType.ElectricDevice].Add(resultInfo);
                }
            }
        }
        #endregion

        #region Subs
        /// <summary>
        /// Returns the child ids of the device's schematic item that neither pin table names, in
        /// ChildIds order. A child counts as linked only when its schematic id equals an id stored
        /// in one of the tables.
        /// </summary>
        private List<string> FindUnLinkedPins(DeviceEntity devEnty, SchmConn devSchm)
        {
            List<string> linkedPins = new List<string>();
            // The on-table and off-table results are joined without a second Distinct, so an id
            // found in both tables appears twice; the Contains test below gives the same answer
            // either way.
            linkedPins.AddRange(FindLinkedPins(devEnty.OnPinTable));
            linkedPins.AddRange(FindLinkedPins(devEnty.OffPinTable));

            List<string> unlinkedPins = new List<string>();
            foreach (string childId in devSchm.ChildIds.Keys)
            {
                if (linkedPins.Contains(childId) == false) unlinkedPins.Add(childId);
            }
            return unlinkedPins;
        }

        /// <summary>
        /// Collects every non-empty ReferencePin and every entry of Pins across the table rows,
        /// then removes duplicates. Example: rows (ref a, pins [b]) and (ref empty, pins [b, c])
        /// give [a, b, c]. Each row's Pins must be non-null, because its Count is read.
        /// </summary>
        private List<string> FindLinkedPins(List<LinkedPinData> table)
        {
            List<string> linkedPins = new List<string>();
            foreach (LinkedPinData data in table)
            {
                if (string.IsNullOrEmpty(data.ReferencePin) == false) linkedPins.Add(data.ReferencePin);
                if (data.Pins.Count != 0) linkedPins.AddRange(data.Pins);
            }

            linkedPins = linkedPins.Distinct().ToList();
            return linkedPins;
        }

        /// <summary>
        /// Only pins whose SubType is 1002 or 1008 are considered, and such a pin with no matches
        /// is returned straight away. Otherwise, for each wire connectivity matched to the pin,
        /// every other connectivity on that wire is examined. A neighbour whose PinEntity has the
        /// same SubType is accepted. A neighbour with a different SubType is accepted only if its
        /// parent connectivity leads to a DeviceEntity with the pin's SubType.
        /// </summary>
        private List<string> FindIncorrectTypePinEntyIds(ObjectMgr om, SchmConn devSchm)
        {
            List<string> pinUsageIds = new List<string>();
            foreach (string childId in devSchm.ChildIds.Keys)
            {
                SchmConn pinSchm = om.SchmMgr.Find<SchmConn>(childId);
                if (pinSchm == null) continue;
                EntityConn pinCvty = om.CvtyMgr.Find<EntityConn>(pinSchm.EntityConnId);
                if (pinCvty == null) continue;
                PinEntity pinEnty = om.EntyMgr.Find<PinEntity>(pinCvty.EntityId);
                if (pinEnty == null) continue;

                if (pinEnty.SubType != 1002 && pinEnty.SubType != 1008) continue;
                if (pinCvty.MatchIds.Count == 0) pinUsageIds.Add(pinEnty.Id);
                foreach (string matchId in pinCvty.MatchIds.Keys)
                {
                    EntityConn wireCvty = om.CvtyMgr.Find<EntityConn>(matchId);
                    if (wireCvty == null) continue;
                    foreach (string matchId2 in wireCvty.MatchIds.Keys)
                    {
                        // Skips the starting pin when the wire lists it among its own matches.
                        if (matchId2 == pinCvty.Id) continue;
                        EntityConn matchCvty = om.CvtyMgr.Find<EntityConn>(matchId2);
                        if (matchCvty == null) continue;
                        PinEntity matchEnty = om.EntyMgr.Find<PinEntity>(matchCvty.EntityId);
                        if (matchEnty == null) continue;

                        // Neighbours that are not pins, and neighbours whose parent connectivity
                        // is missing, are ignored. If the parent connectivity resolves but has no
                        // DeviceEntity, the pin is returned.
                        if (matchEnty.SubType == pinEnty.SubType) continue;
                        EntityConn iecEcty = om.CvtyMgr.Find<EntityConn>(matchCvty.ParentId);
                        if (iecEcty == null) continue;
                        DeviceEntity iecEnty = om.EntyMgr.Find<DeviceEntity>(iecEcty.EntityId);
                        if (iecEnty == null)
                        {
                            pinUsageIds.Add(pinEnty.Id);
                            continue;
                        }

                        // Example: a 1002 pin with a 1008 neighbour whose parent device has
                        // SubType 1008 is returned. If that parent device had SubType 1002, the
                        // neighbour would be accepted.
                        if (iecEnty.SubType == pinEnty.SubType) continue;
                        pinUsageIds.Add(pinEnty.Id);
                    }
                }
            }
            return pinUsageIds;
        }
        #endregion
        #endregion
    }
}

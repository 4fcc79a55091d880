/*
 * Runs the electric-device design rule checks on each design in a DrcDocument and appends findings
 * to the ElectricDevice list of a DrcResult. Do reads which checks are enabled from the check map.
 * Check then gathers each design's schematic, connectivity, entity and usage managers into
 * ObjectMgr records held in _objectMgrs. Each enabled sub-check walks those records, following a
 * device's schematic entry to its connectivity entry and then to its entity, and skips any link it
 * cannot resolve. Every finding is a DrcResultInfo keyed by design and device schematic id and
 * carrying a message from the document's message set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;

namespace CircuitDesignPresentor.DesignRuleCheck.Check
{
    /// <summary>
    /// Holds no per-run state except _objectMgrs, which Check rebuilds on every call before any
    /// sub-check reads it.
    /// </summary>
    class ElectricDeviceChecker:Checker
    {
      /// <summary>
      /// Type and SubType codes matched against entries: DevicePackType selects device entries, and
      /// the other two select the pin subtypes that FindIncorrectTypePinEntyIds compares.
      /// </summary>
      private const int DevicePackType = 2001;
      private const int PowerSubType = 1002;
      private const int GroundSubType = 1008;

      /// <summary>
      /// One record per design that passed every lookup in Check; it stays null until Check runs,
      /// so the sub-checks rely on Check filling it first.
      /// </summary>
      private List<ObjectMgr> _objectMgrs;
      public ElectricDeviceChecker(DrcDocument doc, DrcResultType rt)
            :base(doc, rt)
        {

        }

        /// <summary>
        /// CheckMap must hold an entry for DrcResultType.ElectricDevice, otherwise the dictionary
        /// indexer throws before any check runs.
        /// </summary>
        public override void Do(BackgroundWorker bw, ref int progress, DrcResult dr, Dictionary<DrcResultType, List<string>> CheckMap)
        {
            // The base call runs first and receives the same progress reference; if the document
            // has no design map, nothing else happens.
            base.Do(bw, ref progress, dr);

            if (_doc.DesignMap == null)
                return;
            // The enabled check names are stored in _checkList so that Check can decide which
            // sub-checks to run.
            _checkList = CheckMap[DrcResultType.ElectricDevice];
            Check(ref progress, dr);
        }

        /// <summary>
        /// Builds the ObjectMgr list, then runs the enabled sub-checks in a fixed order, each
        /// appending to the same result list.
        /// </summary>
        protected override void Check(ref int progress, DrcResult dr, List<ObjectInfo> ois = null)
        {
            _objectMgrs = new List<ObjectMgr>();
            // A design is kept only if its entry is non-null, all four of its manager ids resolve
            // in ModelMgr, and ObjectMap has an entry under the same key; a design failing any of
            // these is skipped without a result.
            foreach(var key in _doc.DesignMap.Keys)
            {
                var dgn = _doc.DesignMap[key];
                if(dgn == null)
                {
                    continue;
                }
                
                if (!_doc.ModelMgr.ContainsKey(dgn.SchematicConnMgrId) )
                {
                    continue;
                }
                if(!_doc.ModelMgr.ContainsKey(dgn.EntityConnMgrId))
                {
                    continue;
                }
                if(!_doc.ModelMgr.ContainsKey(dgn.EntityMgrId))
                {
                    continue;
                }
                if(!_doc.ModelMgr.ContainsKey(dgn.DesignUsageMgrId))
                {
                    continue;
                }
                if(!_doc.ObjectMap.ContainsKey(key))
                {
                    continue;
                }
                // The managers are fetched only after every ContainsKey test has passed, so the
                // indexers here cannot miss.
                var om = new ObjectMgr();
                om.DesignId = key;
                om.SchmMgr=_doc.ModelMgr[dgn.SchematicConnMgrId];
                om.CvtyMgr = _doc.ModelMgr[dgn.EntityConnMgrId];
                om.EntyMgr = _doc.ModelMgr[dgn.EntityMgrId];
                om.UsageMgr = _doc.ModelMgr[dgn.DesignUsageMgrId];
                om.ObjectInfos = _doc.ObjectMap[key];
                _objectMgrs.Add(om);
            }
            if (_checkList.Contains(DrcList.DuplicateElectricDevPinName))
                DuplicatePinNameCheck(dr);
            if(_checkList.Contains(DrcList.DuplicateElectricDevLocation))
                DuplicateLocationCheck(dr);
            if (_checkList.Contains(DrcList.ElectricDevPinMapping))
                PinMappingCheck(dr);
            if(_checkList.Contains(DrcList.ElectricDevPinToWireNetConnection))
                PinToWireNetConnectionCheck(dr);
            if(_checkList.Contains(DrcList.ElectricDevPinToPowerGroundConnection))
                PinToPowerGroundConnectionCheck(dr);
            if(_checkList.Contains(DrcList.ElectricDevToLibraryConnection))
                LibraryConnectionCheck(dr);
            
        }

       
        /// <summary>
        /// Reports, for each device pack entry, every pin whose name repeats an earlier pin of the
        /// same device; pins that cannot be resolved through schematic, connectivity and entity are
        /// ignored.
        /// </summary>
        private void DuplicatePinNameCheck(DrcResult dr)
        {
            foreach (var om in _objectMgrs)
            {
                foreach (var entity in om.SchmMgr.Entities.Values)
                {
                    var devSchm = entity as SchmConn;
                    if (devSchm == null)
                        continue;
                    if (devSchm.Type != DevicePackType)
                        continue;
                    if (devSchm.ChildIds == null)
                        continue;
                    if (devSchm.ChildIds.Count == 0)
                        continue;
                    // Names are tracked per device, so two different devices may share pin names
                    // without being reported.
                    var pinNames = new Dictionary<string, string>();
                    foreach (var pinConnId in devSchm.ChildIds.Keys)
                    {
                        var pinSchm = om.SchmMgr.Find<SchmConn>(pinConnId);
                        if (pinSchm == null)
                            continue;
                        var pinCvty = om.CvtyMgr.Find<EntityConn>(pinSchm.EntityConnId);
                        if (pinCvty == null)
                            continue;
                        var pinEnty = om.EntyMgr.Find<PinEntity>(pinCvty.EntityId);
                        if (pinEnty == null)
                            continue;
                        // The first pin with a name is recorded; each later one with the same name
                        // is reported, so pins named A, B, A, A give two results.
                        if(!pinNames.ContainsKey(pinEnty.Name))
                        {
                            pinNames.Add(pinEnty.Name, pinEnty.Name);
                            
                            continue;
                        }
                        DrcResultInfo ri = null;

                        // KeyID is built from the design id and the device's schematic id, so all
                        // results for one device share a key even though the pin details differ.
                        var keyId = om.DesignId + devSchm.Id;
                        ri = new DrcResultInfo();
                        ri.KeyID = keyId;
                        ri.DgnId = om.DesignId;
                        ri.Schm = devSchm;
                        ri.Cvty = pinCvty;
                        ri.Enty = pinEnty;
                        ri.Msg = _doc.Drm.DupElectricDevPin;
                        dr.ResultMap[DrcResultType.ElectricDevice].Add(ri);
                    }
                }
            }
        }
 
        private void DuplicateLocationCheck(DrcResult dr)
        {

        }
       
        /// <summary>
        /// Reports pins of a device pack that appear in neither the on nor the off pin table of its
        /// DeviceEntity and that have at least one connectivity match.
        /// </summary>
        private void PinMappingCheck(DrcResult dr)
        {
            foreach (var om in _objectMgrs)
            {

                foreach (var entity in om.SchmMgr.Entities)
                {
                    var devSchm = entity.Value as SchmConn;
                    if (devSchm == null)
                        continue;
                    if (devSchm.Type != DevicePackType)
                        continue;
                    if (devSchm.ChildIds == null)
                        continue;
                    if (devSchm.ChildIds.Count == 0)
                        continue;
                    // The device must resolve from schematic to connectivity to DeviceEntity,
                    // because the pin tables are read from the DeviceEntity.
                    var devCvty = om.CvtyMgr.Find<EntityConn>(devSchm.EntityConnId);
                    if (devCvty == null)
                        continue;
                    var devEnty = om.EntyMgr.Find<DeviceEntity>(devCvty.EntityId);
                    if (devEnty == null)
                        continue;
                    // The returned ids are pin schematic ids taken from the device's ChildIds, so
                    // they are looked up in SchmMgr below.
                    var incorrectPinSchmEntyIds = FindUnLinkedPins(devEnty,devSchm);
                    if (incorrectPinSchmEntyIds.Count == 0)
                        continue;
                    
                    foreach (var pinschmId in incorrectPinSchmEntyIds)
                    {
                        var pinSchm = om.SchmMgr.Find<SchmConn>(pinschmId);
                        if(pinSchm == null)
                            continue;
                        var pinCvty = om.CvtyMgr.Find<EntityConn>(pinSchm.EntityConnId);
                        if (pinCvty == null)
                            continue;
                        var pinEnty = om.EntyMgr.Find<PinEntity>(pinCvty.EntityId);
                        if (pinEnty == null)
                            continue;

                        // An unlisted pin that has no matches is not reported; only unlisted pins
                        // that are connected to something produce a result.
                        if (pinCvty.MatchIds.Count == 0)
                            continue;


                        DrcResultInfo ri = null;


                        
                        var keyId = om.DesignId+ devSchm.Id;
                        ri = new DrcResultInfo();
                        ri.KeyID = keyId;
                        ri.DgnId = om.DesignId;
                        ri.Schm = devSchm;
                        ri.Cvty = pinCvty;
                        ri.Enty = pinEnty;
                        ri.Msg = _doc.Drm.ConnUnmappedPins;
                        dr.ResultMap[DrcResultType.ElectricDevice].Add(ri);
                    }

                }
            }
        }
       
        private void PinToWireNetConnectionCheck(DrcResult dr)
        {
            
        }
      
        /// <summary>
        /// Reports power and ground pins of a device pack that either have no connections or reach
        /// a pin of the other subtype on a device whose SubType differs from the pin's.
        /// </summary>
        private void PinToPowerGroundConnectionCheck(DrcResult dr)
        {
            foreach (var om in _objectMgrs)
            {
                
                foreach (var entity in om.SchmMgr.Entities)
                {
                    var devSchm = entity.Value as SchmConn;
                    if (devSchm == null)
                        continue;
                    if (devSchm.Type != DevicePackType)
                        continue;
                    if (devSchm.ChildIds == null)
                        continue;
                    if (devSchm.ChildIds.Count == 0)
                        continue;
                    var devCvty = om.CvtyMgr.Find<EntityConn>(devSchm.EntityConnId);
                    if (devCvty == null)
                        continue;
                    var devEnty = om.EntyMgr.Find<DeviceEntity>(devCvty.EntityId);
                    if (devEnty == null)
                        continue;
                    // The list may name a pin more than once, one entry for each offending
                    // connection, and each entry yields its own result.
                    var incorrectPinUsageEntyIds = FindIncorrectTypePinEntyIds(om, devSchm);
                    if (incorrectPinUsageEntyIds.Count == 0)
                        continue;
                    foreach (var pinUsageEntyId in incorrectPinUsageEntyIds)
                    {
                        // The returned ids are pin entity ids, and the same id is used to look up
                        // both the Usage and the PinEntity.
                        var pu = om.UsageMgr.Find<Usage>(pinUsageEntyId);
                        if (pu == null)
                            continue;
                        var pinCvty = om.CvtyMgr.Find<EntityConn>(pu.EntityConnectivityId);
                        if (pinCvty == null)
                            continue;
                        var pinEnty = om.EntyMgr.Find<PinEntity>(pinUsageEntyId);
                        if (pinEnty == null)
                            continue;
                        DrcResultInfo ri = null;


                        
                        var keyId = om.DesignId+ devSchm.Id;
                        ri = new DrcResultInfo();
                        ri.KeyID = keyId;
                        ri.DgnId = om.DesignId;
                        ri.Schm = devSchm;
                        ri.Cvty = pinCvty;
                        ri.Enty = pinEnty;
                        ri.Msg = _doc.Drm.DrivingSourceConnection;
                        dr.ResultMap[DrcResultType.ElectricDevice].Add(ri);
                    }
                }
            }
        }
        
        /// <summary>
        /// Reports device pack entities whose LibraryId is null or empty, provided the device has a
        /// usage with at least one schematic id and a resolvable connectivity entry.
        /// </summary>
        private void LibraryConnectionCheck(DrcResult dr)
        {
            foreach (var om in _objectMgrs)
            {

                foreach (var entity in om.EntyMgr.Entities.Values)
                {
                    var dev = entity as DeviceEntity;
                    if (dev == null)
                        continue;
                    if (dev.Type != DevicePackType)
                        continue;
                    if (!string.IsNullOrEmpty(dev.LibraryId))
                        continue;

                    // The usage is looked up by the device entity's own id.
                    var usage = om.UsageMgr.Find<Usage>(dev.Id);
                    if (usage == null)
                        continue;

                    // A usage that lists no schematic ids is skipped.
                    if (!usage.SchmIds.Any())
                        continue;
                    // Only the first schematic id is used, so a device listed under several
                    // schematic ids yields one result.
                    var devSchm = om.SchmMgr.Find<SchmConn>(usage.SchmIds.First());
                    if (devSchm == null)
                        continue;
                    var devCvty = om.CvtyMgr.Find<EntityConn>(usage.EntityConnectivityId);
                    if (devCvty == null)
                        continue;
                    DrcResultInfo ri = null;
                    var keyId = om.DesignId + devSchm.Id;
                    ri = new DrcResultInfo();
                    ri.KeyID = keyId;
                    ri.DgnId = om.DesignId;
                    ri.Schm = devSchm;
                    ri.Cvty = devCvty;
                    ri.Enty = dev;
                    ri.Msg = _doc.Drm.UnConnDevLibrary;
                    dr.ResultMap[DrcResultType.ElectricDevice].Add(ri);
                    
                }
            }
        }
        
        /// <summary>
        /// Returns the device's child pin schematic ids that appear in neither pin table; for
        /// ChildIds {p1, p2, p3} with p1 in the on table and p3 in the off table, the result is
        /// {p2}.
        /// </summary>
        private List<string> FindUnLinkedPins(DeviceEntity devEnty, SchmConn devSchm)
        {
            List<string> linkedPinIds = new List<string>();
            linkedPinIds.AddRange(FindLinkedPins(devEnty.OnPinTable));
            linkedPinIds.AddRange(FindLinkedPins(devEnty.OffPinTable));
            List<string> unlinkedPins = new List<string>();
            // The ids are compared as plain strings, so the tables must hold the same id form as
            // the ChildIds keys.
            foreach(var pinconnId in devSchm.ChildIds.Keys)
            {
                if (!linkedPinIds.Contains(pinconnId))
                    unlinkedPins.Add(pinconnId);
            }
            return unlinkedPins;
        }
        /// <summary>
        /// Collects every non-empty reference pin and every listed pin from one table, removing
        /// duplicates.
        /// </summary>
        private List<string> FindLinkedPins(List<CircuitDesignPackage.Foundation.LinkedPinData> table)
        {
            List<string> entyIds = new List<string>();
            foreach (var lp in table)
            {
                if (!string.IsNullOrEmpty(lp.ReferencePin))
                    entyIds.Add(lp.ReferencePin);
                if (lp.Pins.Count != 0)
                    entyIds.AddRange(lp.Pins);
            }
            // Distinct works only within one table; ids shared by the on and off tables can appear
            // twice in FindUnLinkedPins, which does not affect its Contains test.
            entyIds = entyIds.Distinct().ToList();
            return entyIds;
        }
        /// <summary>
        /// 查看是否有电子器件中定义的power与power pin或者ground与ground pin不匹配的情况
        /// </summary>
        private List<string> FindIncorrectTypePinEntyIds(ObjectMgr om, SchmConn devSchm)
        {
            List<string> entyIds = new List<string>();
            // Each child is resolved from schematic to connectivity to PinEntity; pins that fail
            // to resolve, and pins whose subtype is neither power nor ground, are skipped.
            foreach(var entyId in devSchm.ChildIds.Keys)
            {
                var pinSchm = om.SchmMgr.Find<SchmConn>(entyId);
                if (pinSchm == null)
                    continue;
                var pinCvty = om.CvtyMgr.Find<EntityConn>(pinSchm.EntityConnId);
                if (pinCvty == null)
                    continue;
                var pinEnty = om.EntyMgr.Find<PinEntity>(pinCvty.EntityId);
                if (pinEnty == null)
                    continue;
                if (pinEnty.SubType != PowerSubType && pinEnty.SubType != GroundSubType)
                    continue;
                // A power or ground pin with no matches is reported at once; the loop below then
                // has nothing to visit for it.
                if (pinCvty.MatchIds.Count == 0)
                    entyIds.Add(pinEnty.Id);
                // Each match is a connectivity entry whose own matches list the pins it joins, so
                // the walk goes from pin to match entry and on to the other pins.
                foreach(var matchEntIds in pinCvty.MatchIds.Keys)
                {
                    var matchEntyCvty = om.CvtyMgr.Find<EntityConn>(matchEntIds);
                    if (matchEntyCvty == null)
                        continue;
                    foreach(var subId in matchEntyCvty.MatchIds.Keys)
                    {
                        // The pin being checked also appears in the match entry's list and is
                        // skipped so that it is not compared with itself.
                        if (subId == pinCvty.Id)
                            continue;
                        var subPinCvty = om.CvtyMgr.Find<EntityConn>(subId);
                        if (subPinCvty == null)
                            continue;
                        var subPinEnty = om.EntyMgr.Find<PinEntity>(subPinCvty.EntityId);
                        if (subPinEnty == null)
                            continue;
                        // A joined pin of the same subtype is accepted; only a pin of a different
                        // subtype leads on to its parent device.
                        if (subPinEnty.SubType == pinEnty.SubType)
                            continue;
                        // The parent is found through the joined pin's connectivity ParentId; if
                        // that connectivity entry is missing, the joined pin is passed over.
                        var devCvty = om.CvtyMgr.Find<EntityConn>(subPinCvty.ParentId);
                        if (devCvty == null)
                            continue;
                        // If the parent device entity cannot be found, the pin is reported;
                        // otherwise it is reported only when the device's SubType differs from the
                        // pin's, so a power pin joined to a ground pin on a device whose SubType
                        // equals the power subtype is not reported.
                        var dev = om.EntyMgr.Find<DeviceEntity>(devCvty.EntityId);
                        if(dev == null)
                            entyIds.Add(pinEnty.Id);
                        else
                        {
                            if (dev.SubType != pinEnty.SubType)
                                entyIds.Add(pinEnty.Id);
                        }
                    }
                }
            }
            // Pin entity ids are returned, one per offending connection and one for each
            // unconnected pin.
            return entyIds;
        }

    }
}

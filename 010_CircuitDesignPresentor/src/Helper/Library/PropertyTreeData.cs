/*
 * Builds the property tree for one library part as a flat BindingList<PropertyData>, where rows
 * refer to one another through ID and ParentID. GetTreeListData checks the LibraryInfo, works out
 * the part type and adds root rows with an empty ParentID. It then calls the section builders, and
 * each one appends child rows whose ParentID points at a root or at an earlier row. The type
 * string decides which sections and which rows appear. The sub-part and cavity builders fetch the
 * parts they reference in one batch through DBCommand.GetBaseDatas and DBFindHelper, then add a
 * group row per type and a row per part number. Dictionaries and datas.Any checks keep those rows
 * from repeating.
 */
using CircuitDesignPackage.Data;
// using DialogUI.PopupFromLeft; (no file declares this namespace)
// using DialogUI.PopupFromLeft.Contents; (no file declares this namespace)
// using DialogUI.PopupPage; (no file declares this namespace)
using Lemonade;
using NetDataPkg.LibBaseData;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CircuitDesignPresentor.Helper.Library
{
    public static class PropertyTreeData
    {
        /// <summary>
        /// Entry point for the tree. It returns null when li or any of its LibBase, PhysicalData,
        /// ElectricalData or EtcData parts is null. Otherwise it returns a new list that holds the
        /// three fixed roots plus the sections the type calls for. isLatest is passed to the cavity
        /// and pin builders only.
        /// </summary>
        public static BindingList<PropertyData> GetTreeListData(LibraryInfo li, string pageName, bool isLatest = true)
        {
            if (li == null)
                return null;
            if (li.LibBase == null || li.PhysicalData == null || li.ElectricalData == null || li.EtcData == null)
                return null;

            string parentID = li.LibBase.Id;
            // An empty or null PhysicalData.Type falls back to pageName. For example, Type "" with
            // pageName "Connector" makes every type test below act as for a connector. All type
            // tests are exact, case-sensitive string matches.
            string type = string.IsNullOrEmpty(li.PhysicalData.Type) ? pageName : li.PhysicalData.Type;

            // Root rows carry an ID of the form "<Section>@<section Id>" and an empty ParentID.
            // The section builders rebuild the same string for ParentID, so the prefixes here and
            // in those methods must stay in step.
            BindingList<PropertyData> datas = new BindingList<PropertyData>();
            //Parent는 이곳에서 넣어주자.
            datas.Add(new PropertyData() { ID = "PhysicalData@" + li.PhysicalData.Id, Properties = PropertyPhysical.Physical, Value = string.Empty, ParentID = string.Empty });
            datas.Add(new PropertyData() { ID = "ElectricalData@" + li.ElectricalData.Id, Properties = PropertyElectrical.Electrical, Value = string.Empty, ParentID = string.Empty });
            datas.Add(new PropertyData() { ID = "ETCData@" + li.EtcData.Id, Properties = PropertyEtc.Etc, Value = string.Empty, ParentID = string.Empty });

            if (li.PhysicalData != null)
                SetPhysicalDataTree(datas, li.PhysicalData, type);
            if (li.ElectricalData != null)
                SetElectricalDataTree(datas, li.ElectricalData, type);
            if (li.EtcData != null)
                SetETCDataTree(datas, li.EtcData, type);

            // Only Connector and Housing get a sub-part section. Its children are read from
            // li.RelationData, which may be null; in that case only this empty root is added.
            if (type == "Connector" || type == "Housing")
            {
                // This root's ID uses LibBase.Id. SetChlidDataTree builds its child ParentIDs from
                // "SubPart@" + RelationData.Id, so its rows point at this root only when the two
                // Ids are equal.
                datas.Add(new PropertyData() { ID = "SubPart@" + parentID, Properties = PropertyEtc.SubPart, Value = string.Empty, ParentID = string.Empty });
                SetChlidDataTree(datas, li.RelationData);
            }

            // Joint shares the cavity section with Connector and Housing but gets no sub-part
            // section.
            if (type == "Connector" || type == "Housing" || type == "Joint")
            {
                // Cavity rows take "CavityData@" + each cavity's own ParentId as their ParentID.
                // They land under this root only where that ParentId equals LibBase.Id.
                datas.Add(new PropertyData() { ID = "CavityData@" + parentID, Properties = PropertyCavity.Cavities, Value = string.Empty, ParentID = string.Empty });
                SetCavityDataTree(datas, li, isLatest);
            }

            // Pin rows link to "PinData@" + each pin's ParentId, under the same rule as cavity
            // rows.
            if (type == "Device" || type == "Terminal")
            {
                datas.Add(new PropertyData() { ID = "PinData@" + parentID, Properties = PropertyPin.Pins, Value = string.Empty, ParentID = string.Empty });
                SetPinDataTree(datas, li, isLatest);
            }

            return datas;
        }

        /// <summary>
        /// Adds 13 rows that every type gets, then the rows for at most one type group. Row IDs are
        /// fixed strings without phy.Id, and only ParentID carries the section Id. Filling the same
        /// list twice would therefore give rows with the same ID.
        /// </summary>
        public static void SetPhysicalDataTree(BindingList<PropertyData> datas, PhysicalData phy, string type)
        {
            //ParentID 지정해주기
            datas.Add(new PropertyData() { ID = "PhysicalSize", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.Size, Value = phy.Size, });
            datas.Add(new PropertyData() { ID = "PhysicalWeight", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.Weight, Value = phy.Weight, });
            datas.Add(new PropertyData() { ID = "PhysicalLowTempRange", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.LowTempRange, Value = phy.LowTempRange, });
            datas.Add(new PropertyData() { ID = "PhysicalHighTempRange", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.HighTempRange, Value = phy.HighTempRange, });
            datas.Add(new PropertyData() { ID = "PhysicalLowHumidityRange", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.LowHumidityRange, Value = phy.LowHumidityRange, });
            datas.Add(new PropertyData() { ID = "PhysicalHighHumidityRange", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.HighHumidityRange, Value = phy.HighHumidityRange, });
            datas.Add(new PropertyData() { ID = "PhysicalWaterProofCapability", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.WaterProofCapability, Value = phy.WaterProofCapability, });
            datas.Add(new PropertyData() { ID = "PhysicalThickness", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.Thickness, Value = phy.Thickness, });
            datas.Add(new PropertyData() { ID = "PhysicalWidth", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.Width, Value = phy.Width, });
            datas.Add(new PropertyData() { ID = "PhysicalHeight", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.Height, Value = phy.Height, });
            datas.Add(new PropertyData() { ID = "PhysicalDepth", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.Depth, Value = phy.Depth, });
            datas.Add(new PropertyData() { ID = "PhysicalSpecificWeight", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.SpecificWeight, Value = phy.SpecificWeight, });
            datas.Add(new PropertyData() { ID = "PhysicalInsulatedThickness", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.InsulatedThickness, Value = phy.InsulatedThickness, });

            // The branches form an else-if chain, so a type gets at most one extra group. Types
            // outside all three groups, such as Device or Element, get only the common rows.
            if (type == "Wire" || type == "Cable")
            {
                // Wire and Cable get 11 extra rows, including the conductor cross-section, AWG and
                // diameter limits.
                datas.Add(new PropertyData() { ID = "PhysicalCSA", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.CSA, Value = phy.CSA, });
                datas.Add(new PropertyData() { ID = "PhysicalAWG", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.AWG, Value = phy.AWG, });
                datas.Add(new PropertyData() { ID = "PhysicalSQ_L", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.SQ_L, Value = phy.SQ_L, });
                datas.Add(new PropertyData() { ID = "PhysicalSQ_H", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.SQ_H, Value = phy.SQ_H, });
                datas.Add(new PropertyData() { ID = "PhysicalJCSA", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.JCSA, Value = phy.JCSA, });
                datas.Add(new PropertyData() { ID = "PhysicalMaxDiameter", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.MaxDiameter, Value = phy.MaxDiameter, });
                datas.Add(new PropertyData() { ID = "PhysicalStandardLength", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.StandardLength, Value = phy.StandardLength, });
                datas.Add(new PropertyData() { ID = "PhysicalMinOutSideDiameter", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.MinOutSideDiameter, Value = phy.MinOutSideDiameter, });
                datas.Add(new PropertyData() { ID = "PhysicalMaxOutSideDiameter", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.MaxOutSideDiameter, Value = phy.MaxOutSideDiameter, });
                datas.Add(new PropertyData() { ID = "PhysicalMinCSA", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.MinCSA, Value = phy.MinCSA, });
                datas.Add(new PropertyData() { ID = "PhysicalMaxCSA", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.MaxCSA, Value = phy.MaxCSA, });
            }
            else if (type == "Housing" || type == "Connector")
            {
                // Housing and Connector add only the two insertion rows.
                datas.Add(new PropertyData() { ID = "PhysicalInsertionForce", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.InsertionForce, Value = phy.InsertionForce, });
                datas.Add(new PropertyData() { ID = "PhysicalInsertionSound", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.InsertionSound, Value = phy.InsertionSound, });
            }
            else if (type == "Joint" || type == "Terminal" || type == "Seal")
            {
                // Joint, Terminal and Seal use some of the same IDs as the wire group (for example
                // PhysicalSQ_L). This is possible because one call takes only one branch.
                datas.Add(new PropertyData() { ID = "PhysicalStrip", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.Strip, Value = phy.Strip, });
                datas.Add(new PropertyData() { ID = "PhysicalMinOutSideDiameter", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.MinOutSideDiameter, Value = phy.MinOutSideDiameter, });
                datas.Add(new PropertyData() { ID = "PhysicalMaxOutSideDiameter", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.MaxOutSideDiameter, Value = phy.MaxOutSideDiameter, });
                datas.Add(new PropertyData() { ID = "PhysicalSQ_L", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.SQ_L, Value = phy.SQ_L, });
                datas.Add(new PropertyData() { ID = "PhysicalSQ_H", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.SQ_H, Value = phy.SQ_H, });
                datas.Add(new PropertyData() { ID = "PhysicalMinCSA", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.MinCSA, Value = phy.MinCSA, });
                datas.Add(new PropertyData() { ID = "PhysicalMaxCSA", ParentID = "PhysicalData@" + phy.Id, Properties = PropertyPhysical.MaxCSA, Value = phy.MaxCSA, });
            }
        }

        /// <summary>
        /// Adds six electrical rows under "ElectricalData@" + ele.Id. The value of the
        /// ContactResistance row comes from the member spelled ContactResisTance.
        /// </summary>
        public static void SetElectricalDataTree(BindingList<PropertyData> datas, ElectricalData ele, string type)
        {
            //ParentID 지정해주기
            datas.Add(new PropertyData() { ID = "ElectricalConductorResistance", Properties = PropertyElectrical.ConductorResistance, Value = ele.ConductorResistance, ParentID = "ElectricalData@" + ele.Id });
            datas.Add(new PropertyData() { ID = "ElectricalContactResistance", Properties = PropertyElectrical.ContactResistance, Value = ele.ContactResisTance, ParentID = "ElectricalData@" + ele.Id });
            datas.Add(new PropertyData() { ID = "ElectricalInsulationResistance", Properties = PropertyElectrical.InsulationResistance, Value = ele.InsulationResistance, ParentID = "ElectricalData@" + ele.Id });
            datas.Add(new PropertyData() { ID = "ElectricalCurrentRating", Properties = PropertyElectrical.CurrentRating, Value = ele.CurrentRating, ParentID = "ElectricalData@" + ele.Id });
            datas.Add(new PropertyData() { ID = "ElectricalAllowableCurrent", Properties = PropertyElectrical.AllowableCurrent, Value = ele.AllowableCurrent, ParentID = "ElectricalData@" + ele.Id });
            datas.Add(new PropertyData() { ID = "ElectricalRatedVoltage", Properties = PropertyElectrical.RatedVoltage, Value = ele.RatedVoltage, ParentID = "ElectricalData@" + ele.Id });
            // Only the exact type "Element" gets the Watt row.
            if (type == "Element")
            {
                datas.Add(new PropertyData() { ID = "ElectricalWatt", Properties = PropertyElectrical.Watt, Value = ele.Watt, ParentID = "ElectricalData@" + ele.Id });
            }
        }

        /// <summary>
        /// Adds four ETC rows for every type, plus optional rows first and last, so that row order
        /// depends on type.
        /// </summary>
        public static void SetETCDataTree(BindingList<PropertyData> datas, ETCData etc, string type)
        {
            // WaterProof appears for Housing only, not for Connector, and comes before the shared
            // rows.
            if (type == "Housing")
            {
                datas.Add(new PropertyData() { ID = "ETCWaterProof", Properties = PropertyEtc.WaterProof, Value = etc.WaterProof, ParentID = "ETCData@" + etc.Id });
            }
            datas.Add(new PropertyData() { ID = "ETCPlate", Properties = PropertyEtc.Plate, Value = etc.Plate, ParentID = "ETCData@" + etc.Id });
            datas.Add(new PropertyData() { ID = "ETCMaterial", Properties = PropertyEtc.Material, Value = etc.Material, ParentID = "ETCData@" + etc.Id });
            datas.Add(new PropertyData() { ID = "ETCMaterialCode", Properties = PropertyEtc.MaterialCode, Value = etc.MaterialCode, ParentID = "ETCData@" + etc.Id });
            datas.Add(new PropertyData() { ID = "ETCColor", Properties = PropertyEtc.Color, Value = etc.Color, ParentID = "ETCData@" + etc.Id });

            if (type == "Terminal")
            {
                // The Terminal row is shown as CoreNumber but is filled from etc.WireNum.
                datas.Add(new PropertyData() { ID = "ETCWireNum", Properties = PropertyEtc.CoreNumber, Value = etc.WireNum, ParentID = "ETCData@" + etc.Id });
            }
            if (type == "Wire")
            {
                datas.Add(new PropertyData() { ID = "ETCSubWireNumber", Properties = PropertyEtc.SubWireNumber, Value = etc.SubWireNumber, ParentID = "ETCData@" + etc.Id });
            }
        }

        /// <summary>
        /// Adds sub-part rows in two levels: a group row for each part type under "SubPart@" +
        /// rel.Id, and a part-number row under it. A null rel, a null ChildId or an empty ChildId
        /// adds nothing.
        /// </summary>
        public static void SetChlidDataTree(BindingList<PropertyData> datas, RelationData rel)
        {
            if (rel == null)
                return;

            if (rel.ChildId == null)
                return;

            if (rel.ChildId.Count == 0)
                return;

            //한 파트에 같은 서브파트가 존재할 수 있다. 그런 경우 하나만 조회해 올 수 있도록 처리해준다.
            Dictionary<string, string> subPartIds = new Dictionary<string, string>();
            // Each ChildId entry is split on '/', and the second segment is taken as the sub-part
            // Id. For example, "X/123/2" gives key "123". An entry is kept only when
            // IsValidIndex(1) holds for its split. When an Id repeats, the first full entry is
            // kept.
            foreach (var subPartId in rel.ChildId)
            {
                string[] split = subPartId.Split('/');
                if (split.IsValidIndex(1))
                {
                    string subId = split[1];
                    if (subPartIds.ContainsKey(subId))
                        continue;

                    subPartIds.Add(subId, subPartId);
                }
            }

            // All unique sub-part Ids go to one base-data lookup and one revision lookup, so the
            // loop below does no per-part queries.
            List<string> subIds = new List<string>(subPartIds.Keys);
            string revisionStatus = "Latest";
            string isDeleted = "NotDeleted";
            Dictionary<string, LibraryBasis> subLbs = DBCommand.GetBaseDatas(subIds);
            Dictionary<string, Dictionary<int, LibraryInfo>> subLibs = DBFindHelper.GetLibraryInfoFromRevisionDB(subIds, false);

            // Loops over the keys of subPartIds, so each sub-part Id is handled once.
            foreach (var subId in subPartIds.Keys)
            {
                string refId = subPartIds[subId];
                string[] split = refId.Split('/');
                string subRev = string.Empty;

                if (split.IsValidIndex(2))
                    subRev = split[2];

                LibraryBasis subLb = null;
                // An Id found in neither lookup is skipped. Only the base-data lookup sets subLb,
                // so an Id found only in revision data gets the Revision/Deleted status and is
                // then skipped below as well.
                if (!subLbs.ContainsKey(subId) && !subLibs.ContainsKey(subId))
                    continue;

                if (subLbs.ContainsKey(subId) && !subLibs.ContainsKey(subId))
                {
                    revisionStatus = "Latest";
                    isDeleted = "NotDeleted";
                    subLb = subLbs[subId];
                }
                else if (!subLbs.ContainsKey(subId) && subLibs.ContainsKey(subId))
                {
                    revisionStatus = "Revision";
                    isDeleted = "Deleted";
                }
                else if (subLbs.ContainsKey(subId) && subLibs.ContainsKey(subId))
                {
                    revisionStatus = "Latest";
                    isDeleted = "NotDeleted";
                    subLb = subLbs[subId];
                }
                // Because of the rule above, every row added after this point carries Latest and
                // NotDeleted.
                if (subLb == null)
                    continue;

                // Example: a part with Id "123", Rev "2" and Type "Seal" gets the child ID
                // "PartChild/123/2/Seal/Latest/NotDeleted".
                string child = "PartChild" + "/" + subLb.Id + "/" + subLb.Rev + "/" + subLb.Type + "/" + revisionStatus + "/" + isDeleted;

                // One group row per part type. Its ID also serves as the ParentID of the part row.
                // The datas.Any scan walks the whole list for each sub-part.
                if (!datas.Any(p => p.ID == "Part Type@SubPart@" + rel.Id + "@" + subLb.Type))
                    datas.Add(new PropertyData() { ID = "Part Type@SubPart@" + rel.Id + "@" + subLb.Type, Properties = PropertyEtc.PartType, Value = subLb.Type, ParentID = "SubPart@" + rel.Id });

                // A part row is skipped when a row with the same full child ID is already in the
                // list.
                if (!datas.Any(p => p.ID == child))
                    datas.Add(new PropertyData() { ID = child, Properties = PropertyEtc.SubPartNo, Value = subLb.PARTNo, ParentID = "Part Type@SubPart@" + rel.Id + "@" + subLb.Type });
            }
        }

        /// <summary>
        /// Adds three rows for each pin: a pin-number row with ID item.Id under "PinData@" + the
        /// pin's ParentId, then a name row and a connection row under item.Id. paretnID stays
        /// empty, so pID always comes from item.ParentId. Pins with no ParentId are skipped.
        /// </summary>
        public static void SetPinDataTree(BindingList<PropertyData> datas, LibraryInfo lib, bool isLastest)
        {
            //ParentID 지정해주기
            string paretnID = string.Empty;
            List<PinData> pins = new List<PinData>();
            if (lib == null)
                return;
            if (lib.PinDatas == null)
                return;

            // The loop works on the pins list that ListUtil.Copy is given, not on lib.PinDatas
            // directly.
            ListUtil.Copy(lib.PinDatas, pins);

            if (pins == null)
                return;

            string pID;
            string connPin;
            foreach (PinData item in pins)
            {
                if (item == null)
                    continue;

                pID = string.IsNullOrEmpty(paretnID) ? item.ParentId : paretnID;

                if (string.IsNullOrEmpty(pID))
                    continue;

                // In latest mode only pins whose Id is listed in RelationData.PinIds are shown.
                // Without RelationData no pin is listed, so none is shown in latest mode.
                if (isLastest == true && (lib.RelationData == null || lib.RelationData.PinIds.Contains(item.Id) == false))
                    continue;

                // The pin's own Id becomes a tree ID here, so each pin Id needs to be unique in
                // the list for its child rows to link to the right parent.
                datas.Add(new PropertyData() { ID = item.Id, Properties = PropertyPin.PinNo, Value = item.PinNo, ParentID = "PinData@" + pID, });
                // The name row ID joins PinNo and PinName with no separator. For example, PinNo
                // "1" and PinName "GND" give "Pin1GND".
                datas.Add(new PropertyData() { ID = "Pin" + item.PinNo + item.PinName, Properties = PropertyPin.PinName, Value = item.PinName, ParentID = item.Id, });

                connPin = string.Empty;
                // Joins ConnectionPin with ", ", so ["3","5"] becomes "3, 5". A first entry that
                // is an empty string leaves connPin empty, so ["","5"] becomes "5". ConnectionPin
                // must not be null here, because this loop has no null check, unlike the cavity
                // code.
                foreach (var conPin in item.ConnectionPin)
                {
                    if (connPin == string.Empty)
                        connPin = conPin;
                    else
                        connPin = connPin + ", " + conPin;
                }

                // Uses the value joined above, which is an empty string when the pin has no
                // connections.
                datas.Add(new PropertyData() { ID = "Pin" + item.PinNo + "PinConnection", Properties = PropertyPin.ConnectionPin, Value = connPin, ParentID = item.Id });
            }
        }

        /// <summary>
        /// Gathers the FirstItem of every pair in every cavity's AttachMap, across all keys. These
        /// are the attached part Ids for the batch lookups. Null or empty Ids are dropped, but
        /// duplicates are kept. For example, one seal attached in two cavities is listed twice.
        /// </summary>
        private static List<string> GetAttachIds(List<CavityData> cavities)
        {
            List<string> ids = new List<string>();
            foreach (CavityData cav in cavities)
            {
                if (cav.AttachMap == null)
                    continue;

                if (cav.AttachMap.Count == 0)
                    continue;

                // Each AttachMap key, such as a seal or terminal category, maps to a list of
                // pairs. Only the Id in each pair is collected here.
                foreach (string key in cav.AttachMap.Keys)
                {
                    foreach (var child in cav.AttachMap[key])
                    {
                        if (string.IsNullOrEmpty(child.FirstItem))
                            continue;
                        else
                            ids.Add(child.FirstItem);
                    }
                }
            }

            // The result can be empty, for example when no cavity has attachments. It is passed
            // unchanged to both lookups.
            return ids;
        }

        /// <summary>
        /// Adds one subtree per cavity number: a cavity row, five property rows, and then attached
        /// parts grouped by type. Attached parts are looked up in one batch before the loop.
        /// Cavities are handled in ascending CavityNo order. As with pins, each cavity's own
        /// ParentId selects the root.
        /// </summary>
        public static void SetCavityDataTree(BindingList<PropertyData> datas, LibraryInfo lib, bool isLatest)
        {
            //ParentID 지정해주기
            string paretnID = string.Empty;
            List<CavityData> cavs = new List<CavityData>();
            if (lib == null)
                return;
            if (lib.CavityDatas == null)
                return;

            ListUtil.Copy(lib.CavityDatas, cavs);
            if (cavs == null)
                return;

            //Attach된 LibraryInfo를 가져오자. LibraryBasis,RevisionBasis
            List<string> attachIds = GetAttachIds(cavs);
            // The Ids come from all cavities, including ones the latest filter drops below. The
            // lookup therefore fetches their data even though those cavities add no rows.
            Dictionary<string, LibraryBasis> subLbs = DBCommand.GetBaseDatas(attachIds);
            //Revision
            Dictionary<string, Dictionary<int, LibraryInfo>> subRevs = DBFindHelper.GetLibraryInfosThatWantToBringFromRevisionDB(attachIds, true, false, false, false, false);
            // OrderBy keeps the input order among equal CavityNo values, so the first cavity
            // listed for a number is the one the check below keeps.
            List<CavityData> cavDatas = cavs.OrderBy(c => c.CavityNo).ToList();

            // Tracks cavity numbers already added. A second cavity with the same CavityNo is
            // skipped whole, including its attachments.
            Dictionary<int, int> cavNos = new Dictionary<int, int>();

            string pID;
            string revisionStatus;
            string isDeleted;
            Dictionary<string, string> nonDupDic;
            string chdId;
            string cavType;

            foreach (CavityData item in cavDatas)
            {
                if (item == null)
                    continue;
                pID = string.IsNullOrEmpty(paretnID) ? item.ParentId : paretnID;

                if (string.IsNullOrEmpty(pID))
                    continue;

                // Latest mode keeps only cavities whose Id is listed in RelationData.CavityIds,
                // so none is kept when RelationData is null.
                if (isLatest == true && (lib.RelationData == null || lib.RelationData.CavityIds.Contains(item.Id) == false))
                    continue;

                if (cavNos.ContainsKey(item.CavityNo))
                    continue;

                cavNos.Add(item.CavityNo, item.CavityNo);

                // The cavity row uses the cavity Id as its tree ID, and its Value is the numeric
                // CavityNo, not a string.
                datas.Add(new PropertyData() { ID = item.Id, Properties = PropertyCavity.CavityNo, Value = item.CavityNo, ParentID = "CavityData@" + pID });

                // Property row IDs start with "Cavity" + CavityNo. For example, cavity 3 gives
                // "Cavity3cavityPlate". These stay unique because the check above allows each
                // number only once.
                datas.Add(new PropertyData() { ID = "Cavity" + item.CavityNo + "cavityAllowLowDiameter", Properties = PropertyCavity.AllowLowDiameter, Value = item.AllowLowDiameter, ParentID = item.Id });
                datas.Add(new PropertyData() { ID = "Cavity" + item.CavityNo + "cavityAllowHighDiameter", Properties = PropertyCavity.AllowHighDiameter, Value = item.AllowHighDiameter, ParentID = item.Id });
                datas.Add(new PropertyData() { ID = "Cavity" + item.CavityNo + "cavityPlate", Properties = PropertyCavity.Plate, Value = item.Plate, ParentID = item.Id });
                datas.Add(new PropertyData() { ID = "Cavity" + item.CavityNo + "cavitySealType", Properties = PropertyCavity.SealType, Value = item.SealType, ParentID = item.Id });

                string strCons = string.Empty;
                if (item.ConnectionCavity != null)
                {
                    foreach (var conCav in item.ConnectionCavity)
                    {
                        if (strCons == string.Empty)
                            strCons = conCav;
                        else
                            strCons = strCons + ", " + conCav;
                    }
                }
                // Joined in the same way as pin connections, for example ["2","4"] becomes "2, 4".
                // A null ConnectionCavity gives an empty value.
                datas.Add(new PropertyData() { ID = "Cavity" + item.CavityNo + "Connectioncavity", Properties = PropertyCavity.ConnectionCavity, Value = strCons, ParentID = item.Id });

                // These checks come after the property rows, so a cavity with no attachments still
                // shows its properties and connection row.
                if (item.AttachMap == null)
                    continue;

                if (item.AttachMap.Count == 0)
                    continue;

                // nonDupDic is reset for each cavity, so each cavity gets its own group rows per
                // type.
                nonDupDic = new Dictionary<string, string>();
                revisionStatus = "Latest";
                isDeleted = "NotDeleted";

                cavType = string.Empty;
                // cavSubTypes is reset for each AttachMap key. It removes a repeated Id within one
                // key only, not across keys.
                foreach (var cavType2 in item.AttachMap.Keys)
                {
                    Dictionary<string, string> cavSubTypes = new Dictionary<string, string>();

                    foreach (Pair<string, int> attachIdMap in item.AttachMap[cavType2])
                    {
                        LibraryBasis subLb = null;
                        string subId = attachIdMap.FirstItem;
                        int quantity = attachIdMap.SecondItem;

                        if (subLbs == null)
                            continue;

                        if (subRevs == null)
                            continue;

                        if (cavSubTypes.ContainsKey(subId))
                            continue;

                        cavSubTypes.Add(subId, subId);

                        // The status rules match SetChlidDataTree. A part missing from the
                        // base-data lookup ends with subLb null and adds no row.
                        if (!subLbs.ContainsKey(subId) && !subRevs.ContainsKey(subId))
                            continue;

                        if (subLbs.ContainsKey(subId) && !subRevs.ContainsKey(subId))
                        {
                            revisionStatus = "Latest";
                            isDeleted = "NotDeleted";
                            subLb = subLbs[subId];
                        }
                        else if (!subLbs.ContainsKey(subId) && subRevs.ContainsKey(subId))
                        {
                            revisionStatus = "Revision";
                            isDeleted = "Deleted";
                        }
                        else if (subLbs.ContainsKey(subId) && subRevs.ContainsKey(subId))
                        {
                            revisionStatus = "Latest";
                            isDeleted = "NotDeleted";
                            subLb = subLbs[subId];
                        }

                        if (subLb == null)
                            continue;

                        // Seal keys group by the part's SubType, and every other key groups by
                        // Type. So a part under "WireSeal" with SubType "Rubber" is listed under
                        // "Rubber".
                        if (cavType2 == "WireSeal" || cavType2 == "BlankSeal")
                            cavType = subLb.SubType;
                        else
                            cavType = subLb.Type;

                        // Example: cavity 3 holding part "T1" at Rev "2" of type "Terminal" gives
                        // "3/T1/2/Terminal/Latest/NotDeleted".
                        chdId = item.CavityNo +
                                 "/" +
                                 subLb.Id +
                                 "/" +
                                 subLb.Rev +
                                 "/" +
                                 cavType +
                                 "/" +
                                 revisionStatus +
                                 "/" +
                                 isDeleted;


                        // The group row ID, such as "3@CavityChild@Terminal", is the ParentID of
                        // the part rows below. It is added only the first time that type appears
                        // in this cavity.
                        if (!nonDupDic.ContainsKey(item.CavityNo + "@CavityChild@" + cavType))
                        {
                            datas.Add(new PropertyData() { ID = item.CavityNo + "@CavityChild@" + cavType, Properties = PropertyEtc.Type, Value = cavType, ParentID = item.Id });
                            nonDupDic.Add(item.CavityNo + "@CavityChild@" + cavType, item.CavityNo + "@CavityChild@" + cavType);
                        }

                        // Part rows are not checked against datas. The same part under two
                        // AttachMap keys that resolve to the same cavType therefore adds two rows
                        // with the same ID.
                        datas.Add(new PropertyData() { ID = chdId, Properties = PropertyEtc.PartNo, Value = subLb.PARTNo, ParentID = item.CavityNo + "@CavityChild@" + cavType });
                    }
                }
            }
        }

        /// <summary>
        /// Walks treeData and records the IDs of the physical, electrical, ETC and sub-part root
        /// rows by matching each row's Properties value. When more than one row matches the same
        /// root property, the later row's ID is the one kept.
        /// </summary>
        public static void GetTreeData(BindingList<PropertyData> treeData, PropertyData phy, ElectricalData ele, ETCData etc, List<CavityData> cavitys, List<PinData> pins, List<RelationData> rels)
        {
            string phyId = string.Empty;
            string eleId = string.Empty;
            string etcId = string.Empty;
            string subPartId = string.Empty;
            // Rows that match none of the four root properties, such as cavity or pin rows, fall
            // through every branch and change nothing.
            foreach (PropertyData d in treeData)
            {
                if (d.Properties == PropertyPhysical.Physical)
                {
                    phyId = d.ID;
                }
                else if (d.Properties == PropertyElectrical.Electrical)
                {
                    eleId = d.ID;
                }
                else if (d.Properties == PropertyEtc.Etc)
                {
                    etcId = d.ID;
                }
                else if (d.Properties == PropertyEtc.SubPart)
                {
                    subPartId = d.ID;
                }
            }
        }
    }
}

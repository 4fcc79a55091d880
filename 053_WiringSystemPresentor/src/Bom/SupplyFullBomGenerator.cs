/*
 * Builds a supply bill of materials for a list of part numbers from shared wire and connector
 * lists, and also collects terminal-to-wire combination records. GetSupplyFullBOM loads its inputs
 * and the part-library lookups into static fields, then calls SupplyFBomCreate. For each part
 * number, SupplyFBomCreate maps connector pins to the wires that pass that part's option
 * expression and turns those pins into housing, retainer, blanking, terminal and seal rows. It
 * then adds wire rows and joint terminal combinations, merging rows across part numbers by
 * internal number. Lookup failures collect in a static error map that is shown in a modal dialog
 * before the sorted rows are returned. All state is static, so SupplyFBomCreate and the helpers
 * depend on GetSupplyFullBOM having filled the fields first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;
using DevExpress.XtraSplashScreen;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// Static generator with no instance state: each run overwrites the static fields, so two runs
    /// at the same time would interfere with each other.
    /// </summary>
    public static class SupplyFullBOMGenerator
    {
        /// <summary>
        /// Input lists stored by GetSupplyFullBOM and read by every later step; _WireList is also
        /// filtered again for each part number.
        /// </summary>
        static IList<PartList> _PartList;
        static IList<WireList> _WireList;
        static IList<ConnGrid> _ConnList;
        /// <summary>
        /// Every cavity definition in the part database; getCavityBom picks a housing's cavities by
        /// ParentConnectorId.
        /// </summary>
        static IList<WiringSystem.Model.Parts.Cavity> _Cavity;
        /// <summary>
        /// Connector housings keyed by Id, built from the connLib argument; getPartBOM and
        /// getCavityBom index it by a connector map's PartId, so every PartId used must be present.
        /// </summary>
        static Dictionary<string, WiringSystem.Model.Parts.ConnectorHousing> _ConnLibDic;
        static Dictionary<string, WiringSystem.Model.Parts.EtcPart> _EtcLibDic;
        /// <summary>
        /// For each PairId of a non-special paired wire, the colors of its wires joined by "/" in
        /// wire-list order; for example, a pair whose wires are RED then BLK maps to "RED/BLK", and
        /// the count of parts gives the core count.
        /// </summary>
        static Dictionary<string, string> _ColorMap;
        /// <summary>
        /// Cross-section of the first wire seen for each PairId; later wires of the same pair do
        /// not change it.
        /// </summary>
        static Dictionary<string, double> _CoreSQMap;
        /// <summary>
        /// Library errors keyed by a wire description, a manufacturer number, "?TERMINAL_C" or
        /// "Location (Pin No : n)"; only the first error for each key is kept, so different kinds
        /// of failure on the same pin share one entry.
        /// </summary>
        static Dictionary<string, WiringSystem.Presentor.Report.Data.LibErrInfo> _ErrMap;
        /// <summary>
        /// Terminal combination records from all part numbers in one run, keyed by terminal plus
        /// wire combination; reset at the start of SupplyFBomCreate, and the first part number to
        /// produce a key keeps it.
        /// </summary>
        static Dictionary<string, HEATTubeDataForTXT> _TmlMap;
        /// <summary>
        /// Joints found for the current part number, keyed by the connector id that no connector
        /// map covers; rebuilt on every getJointTml call.
        /// </summary>
        static Dictionary<string, JointWireCombi> _jointWireMap;
        /// <summary>
        /// Special wires keyed by InternalNumber; getSharpWire looks up a shield wire's alias here.
        /// </summary>
        static Dictionary<string, WiringSystem.Model.Parts.SpecialWire> _SpecialWireLib;
        /// <summary>
        /// Part number being processed, set before the per-part helpers run so that errors and
        /// terminal records carry it.
        /// </summary>
        static string _CurrPartNo;

        /// <summary>
        /// Requires connLib and the EtcPart library to have unique Ids, because Dictionary.Add
        /// throws ArgumentException on a duplicate key. The cavity, etc-part and special-wire
        /// lookups are read fresh from HarnessAppSettings.PartDB on every call.
        /// </summary>
        public static SupplyFullBomData GetSupplyFullBOM(IList<WiringSystem.Presentor.Management.PartList> partlist, IList<WiringSystem.Presentor.Management.WireList> wirelist, IList<ConnGrid> connlist, IList<WiringSystem.Model.Parts.ConnectorHousing> connLib)
        {
            _PartList = partlist;
            _WireList = wirelist;
            _ConnList = connlist;
            _SpecialWireLib = GetSpecialWireLib();

            _Cavity = HarnessAppSettings.PartDB.Parts<WiringSystem.Model.Parts.Cavity>();

            _ConnLibDic = new Dictionary<string, WiringSystem.Model.Parts.ConnectorHousing>();
            foreach (WiringSystem.Model.Parts.ConnectorHousing con in connLib)
            {
                _ConnLibDic.Add(con.Id, con);
            }

            _EtcLibDic = new Dictionary<string, WiringSystem.Model.Parts.EtcPart>();
            var pts = HarnessAppSettings.PartDB.Parts<WiringSystem.Model.Parts.EtcPart>();
            foreach (WiringSystem.Model.Parts.EtcPart ept in pts)
            {
                _EtcLibDic.Add(ept.Id, ept);
            }

            _ColorMap = new Dictionary<string, string>();
            _CoreSQMap = new Dictionary<string, double>();
            // Only wires that have a PairId and whose name is not a special wire feed the pair
            // maps; any other PairId is missing from both maps.
            foreach (WiringSystem.Presentor.Management.WireList wire in _WireList.Where(w=>!string.IsNullOrEmpty(w.PairId) && !HarnessAppSettings.isSpecialWire(w.WireName)))
            {
                // Colors are appended in wire-list order, so the order of the pair's wires decides
                // the joined string; for example, a third wire YEL turns "RED/BLK" into
                // "RED/BLK/YEL".
                if (_ColorMap.ContainsKey(wire.PairId))
                {
                    _ColorMap[wire.PairId] += "/" + wire.Color;
                }
                else
                {
                    _ColorMap.Add(wire.PairId, wire.Color);
                }

                if (!_CoreSQMap.ContainsKey(wire.PairId)) _CoreSQMap.Add(wire.PairId, wire.CrossSectionAreaVal);
            }

            // All inputs are now in the static fields; SupplyFBomCreate reads them and returns the
            // merged result.
            SupplyFullBomData data = SupplyFBomCreate();

            return data;
        }

        /// <summary>
        /// Public, but it reads the static fields set by GetSupplyFullBOM and works on stale or
        /// null data without them. It resets _TmlMap and _ErrMap, so errors and terminal records
        /// never carry over between runs.
        /// </summary>
        public static SupplyFullBomData SupplyFBomCreate()
        {
            // Final rows keyed by internal number across every part number, so each internal
            // number appears once in the output.
            Dictionary<string, CompareBOMData> CompareBOMDataDic = new Dictionary<string, CompareBOMData>();
            _TmlMap = new Dictionary<string, HEATTubeDataForTXT>();
            _ErrMap = new Dictionary<string, WiringSystem.Presentor.Report.Data.LibErrInfo>();
            //기선공용 BOM 우선체크
            foreach (WiringSystem.Presentor.Management.WireList w in _WireList)
            {
                // A wire whose internal number is empty or contains "W??" is reported as
                // unregistered; it gets no row here, and the part loop below also skips it when
                // the number is empty.
                if (w.InternalNumber.Contains("W??") || string.IsNullOrEmpty(w.InternalNumber))
                {
                    string color = "";
                    string matt = "";
                    double cSQ = 0;
                    if (w.Wiretype.Equals("Shield"))
                    {
                        matt = w.Material + "-BS";
                        if (_ColorMap.ContainsKey(w.PairId))
                        {
                            var colors = _ColorMap[w.PairId].Split(new string[] { "/" }, StringSplitOptions.None);
                            // Core count is the number of "/"-separated colors; for example,
                            // "RED/BLK" gives "M-BS2" for material M.
                            matt += colors.Count().ToString();
                        }
                        // The indexer requires the pair to have been collected into _CoreSQMap; a
                        // pair that is not in the map makes it throw KeyNotFoundException.
                        cSQ = _CoreSQMap[w.PairId];
                        color = w.Wiretype.Equals("Shield") ? _ColorMap[w.PairId] : w.Color;

                    }
                    else if (w.Wiretype.Equals("Twisted"))
                    {
                        matt = w.Material + "-TWIST";
                        if (_ColorMap.ContainsKey(w.PairId))
                        {
                            var colors = _ColorMap[w.PairId].Split(new string[] { "/" }, StringSplitOptions.None);
                            matt += colors.Count().ToString();
                        }
                        cSQ = _CoreSQMap[w.PairId];
                        color = w.Wiretype.Equals("Twisted") ? _ColorMap[w.PairId] : w.Color;
                    }
                    else
                    {
                        // A plain wire keeps an empty color, so its key ends in a space; for
                        // example, material M at 0.5 gives "M 0.50 ".
                        matt = w.Material;
                        cSQ = w.CrossSectionAreaVal;
                    }

                    // {0:N2} rounds to two decimals using the current culture's separators.
                    // Identical keys collapse into one error no matter how many wires share them.
                    string key = matt + " " + string.Format("{0:N2}", cSQ) + " " + color;
                    if (!_ErrMap.ContainsKey(key))
                    {
                        // Shield and twisted wires are reported against the special-wire library;
                        // everything else is reported against the general-wire library.
                        WiringSystem.Presentor.Report.Data.LibType type = w.Wiretype.Equals("Shield") || w.Wiretype.Equals("Twisted") ? WiringSystem.Presentor.Report.Data.LibType.SpecialWire : WiringSystem.Presentor.Report.Data.LibType.GeneralWire;
                        string err = "와이어 미등록";
                        WiringSystem.Presentor.Report.Data.LibErrInfo info = new WiringSystem.Presentor.Report.Data.LibErrInfo(type, key, err, "Wire List");
                        _ErrMap.Add(key, info);
                    }
                }
            }


            // One-based counter that only drives the progress text on the splash wait form.
            int i = 1;
            foreach (WiringSystem.Presentor.Management.PartList p in _PartList)
            {
                SplashScreenManager.Default.SetWaitFormDescription("품번BOM 분석중... ( " + (i) + " / " + _PartList.Count() + " )");
                i++;
                // Must be set before the helpers below, which stamp it into error and terminal
                // records.
                _CurrPartNo = p.PartNumber;
                //1>> 완성차 커넥터
                IList<ConnectorCircuitMap> connMap = getConnMapOnPart(p);
                //2>> 완성차 부품류
                Dictionary<string, BOMData> partBOMDic = getPartBOM(connMap);
                //3>> 차종신호전선
                List<WireList> currWireList = new List<WireList>();
                // PairIds already written as a twisted row for this part, so a twisted pair yields
                // one wire row even when each of its wires has a different internal number.
                List<string> checkedPairwireid = new List<string>();
                foreach (WiringSystem.Presentor.Management.WireList wire in _WireList)
                {
                    // Shield core wires are dropped entirely; they reach neither currWireList nor
                    // the wire rows, so joint detection below never sees them.
                    if (wire.Wiretype.Equals("ShieldCore"))
                    {
                        continue;
                    }

                    // The wire belongs to this part number only when Pass returns true for its
                    // option expression; the same test selects the cavity wires in
                    // getConnMapOnPart.
                    if (p.Pass(wire.OptionExpression, true))
                    {

                        // Added before the duplicate checks below, so every passing wire takes
                        // part in joint detection, including the second wire of a twisted pair
                        // that gets no row.
                        currWireList.Add(wire);
                        // The first passing wire with a given internal number decides the row; an
                        // internal number already placed by a terminal, housing or seal row is not
                        // overwritten.
                        if (!partBOMDic.ContainsKey(wire.InternalNumber) && !string.IsNullOrEmpty(wire.InternalNumber))
                        {
                            // Only shields take the pair's joined colors; a twisted wire keeps its
                            // own color in the description.
                            string color = wire.Wiretype.Equals("Shield") ? _ColorMap[wire.PairId] : wire.Color;
                            string matt = wire.Material;
                            double cSQ = wire.CrossSectionAreaVal;
                            if (wire.Wiretype.Equals("Shield"))
                            {
                                matt = wire.Material + "-BS";
                                if (_ColorMap.ContainsKey(wire.PairId))
                                {
                                    // Here the core count gets a space and "CORE"; for example, a
                                    // two-color shield of material M gives "M-BS 2CORE 0.50
                                    // RED/BLK".
                                    matt += " " + _ColorMap[wire.PairId].Split(new string[] { "/" }, StringSplitOptions.None).Count().ToString() + "CORE";
                                }
                                cSQ = _CoreSQMap[wire.PairId];
                            }
                            if (wire.Wiretype.Equals("Twisted"))
                            {
                                if (checkedPairwireid.Contains(wire.PairId))
                                {
                                    // Skips the row for later wires of a pair that already has
                                    // one; the wire is still in currWireList.
                                    continue;
                                }
                                checkedPairwireid.Add(wire.PairId);
                                matt = wire.Material + "-TWIST";
                                if (_ColorMap.ContainsKey(wire.PairId))
                                {
                                    matt += " " + _ColorMap[wire.PairId].Split(new string[] { "/" }, StringSplitOptions.None).Count().ToString() + "CORE";
                                }
                                cSQ = _CoreSQMap[wire.PairId];
                            }

                            BOMData data = new BOMData();
                            data.InternalNumber = wire.InternalNumber;
                            // Each wire row has a fixed 1000 MM quantity, whatever the number or
                            // length of wires sharing the internal number.
                            data.Qty = 1000;
                            data.Unit = "MM";
                            data.Work = "C";
                            data.Type = "WIRE";
                            // Shield rows get 10 and all other wires get 9; SupplyFBomCreate later
                            // adds 10 to every code.
                            data.ItCode = wire.Wiretype.Equals("Shield") ? 10 : 9; //피복전선이면 10
                            data.Description = matt + " " + string.Format("{0:N2}", cSQ) + " " + color;
                            partBOMDic.Add(data.InternalNumber, data);
                        }
                    }
                }
                // Joint combinations for this part are merged into the run-wide map, and the first
                // part number to produce a key keeps the record.
                Dictionary<string, HEATTubeDataForTXT> partTmlDic = getJointTml(currWireList, connMap);
                foreach (var tout in partTmlDic)
                {
                    if (!_TmlMap.ContainsKey(tout.Key)) _TmlMap.Add(tout.Key, tout.Value);
                }
                //위 전선, 완성차 커넥터, 부품류를 하나로 모아 정리
                foreach (var p_item in partBOMDic)
                {
                    // The first part number to produce an internal number owns its row; the same
                    // internal number from later parts is dropped, including its quantity.
                    if (!CompareBOMDataDic.ContainsKey(p_item.Key))
                    {
                        CompareBOMData bomData = new CompareBOMData()
                        {
                            Part_no = p.PartNumber,
                            InternalNumber = p_item.Value.InternalNumber,
                            Qty = p_item.Value.Qty.ToString(),
                            Unit = p_item.Value.Unit,
                            Work = p_item.Value.Work,
                            ItCode = (p_item.Value.ItCode + 10).ToString(),
                            ManufacturerNumber = p_item.Value.ManufacturerNumber,
                            Description = p_item.Value.Description,
                            Type = p_item.Value.Type
                        };
                        CompareBOMDataDic.Add(p_item.Key, bomData);
                    }
                }
            }

            SupplyFullBomData sBomData = new SupplyFullBomData();

            List<CompareBOMData> fullBOM = CompareBOMDataDic.Values.ToList();
            // List.Sort is not stable, so rows with the same code may come out in any order.
            fullBOM.Sort((p1, p2) => p1.ItCode.CompareTo(p2.ItCode));
            // The dialog is modal and only reports; once it is closed, the result is still built
            // and returned.
            if (_ErrMap.Keys.Count > 0)
            {
                WiringSystem.Presentor.Report.FrmBomError libErrFrm = new WiringSystem.Presentor.Report.FrmBomError();
                libErrFrm.SetLibErrInfoInListView(_ErrMap);
                libErrFrm.ShowDialog();
            }

            sBomData.fullBOM = fullBOM;
            // Terminal records are returned in the dictionary's enumeration order, unsorted.
            sBomData.tmlDic = _TmlMap.Values.ToList();
            return sBomData;
        }

        /// <summary>
        /// A wire end whose connector id is not the Location of any connector map in connMap is
        /// treated as a joint. Each such id collects its wires through createJointMap. Each joint
        /// then gets a terminal chosen by the summed joint cross-section, plus a text made of its
        /// main wire and its sorted branch wires. The returned map is keyed by
        /// terminal|mainWire|combination, so identical joints within one part give one record
        /// without a count.
        /// </summary>
        static Dictionary<string, HEATTubeDataForTXT> getJointTml(List<WireList> currWireList, IList<ConnectorCircuitMap> connMap)
        {
            Dictionary<string, HEATTubeDataForTXT> partTmlDic = new Dictionary<string, HEATTubeDataForTXT>();

            Dictionary<string, ConnectorCircuitMap> DicConnMap = new Dictionary<string, ConnectorCircuitMap>();
            _jointWireMap = new Dictionary<string, JointWireCombi>();
            foreach (ConnectorCircuitMap cm in connMap)
            {
                // connMap only holds connectors that have pin-assigned wires for this part, so an
                // end on any other connector location is also handled as a joint.
                if (!DicConnMap.ContainsKey(cm.Location)) DicConnMap.Add(cm.Location, cm);
            }

            foreach (WireList w in currWireList)
            {
                if (!DicConnMap.ContainsKey(w.FromConnectorId))
                {
                    // Called once for each wire end at a joint, so a wire with both ends on the
                    // same joint id is added twice.
                    createJointMap(currWireList, w, w.FromConnectorId);
                }

                if (!DicConnMap.ContainsKey(w.ToConnectorId))
                {
                    createJointMap(currWireList, w, w.ToConnectorId);
                }
            }

            foreach (var pair in _jointWireMap)
            {
                // The lookup gets a bare WireList whose only set value is the summed joint
                // cross-section of the main and branch wires.
                WireList currJointWire = new WireList() { CrossSectionAreaVal = pair.Value.SumJCSA };
                string errCode = "";
                MongoDB.Bson.BsonDocument jointTerminal = PartLibHelper.GetJointTerminal(currJointWire, "B", out errCode, false);
                // No joint terminal gives "?TERMINAL"; no error entry is added for this case.
                string internalNumber = jointTerminal == null ? "?TERMINAL" : PartGetter.InternalNumber(jointTerminal);
                JointWireCombi jointMap = pair.Value;

                Dictionary<string, HEATTubeCombi> jointCombi = new Dictionary<string, HEATTubeCombi>();

                // Main wire text looks like "M(0.50)" and is empty when the main wire has no
                // material.
                string mainWire = string.IsNullOrEmpty(jointMap.MainWire.Material) ? "" : jointMap.MainWire.Material + "(" + jointMap.MainWire.CrossSectionAreaVal.ToString("0.00") + ")";
                string combi = "";
                foreach (WireList wire in pair.Value.BranchWires)
                {
                    // Branch wires are grouped by material and two-decimal area; for example,
                    // branches M 0.50, M 0.50 and N 0.35 give groups M|0.50 with count 2 and
                    // N|0.35 with count 1.
                    string nameKey = wire.Material + "|" + wire.CrossSectionAreaVal.ToString("0.00");
                    if (jointCombi.ContainsKey(nameKey))
                    {
                        HEATTubeCombi data = jointCombi[nameKey];
                        data.Qty++;
                    }
                    else
                    {
                        //Shield는 하나의 전선(Wire)로 묶어지지만 파트너리스트에는 각 심선별로 기술.....
                        double cSQ = wire.CrossSectionAreaVal.Equals(0) ? wire.JointCrossSectionArea : wire.CrossSectionAreaVal;
                        // When the area is 0, the shown SQ falls back to JointCrossSectionArea,
                        // but the grouping key above still uses "0.00".
                        HEATTubeCombi data = new HEATTubeCombi { Matt = wire.Material, SQ = cSQ.ToString("0.00"), Qty = 1 };
                        jointCombi.Add(nameKey, data);
                    }
                }

                List<HEATTubeCombi> sortedCombi = jointCombi.Values.ToList();
                // combiSort orders groups by the SQ text and then the material, so the example
                // becomes N(0.35) first, then M(0.50).
                sortedCombi.Sort(combiSort);
                foreach (HEATTubeCombi out_Tube in sortedCombi)
                {
                    string delim = string.IsNullOrEmpty(combi) ? "" : " + ";
                    combi += delim + out_Tube.Matt + "(" + out_Tube.SQ + ")";
                    if (out_Tube.Qty > 1)
                    {
                        // Repeated groups get an "xN" suffix; the example ends as "N(0.35) +
                        // M(0.50)x2".
                        combi += "x" + out_Tube.Qty;
                    }
                }

                // The key joins terminal, main wire text and combination; for example,
                // "T|M(0.50)|N(0.35) + M(0.50)x2".
                string jointKey = internalNumber + "|" + mainWire + "|" + combi;

                if (!partTmlDic.ContainsKey(jointKey))
                {
                    HEATTubeDataForTXT joint_tml = new HEATTubeDataForTXT();
                    joint_tml.MainWire = mainWire;
                    joint_tml.Combi = combi;
                    joint_tml.Terminal = internalNumber;
                    // Type is "JOINT" when a main wire was found by name, and "SHIELD" otherwise.
                    joint_tml.Type = jointMap.Type;
                    joint_tml.PartNo = _CurrPartNo;
                    partTmlDic.Add(jointKey, joint_tml);
                }
            }

            return partTmlDic;
        }

        /// <summary>
        /// On the first call for a joint id, this looks up its main wire, starts the area sum with
        /// that wire's JointCrossSectionArea and records the joint type. When the main wire has no
        /// name, it also adds the matching shield wire as a branch. Every call then adds cWire as a
        /// branch and adds its area. For example, a main wire of 0.5 and two branches of 0.3 give
        /// SumJCSA 0.5 + 0.3 + 0.3 = 1.1.
        /// </summary>
        static void createJointMap(List<WireList> cWireList, WireList cWire, string jointNo)
        {
            if (!_jointWireMap.ContainsKey(jointNo))
            {
                WireList mainWire = getMainWire(cWireList, jointNo);

                JointWireCombi data = new JointWireCombi();
                data.MainWire = mainWire;
                data.Type = string.IsNullOrEmpty(mainWire.WireName) ? "SHIELD" : "JOINT";
                data.SumJCSA += mainWire.JointCrossSectionArea;
                _jointWireMap.Add(jointNo, data);

                // The shield wire is added only once, when the joint is first created, so it is
                // counted in the sum just once.
                if (string.IsNullOrEmpty(mainWire.WireName)) //쉴드는 피복선 등록 필요
                {
                    WireList sharpWire = getSharpWire(cWireList, jointNo);
                    _jointWireMap[jointNo].BranchWires.Add(sharpWire);
                    _jointWireMap[jointNo].SumJCSA += sharpWire.JointCrossSectionArea;
                }
            }

            _jointWireMap[jointNo].BranchWires.Add(cWire);
            _jointWireMap[jointNo].SumJCSA += cWire.JointCrossSectionArea;
        }

        /// <summary>
        /// Returns the first wire whose name plus "_" is a strict prefix of the joint id; for
        /// example, wire "W12" matches joint "W12_J1", because "W12_" is shorter and equal to its
        /// first four characters. It returns a new WireList when no wire matches.
        /// </summary>
        static WireList getMainWire(List<WireList> cWireList, string jointNo)
        {
            foreach (WireList wire in cWireList)
            {
                string wireName = wire.WireName + "_";
                // Skips names that are as long as the id or longer, which also keeps Substring
                // from throwing.
                if (wireName.Length >= jointNo.Length) continue;

                if (wireName.Equals(jointNo.Substring(0, wireName.Length)))
                    return wire;
            }
            return new WireList();
        }
        /// <summary>
        /// Finds the shield wire whose name, with HarnessAppSettings.SldChar removed, appears
        /// inside the normalized joint id. It returns a new WireList when none does.
        /// </summary>
        static WireList getSharpWire(List<WireList> cWireList, string jointNo)
        {
            // Spaces are removed and ":", ";" and "," become "|"; for example, "S1: A, B" becomes
            // "S1|A|B".
            string key = jointNo.Replace(" ", "").Replace(":", "|").Replace(";", "|").Replace(",", "|");
            foreach (WireList w in cWireList.Where(c => c.Wiretype.Equals("Shield")))
            {
                if (key.Contains(w.WireName.Replace(HarnessAppSettings.SldChar, "")))
                {
                    // The shield's internal number must be in the special-wire library, or the
                    // indexer throws KeyNotFoundException.
                    WiringSystem.Model.Parts.SpecialWire sp = _SpecialWireLib[w.InternalNumber];
                    // Writes the alias into the wire object itself, so the changed material stays
                    // in _WireList for later part numbers.
                    w.Material = sp.Alias;
                    return w;
                }
            }
            return new WireList();
        }

        /// <summary>
        /// Builds one part number's component rows from its connector maps, summing quantities by
        /// internal number. A connector without a PartId gives error entries and "?TERMINAL_C"
        /// rows. A registered connector gives its cavity terminal, seal and blanking rows; unless
        /// its SubType is "Earth", it also gives one housing row and its retainer rows.
        /// </summary>
        static Dictionary<string, BOMData> getPartBOM(IList<ConnectorCircuitMap> connMap)
        {
            Dictionary<string, BOMData> bomMap = new Dictionary<string, BOMData>();

            foreach (ConnectorCircuitMap ccm in connMap)
            {
                if (ccm.cavityMap.Count == 0)
                {

                }
                else
                {
                    WiringSystem.Model.Parts.ConnectorHousing con = new WiringSystem.Model.Parts.ConnectorHousing();
                    if (string.IsNullOrEmpty(ccm.PartId))
                    {
                        // The placeholder housing shows the manufacturer number and the location.
                        con.InternalNumber = "미등록(" + ccm.ManufacturerNumber + ")";
                        con.ManufacturerNumber = ccm.ManufacturerNumber;
                        con.Description = "Location : " + ccm.Location;
                        // Keyed by manufacturer number alone, so the same unregistered connector
                        // at a second location adds no new error.
                        if (!_ErrMap.ContainsKey(ccm.ManufacturerNumber))
                        {
                            WiringSystem.Presentor.Report.Data.LibType type = WiringSystem.Presentor.Report.Data.LibType.Connector;
                            string name = ccm.ManufacturerNumber;
                            string err = "커넥터 미등록(Location : " + ccm.Location + ")";
                            WiringSystem.Presentor.Report.Data.LibErrInfo info = new WiringSystem.Presentor.Report.Data.LibErrInfo(type, name, err, _CurrPartNo);
                            _ErrMap.Add(ccm.ManufacturerNumber, info);
                        }
                    }
                    else
                    {
                        // A non-empty PartId must exist in the connLib passed to GetSupplyFullBOM,
                        // or the indexer throws KeyNotFoundException.
                        con = _ConnLibDic[ccm.PartId];
                    }

                    if (string.IsNullOrEmpty(ccm.PartId))//커넥터 라이브러리에서 못찾으면 일단 터미널 미등록 처리
                    {
                        string internalNumber = "?TERMINAL_C";
                        foreach (var cavMap in ccm.cavityMap)
                        {
                            if (!bomMap.ContainsKey(internalNumber))
                            {
                                BOMData t = new BOMData() { InternalNumber = internalNumber, Description = "HOUSING 미등록", Type = "TERMINAL", Unit = "EA", Work = "A", ItCode = 4 };
                                bomMap.Add(internalNumber, t);
                            }
                            // Counts one per used pin across all unregistered connectors; for
                            // example, two such connectors with 3 and 2 used pins give Qty 5.
                            bomMap[internalNumber].Qty++;
                        }
                        if (!_ErrMap.ContainsKey(internalNumber))
                        {
                            WiringSystem.Presentor.Report.Data.LibType type = WiringSystem.Presentor.Report.Data.LibType.Terminal;
                            string err = "커넥터 미등록";
                            WiringSystem.Presentor.Report.Data.LibErrInfo info = new WiringSystem.Presentor.Report.Data.LibErrInfo(type, internalNumber, err, _CurrPartNo);
                            _ErrMap.Add(internalNumber, info);
                        }
                    }
                    else
                    {
                        //커넥터 캐비티
                        Dictionary<string, BOMData> cavBomMap = getCavityBom(ccm);
                        foreach (var cavMap in cavBomMap)
                        {
                            if (bomMap.ContainsKey(cavMap.Key))
                            {
                                bomMap[cavMap.Key].Qty += cavMap.Value.Qty;
                            }
                            else
                            {
                                bomMap.Add(cavMap.Key, cavMap.Value);
                            }
                        }
                        //접지취부(=어스텀버)의 경우 리테이너, 커넥터 제외
                        if (con.SubType.Equals("Earth"))
                        {
                            // Earth connectors keep the cavity rows already added but skip the
                            // housing and retainer rows below.
                            continue;
                        }
                        //커넥터
                        if (!bomMap.ContainsKey(con.InternalNumber))
                        {
                            BOMData d = new BOMData { InternalNumber = con.InternalNumber, ManufacturerNumber = con.ManufacturerNumber, Description = con.Description, Type = "HOUSING", Unit = "EA", Work = "A", ItCode = 1 };
                            bomMap.Add(con.InternalNumber, d);
                        }
                        // One housing per connector map; the same housing at several locations
                        // counts up.
                        bomMap[con.InternalNumber].Qty++;
                        //리테이너, 커버
                        foreach (string id in con.RetainerIds)
                        {
                            // Retainer ids missing from the etc-part library are skipped without
                            // an error.
                            if (!_EtcLibDic.ContainsKey(id))
                            {
                                continue;
                            }
                            WiringSystem.Model.Parts.EtcPart etcp = _EtcLibDic[id];
                            if (!bomMap.ContainsKey(etcp.InternalNumber))
                            {
                                BOMData d = new BOMData { InternalNumber = etcp.InternalNumber, ManufacturerNumber = etcp.ManufacturerNumber, Description = etcp.Description, Type = "HSG ETC", Unit = "EA", Work = "A", ItCode = 2 };
                                bomMap.Add(etcp.InternalNumber, d);
                            }
                            bomMap[etcp.InternalNumber].Qty++;
                        }
                    }
                }
            }
            return bomMap;
        }

        /// <summary>
        /// Collects pin rows for one registered connector. A "Multi" housing takes every cavity
        /// whose parent is this PartId and sums their rows by internal number. Any other housing
        /// uses only the first such cavity, and First throws InvalidOperationException when there
        /// is none.
        /// </summary>
        static Dictionary<string, BOMData> getCavityBom(ConnectorCircuitMap ccm)
        {
            //캐비티
            Dictionary<string, BOMData> bomMap = new Dictionary<string, BOMData>();
            WiringSystem.Model.Parts.ConnectorHousing con = _ConnLibDic[ccm.PartId];
            if (con.SubType.Equals("Multi"))
            {
                var cavs = _Cavity.Where(cv => cv.ParentConnectorId.Equals(ccm.PartId));
                foreach (WiringSystem.Model.Parts.Cavity cav in cavs)
                {
                    Dictionary<string, BOMData> wMap = getCavBom(cav, ccm);
                    foreach (var m in wMap)
                    {
                        if (bomMap.ContainsKey(m.Key))
                        {
                            bomMap[m.Key].Qty += m.Value.Qty;
                        }
                        else
                        {
                            bomMap.Add(m.Key, m.Value);
                        }
                    }
                }
            }
            else
            {
                WiringSystem.Model.Parts.Cavity cav = _Cavity.First(cv => cv.ParentConnectorId.Equals(ccm.PartId));
                Dictionary<string, BOMData> wMap = getCavBom(cav, ccm);
                foreach (var m in wMap)
                {
                    if (bomMap.ContainsKey(m.Key))
                    {
                        bomMap[m.Key].Qty += m.Value.Qty;
                    }
                    else
                    {
                        bomMap.Add(m.Key, m.Value);
                    }
                }
            }
            return bomMap;
        }
        /// <summary>
        /// For each pin of the cavity, the pin's wires in the connector map choose the rows. One
        /// wire gives a terminal, a SINGLE combination record and, for waterproof code "W", a wire
        /// seal. Several wires give a multi-bind terminal and a DOUBLE record. An unused pin with a
        /// waterproof code gives a blanking part or an error.
        /// </summary>
        static Dictionary<string, BOMData> getCavBom(WiringSystem.Model.Parts.Cavity cav, ConnectorCircuitMap ccm)
        {
            Dictionary<string, BOMData> bomMap = new Dictionary<string, BOMData>();
            Dictionary<string, string> platingTypeMap = new Dictionary<string, string>();
            // Plating codes "*" and "@" are turned into "G" and "V" before the terminal lookup;
            // any other code is passed through unchanged.
            platingTypeMap.Add("*", "G");
            platingTypeMap.Add("@", "V");

            foreach (WiringSystem.Model.Parts.CavityInfo o in cav.CavityInfos)
            {
                ///단심 심선 캐비티 핀
                string errCode = "";
                if (ccm.cavityMap.ContainsKey(o.Name))
                {
                    List<WireList> wireList = ccm.cavityMap[o.Name];
                    if (wireList.Count == 1)
                    {
                        // Uses the plating of the wire end that sits on this connector location.
                        string plating = wireList[0].FromConnectorId.Equals(ccm.Location) ? wireList[0].FromPinPlatingType : wireList[0].ToPinPlatingType;
                        string tempplating = plating;
                        if (platingTypeMap.ContainsKey(plating)) tempplating = platingTypeMap[plating];
                        MongoDB.Bson.BsonDocument terminal = PartLibHelper.GetTerminal(cav.Id, wireList[0].CrossSectionAreaVal, wireList[0].Material, tempplating, out errCode, true);
                        BOMData cmBOM = new BOMData();

                        // A null terminal or any error code gives a "?TERMINAL" row; every failing
                        // pin shares that internal number, so they sum into one row whose
                        // description comes from the first failing pin in the map.
                        if (terminal == null || !string.IsNullOrEmpty(errCode))
                        {
                            cmBOM = new BOMData() { InternalNumber = "?TERMINAL", Description = "?TERMINAL없음." + ccm.Location + " (Pin No : " + o.Name + ")" };
                            if (!_ErrMap.ContainsKey(ccm.Location + " (Pin No : " + o.Name + ")"))
                            {
                                WiringSystem.Presentor.Report.Data.LibType type = WiringSystem.Presentor.Report.Data.LibType.Terminal;
                                string name = ccm.Location + " (Pin No : " + o.Name + ")";
                                string err = "조건을 만족하는 자재를 찾을 수 없습니다.";
                                WiringSystem.Presentor.Report.Data.LibErrInfo info = new WiringSystem.Presentor.Report.Data.LibErrInfo(type, name, err, _CurrPartNo);
                                _ErrMap.Add(ccm.Location + " (Pin No : " + o.Name + ")", info);
                            }
                        }
                        else
                        {
                            string internalNumber = PartGetter.InternalNumber(terminal);
                            cmBOM = new BOMData() { InternalNumber = internalNumber, ManufacturerNumber = PartGetter.ManufacturerNumber(terminal), Description = PartGetter.Description(terminal) };
                        }
                        cmBOM.Type = "TERMINAL";
                        cmBOM.Unit = "EA";
                        cmBOM.Work = "A";
                        cmBOM.ItCode = 4;
                        // Key format is terminal|material|area; for example, "T|M|0.50". Only the
                        // first part number to produce it adds a record.
                        string terKey = cmBOM.InternalNumber + "|" + wireList[0].Material + "|" + wireList[0].CrossSectionAreaVal.ToString("0.00");
                        if (!_TmlMap.ContainsKey(terKey))
                        {
                            HEATTubeDataForTXT tmlData = new HEATTubeDataForTXT();
                            tmlData.PartNo = _CurrPartNo;
                            tmlData.Terminal = cmBOM.InternalNumber;
                            tmlData.Type = "SINGLE";
                            tmlData.Combi = wireList[0].Material + "(" + wireList[0].CrossSectionAreaVal.ToString("0.00") + ")";
                            _TmlMap.Add(terKey, tmlData);
                        }
                        if (!bomMap.ContainsKey(cmBOM.InternalNumber))
                        {
                            bomMap.Add(cmBOM.InternalNumber, cmBOM);
                        }
                        // Each single-wire pin adds 1 to its terminal's quantity.
                        bomMap[cmBOM.InternalNumber].Qty++;

                        //방수용 캐비티씰
                        //단심 
                        if (!cav.WaterproofTypeCode.Equals("W")) continue;
                        // Reached only when the cavity's waterproof code is exactly "W"; the seal
                        // is found from the connector's internal number, the cavity and the pin
                        // name.
                        var cavitySeal = PartLibHelper.Cavity(ccm.InternalNumber, cav.Id, o.Name);
                        PartReturnVal sealIN = PartLibHelper.GetSealInternalNumber(cavitySeal, wireList[0], false);
                        BOMData csbom = new BOMData();
                        // The error uses the same location and pin key as a terminal failure, so
                        // if the terminal already failed on this pin, no seal error is recorded.
                        if (!string.IsNullOrEmpty(sealIN.ErrorCode))
                        {
                            sealIN.InternalNumber = "?WSEAL";
                            csbom = new BOMData() { InternalNumber = sealIN.InternalNumber, Description = "?SEAL없음." + ccm.Location + "-" + o.Name };
                            if (!_ErrMap.ContainsKey(ccm.Location + " (Pin No : " + o.Name + ")"))
                            {
                                WiringSystem.Presentor.Report.Data.LibType type = WiringSystem.Presentor.Report.Data.LibType.WireSeal;
                                string name = ccm.Location + " (Pin No : " + o.Name + ")";
                                string err = "조건을 만족하는 자재를 찾을 수 없습니다.";
                                WiringSystem.Presentor.Report.Data.LibErrInfo info = new WiringSystem.Presentor.Report.Data.LibErrInfo(type, name, err, _CurrPartNo);
                                _ErrMap.Add(ccm.Location + " (Pin No : " + o.Name + ")", info);
                            }
                        }
                        else
                        {
                            csbom = new BOMData() { InternalNumber = sealIN.InternalNumber };
                        }
                        // Details are looked up for "?WSEAL" too; when nothing is found, the row
                        // keeps only the internal number and description set above.
                        MongoDB.Bson.BsonDocument sealPart = PartLibHelper.GetPartforInternalNumber(sealIN.InternalNumber, "CavitySeal");
                        if (sealPart != null)
                        {
                            csbom.ManufacturerNumber = PartGetter.ManufacturerNumber(sealPart);
                            csbom.Description = PartGetter.Description(sealPart);
                        }

                        csbom.Type = "WIRE SEAL";
                        csbom.Unit = "EA";
                        csbom.Work = "A";
                        // Seals use code 5 and sum by internal number like terminals.
                        csbom.ItCode = 5;

                        if (!bomMap.ContainsKey(csbom.InternalNumber))
                        {
                            bomMap.Add(csbom.InternalNumber, csbom);
                        }
                        bomMap[csbom.InternalNumber].Qty++;
                    }
                    else if (wireList.Count > 1)//합선처리
                    {
                        // Plating ends up as the mapped code when the platingTypeMap holds it, or
                        // else as the last non-empty raw code.
                        string plating = "";
                        Dictionary<string, HEATTubeCombi> multiCombi = new Dictionary<string, HEATTubeCombi>();
                        // WireProp copies go to the multi-bind lookup together with the cavity id
                        // and plating.
                        List<WireProp> wires = new List<WireProp>();
                        foreach (WireList w in wireList)
                        {
                            string tempPlating = wireList[0].FromConnectorId.Equals(ccm.Location) ? wireList[0].FromPinPlatingType : wireList[0].ToPinPlatingType;
                            if (!string.IsNullOrEmpty(tempPlating)) plating = tempPlating;
                            if (platingTypeMap.ContainsKey(tempPlating)) plating = platingTypeMap[tempPlating];
                            string nameKey = w.Material + "|" + w.CrossSectionAreaVal.ToString("0.00");
                            if (multiCombi.ContainsKey(nameKey))
                            {
                                HEATTubeCombi data = multiCombi[nameKey];
                                data.Qty++;
                            }
                            else
                            {
                                // Name starts as "M(0.50)" and gets a count suffix after sorting
                                // when the group repeats.
                                HEATTubeCombi data = new HEATTubeCombi() { Name = w.Material + "(" + w.CrossSectionAreaVal.ToString("0.00") + ")", Matt = w.Material, SQ = w.CrossSectionAreaVal.ToString("0.00"), Qty = 1 };
                                multiCombi.Add(nameKey, data);
                            }
                            wires.Add(new WireProp(w));
                        }
                        MongoDB.Bson.BsonDocument terminal = PartLibHelper.GetMultibindTerminal(cav.Id, wires, plating, out errCode);
                        BOMData cmBOM = new BOMData();
                        if (terminal == null || !string.IsNullOrEmpty(errCode))
                        {
                            cmBOM = new BOMData() { InternalNumber = "?TERMINAL", Description = "?TERMINAL없음." + ccm.Location + " (Pin No : " + o.Name + ")" };
                            if (!_ErrMap.ContainsKey(ccm.Location + " (Pin No : " + o.Name + ")"))
                            {
                                WiringSystem.Presentor.Report.Data.LibType type = WiringSystem.Presentor.Report.Data.LibType.Terminal;
                                string name = ccm.Location + " (Pin No : " + o.Name + ")";
                                string err = "조건을 만족하는 자재를 찾을 수 없습니다.";
                                WiringSystem.Presentor.Report.Data.LibErrInfo info = new WiringSystem.Presentor.Report.Data.LibErrInfo(type, name, err, _CurrPartNo);
                                _ErrMap.Add(ccm.Location + " (Pin No : " + o.Name + ")", info);
                            }
                        }
                        else
                        {
                            string internalNumber = PartGetter.InternalNumber(terminal);
                            cmBOM = new BOMData() { InternalNumber = internalNumber, ManufacturerNumber = PartGetter.ManufacturerNumber(terminal), Description = PartGetter.Description(terminal) };
                        }
                        cmBOM.Type = "TERMINAL";
                        cmBOM.Unit = "EA";
                        cmBOM.Work = "A";
                        cmBOM.ItCode = 4;

                        if (!bomMap.ContainsKey(cmBOM.InternalNumber))
                        {
                            bomMap.Add(cmBOM.InternalNumber, cmBOM);
                        }
                        // Multi-wire pins add a terminal row but no seal row.
                        bomMap[cmBOM.InternalNumber].Qty++;
                        List<HEATTubeCombi> sortedCombi = multiCombi.Values.ToList();
                        sortedCombi.Sort(combiSort);
                        foreach (HEATTubeCombi c in sortedCombi)
                        {
                            if (c.Qty > 1)
                            {
                                // For example, two M 0.50 wires become "M(0.50)x2".
                                c.Name = c.Matt + "(" + c.SQ + ")x" + c.Qty;
                            }
                        }
                        // Joins the sorted names with " + "; for example, "N(0.35) + M(0.50)x2".
                        string combi = sortedCombi.Aggregate("", (current, tmlCombi) => string.IsNullOrEmpty(current) ? tmlCombi.Name : current + " + " + tmlCombi.Name);

                        // Keyed by terminal plus the whole combination, so the same terminal with
                        // different wire groups gives separate DOUBLE records.
                        string terKey = cmBOM.InternalNumber + "|" + combi;
                        if (!_TmlMap.ContainsKey(terKey))
                        {
                            HEATTubeDataForTXT tmlData = new HEATTubeDataForTXT();
                            tmlData.PartNo = _CurrPartNo;
                            tmlData.Terminal = cmBOM.InternalNumber;
                            tmlData.Type = "DOUBLE";
                            tmlData.Combi = combi;
                            _TmlMap.Add(terKey, tmlData);
                        }
                    }
                }
                //캐비티또는 심선에 접속되지않는 씰 처리 실시
                else if (!string.IsNullOrEmpty(cav.WaterproofTypeCode))
                {
                    // A waterproof code without a part number gives only an error and no row.
                    if (string.IsNullOrEmpty(cav.WaterproofPartNumber))
                    {
                        if (!_ErrMap.ContainsKey(ccm.Location + " (Pin No : " + o.Name + ")"))
                        {
                            WiringSystem.Presentor.Report.Data.LibType type = WiringSystem.Presentor.Report.Data.LibType.WireSeal;
                            string name = ccm.Location + " (Pin No : " + o.Name + ")";
                            string err = "막음씰(핀)이 누락되었습니다.";
                            WiringSystem.Presentor.Report.Data.LibErrInfo info = new WiringSystem.Presentor.Report.Data.LibErrInfo(type, name, err, _CurrPartNo);
                            _ErrMap.Add(ccm.Location + " (Pin No : " + o.Name + ")", info);
                        }
                    }
                    else
                    {
                        // The part number must be in the etc-part library, or the indexer throws
                        // KeyNotFoundException.
                        var etc_pt = _EtcLibDic[cav.WaterproofPartNumber];
                        if (!bomMap.ContainsKey(etc_pt.InternalNumber))
                        {
                            // Code "P" is labeled as a blanking pin and any other code as a
                            // blanking part; both use code 3.
                            BOMData d = new BOMData { InternalNumber = etc_pt.InternalNumber, ManufacturerNumber = etc_pt.ManufacturerNumber, Description = etc_pt.Description, Type = cav.WaterproofTypeCode == "P" ? "BLK'G PIN" : "BLANKING", Unit = "EA", Work = "A", ItCode = 3 };
                            bomMap.Add(etc_pt.InternalNumber, d);
                        }
                        bomMap[etc_pt.InternalNumber].Qty++;

                    }
                }
            }

            return bomMap;
        }

        /// <summary>
        /// For each connector in _ConnList, groups the wires that pass this part's option
        /// expression by pin id, using the from end and the to end separately. A wire with both
        /// ends on the same connector lands under both of its pins. Connectors with no such wires
        /// are left out, so every returned map has at least one pin.
        /// </summary>
        static IList<ConnectorCircuitMap> getConnMapOnPart(WiringSystem.Presentor.Management.PartList part)
        {
            List<ConnectorCircuitMap> returnList = new List<ConnectorCircuitMap>();
            foreach (ConnGrid con in _ConnList)
            {
                ConnectorCircuitMap map = new ConnectorCircuitMap()
                {
                    PartId = con.PartId,
                    InternalNumber = con.InternalNumber,
                    ManufacturerNumber = con.ManufacturerNumber,
                    Location = con.Location
                };
                Dictionary<string, List<WireList>> cavityMap = new Dictionary<string, List<WireList>>();
                // Ends with an empty pin id are skipped, so such wires do not show up as pins;
                // getJointTml still sees the connector location only if other pins put it in the
                // list.
                foreach (WireList w in _WireList.Where(w => w.FromConnectorId.Equals(con.Location) && !string.IsNullOrEmpty(w.FromPinId)))
                {
                    if (part.Pass(w.OptionExpression, true))
                    {
                        if (!cavityMap.ContainsKey(w.FromPinId)) cavityMap.Add(w.FromPinId, new List<WireList>());
                        cavityMap[w.FromPinId].Add(w);
                    }
                }
                foreach (WireList w in _WireList.Where(w => w.ToConnectorId.Equals(con.Location) && !string.IsNullOrEmpty(w.ToPinId)))
                {
                    if (part.Pass(w.OptionExpression, true))
                    {
                        if (!cavityMap.ContainsKey(w.ToPinId)) cavityMap.Add(w.ToPinId, new List<WireList>());
                        cavityMap[w.ToPinId].Add(w);
                    }
                }
                // Dropping connectors with no wires keeps unused housings out of the rows.
                if (cavityMap.Count > 0)
                {
                    map.cavityMap = cavityMap;
                    returnList.Add(map);
                }
            }
            return returnList;
        }

        /// <summary>
        /// Compares SQ followed by material as one string; for example, "0.35N" comes before
        /// "0.50M". string.CompareTo uses culture-sensitive rules.
        /// </summary>
        static int combiSort(HEATTubeCombi x, HEATTubeCombi y)
        {
            string keyX = x.SQ + x.Matt;
            string keyY = y.SQ + y.Matt;
            return keyX.CompareTo(keyY);
        }

        /// <summary>
        /// Special wires from the part database keyed by InternalNumber; for a duplicate internal
        /// number, the first one read is kept.
        /// </summary>
        public static Dictionary<string, WiringSystem.Model.Parts.SpecialWire> GetSpecialWireLib()
        {
            Dictionary<string, WiringSystem.Model.Parts.SpecialWire> specialWireLib = new Dictionary<string, WiringSystem.Model.Parts.SpecialWire>();
            var pts = HarnessAppSettings.PartDB.Parts<WiringSystem.Model.Parts.SpecialWire>();
            foreach (WiringSystem.Model.Parts.SpecialWire ept in pts)
            {
                if (!specialWireLib.ContainsKey(ept.InternalNumber)) specialWireLib.Add(ept.InternalNumber, ept);
            }
            return specialWireLib;
        }
    }
}

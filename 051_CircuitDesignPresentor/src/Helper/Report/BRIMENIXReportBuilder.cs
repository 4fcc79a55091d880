/*
 * Builds a flat list of BRIMENIXReportDatas rows that, for each connector and cavity, give every
 * attached wire, its computed length and the terminal at each end, followed by one section per
 * splice contact. The constructor keeps the connector list and a pin-normalised copy of the wires.
 * GetBRIMENIXReportData must then run its steps in order: load the library maps, build the joint
 * and contact dictionaries through MFGHelper, fill in terminals and strip values, and convert. The
 * dictionaries are instance fields filled by the earlier steps and read by BRIMENIXReportConvert,
 * so they are empty or null until that method has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraSpreadsheet;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.Utils;
using MongoDB.Bson;
using NetDataPkg;
using CircuitDesignPresentor.Network;
using MongoDB.Driver.Builders;
using MongoDB.Driver;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Helper.MFG;
// using CircuitDesignPresentor.Properties; (no file declares this namespace)

namespace CircuitDesignPresentor.Helper.Report
{
    internal class BRIMENIXReportBuilder
    {
        private ICircuitDesign _design;
        /// <summary>
        /// Holds the list returned by StringPinCheck, so its PIN_ID1 and PIN_ID2 no longer contain
        /// "PIN"; every wire lookup by name in the converter goes through this list.
        /// </summary>
        private List<MFGWireData> _wireList;
        private List<MFGConnectorData> _connList;
        /// <summary>
        /// These three maps stay null until SetDB runs, and they are keyed by library id. _connMap
        /// is read by both setTerminalSeal and BRIMENIXReportConvert.
        /// </summary>
        private Dictionary<string, NetDataPkg.NewLibData.Connector> _connMap;
        private Dictionary<string, NetDataPkg.NewLibData.Cavity> _cavityMap;
        private Dictionary<string, NetDataPkg.NewLibData.Terminal> _terminalMap;
        /// <summary>
        /// The field initializer runs when the instance is created, so the database name is taken
        /// from the access configuration at that moment, not when the report is built.
        /// </summary>
        private string _dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.COMMON_LIBRARY.ToString());

        /// <summary>
        /// Filled through the ref argument of MFGHelper.GetContactPointsByWireList; nothing else in
        /// this class reads it.
        /// </summary>
        private Dictionary<string, List<string>> _pairWireDic;      //key : ConnectorName | PinID, Value : wires
        /// <summary>
        /// Besides "ConnectorName|PinID" keys, the converter also looks up bare connector names
        /// here, and the splice section prints a splice entry's key as its connector name.
        /// </summary>
        private Dictionary<string, ContactInfo> _contactDic;        //key : ConnectorName | PinID
        private Dictionary<string, ContactInfo> _jointDic;

        /// <summary>
        /// If wireDatas is null, StringPinCheck throws when it iterates it. connDatas is stored as
        /// given and is only ordered later, in the converter.
        /// </summary>
        public BRIMENIXReportBuilder(ICircuitDesign circuitDesign, List<MFGWireData> wireDatas, List<MFGConnectorData> connDatas)
        {
            _design = circuitDesign;
            _wireList = StringPinCheck(wireDatas);
            _connList = connDatas;
        }

        public List<BRIMENIXReportDatas> GetBRIMENIXReportData()
        {
            // Must come first, because setTerminalSeal and BRIMENIXReportConvert index _connMap,
            // _cavityMap and _terminalMap.
            SetDB();
            _pairWireDic = new Dictionary<string, List<string>>();
            _jointDic = MFGHelper.GetJointDic(_design, _wireList);
            // Runs before the joint dictionary is handed to GetContactPointsByWireList, so the
            // joint entries already carry the JOINT terminal and a strip of 10 when that call
            // receives them.
            setJointTerminal();
            _contactDic = MFGHelper.GetContactPointsByWireList(_design, _wireList, ref _pairWireDic, _jointDic);
            // Needs the finished _contactDic, and it replaces that field with a key-sorted
            // dictionary before the conversion reads it.
            setTerminalSeal();

            return BRIMENIXReportConvert();
        }

        /// <summary>
        /// The connector map is taken from the in-memory library cache. The cavity and terminal
        /// maps are queried from the database on each call, with field projections, so only
        /// CavityDetails, or PlatingMaterial, PartNumber and CrossSectionAreaRange, are requested
        /// for those documents.
        /// </summary>
        private void SetDB()
        {
            _connMap = MFGMemCachedLib.LibConn;
            _cavityMap = NetObjGetter.FindDocuments<NetDataPkg.NewLibData.Cavity>(_dbName, CollectionNames.Cavity, Fields.Include("CavityDetails"));
            _terminalMap = NetObjGetter.FindDocuments<NetDataPkg.NewLibData.Terminal>(_dbName, CollectionNames.Terminal,Fields.Include("PlatingMaterial", "PartNumber", "CrossSectionAreaRange"));
        }

        #region set ContactDic Reports DATA

        /// <summary>
        /// Every joint entry gets the marker terminal "JOINT" and a strip of 10. The converter
        /// checks for that marker to print the joint's jointMain instead of its ConnLoc.
        /// </summary>
        private void setJointTerminal()
        {
            foreach (var item in _jointDic.Values)
            {
                item.wireTerminal = "JOINT";
                item.wireStrip = 10;
            }
        }

        /// <summary>
        /// For each non-joint contact whose ConnectorLibID is found in _connMap, sets the connector
        /// part number and, when the connector's cavity document exists, picks the terminal and
        /// strip. A contact with an empty library id, an unknown library id or a missing cavity
        /// document keeps whatever terminal and strip it already had.
        /// </summary>
        private void setTerminalSeal()
        {
            // A local cache filled from _connMap on first use of each id; its entries are the same
            // objects as those in _connMap.
            var _connDic = new Dictionary<string, NetDataPkg.NewLibData.Connector>();

            // The sorted result replaces the field, so the splice loop at the end of
            // BRIMENIXReportConvert enumerates this new dictionary.
            _contactDic = MFGHelper.SortDictionaryByKeys<ContactInfo>(_contactDic, false);
            foreach (var item in _contactDic.Values)
            {
                // Joint contacts are left untouched, so they keep the values from
                // setJointTerminal.
                if (item.Type == "JOINT")
                {
                }
                else
                {
                    if (string.IsNullOrEmpty(item.ConnectorLibID))
                    {
                        continue;
                    }

                    var connId = item.ConnectorLibID;
                    var cavityNo = item.CavityNo; 

                    if (_connMap.ContainsKey(connId))
                    {
                        if (_connDic.ContainsKey(connId) == false)
                        {
                            _connDic.Add(connId, _connMap[connId]);
                        }

                        var conn = _connDic[connId];

                        item.ConnPartNo = conn.PartNumber;

                        // Bundles the wire facts of this cavity (summed cross-section, plating,
                        // wire count, outside diameter) for the terminal choice in
                        // GetTerminalByCavityNo.
                        PininfoValue data = new PininfoValue()
                        {
                            CSA = item.sumOfCSA,
                            Plate = item.CavityPlate,
                            WireCount = item.wireCnt,
                            wireOutsideDia = item.wireOutsideDia
                        };

                        // If the connector's CavityId is not in the cavity map, this block is
                        // skipped and the terminal fields stay as they were.
                        if (_cavityMap.ContainsKey(conn.CavityId))
                        {
                            NetDataPkg.NewLibData.Cavity cav2 = _cavityMap[conn.CavityId];
                            NetDataPkg.NewLibData.Terminal terminal = ReportReferenceDataGetter.GetTerminalByCavityNo(_connDic[connId], cav2, cavityNo, data, _terminalMap);
                            // When no terminal matches, the row shows the marker "?TERMINAL" and a
                            // strip of 0.
                            item.wireTerminal = terminal != null ? terminal.PartNumber : "?TERMINAL";
                            item.wireStrip = terminal != null ? terminal.Strip : 0d;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Emits the connectors ordered by name. Each connector gets a header row, then one row per
        /// wire in each cavity, or a single empty row for a cavity with no wires. Splice contacts
        /// come last, each as a header row followed by its wire rows.
        /// </summary>
        private List<BRIMENIXReportDatas> BRIMENIXReportConvert()
        {
            List<BRIMENIXReportDatas> resultList = new List<BRIMENIXReportDatas>();
            // The order ignores case, so for example "a2" sorts before "B1".
            List<MFGConnectorData> connMFGList = _connList.OrderBy(x => x.Name, StringComparer.OrdinalIgnoreCase).ToList();

            foreach (var conn in connMFGList)
            {
                // The header row carries only the connector name and the harness plus vendor part
                // number, with a space between them.
                BRIMENIXReportDatas reportBODY = new BRIMENIXReportDatas() { FromConnName = conn.Name, WireSpec = conn.Harness + " " + conn.VendorPartNumber };
                resultList.Add(reportBODY);

                // When the library knows the connector, its NumberOfCavities sets how many pin
                // rows are produced. Otherwise the count is inferred from the contact keys in the
                // else branch.
                if (_connMap.ContainsKey(conn.Libraryid))
                {
                    var connInfo = _connMap[conn.Libraryid];
                    int cavityCount = connInfo.NumberOfCavities;

                    // Cavities are numbered from 1 to NumberOfCavities inclusive. For example, 4
                    // cavities give keys "X|1" to "X|4"; a count of 0 gives the header row only.
                    for (int i = 1; i < cavityCount + 1; i++)
                    {
                        var connMFGString = conn.Name + "|" + i;

                        if (_contactDic.ContainsKey(connMFGString))
                        {
                            var cp = _contactDic[connMFGString];

                            foreach (var wNames in cp.wireNames)
                            {
                                // First throws InvalidOperationException if a wire name in the
                                // contact has no matching entry in _wireList.
                                var wData = _wireList.First(wl => wl.WIRE == wNames);
                                // Dim is length plus both adjustments plus added length, with
                                // empty values counting as 0 and a length containing "(" counting
                                // as 0. For example, Len "1200", F_adj "15", T_adj "-5" and AddLen
                                // "" give 1210. Convert.ToInt32 rounds halves to even, so 10.5
                                // becomes 10.
                                int f = string.IsNullOrEmpty(wData.Len) || wData.Len.Contains("(") ? 0 : Convert.ToInt32(MFGHelper.StringToDouble(wData.Len));
                                int f_adj = string.IsNullOrEmpty(wData.F_adj) ? 0 : Convert.ToInt32(MFGHelper.StringToDouble(wData.F_adj));
                                int t_adj = string.IsNullOrEmpty(wData.T_adj) ? 0 : Convert.ToInt32(MFGHelper.StringToDouble(wData.T_adj));
                                int add = string.IsNullOrEmpty(wData.AddLen) ? 0 : Convert.ToInt32(MFGHelper.StringToDouble(wData.AddLen));
                                int dim = f + f_adj + t_adj + add;
                                string jointString = "";

                                ContactInfo toCP = new ContactInfo();

                                // If this contact is the wire's FROM end (same location and pin),
                                // the opposite end is the TO side; in every other case it is
                                // treated as the TO end and the opposite end is the FROM side.
                                if (cp.ConnLoc == wData.FROM_CONNECTOR && cp.CavityNo == wData.PIN_ID1)
                                {
                                    // A bare connector-name key is tried first, then
                                    // "Connector|Pin"; if neither exists, the indexer throws
                                    // KeyNotFoundException.
                                    if (_contactDic.ContainsKey(wData.TO_CONNECTOR)) toCP = _contactDic[wData.TO_CONNECTOR];
                                    else
                                    {
                                        jointString = wData.TO_CONNECTOR + "|" + wData.PIN_ID2;
                                        toCP = _contactDic[jointString];
                                    }
                                }
                                else
                                {
                                    if (_contactDic.ContainsKey(wData.FROM_CONNECTOR)) toCP = _contactDic[wData.FROM_CONNECTOR];
                                    else
                                    {
                                        jointString = wData.FROM_CONNECTOR + "|" + wData.PIN_ID1;
                                        toCP = _contactDic[jointString];
                                    }
                                }

                                BRIMENIXReportDatas reportData = new BRIMENIXReportDatas()
                                {
                                    WireNames = wData.WIRE,
                                    WireDescription = wData.WireDescription,
                                    Dim = dim.ToString(),
                                    FromConnName = cp.ConnLoc,
                                    FromConnPin = cp.CavityNo,
                                    FromTerminal = cp.wireTerminal,
                                    ToConnName = toCP.ConnLoc,
                                    ToConnPin = toCP.CavityNo,
                                    ToTerminal = toCP.wireTerminal,
                                    WireSpec = "",
                                    EMC = wData.EMC_Class,
                                };

                                // A joint end reports its main joint name in place of its own
                                // location.
                                if (reportData.ToTerminal == "JOINT")
                                {
                                    reportData.ToConnName = toCP.jointMain;
                                }

                                // A splice end is named after whichever side of the wire has type
                                // "SP" (FROM is checked first) and always gets pin "1". If neither
                                // side is "SP", the name becomes "Splice Error".
                                if (toCP.Type == "SPLICE")
                                {
                                    if (wData.FROM_TYPE == "SP") reportData.ToConnName = wData.FROM_CONNECTOR;
                                    else if (wData.TO_TYPE == "SP") reportData.ToConnName = wData.TO_CONNECTOR;
                                    else reportData.ToConnName = "Splice Error";

                                    reportData.ToConnPin = "1";
                                }

                                resultList.Add(reportData);
                            }
                        }
                        else
                        {
                            //빈 핀일때
                            BRIMENIXReportDatas resultData = new BRIMENIXReportDatas()
                            {
                                FromConnName = conn.Name,
                                FromConnPin = i.ToString(),
                            };

                            // The empty row keeps the pin number, so every cavity in the range
                            // appears in the report even when nothing is wired to it.
                            resultList.Add(resultData);
                        }
                    }
                }
                else
                {
                    //빈 핀일때(해당하는 Connctor DB가 없을 시)
                    //Key에 conn.ConnectorData.Name값이 있는 것들 중 제일 큰 것까지 검색
                    var searchKeys = _contactDic.Keys.ToList();
                    // Without library data, the highest numeric pin among keys "Name|n" sets the
                    // cavity count. For example, keys "X|2" and "X|7" give rows for pins 1 to 7,
                    // with pins 1 and 3 to 6 empty. A non-numeric pin parses to 0 and does not
                    // raise the maximum.
                    var connectorKeys = searchKeys.Where(key => key.StartsWith(conn.Name + "|")).ToList();
                    List<int> keyInt = new List<int>();
                    foreach (var keyString in connectorKeys)
                    {
                        var test = keyString.Split('|');
                        int intValue = 0;
                        var result = int.TryParse(test[1], out intValue);
                        keyInt.Add(intValue);
                    }
                    // A connector with no contact keys gets only its header row.
                    if (keyInt.Count() == 0) continue;
                    int cavityCount = keyInt.ToArray().Max();


                    // From here the rows are built exactly as in the library branch above, only
                    // with the inferred cavity count.
                    for (int i = 1; i < cavityCount + 1; i++)
                    {
                        var connMFGString = conn.Name + "|" + i;

                        if (_contactDic.ContainsKey(connMFGString))
                        {
                            var cp = _contactDic[connMFGString];

                            foreach (var wNames in cp.wireNames)
                            {
                                // Same First lookup as above, with the same exception when the
                                // wire name is missing.
                                var wData = _wireList.First(wl => wl.WIRE == wNames);
                                int f = string.IsNullOrEmpty(wData.Len) || wData.Len.Contains("(") ? 0 : Convert.ToInt32(MFGHelper.StringToDouble(wData.Len));
                                int f_adj = string.IsNullOrEmpty(wData.F_adj) ? 0 : Convert.ToInt32(MFGHelper.StringToDouble(wData.F_adj));
                                int t_adj = string.IsNullOrEmpty(wData.T_adj) ? 0 : Convert.ToInt32(MFGHelper.StringToDouble(wData.T_adj));
                                int add = string.IsNullOrEmpty(wData.AddLen) ? 0 : Convert.ToInt32(MFGHelper.StringToDouble(wData.AddLen));
                                int dim = f + f_adj + t_adj + add;
                                string jointString = "";

                                ContactInfo toCP = new ContactInfo();

                                // Same end resolution as above: the FROM end is matched on
                                // location and pin, and everything else is treated as the TO end.
                                if (cp.ConnLoc == wData.FROM_CONNECTOR && cp.CavityNo == wData.PIN_ID1)
                                {
                                    if (_contactDic.ContainsKey(wData.TO_CONNECTOR)) toCP = _contactDic[wData.TO_CONNECTOR];
                                    else
                                    {
                                        jointString = wData.TO_CONNECTOR + "|" + wData.PIN_ID2;
                                        toCP = _contactDic[jointString];
                                    }
                                }
                                else
                                {
                                    if (_contactDic.ContainsKey(wData.FROM_CONNECTOR)) toCP = _contactDic[wData.FROM_CONNECTOR];
                                    else
                                    {
                                        jointString = wData.FROM_CONNECTOR + "|" + wData.PIN_ID1;
                                        toCP = _contactDic[jointString];
                                    }
                                }

                                BRIMENIXReportDatas reportData = new BRIMENIXReportDatas()
                                {
                                    WireNames = wData.WIRE,
                                    WireDescription = wData.WireDescription,
                                    Dim = dim.ToString(),
                                    FromConnName = cp.ConnLoc,
                                    FromConnPin = cp.CavityNo,
                                    FromTerminal = cp.wireTerminal,
                                    ToConnName = toCP.ConnLoc,
                                    ToConnPin = toCP.CavityNo,
                                    ToTerminal = toCP.wireTerminal,
                                    WireSpec = "",
                                    EMC = wData.EMC_Class
                                };

                                // Same joint and splice renaming as in the library branch.
                                if (reportData.ToTerminal == "JOINT")
                                {
                                    reportData.ToConnName = toCP.jointMain;
                                }

                                if (toCP.Type == "SPLICE")
                                {
                                    if (wData.FROM_TYPE == "SP") reportData.ToConnName = wData.FROM_CONNECTOR;
                                    else if (wData.TO_TYPE == "SP") reportData.ToConnName = wData.TO_CONNECTOR;
                                    else reportData.ToConnName = "Splice Error";

                                    reportData.ToConnPin = "1";
                                }

                                resultList.Add(reportData);
                            }
                        }
                        else
                        {
                            //빈 핀일때
                            BRIMENIXReportDatas resultData = new BRIMENIXReportDatas()
                            {
                                FromConnName = conn.Name,
                                FromConnPin = i.ToString(),
                            };

                            resultList.Add(resultData);
                        }
                    }
                }
            }

            // Every contact of type "SPLICE" gets its own section. The key is shown as the
            // connector name and the pin is always "1".
            foreach (var contactInfo in _contactDic)
            {
                if (contactInfo.Value.Type == "SPLICE")
                {
                    BRIMENIXReportDatas reportBODY = new BRIMENIXReportDatas()
                    {
                        FromConnName = contactInfo.Key,
                    };

                    resultList.Add(reportBODY);

                    foreach (var wNames in contactInfo.Value.wireNames)
                    {
                        var wData = _wireList.First(wl => wl.WIRE == wNames);
                        int f = string.IsNullOrEmpty(wData.Len) || wData.Len.Contains("(") ? 0 : Convert.ToInt32(MFGHelper.StringToDouble(wData.Len));
                        int f_adj = string.IsNullOrEmpty(wData.F_adj) ? 0 : Convert.ToInt32(MFGHelper.StringToDouble(wData.F_adj));
                        int t_adj = string.IsNullOrEmpty(wData.T_adj) ? 0 : Convert.ToInt32(MFGHelper.StringToDouble(wData.T_adj));
                        int add = string.IsNullOrEmpty(wData.AddLen) ? 0 : Convert.ToInt32(MFGHelper.StringToDouble(wData.AddLen));
                        int dim = f + f_adj + t_adj + add;

                        string jointString = "";

                        ContactInfo toCP = new ContactInfo();

                        // Here the end is chosen by comparing the splice key with FROM_CONNECTOR
                        // alone, without a pin, because splice keys are connector names.
                        if (contactInfo.Key == wData.FROM_CONNECTOR)
                        {
                            if (_contactDic.ContainsKey(wData.TO_CONNECTOR)) toCP = _contactDic[wData.TO_CONNECTOR];
                            else
                            {
                                jointString = wData.TO_CONNECTOR + "|" + wData.PIN_ID2;
                                toCP = _contactDic[jointString];
                            }
                        }
                        else
                        {
                            if (_contactDic.ContainsKey(wData.FROM_CONNECTOR)) toCP = _contactDic[wData.FROM_CONNECTOR];
                            else
                            {
                                jointString = wData.FROM_CONNECTOR + "|" + wData.PIN_ID1;
                                toCP = _contactDic[jointString];
                            }
                        }

                        BRIMENIXReportDatas reportData = new BRIMENIXReportDatas()
                        {
                            WireNames = wData.WIRE,
                            WireDescription = wData.WireDescription,
                            Dim = dim.ToString(),
                            FromConnName = contactInfo.Key,
                            FromConnPin = "1",
                            FromTerminal = contactInfo.Value.wireTerminal,
                            ToConnName = toCP.ConnLoc,
                            ToConnPin = toCP.CavityNo,
                            ToTerminal = toCP.wireTerminal,
                            WireSpec = "",
                            EMC = wData.EMC_Class
                        };

                        if (toCP.Type == "SPLICE")
                        {
                            // For a splice-to-splice wire, the other splice is the side that is
                            // not this key. For example, FROM "SP1", TO "SP2" and key "SP1" give
                            // ToConnName "SP2".
                            if (wData.FROM_TYPE == "SP" && wData.TO_TYPE == "SP")
                            {
                                if (wData.FROM_CONNECTOR == contactInfo.Key) reportData.ToConnName = wData.TO_CONNECTOR;
                                else if (wData.TO_CONNECTOR == contactInfo.Key) reportData.ToConnName = wData.FROM_CONNECTOR;
                                else reportData.ToConnName = "Splice Error";
                            }
                            else
                            {
                                // When only one side is a splice, that side's name is used, as in
                                // the connector sections.
                                if (wData.FROM_TYPE == "SP") reportData.ToConnName = wData.FROM_CONNECTOR;
                                else if (wData.TO_TYPE == "SP") reportData.ToConnName = wData.TO_CONNECTOR;
                                else reportData.ToConnName = "Splice Error";
                            }

                            reportData.ToConnPin = "1";
                        }

                        // Wire rows of a splice are added in the order of its wireNames.
                        resultList.Add(reportData);
                    }
                }
            }

            return resultList;
        }

        /// <summary>
        /// Returns copies of the wires with every "PIN" substring removed from both pin ids, for
        /// example "PIN15" becomes "15", so that pins line up with the numeric cavity keys "Name|n"
        /// that the converter builds. The check is case-sensitive, so "pin15" stays as it is, and a
        /// null pin id throws.
        /// </summary>
        private List<MFGWireData> StringPinCheck(List<MFGWireData> wireList)
        {
            //Chane "PIN15" => "15"
            List<MFGWireData> resultList = new List<MFGWireData>();
            foreach (var wire in wireList)
            {
                // The wire is copied before editing, so the pin changes are made on the copy the
                // method returns rather than on the element read from wireList.
                MFGWireData data = wire.Copy() as MFGWireData;
                
                if (data.PIN_ID1.Contains("PIN"))
                    data.PIN_ID1 = data.PIN_ID1.Replace("PIN", "");

                if (data.PIN_ID2.Contains("PIN"))
                    data.PIN_ID2 = data.PIN_ID2.Replace("PIN", "");

                resultList.Add(data);
            }

            return resultList;
        }
    }
}

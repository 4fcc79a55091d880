using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Helper.Library;
using CommPackage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace CircuitDesignPresentor.Helper.Report
{
    /// <summary>
    /// Static lookups that match library parts to connector cavities and joints for report output.
    /// Every method reads the library via DBCommand on each call and caches nothing.
    /// </summary>
    public static partial class ReportReferenceDataGetter
    {
        /// <summary>
        /// Returns the first terminal attached to cavity pinNo whose plating, wire count and
        /// cross-section range all fit pinInfo, or null when none fits.
        /// </summary>
        public static LibraryInfo GetTerminalByCavityNo(LibraryInfo li, string pinNo, PininfoValue pinInfo)
        {
            if (pinInfo == null) return null;
            if (li == null) return null;
            var cs = new List<NetDataPkg.LibBaseData.CavityData>();

            if (li.RelationData == null) return null;
            if (li.CavityDatas == null) return null;

            foreach (var c in li.CavityDatas)
            {
                // Only cavities listed in the relation data are considered, even if CavityDatas
                // holds more.
                if (!li.RelationData.CavityIds.Contains(c.Id)) continue;
                cs.Add(c);
            }
            if (cs == null && cs.Count == 0) return null;

            var ids = new List<string>();

            foreach (var c in cs.Where(c => c.CavityNo.ToString() == pinNo))
            {
                foreach (string type in c.AttachMap.Keys)
                {
                    if (type != "Terminal") continue;
                    foreach (var item in c.AttachMap[type])
                    {
                        ids.Add(item.FirstItem);
                    }
                }
            }
            if (ids.Count == 0) return null;

            var terminals = DBCommand.GetLibraryInfosThatWantToBringByIds(ids, Apps.CDS, true, true, false, false, false);
            if (terminals == null) return null;

            

            var terminalInfos = new Dictionary<string, LibraryInfo>();
            var csa = pinInfo.CSA;
            // An empty pin plating counts as "T", the same default applied to the terminal plating
            // below, so two empty values still match.
            var plate = string.IsNullOrEmpty(pinInfo.Plate) ? "T" : pinInfo.Plate;
            var wireCount = pinInfo.WireCount;
            foreach (var id in ids)
            {
                if (!terminals.ContainsKey(id))
                {
                    continue;
                }

                var t = terminals[id];
                if (t.LibBase == null) continue;
                if (t.PhysicalData == null) continue;
                var tplate = t.EtcData.Plate;
                if (string.IsNullOrEmpty(tplate)) tplate = "T";
                if (tplate != plate) continue;
                // An empty WireNum becomes 0, which means the terminal sets no wire-count limit.
                var count = string.IsNullOrEmpty(t.EtcData.WireNum) ? 0 : Convert.ToInt32(t.EtcData.WireNum);
                // A terminal is skipped only when it states a wire count below the pin's. For
                // example, WireNum "1" with 2 wires is skipped, while WireNum "0" or "2" with 2
                // wires passes.
                if (count > 0 && count < wireCount) continue;

                // Both CSA bounds are inclusive. The first fitting id, in attach-map order, wins.
                if (t.PhysicalData.MinCSA <= csa && t.PhysicalData.MaxCSA >= csa)
                {
                    return t;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns a wire seal part number, or one of three markers. null means the pin has several
        /// wires or the input is missing. "" means the cavity is not wire-sealed. "?WIRESEAL" means
        /// no seal matched.
        /// </summary>
        public static string GetWiresealByCavityNo(LibraryInfo li, string pinNo, PininfoValue pinInfo)
        {
            if (pinInfo == null) return null;
            // Wire seals are chosen only for single-wire cavities.
            if (pinInfo.WireCount > 1) return null;
            if (li == null) return null;

            var cs = new List<NetDataPkg.LibBaseData.CavityData>();

            if (li.RelationData == null) return null;
            if (li.CavityDatas == null) return null;

            foreach (var c in li.CavityDatas)
            {
                if (!li.RelationData.CavityIds.Contains(c.Id)) continue;
                cs.Add(c);
            }
            if (cs == null && cs.Count == 0) return null;

            if (!cs.Any(c => c.CavityNo.ToString() == pinNo)) return null;

            var ids = new List<string>();

            foreach (var c in cs.Where(c => c.CavityNo.ToString() == pinNo))
            {
                // A cavity whose SealType is not "W" returns "" at once, before any seal ids are
                // collected.
                if (c.SealType != "W") return "";
                foreach (string type in c.AttachMap.Keys)
                {
                    if (type != "Seal") continue;
                    foreach (var item in c.AttachMap[type])
                    {
                        ids.Add(item.FirstItem);
                    }
                }
            }
            // "?WIRESEAL" is a visible report placeholder, not null, so the report shows that a
            // seal is needed but unresolved.
            if (ids.Count == 0) return "?WIRESEAL";

            var wireseals = DBCommand.GetLibraryInfosThatWantToBringByIds(ids, Apps.CDS, true, true, false, false, false);
            if (wireseals == null) return "?WIRESEAL";

            var wiresealInfos = new Dictionary<string, LibraryInfo>();
            var size = pinInfo.wireOutsideDia;
            foreach (var id in ids)
            {
                var ws = wireseals[id];
                if (ws.LibBase == null) continue;
                if (ws.PhysicalData == null) continue;
                // Both outside-diameter bounds are inclusive. The first fitting seal wins.
                if (ws.PhysicalData.MinOutSideDiameter <= size && ws.PhysicalData.MaxOutSideDiameter >= size)
                {
                    return ws.LibBase.PARTNo;
                }
            }

            return "?WIRESEAL";
        }

        /// <summary>
        /// Finds the joint whose SerialNo equals name. It then returns the first terminal from any
        /// of its cavities whose CSA range holds csa.
        /// </summary>
        public static LibraryInfo ConditionalJointTerminal(Dictionary<string, LibraryInfo> jointMap, string name, double csa)
        {
            LibraryInfo jointInfo = null;
            foreach (var jointId in jointMap.Keys)
            {
                var li = jointMap[jointId];
                // Matching is on SerialNo, not on the dictionary key. The first match found ends
                // the search.
                if (li.LibBase.SerialNo == name)
                {
                    jointInfo = li;
                    break;
                }
            }

            if (jointInfo == null) return null;

            var ids = new List<string>();
            foreach (var c in jointInfo.CavityDatas)
            {
                foreach (string type in c.AttachMap.Keys)
                {
                    if (type != "Terminal") continue;
                    foreach (var item in c.AttachMap[type])
                    {
                        ids.Add(item.FirstItem);
                    }
                }
            }

            var terminals = DBCommand.GetLibraryInfosThatWantToBringByIds(ids, Apps.CDS, true, true, false, false, false);

            // The order here follows the returned dictionary, not the cavity order.
            foreach (var info in terminals.Values)
            {
                if (info.PhysicalData.MinCSA <= csa && info.PhysicalData.MaxCSA >= csa)
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// Lists the child parts of a library entry. It returns null, never an empty list, when
        /// there is nothing to list.
        /// </summary>
        public static List<LibraryInfo> Subparts(string libraryId)
        {
            if (string.IsNullOrEmpty(libraryId)) return null;
            var infos = DBCommand.GetLibraryInfosThatWantToBringByIds(new List<string>() { libraryId }, Apps.CDS, true, false, false, false, true);
            if (infos == null) return null;
            if (infos.Count == 0) return null;
            var info = infos[libraryId];

            if (info.RelationData == null) return null;
            if (info.RelationData.ChildId == null) return null;
            if (info.RelationData.ChildId.Count == 0) return null;

            var subpartLibIds = new List<string>();
            foreach (var childId in info.RelationData.ChildId)
            {
                // A child id holds segments separated by '/'. The library id is the second
                // segment, so "x/y" gives "y". Ids without a '/' are ignored.
                if (childId.Split('/').IsValidIndex(1))
                {
                    subpartLibIds.Add(childId.Split('/')[1]);
                }
            }
            if (subpartLibIds.Count == 0) return null;

            var subparts = DBCommand.GetLibraryInfosThatWantToBringByIds(subpartLibIds, Apps.CDS, true, false, false, false, false);
            if (subparts == null) return null;

            var result = new List<LibraryInfo>();
            foreach (var subpart in subparts.Values)
            {
                // Entries without LibBase are dropped from the result.
                if (subpart == null) continue;
                if (subpart.LibBase == null) continue;
                result.Add(subpart);
            }

            return result;
        }

        /// <summary>
        /// Picks one terminal per requested pin. The result has a key for every pin in pinInfos,
        /// with a null value when no terminal fits.
        /// </summary>
        public static Dictionary<string, LibraryInfo> ConditionalTerminal(string libraryId, Dictionary<string, PininfoValue> pinInfos)
        {
            if (pinInfos == null) return null;
            if (pinInfos.Count == 0) return null;
            if (string.IsNullOrEmpty(libraryId)) return null;
            var temp = DBCommand.GetLibraryInfosByIds(new List<string>() { libraryId }, Apps.CDS);
            if (temp == null) return null;
            if (temp.Count == 0) return null;
            if (!temp.ContainsKey(libraryId)) return null;

            var cs = new List<NetDataPkg.LibBaseData.CavityData>();

            var li = temp[libraryId];
            if (li.RelationData == null) return null;
            if (li.CavityDatas == null) return null;

            foreach (var c in li.CavityDatas)
            {
                // Cavities that belong to another parent part are excluded, so only this part's
                // own cavities count.
                if (c.ParentId != libraryId) continue;
                if (!li.RelationData.CavityIds.Contains(c.Id)) continue;
                cs.Add(c);
            }
            if (cs == null && cs.Count == 0) return null;

            var pinIdInfo = new Dictionary<string, List<string>>();

            foreach (var c in cs)
            {
                var pinNo = c.CavityNo.ToString();
                // Every cavity gets a list, even an empty one, so each cavity number has a key.
                if (!pinIdInfo.ContainsKey(pinNo)) pinIdInfo.Add(pinNo, new List<string>());
                foreach (string type in c.AttachMap.Keys)
                {
                    if (type != "Terminal") continue;
                    foreach (var item in c.AttachMap[type])
                    {
                        pinIdInfo[pinNo].Add(item.FirstItem);
                    }
                }
            }
            var ids = pinIdInfo.SelectMany(d => d.Value).ToList();
            
            if (ids.Count == 0) return null;

            var terminals = DBCommand.GetLibraryInfosThatWantToBringByIds(ids, Apps.CDS, true, true, false, false, false);
            if (terminals == null) return null;

           

            var terminalInfos = new Dictionary<string, LibraryInfo>();

            foreach (var item in pinInfos)
            {
                var pinNo = item.Key;
                var csa = item.Value.CSA;
                // An empty pin plating counts as "T", the same default applied to the terminal
                // plating below.
                var plate = string.IsNullOrEmpty(item.Value.Plate) ? "T" : item.Value.Plate;
                var wireCount = item.Value.WireCount;
                LibraryInfo terminalInfo = null;
                // The pin is added before matching, so unmatched pins stay in the result with
                // null.
                if (!terminalInfos.ContainsKey(pinNo)) terminalInfos.Add(pinNo, terminalInfo);

                foreach (var id in pinIdInfo[pinNo])
                {
                    if (!terminals.ContainsKey(id))
                    {
                        continue;
                    }

                    var t = terminals[id];
                    if (t.LibBase == null) continue;
                    if (t.PhysicalData == null) continue;
                    var tplate = t.EtcData.Plate;
                    if (string.IsNullOrEmpty(tplate)) tplate = "T";
                    if (tplate != plate) continue;
                    // Uses the same wire-count rule as the single-cavity lookup, where 0 means no
                    // limit.
                    if (!string.IsNullOrEmpty(t.EtcData.WireNum) && Convert.ToInt32(t.EtcData.WireNum) > 0 && Convert.ToInt32(t.EtcData.WireNum) < wireCount) continue;
                    
                    if (t.PhysicalData.MinCSA <= csa && t.PhysicalData.MaxCSA >= csa)
                    {
                        terminalInfos[pinNo] = t;
                        // The first fitting terminal per pin wins. Later candidates are not
                        // considered.
                        break;
                    }
                }
            }
            return terminalInfos;
        }

        /// <summary>
        /// Picks one wire seal per single-wire pin. Pins with more than one wire get no key at all,
        /// unlike the terminal lookup, where every pin is present.
        /// </summary>
        public static Dictionary<string, LibraryInfo> ConditionalWireseal(string libraryId, Dictionary<string, PininfoValue> pinInfos)
        {
            if (pinInfos == null) return null;
            if (pinInfos.Count == 0) return null;
            if (string.IsNullOrEmpty(libraryId)) return null;
            var temp = DBCommand.GetLibraryInfosByIds(new List<string>() { libraryId }, Apps.CDS);
            if (temp == null) return null;
            if (temp.Count == 0) return null;
            if (!temp.ContainsKey(libraryId)) return null;

            var cs = new List<NetDataPkg.LibBaseData.CavityData>();

            var li = temp[libraryId];
            if (li.RelationData == null) return null;
            if (li.CavityDatas == null) return null;

            foreach (var c in li.CavityDatas)
            {
                if (c.ParentId != libraryId) continue;
                if (!li.RelationData.CavityIds.Contains(c.Id)) continue;
                cs.Add(c);
            }
            if (cs == null && cs.Count == 0) return null;

            var pinIdInfo = new Dictionary<string, List<string>>();

            foreach (var c in cs)
            {
                // Only wire-sealed cavities ("W") get seal candidates, so other cavities have no
                // pinIdInfo entry.
                if (c.SealType != "W") continue;
                var pinNo = c.CavityNo.ToString();
                if (!pinIdInfo.ContainsKey(pinNo)) pinIdInfo.Add(pinNo, new List<string>());
                foreach (string type in c.AttachMap.Keys)
                {
                    if (type != "Seal") continue;
                    foreach (var item in c.AttachMap[type])
                    {
                        pinIdInfo[pinNo].Add(item.FirstItem);
                    }
                }
            }
            var ids = pinIdInfo.SelectMany(d => d.Value).ToList();

            if (ids.Count == 0) return null;

            var wireseals = DBCommand.GetLibraryInfosThatWantToBringByIds(ids, Apps.CDS, true, true, false, false, false);
            if (wireseals == null) return null;

            var wiresealInfos = new Dictionary<string, LibraryInfo>();

            foreach (var item in pinInfos)
            {
                if (item.Value.WireCount > 1) continue;
                {
                    var pinNo = item.Key;
                    var size = item.Value.wireOutsideDia;
                    LibraryInfo wire_seal = null;
                    // Add is used instead of an overwrite. This relies on pinInfos keys being
                    // unique, which the dictionary guarantees.
                    wiresealInfos.Add(pinNo, wire_seal);
                    if (!pinIdInfo.ContainsKey(pinNo)) continue;

                    foreach (var id in pinIdInfo[pinNo])
                    {
                        var ws = wireseals[id];
                        if (ws.LibBase == null) continue;
                        if (ws.PhysicalData == null) continue;
                        if (ws.PhysicalData.MinOutSideDiameter <= size && ws.PhysicalData.MaxOutSideDiameter >= size)
                        {
                            wiresealInfos[pinNo] = ws;
                            break;
                        }
                    }
                }
            }
            return wiresealInfos;
        }

        /// <summary>
        /// Maps each requested pin to a blank-seal part number. An empty string means no blank seal
        /// was found for that pin.
        /// </summary>
        public static Dictionary<string, string> Blankseals(string libraryId, Dictionary<string, string> pinInfos)
        {
            if (pinInfos == null) return null;
            if (pinInfos.Count == 0) return null;
            if (string.IsNullOrEmpty(libraryId)) return null;
            var temp = DBCommand.GetLibraryInfosByIds(new List<string>() { libraryId }, Apps.CDS);
            if (temp == null) return null;
            if (temp.Count == 0) return null;
            if (!temp.ContainsKey(libraryId)) return null;

            var cs = new List<NetDataPkg.LibBaseData.CavityData>();

            var li = temp[libraryId];
            if (li.RelationData == null) return null;
            if (li.CavityDatas == null) return null;

            foreach (var c in li.CavityDatas)
            {
                if (c.ParentId != libraryId) continue;
                if (!li.RelationData.CavityIds.Contains(c.Id)) continue;
                cs.Add(c);
            }
            if (cs == null && cs.Count == 0) return null;

            var pinIdInfo = new Dictionary<string, string>();

            foreach (var c in cs)
            {
                var pinNo = c.CavityNo.ToString();
                // Every cavity gets an entry, initially empty. Only "W" cavities can receive a
                // blank-seal id.
                if (!pinIdInfo.ContainsKey(pinNo)) pinIdInfo.Add(pinNo, string.Empty);
                var sealType = c.SealType;
                if (sealType == "W")
                {
                    foreach (string type in c.AttachMap.Keys)
                    {
                        if (type == "BlankSeal")
                        {
                            foreach (var item in c.AttachMap[type])
                            {
                                // When several blank seals are attached, the last one listed
                                // overwrites the earlier ones.
                                pinIdInfo[pinNo] = item.FirstItem;
                            }
                        }
                    }
                }
            }
            // The list can contain empty strings for cavities without a blank seal, and those ids
            // are passed to the lookup as they are.
            var ids = new List<string>(pinIdInfo.Values);

            if (ids.Count == 0) return null;

            var blankseals = DBCommand.GetLibraryInfosThatWantToBringByIds(ids, Apps.CDS, true, false, false, false, false);
            if (blankseals == null) return null;
            

            var blankIdInfo = new Dictionary<string, string>();

            foreach (var item in pinInfos)
            {
                var pinNo = item.Key;
                // Each requested pin is present in the result, with an empty string until a part
                // number is found.
                if (!blankIdInfo.ContainsKey(pinNo)) blankIdInfo.Add(pinNo, string.Empty);
                var id = pinIdInfo[pinNo];
                if (!blankseals.ContainsKey(id)) continue;

                var blankseal = blankseals[id];
                if (blankseal == null) continue;
                if (blankseal.LibBase == null) continue;
                
                blankIdInfo[pinNo] = blankseal.LibBase.PARTNo;
            }
            return blankIdInfo;
        }
    }

    /// <summary>
    /// Wire data for one connector pin, used to match terminals by plating, CSA and wire count, and
    /// seals by outside diameter.
    /// </summary>
#if DUPLICATE_COPY // PininfoValue builds from 051_CircuitDesignPresentor/src/Helper/Report/MFGReportHelper.cs
    public class PininfoValue
    {
        public string Plate { get; set; }
        public double CSA { get; set; }
        public double wireOutsideDia { get; set; }
        public int WireCount { get; set; }
    }
#endif
}

/*
 * Runs static design-rule checks over a wiring harness's wire list, its part list and its drawing
 * model. Each check returns the offending items, and most of them also set an isNG flag. Most wire
 * checks add a copy of each flagged WireList made with its copy constructor. When nothing is
 * flagged, most checks add one placeholder named "- OK -", so the caller still gets a row to
 * display. Option-based checks ask a PartList whether a wire's OptionExpression passes for that
 * part, and layout checks read cavity figure centres through FindHelper. The class has no fields
 * of its own, so the checks can be called in any order.
 */
using ZenbeNex;
using ZenbeNex.Util;
// using Lemonade.Collections.Extensions; (no file declares this namespace)
using Lemonade.Mathmatics;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Util.Option;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WiringSystem.Presentor
{
    /// <summary>
    /// Holds only static checks plus an empty constructor; every check takes its inputs as
    /// arguments and builds a fresh result on each call.
    /// </summary>
    public class DesignRuleChecker
    {
        /// <summary>
        /// Flags wires whose option expression passes for no part in partList. For example, a wire
        /// with expression "X" that every part rejects is returned as a copy and isNG becomes true.
        /// An empty partList leaves every wire that has an expression not live.
        /// </summary>
        public static IList<WireList> UnusedWireForPartnumber(IList<WireList> wireList, IList<PartList> partList, out bool isNG)
        {
            isNG = false;

            List<WireList> retVal = new List<WireList>();

            foreach (var wire in wireList)
            {
                // A wire with no option expression is treated as present in every product and is
                // never flagged.
                if (string.IsNullOrEmpty(wire.OptionExpression)) continue;
                bool isLive = false;
                foreach (PartList part in partList)
                {
                    if (part.Pass(wire.OptionExpression, true))
                    {
                        // option이 제품에 존재하므로 Live Wire
                        isLive = true;
                        break;
                    }
                }
                // This is reached only after every part has rejected the expression, or when
                // partList is empty.
                if (!isLive)
                {
                    retVal.Add(new WireList(wire));
                    isNG = true;
                }
            }

            // Nothing was flagged, so isNG is still false and the only row is the placeholder.
            if (retVal.Count() == 0)
            {
                retVal.Add(new WireList() { WireName = "- OK -" });
            }

            return retVal;
        }

        /// <summary>
        /// Evaluates each wire's option expression with one OptionEvalProcessor built from the part
        /// list, and flags the wire when Execute returns false. Unlike UnusedWireForPartnumber,
        /// empty expressions are not skipped here; they are passed to Execute as they are.
        /// </summary>
        public static IList<WireList> ReviewWireOptionOperators(IList<WireList> wireList, IList<PartList> partList, out bool isNG)
        {
            isNG = false;

            List<WireList> retVal = new List<WireList>();

            OptionEvalProcessor processor = new OptionEvalProcessor(partList);
            foreach (var wire in wireList)
            {
                // A fresh list is made for each wire for Execute to fill by reference; only the
                // boolean result decides the outcome.
                List<string> optionVars = new List<string>();
                bool isGood = processor.Execute(wire.OptionExpression, ref optionVars);

                if (!isGood)
                {
                    retVal.Add(new WireList(wire));
                    isNG = true;
                }
            }

            if (retVal.Count() == 0)
            {
                retVal.Add(new WireList() { WireName = "- OK -" });
            }

            return retVal;
        }

        /// <summary>
        /// Groups copies of the wires by WireName and returns every member of each group that has
        /// two or more members. A name used three times therefore adds three rows. The default
        /// string comparer is case-sensitive, so "W1" and "w1" fall in different groups. A null
        /// WireName would make the dictionary throw.
        /// </summary>
        public static IList<WireList> DuplicateWireNames(IList<WireList> wireList, out bool isNG)
        {
            isNG = false;
            List<WireList> retVal = new List<WireList>();

            Dictionary<string, List<WireList>> keyValueMap = new Dictionary<string, List<WireList>>();

            foreach (var wire in wireList)
            {
                WireList sWire = new WireList(wire);

                if (keyValueMap.ContainsKey(sWire.WireName))
                {
                    keyValueMap[sWire.WireName].Add(sWire);
                }
                else
                {
                    keyValueMap.Add(sWire.WireName, new List<WireList>() { sWire });
                }
            }

            // Groups come out in dictionary enumeration order, and the members of a group stay
            // together in input order.
            foreach (var key in keyValueMap)
            {
                if (key.Value.Count() < 2) continue;
                retVal.AddRange(key.Value);
                isNG = true;
            }

            // isNG is set only when a duplicate group was added, so this adds the placeholder
            // exactly when retVal is still empty.
            if (!isNG) retVal.Add(new WireList() { WireName = "- OK -" });

            return retVal;
        }

        /// <summary>
        /// Flags wires whose InternalNumber contains a '?' character, and returns each of them as a
        /// copy.
        /// </summary>
        public static IList<WireList> FindNewWires(IList<WireList> wireList, out bool isNG)
        {
            isNG = false;

            List<WireList> retVal = new List<WireList>();

            foreach (var wire in wireList)
            {
                if (wire.InternalNumber.Contains('?'))
                {
                    retVal.Add(new WireList(wire));
                    isNG = true;
                }
            }

            if(!isNG) retVal.Add(new WireList() { WireName = "- OK -" });

            return retVal;
        }

        /// <summary>
        /// Treats a wire as a main wire when another wire ends on a "Joint" whose connector id
        /// equals the main wire's name; such wires are its branches. A branch conflicts when some
        /// part rejects the main wire's expression but accepts the branch's. The output is each
        /// main wire followed by its conflicting branches.
        /// </summary>
        public static IList<WireList> ReviewJointWireOptions(IList<WireList> wireList, IList<PartList> partList, out bool isNG)
        {
            isNG = false;

            List<WireList> retVal = new List<WireList>();

            Dictionary<string, WireList> mainDic = new Dictionary<string, WireList>();

            DrcWireSorter jointList = new DrcWireSorter();
            // Every wire is compared with every wire, itself included, so the cost grows with the
            // square of the list size.
            foreach (var temp in wireList)
            {
                WireList mainWire = new WireList(temp);
                foreach (var branchTemp in wireList)
                {
                    bool isJointed = false;
                    WireList branch = new WireList(branchTemp);
                    if (branch.FromJointType == "Joint")
                    {
                        if (branch.FromConnectorId.Equals(mainWire.WireName)) isJointed = true;
                    }
                    if (branchTemp.ToJointType == "Joint")
                    {
                        if (branch.ToConnectorId.Equals(mainWire.WireName)) isJointed = true;
                    }

                    if (isJointed)
                    {
                        jointList.Add(mainWire.WireName, branch);
                        // Only the first copy is kept for each main name, so wires that share a
                        // name share one group.
                        if (!mainDic.ContainsKey(mainWire.WireName)) mainDic.Add(mainWire.WireName, mainWire);
                    }
                }
            }
            foreach (KeyValuePair<string, WireList> group in mainDic)
            {
                bool branchOK = false;
                // Every key in mainDic was passed to jointList.Add in the same step that added it
                // to mainDic.
                List<WireList> branchWires = jointList.KeyToWireList[group.Key];
                Dictionary<string, WireList> branchConflict = new Dictionary<string, WireList>();
                foreach (PartList part in partList)
                {
                    // branchOK is recomputed for each part. Branches are examined only for parts
                    // where the main wire itself fails.
                    branchOK = part.Pass(group.Value.OptionExpression, true);

                    if (branchOK)
                    {
                    }
                    else
                    {
                        foreach (var temp in branchWires)
                        {
                            bool branchVal = part.Pass(temp.OptionExpression, true);
                            if (branchVal)
                            {
                                // A branch that passes for several such parts is recorded once,
                                // under its name.
                                if (!branchConflict.ContainsKey(temp.WireName)) branchConflict.Add(temp.WireName, temp);
                            }
                        }
                    }
                }

                if (branchConflict.Count == 0)
                {
                }
                else
                {
                    isNG = true;
                    retVal.Add(group.Value);
                    retVal.AddRange(branchConflict.Values);
                }
            }

            // isNG is set only when a conflict group was added, so the placeholder appears only on
            // an empty result.
            if (!isNG) retVal.Add(new WireList() { WireName = "- OK -" });

            return retVal;
        }

        /// <summary>
        /// Flags wires whose from-end and to-end pin plating type strings differ. The comparison is
        /// ordinal, so plating types that differ only in case are also flagged. FromPinPlatingType
        /// must not be null, because Equals is called on it.
        /// </summary>
        public static IList<WireList> ReviewFromToPinPlate(IList<WireList> wireList, out bool isNG)
        {
            isNG = false;
            List<WireList> retVal = new List<WireList>();

            foreach (var temp in wireList)
            {
                string fromPlate = temp.FromPinPlatingType;
                string toPlate = temp.ToPinPlatingType;

                if (!fromPlate.Equals(toPlate))
                {
                    isNG = true;
                    retVal.Add(new WireList(temp));
                }
            }

            if (!isNG) retVal.Add(new WireList() { WireName = "- OK -" });

            return retVal;
        }

        /// <summary>
        /// Runs two passes. The first pass groups "Shield" and "ShieldCore" wires by their
        /// non-empty PairId. The second pass takes each wire end whose joint type is "Shield" and
        /// files it under the shield wire's name of the first group it matches, keyed by pin text.
        /// Any match sets isNG. With no matches, the result holds one "- OK -" entry whose sorter
        /// contains one empty WireList.
        /// </summary>
        public static Dictionary<string, DrcWireSorter> ReviewShieldLeadWires(IList<WireList> wireList, out bool isNG)
        {
            // if this error occur,, report it in (wire, conn) & (pinnumber)
            isNG = false;

            Dictionary<string, List<WireList>> shieldWires = new Dictionary<string, List<WireList>>();//drain, shield

            foreach (var temp in wireList)
            {
                string pairId = temp.PairId;
                if (string.IsNullOrEmpty(pairId)) continue;

                WireList wire = new WireList(temp);

                // Wire types are compared exactly, and wires of any other type never join a pair
                // group.
                if (wire.Wiretype.Equals("Shield") || wire.Wiretype.Equals("ShieldCore"))
                {
                    if (shieldWires.ContainsKey(pairId))
                    {
                        shieldWires[pairId].Add(wire);
                    }
                    else
                    {
                        shieldWires.Add(pairId, new List<WireList>() { wire });
                    }
                }
            }

            char[] delimiterChars = { ';', ':' };
            Dictionary<string, DrcWireSorter> wireSet = new Dictionary<string, DrcWireSorter>();

            foreach (var temp in wireList)
            {
                WireList wire = new WireList(temp);

                if (wire.FromJointType.Equals("Shield"))
                {
                    foreach (var pair in shieldWires)
                    {
                        // A group matches when the connector id contains the name of every
                        // non-Shield member. isContained starts true, so a group that holds only a
                        // Shield wire matches every shield-joint end.
                        bool isContained = true;
                        string shield = "";

                        foreach (var drain in pair.Value)
                        {
                            // If a group holds several Shield-typed wires, the last one seen gives
                            // the key.
                            if (drain.Wiretype.Equals("Shield"))
                            {
                                shield = drain.WireName;
                            }
                            else
                            {
                                // This is a substring test on the connector id text, not a
                                // comparison against separate fields.
                                if (!wire.FromConnectorId.Contains(drain.WireName))
                                {
                                    isContained = false;
                                    break;
                                }
                            }
                        }
                        if (!isContained) continue;

                        // A group with no Shield-typed member has no name to file under, so the
                        // search moves on to the next group.
                        if (string.IsNullOrEmpty(shield))
                        {
                            continue;
                        }

                        if (!wireSet.ContainsKey(shield)) wireSet.Add(shield, new DrcWireSorter());

                        // The pin is the text before the first ';' or ':', trimmed. For example,
                        // an id of "3; W1, W2" gives pin "3".
                        string pin = wire.FromConnectorId.Split(delimiterChars)[0].Trim();
                        wireSet[shield].Add(pin, wire);

                        // Each wire end is filed under at most one shield group: the first group
                        // that matches in dictionary order.
                        break;
                    }
                }

                // The to end is checked independently of the from end, so a wire can be filed
                // twice, once for each end.
                if (wire.ToJointType.Equals("Shield"))
                {
                    foreach (var pair in shieldWires)
                    {
                        bool isContained = true;
                        string shield = "";
                        foreach (var drain in pair.Value)
                        {
                            if (drain.Wiretype.Equals("Shield"))
                            {
                                shield = drain.WireName;
                            }
                            else
                            {
                                if (!wire.ToConnectorId.Contains(drain.WireName))
                                {
                                    isContained = false;
                                    break;
                                }
                            }
                        }
                        if (!isContained) continue;

                        if (string.IsNullOrEmpty(shield))
                        {
                            continue;
                        }

                        if (!wireSet.ContainsKey(shield))
                        {
                            wireSet.Add(shield, new DrcWireSorter());
                        }

                        string pin = wire.ToConnectorId.Split(delimiterChars)[0].Trim();
                        wireSet[shield].Add(pin, wire);

                        break;
                    }
                }
            }

            if (wireSet.Count == 0)
            {
                DrcWireSorter drcSorter = new DrcWireSorter();
                drcSorter.Add("", new WireList());
                wireSet.Add("- OK -", drcSorter);
            }
            else
            {
                isNG = true;
            }

            return wireSet;
        }

        /// <summary>
        /// For each strip/split joint that carries at least one circuit whose name contains
        /// HarnessAppSettings.SldChar, this checks every other circuit on that joint. The wire is
        /// looked up in wireList by exact name, and it is flagged when its Color is anything other
        /// than "BO".
        /// </summary>
        public static List<WireList> ReviewShieldWireColorCheck(IHarnessDesign _mDesign, IList<WireList> wireList, out bool isNG)
        {
            isNG = false;
            List<WireList> retVal = new List<WireList>();

            IList<StripSplitJointAssignment> assigns = _mDesign.Document.PartAssignments.GetItems<StripSplitJointAssignment>();
            foreach (var assign in assigns)
            {
                bool isShield = assign.AllCircuitNames.Any(k => k.Contains(HarnessAppSettings.SldChar));
                if (!isShield) continue;
                foreach (var cir in assign.AllCircuitNames)
                {
                    // The shield circuits themselves are not checked; only the other circuits
                    // sharing the joint are.
                    if (cir.Contains(HarnessAppSettings.SldChar)) continue;

                    WireList info = wireList.FirstOrDefault(w => w.WireName.Equals(cir));
                    // A circuit with no matching wire in wireList is ignored. When names repeat,
                    // the first wire with that name is used.
                    if (info == null) continue;

                    if (info.Color.Equals("BO")) continue;

                    var flaggedWire = new WireList(info);

                    // A wire that sits on several shielded joints is reported once for each joint.
                    retVal.Add(flaggedWire);
                    isNG = true;
                }
            }

            if (!isNG) retVal.Add(new WireList() { WireName = "- OK -" });

            return retVal;
        }

        /// <summary>
        /// Groups "Twist" and "Twisted" wires by their non-empty PairId. Each wire end whose joint
        /// type is "Joint" is then filed under the first twisted wire whose name appears in that
        /// end's connector id. The sorter key is the whole connector id. Any match sets isNG, and
        /// with no matches a placeholder "- OK -" entry is returned.
        /// </summary>
        public static Dictionary<string, DrcWireSorter> ReviewTwistJointedWires(IList<WireList> wireList, out bool isNG)
        {
            isNG = false;
            List<WireList> retVal = new List<WireList>();

            Dictionary<string, List<WireList>> twisteds = new Dictionary<string, List<WireList>>();
            foreach (var temp in wireList)
            {
                if (!temp.Wiretype.Equals("Twist") && !temp.Wiretype.Equals("Twisted")) continue;

                string pairId = temp.PairId;
                if (string.IsNullOrEmpty(pairId)) continue;

                WireList wire = new WireList(temp);

                if (twisteds.ContainsKey(wire.PairId))
                {
                    twisteds[wire.PairId].Add(wire);
                }
                else
                {
                    twisteds.Add(wire.PairId, new List<WireList>() { wire });
                }
            }

            Dictionary<string, DrcWireSorter> wireSet = new Dictionary<string, DrcWireSorter>();

            foreach (var temp in wireList)
            {
                WireList wire = new WireList(temp);

                if (wire.FromJointType.Equals("Joint"))
                {
                    foreach (var pair in twisteds)
                    {
                        bool isContained = false;
                        string twist = "";
                        // Unlike the shield check, one contained member is enough here, and the
                        // member that matched gives the key rather than a designated wire.
                        foreach (var tw in pair.Value)
                        {
                            if (wire.FromConnectorId.Contains(tw.WireName))
                            {
                                twist = tw.WireName;
                                isContained = true;
                                break;
                            }
                        }
                        if (!isContained) continue;

                        if (string.IsNullOrEmpty(twist))
                        {
                            continue;
                        }

                        if (!wireSet.ContainsKey(twist)) wireSet.Add(twist, new DrcWireSorter());

                        // The key is the full connector id, not a pin cut out of it as in
                        // ReviewShieldLeadWires.
                        wireSet[twist].Add(wire.FromConnectorId, wire);

                        break;
                    }
                }

                // The to end is handled separately from the from end, so one wire can be filed
                // under two twisted wires.
                if (wire.ToJointType.Equals("Joint"))
                {
                    foreach (var pair in twisteds)
                    {
                        bool isContained = false;
                        string twist = "";
                        foreach (var tw in pair.Value)
                        {
                            if (wire.ToConnectorId.Contains(tw.WireName))
                            {
                                twist = tw.WireName;
                                isContained = true;
                                break;
                            }
                        }
                        if (!isContained) continue;

                        if (string.IsNullOrEmpty(twist))
                        {
                            continue;
                        }

                        if (!wireSet.ContainsKey(twist))
                        {
                            wireSet.Add(twist, new DrcWireSorter());
                        }
                        wireSet[twist].Add(wire.ToConnectorId, wire);
                        break;
                    }
                }
            }

            if (wireSet.Count == 0)
            {
                DrcWireSorter sorter = new DrcWireSorter();
                sorter.Add("", new WireList());
                wireSet.Add("- OK -", sorter);
            }
            else
            {
                isNG = true;
            }

            return wireSet;
        }

        /// <summary>
        /// Finds wires on the same connector that share material, cross-section and color, are live
        /// together for some part, and whose cavities are drawn less than 28 units apart. Each such
        /// cluster becomes a numbered branch. Each branch carries an EffectiveColor: the enabled
        /// colors in the manufacturing pool for that material and size that the connector does not
        /// use yet.
        /// </summary>
        public static Dictionary<string, List<DrcWireSorter>> ReviewSameWireSqAndColSpec(IHarnessDesign _mDesign, IList<WireList> wireList, IList<PartList> partList, out bool isNG)
        {
            isNG = false;

            Dictionary<string, List<string>> sameCavIdWireSQMap = new Dictionary<string, List<string>>();
            Dictionary<string, WireList> wireName_WireInfoMap = new Dictionary<string, WireList>();

            List<string> checkCommonConnectorList = new List<string>();
            IList<MFGUsedWireColorPool> mfg = HarnessAppSettings.BomManagerDB.Items<MFGUsedWireColorPool>().ToList();
            IList<Shortbar> shortbarList = HarnessAppSettings.PartDB.Parts<Shortbar>();
            IList<ConnectorAssignment> cavAssigns = _mDesign.Document.PartAssignments.GetItems<ConnectorAssignment>();
            //Same CavityId WireSQ Map
            foreach (var temp in wireList)
            {
                if (sameCavIdWireSQMap.ContainsKey(temp.FromConnectorId))
                {
                    sameCavIdWireSQMap[temp.FromConnectorId].Add(temp.WireName);
                }
                else
                {
                    sameCavIdWireSQMap.Add(temp.FromConnectorId, new List<string>() { temp.WireName });
                }

                if (sameCavIdWireSQMap.ContainsKey(temp.ToConnectorId))
                {
                    sameCavIdWireSQMap[temp.ToConnectorId].Add(temp.WireName);
                }
                else
                {
                    sameCavIdWireSQMap.Add(temp.ToConnectorId, new List<string>() { temp.WireName });
                }

                // Add throws on a repeated WireName, so this check needs the wire names to be
                // unique.
                wireName_WireInfoMap.Add(temp.WireName, temp);
            }

            //Common Connector에서 Color가 하나일 경우 OK, Shortbar같이 일부만 달 경우 통과.
            Dictionary<int, List<string>> branch_color_count = new Dictionary<int, List<string>>();
            Dictionary<string, List<string>> cavitySQName = new Dictionary<string, List<string>>();
            foreach (var cavAssign in cavAssigns)
            {
                // Strip/split joints and shortbar parts are skipped; only real connectors are
                // grouped.
                if (cavAssign is StripSplitJointAssignment) continue;
                // Compares the internal number up to its first '['. For example, "X[2]" is matched
                // as "X".
                string _InternalNumber = cavAssign.InternalNumber.Split('[')[0];

                if (shortbarList.Any(j => j.InternalNumber.Equals(_InternalNumber)))
                {
                    continue;
                }

                // A connector name is processed once, even when several assignments carry it.
                if (checkCommonConnectorList.Contains(cavAssign.Name)) continue;

                checkCommonConnectorList.Add(cavAssign.Name);
                // Add throws if two differently named connectors share a Numbering value.
                branch_color_count.Add(cavAssign.Numbering, new List<string>());

                Dictionary<string, CircuitReference> cirMap = FindHelper.GetCircuitModelMapByConnectorModel(_mDesign, cavAssign);
                foreach (var cir in cirMap.Values)
                {
                    string wireName = cir.CircuitName;
                    // The indexer throws KeyNotFoundException if a circuit on the drawing has no
                    // wire with that name in wireList.
                    if (string.IsNullOrEmpty(wireName_WireInfoMap[wireName].Color)) continue;

                    if (!branch_color_count[cavAssign.Numbering].Contains(wireName_WireInfoMap[wireName].Color)) branch_color_count[cavAssign.Numbering].Add(wireName_WireInfoMap[wireName].Color);

                    string key = cavAssign.Name + "|" + wireName_WireInfoMap[wireName].Material + "|" + wireName_WireInfoMap[wireName].CrossSectionAreaVal.ToString() + "|" + wireName_WireInfoMap[wireName].Color;

                    if (!cavitySQName.ContainsKey(key)) cavitySQName.Add(key, new List<string>());
                    if (!cavitySQName[key].Contains(wireName)) cavitySQName[key].Add(wireName);
                }
            }

            Dictionary<string, List<string>> filtered = new Dictionary<string, List<string>>();
            // For each part, a key enters filtered when more than one of its wires passes
            // together. Once filtered holds all of a key's wires, the key is removed from
            // cavitySQName. The scan then restarts, because a dictionary cannot be changed while
            // foreach enumerates it.
            foreach (var part in partList)
            {
                bool restart = true;
                while (restart)
                {
                    restart = false;
                    foreach (var SQ in cavitySQName)
                    {
                        List<string> filteredWires = new List<string>();
                        List<string> wireNames = SQ.Value;

                        foreach (var wire in SQ.Value)
                        {
                            if (part.Pass(wireName_WireInfoMap[wire].OptionExpression, true))
                            {
                                filteredWires.Add(wire);
                            }
                        }

                        if (filteredWires.Count > 1)
                        {
                            if (!filtered.ContainsKey(SQ.Key)) filtered.Add(SQ.Key, new List<string>());
                            foreach (var temp in filteredWires)
                            {
                                if (!filtered[SQ.Key].Contains(temp)) filtered[SQ.Key].Add(temp);
                            }
                            // Example: a key with wires A, B and C. Part 1 passes A and B, so
                            // filtered holds {A, B}. Part 2 passes B and C, so filtered becomes
                            // {A, B, C}. That count of 3 equals the key's count, so the key is
                            // dropped from later scans.
                            if (filtered[SQ.Key].Count == cavitySQName[SQ.Key].Count)
                            {
                                cavitySQName.Remove(SQ.Key);
                                restart = true;
                                break;
                            }
                        }
                    }
                }
            }
            Dictionary<string, List<DrcWireSorter>> retVal = new Dictionary<string, List<DrcWireSorter>>();

            // Branch numbers are counted across all connectors, so each branch key "cavity|n" is
            // unique in the result.
            int branchNum = 0;
            foreach (var temp in filtered)
            {
                string[] keys = temp.Key.Split('|');
                string cavityName = keys[0];
                string sMaterial = keys[1];
                string sSQ = keys[2];
                string sColor = keys[3];
                Dictionary<string, ConnectorAssignment> connectorModelMap = FindHelper.GetConnectorModelMapByConnectorName(_mDesign, cavityName);
                // The first connector assignment found under the name is used for the numbering,
                // the circuits and the cavity figures.
                ConnectorAssignment connModel = connectorModelMap.First().Value;
                List<PointD> wirePoints = new List<PointD>();
                List<string> wireNames = new List<string>();
                var branchColors = branch_color_count[connModel.Numbering];
                // The pool entry is matched on a fixed Place value, on Material, and on the size
                // parsed back from the key text.
                var matchGroup = mfg.FirstOrDefault(d => d.Place == "연구소" && d.Material == sMaterial && d.CSA == Convert.ToDouble(sSQ));
                string effectColor = "Not Found";
                if (matchGroup != null)
                {

                    // Only the first WireColor entry is read; it maps each color name to an
                    // enabled flag.
                    var mat = matchGroup.WireColor.First();

                    foreach (var color in mat)
                    {
                        // Example: the pool has R enabled, G enabled and B disabled, and the
                        // connector already uses R. EffectiveColor becomes "G". It stays "Not
                        // Found" when no pool entry matches or when no color qualifies.
                        if (!branchColors.Contains(color.Key) && color.Value)
                        {
                            if (effectColor != "Not Found")
                            {
                                effectColor += ",";
                            }
                            else
                            {
                                effectColor = "";
                            }
                            effectColor += color.Key.Replace(" ", "");
                        }
                    }
                }


                // Gathers one point for each cavity of this connector that carries a filtered
                // wire, so a wire in two cavities adds two points.
                foreach (var wireName in temp.Value)
                {
                    IDictionary<string, CircuitReference> iCirModelMap = FindHelper.GetCircuitModelMapByConnectorModel(_mDesign, connModel);

                    foreach (var cir in iCirModelMap.Values.Where(c => c.CircuitName == wireName))
                    {
                        IFigure cavFigure = FindHelper.GetCavityFigureByCicuitModel(_mDesign, cir);
                        if (cavFigure == null) continue;
                        wirePoints.Add(new PointD(cavFigure.FitBox.CenterX, cavFigure.FitBox.CenterY));
                        wireNames.Add(wireName);
                    }
                }


                // For each point i, every later point j of a different wire, at a distance greater
                // than 0 and less than 28, joins i's cluster. Each i that has a neighbour opens a
                // new branch, so the same wire can appear in more than one branch.
                for (int i = 0; i < wireNames.Count; i++)
                {
                    List<string> sameDistanceCirNames = new List<string>();
                    PointD iPoint = wirePoints[i];
                    List<PointD> pushedPoints = new List<PointD>();
                    for (int j = i + 1; j < wireNames.Count; j++)
                    {
                        // 자기자신이 포함된 경우
                        if (wireNames[i] == wireNames[j]) continue;

                        PointD jPoint = wirePoints[j];

                        // Each location is counted once for a given i, even if it repeats among
                        // the later entries.
                        if (pushedPoints.Contains(jPoint)) continue;

                        double dist = GeometryUtil.GetDistance(iPoint, jPoint);
                        if (dist >= 28 || dist == 0) continue;

                        pushedPoints.Add(jPoint);
                        if (!sameDistanceCirNames.Contains(wireNames[i])) sameDistanceCirNames.Add(wireNames[i]);
                        if (!sameDistanceCirNames.Contains(wireNames[j])) sameDistanceCirNames.Add(wireNames[j]);
                    }

                    if (sameDistanceCirNames.Count == 0) continue;

                    branchNum++;
                    Dictionary<string, DrcWireSorter> item = new Dictionary<string, DrcWireSorter>();
                    string branch = cavityName + "|" + branchNum.ToString();

                    foreach (var wireName in sameDistanceCirNames)
                    {
                        // All wires in a filtered group share a size and a color, so each branch
                        // gets exactly one sorter.
                        string key = sSQ + " " + sColor;
                        if (!item.ContainsKey(key))
                            item.Add(key, new DrcWireSorter() { Name = key, Description = "Same SQ/COl...", EffectiveColor = effectColor });

                        item[key].Add(branch, wireName_WireInfoMap[wireName]);
                    }

                    if (!retVal.ContainsKey(branch)) retVal.Add(branch, new List<DrcWireSorter>());
                    retVal[branch].AddRange(item.Values);
                }
            }

            // isNG depends only on whether any branch was created, not on the filtered groups
            // alone.
            isNG = branchNum > 0;

            if (!isNG) retVal.Add("- OK -", new List<DrcWireSorter>());

            return retVal;
        }

        /// <summary>
        /// Groups copies of the parts by PartNumber and returns every member of each group with two
        /// or more members. The "- OK -" row gets one single-entry dictionary set to false for each
        /// option key of the first part, so a table that shows options still has its columns. An
        /// empty partList throws at partList[0].
        /// </summary>
        public static IList<PartList> DuplicatePartnumberNames(IList<PartList> partList, out bool isNG)
        {
            isNG = false;
            List<PartList> retVal = new List<PartList>();

            Dictionary<string, List<PartList>> keyValueMap = new Dictionary<string, List<PartList>>();

            foreach (var part in partList)
            {
                PartList sPart = new PartList(part);

                if (keyValueMap.ContainsKey(sPart.PartNumber))
                {
                    keyValueMap[sPart.PartNumber].Add(sPart);
                }
                else
                {
                    keyValueMap.Add(sPart.PartNumber, new List<PartList>() { sPart });
                }
            }

            foreach (var key in keyValueMap)
            {
                if (key.Value.Count() < 2) continue;
                retVal.AddRange(key.Value);
                isNG = true;
            }

            if (!isNG)
            {
                List<Dictionary<string, bool>> empty = new List<Dictionary<string, bool>>();
                foreach (var id in partList[0].OptionFair[0].Keys)
                {
                    Dictionary<string, bool> bfData = new Dictionary<string, bool>();
                    bfData.Add(id, false);
                    empty.Add(bfData);
                }

                retVal.Add(new PartList() { PartNumber = "- OK -", OptionFair = empty });
            }

            return retVal;
        }

        /// <summary>
        /// Counts each key of the first part's first OptionFair map and reports, as a message
        /// containing the key in brackets, each key whose count reaches two. The other parts are
        /// not read, and partList must not be empty.
        /// </summary>
        public static List<string> DuplicatePartnumberOptions(IList<PartList> partList, out bool isNG)
        {
            isNG = false;

            List<string> retVal = new List<string>();

            Dictionary<string, int> OptionToCount = new Dictionary<string, int>();

            Dictionary<string, bool> optionMap = partList[0].OptionFair[0];

            foreach (var temp in optionMap)
            {
                if (OptionToCount.ContainsKey(temp.Key))
                {
                    OptionToCount[temp.Key] += 1;
                }
                else
                {
                    OptionToCount.Add(temp.Key, 1);
                }
            }

            foreach (var key in OptionToCount)
            {
                if (key.Value < 2) continue;

                retVal.Add("옵션코드 [" + key.Key + "]가 중복되었습니다.");
                isNG = true;
            }

            if (!isNG) retVal.Add("- OK -");

            return retVal;
        }

        /// <summary>
        /// Builds a signature for each part by concatenating the bool values of its first
        /// OptionFair map in enumeration order. For example, A=true and B=false give "TrueFalse".
        /// Parts with identical signatures are reported together. The signature holds only the
        /// values, so maps are compared by position and not by key.
        /// </summary>
        public static IList<PartList> DuplicatePartNumberOptionals(IList<PartList> partList, out bool isNG)
        {
            isNG = false;
            List<PartList> retVal = new List<PartList>();

            Dictionary<string, List<PartList>> keyValueMap = new Dictionary<string, List<PartList>>();

            foreach (var part in partList)
            {
                string optionalKey = "";
                Dictionary<string, bool> fairOption = part.OptionFair[0];
                foreach (var option in fairOption)
                {
                    optionalKey += option.Value.ToString();
                }

                PartList sPart = new PartList(part);

                if (keyValueMap.ContainsKey(optionalKey))
                {
                    keyValueMap[optionalKey].Add(sPart);
                }
                else
                {
                    keyValueMap.Add(optionalKey, new List<PartList>() { sPart });
                }
            }

            foreach (var key in keyValueMap)
            {
                if (key.Value.Count() < 2) continue;
                retVal.AddRange(key.Value);
                isNG = true;
            }

            // The "- OK -" row is built the same way as in DuplicatePartnumberNames, from the
            // first part's option keys.
            if (!isNG)
            {
                List<Dictionary<string, bool>> empty = new List<Dictionary<string, bool>>();
                foreach (var id in partList[0].OptionFair[0].Keys)
                {
                    Dictionary<string, bool> bfData = new Dictionary<string, bool>();
                    bfData.Add(id, false);
                    empty.Add(bfData);
                }

                retVal.Add(new PartList() { PartNumber = "- OK -", OptionFair = empty });
            }

            return retVal;
        }

        /// <summary>
        /// Returns the option keys of the first part that appear as a token in no circuit's option
        /// expression, joined with ", ". It returns "- OK -" when every key is used.
        /// </summary>
        public static string UnusedWireOptions(IHarnessDesign _mDesign, IList<PartList> partList)
        {
            char[] delimiterChars = { '+', '*', '^', '-', '(', ')', '[', ']' };

            List<string> optionLists = partList[0].OptionFair[0].Keys.ToList();

            IList<CircuitReference> circuitModelMap = _mDesign.Document.Connectivities.GetItems<CircuitReference>();
            foreach (var circuitModel in circuitModelMap)
            {
                if (string.IsNullOrEmpty(circuitModel.OptionExpression.Content)) continue;

                // Splits on operator and bracket characters. For example, "A*(B+C)" yields "A",
                // "", "B", "C" and "". Tokens are matched exactly, so any spaces left in a token
                // stop it from matching a key.
                List<string> optionsCircuit = circuitModel.OptionExpression.Content.Split(delimiterChars).ToList();
                foreach (var option in optionsCircuit)
                {
                    if (string.IsNullOrEmpty(option)) continue;
                    if (optionLists.Contains(option))
                    {
                        optionLists.Remove(option);
                    }
                }
            }

            // "- OK -" is returned when every option key was found, including when the first part
            // has no keys at all.
            if (optionLists.Count() == 0) return "- OK -";

            string retVal = "";
            foreach (var diff in optionLists)
            {
                if (!string.IsNullOrEmpty(retVal)) retVal += ", ";
                retVal += diff;
            }

            return retVal;
        }

        /// <summary>
        /// A wire is fine when exactly two circuit references on the drawing carry its name. Any
        /// other count lists the wire with one DrcLocation for each reference, giving the connector
        /// name, the cavity name and the connector's option. With no references at all, one
        /// location holding a fixed text is listed instead.
        /// </summary>
        public static Dictionary<string, List<DrcLocation>> ReviewWireLocation(IHarnessDesign _mDesign, IList<WireList> wireList, out bool isNG)
        {
            isNG = false;

            Dictionary<string, List<DrcLocation>> retVal = new Dictionary<string, List<DrcLocation>>();

            foreach (var sWire in wireList)
            {
                Dictionary<string, CircuitReference> iCirModelMap = FindHelper.GetCircuitModelMapByCircuitName(_mDesign, sWire.WireName);

                if (iCirModelMap.Count() == 2) continue;

                isNG = true;
                // Add throws if two flagged wires in wireList share a name.
                retVal.Add(sWire.WireName, new List<DrcLocation>());

                // With zero references, the loop below adds nothing, so this fixed-text location
                // is the wire's only entry.
                if (iCirModelMap.Count() == 0)
                {
                    retVal[sWire.WireName].Add(new DrcLocation() { Location = "도면 누락" });
                }

                foreach (var cir in iCirModelMap)
                {
                    CavityAssignment cavityModel = FindHelper.GetCavityModelByCircuitModel(_mDesign, cir.Value);
                    var connector = FindHelper.GetConnectorModelByCircuitModel(_mDesign, cir.Value);
                    // A connector with an empty name is shown as "JOINT".
                    string locName = connector.Name == "" ? "JOINT" : connector.Name;
                    DrcLocation loc = new DrcLocation() { Location = locName, Pin = cavityModel.Name, Option = connector.OptionExpression.Content };
                    retVal[sWire.WireName].Add(loc);
                }
            }

            if (!isNG)
            {
                retVal.Add("- OK -", new List<DrcLocation>());
                retVal["- OK -"].Add(new DrcLocation() { Location = "" });
            }

            return retVal;
        }

        /// <summary>
        /// Flags thin wires (cross-section under 0.3, listed materials excluded) whose cavity lies
        /// in the edge band of a connector that has more than 6 cavities. The edge band is the area
        /// within contactSpace of the outermost cavity centres. The horizontal test needs a layout
        /// width of at least 91 units; the vertical test also needs 35 or more cavities and a
        /// height of at least 65 units. isNG is set on any hit, and the result is keyed by
        /// connector, part data and padded pin text.
        /// </summary>
        public static Dictionary<string, WireList> ReviewConnSideWire(IHarnessDesign _mDesign, IList<WireList> wireList, out bool isNG)
        {
            isNG = false;

            Dictionary<string, WireList> questionWire = new Dictionary<string, WireList>();

            List<string> sortedKeys = new List<string>();

            // The thresholds are multiples of this value: 7 × 13 = 91 for width and 5 × 13 = 65
            // for height.
            int jobCoSpace = 13;
            foreach (var wire in wireList.Where(w => w.CrossSectionAreaVal < 0.3))
            {
                if (wire.Material == "1.5DS-CV" || wire.Material == "RG-316A" || wire.Material.Contains("XXX") || wire.Material.Contains("DACAR") || wire.Material.Contains("ZZZ") || wire.Material.Contains("AET2") || wire.Material.Contains("AET3")) continue;
                // A wire under 0.1 uses a wider band. For example, a cross-section of 0.05 gives
                // 26, and 0.2 gives 13.
                int contactSpace = wire.CrossSectionAreaVal < 0.1 ? jobCoSpace * 2 : jobCoSpace;

                Dictionary<string, CircuitReference> iCirModelMap = FindHelper.GetCircuitModelMapByCircuitName(_mDesign, wire.WireName);

                foreach (var cirModel in iCirModelMap.Values)
                {
                    ConnectorAssignment connModel = FindHelper.GetConnectorModelByCircuitModel(_mDesign, cirModel);

                    if (connModel is StripSplitJointAssignment) continue;

                    dbPart libPart = PartLibHelper.GetLibraryPartbyInternalNumber(connModel.InternalNumber);

                    Dictionary<string, IFigure> iCavFigureMap = FindHelper.GetCavityFigureMapByConnectorModel(_mDesign, connModel);

                    if (iCavFigureMap.Count <= 6) continue;

                    // Finds the bounding box of the cavity centres. Here "bottom" is the smallest
                    // Y and "top" the largest, whatever direction the Y axis points.
                    double left = Double.MaxValue;
                    double right = Double.MinValue;
                    double bottom = double.MaxValue;
                    double top = Double.MinValue;

                    foreach (var cav in iCavFigureMap.Values)
                    {
                        if (cav.FitBox.CenterX < left) left = cav.FitBox.CenterX;
                        if (cav.FitBox.CenterX > right) right = cav.FitBox.CenterX;
                        if (cav.FitBox.CenterY < bottom) bottom = cav.FitBox.CenterY;
                        if (cav.FitBox.CenterY > top) top = cav.FitBox.CenterY;
                    }

                    // Example: left 0, right 130 and a band of 13 give lx 13 and rx 117, so a
                    // cavity centred at X 10 lies in the band.
                    double lx = left + contactSpace;
                    double rx = right - contactSpace;

                    double ty = bottom + contactSpace;
                    double by = top - contactSpace;

                    var connCavFigure = FindHelper.GetCavityFigureByCicuitModel(_mDesign, cirModel);

                    TextFigure connCavText = connCavFigure as TextFigure;
                    // Only cavities drawn as text figures are checked, because their text supplies
                    // the pin in the key.
                    if (connCavText == null) continue;
                    // The pin text is left padded to width 4 so the ordinal sort of keys puts, for
                    // example, pin "  9" before pin " 10" within one connector.
                    string key = connModel.Name + "|" + connModel.ManufactureNumber + "|" + libPart.Description + "|" + connCavText.Text.PadLeft(4, ' ');
                    // Counts this circuit plus any other circuit in the same cavity whose option
                    // is identical or empty. A cavity shared this way is skipped.
                    int closeCnt = 1;
                    var sharedWires = FindHelper.GetCircuitModelMapByCavityID(_mDesign, connCavFigure.UniqueName);
                    foreach (var sCav in sharedWires.Values)
                    {
                        if (sCav.CircuitName == cirModel.CircuitName) continue;
                        if (sCav.OptionExpression.Content == cirModel.OptionExpression.Content || string.IsNullOrEmpty(sCav.OptionExpression.Content)) closeCnt++;
                    }

                    if (closeCnt > 1) continue;

                    // The horizontal test runs first. A hit there continues, so one wire end is
                    // never tested vertically as well.
                    if ((right - left) >= jobCoSpace * 7)
                    {
                        if (connCavFigure.FitBox.CenterX < lx || connCavFigure.FitBox.CenterX > rx)
                        {
                            if (!questionWire.ContainsKey(key))
                            {
                                questionWire.Add(key, wire);
                                sortedKeys.Add(key);
                            }
                            isNG = true;
                            continue;
                        }
                    }

                    if (iCavFigureMap.Count < 35) continue;

                    if ((top - bottom) >= jobCoSpace * 5)
                    {
                        if (connCavFigure.FitBox.CenterY < ty || connCavFigure.FitBox.CenterY > by)
                        {
                            if (!questionWire.ContainsKey(key))
                            {
                                questionWire.Add(key, wire);
                                sortedKeys.Add(key);
                            }
                            isNG = true;
                        }
                    }
                }
            }

            // The keys are sorted so that retVal is filled in key order rather than in the order
            // the wires were found.
            sortedKeys.Sort();

            var retVal = new Dictionary<string, WireList>();
            foreach (var sortedKey in sortedKeys)
            {
                retVal.Add(sortedKey, questionWire[sortedKey]);
            }

            return retVal;
        }

        /// <summary>
        /// Checks each branch's cross-section against the main wire's. A branch is a risk when it
        /// is thicker than the main wire, or thinner than the minimum for the main wire's size
        /// band. The minimums are none up to 0.5, then 0.3, 0.5, 0.75, 1.25, 1.25, 2.0 and 3.0 for
        /// the bands up to 0.85, 1.25, 2.0, 2.5, 3.0, 5.0 and 8.0. Checking stops at the first
        /// risk. branchWire and branchSQ then hold that branch, or the last branch examined if
        /// there was no risk.
        /// </summary>
        public static bool jointBranchSQCheck(IList<WireList> wireList, List<string> branchWires, double mainSQ, ref string branchWire, ref double branchSQ)
        {
            bool isBranchRisk = false;
            foreach (var circuit in branchWires)
            {
                // A branch name missing from wireList yields 0.0. That value counts as a risk
                // whenever the main wire's size band has a minimum.
                branchSQ = wireList.Where(cirData => cirData.WireName.Equals(circuit)).Select(cirData => cirData.CrossSectionAreaVal).FirstOrDefault();
                branchWire = circuit;
                if (mainSQ < branchSQ)
                {
                    isBranchRisk = true;
                    break;
                }
                else if (mainSQ <= 0.22)
                {

                }
                else if (mainSQ <= 0.3)
                {
                }
                else if (mainSQ <= 0.5)
                {
                }
                else if (mainSQ <= 0.85)
                {
                    // Example: a main wire of 0.6 with a branch of 0.25 is a risk, because 0.25 is
                    // below 0.3.
                    if (branchSQ < 0.3)
                    {
                        isBranchRisk = true;
                        break;
                    }
                }
                else if (mainSQ <= 1.25)
                {
                    if (branchSQ < 0.5)
                    {
                        isBranchRisk = true;
                        break;
                    }
                }
                else if (mainSQ <= 2.0)
                {
                    if (branchSQ < 0.75)
                    {
                        isBranchRisk = true;
                        break;
                    }
                }
                else if (mainSQ <= 2.5)
                {
                    if (branchSQ < 1.25)
                    {
                        isBranchRisk = true;
                        break;
                    }
                }
                else if (mainSQ <= 3.0)
                {
                    if (branchSQ < 1.25)
                    {
                        isBranchRisk = true;
                        break;
                    }
                }
                else if (mainSQ <= 5.0)
                {
                    if (branchSQ < 2.0)
                    {
                        isBranchRisk = true;
                        break;
                    }
                }
                else if (mainSQ <= 8.0)
                {
                    if (branchSQ < 3.0)
                    {
                        isBranchRisk = true;
                        break;
                    }
                }
            }

            return isBranchRisk;
        }

        public static bool SUBjointBranchCheck(IList<WireList> wireList, List<string> branchWires, bool subMain, ref string branchWire)
        {
            if (!subMain) return false;
            foreach (var circuit in branchWires)
            {
                WireList cirData = wireList.Where(w => w.WireName.Equals(circuit)).FirstOrDefault();
                if (!cirData.Sub)
                {
                    branchWire = circuit;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Every check is static, so an instance is not needed to run any of them.
        /// </summary>
        public DesignRuleChecker()
        {

        }

    }
}

/*
 * Works with splice joints: Connector_SpliceAtMachine entities whose Name lists wire names
 * separated by "|". ChangeSublist_spliceJoint uses GetSpliceJointMap to find each splice's wires
 * and writes arrow and bracket symbols into the j_sym columns of the matching sublist rows, so the
 * rows of one splice read as a bracket. Linked wires are traced through the MFG wire map, where a
 * FROM_CONNECTOR or TO_CONNECTOR value that is itself a wire key links two wires.
 * GetJointNodeConnectionSegId_splice resolves the one splice connector for a wire and picks the
 * wire path segment attached to that connector's parent.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Render.Recognizer;
using ZenbeNex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Helper.MFG
{
    public static class MFGJointHelper
    {
        /// <summary>
        /// Rewrites symbol columns in place; rows for wires outside every splice are not touched.
        /// Returns at once for a null design.
        /// </summary>
        public static void ChangeSublist_spliceJoint(ICircuitDesign design, List<WireSublistRecord> sublist)
        {
            if (design == null) return;

            String leftSymbol = "◀━━";
            String rightSymbol = "━━▶";
            String topLeft = "━┓";
            String topRight = "   ┏━";
            String cenLeft = "━┫   ";
            String cenRight = "   ┣━";
            String bottomLeft = "━┛";
            String bottomRight = "   ┗━";

            Dictionary<String, List<String>> map = GetSpliceJointMap(design);
            foreach (var item in map) // splice wires , wire list
            {
                Dictionary<String, String> wireName_connId_pair = new Dictionary<string, string>();
                foreach (var wire in item.Value)
                {
                    String connId = GetJointNodeConnectionSegId_splice(design, wire);
                    wireName_connId_pair.Add(wire, connId);
                }
                List<String> existSpliceWires = new List<string>();
                Dictionary<String, String> wire_Index = new Dictionary<string, string>();
                // Rows are taken in sublist order; a row with a non-empty f_loc goes on the left
                // side, any other on the right.
                foreach (var line in sublist)
                {
                    WireSublistRecord wline = line as WireSublistRecord;
                    if (item.Value.Contains(wline.wireName))
                    {
                        existSpliceWires.Add(wline.wireName);
                        if (!String.IsNullOrEmpty(wline.f_loc))
                            wire_Index.Add(wline.wireName, "left");
                        else
                            wire_Index.Add(wline.wireName, "right");
                    }
                }
                // With two or more rows, the first becomes top, the last bottom and any between
                // are prefixed cen_. Example: rows w1 (f_loc set), w2 (empty), w3 (set) give
                // top_left, cen_right, bottom_left. With a single row the value stays plain left
                // or right.
                if (existSpliceWires.Count > 1)
                {
                    String top = existSpliceWires[0];
                    String bottom = existSpliceWires[existSpliceWires.Count - 1];

                    if (wire_Index[top] == "left")
                        wire_Index[top] = "top_left";
                    if (wire_Index[top] == "right")
                        wire_Index[top] = "top_right";
                    if (wire_Index[bottom] == "left")
                        wire_Index[bottom] = "bottom_left";
                    if (wire_Index[bottom] == "right")
                        wire_Index[bottom] = "bottom_right";
                    foreach (var cwire in existSpliceWires)
                    {
                        if (cwire == top || cwire == bottom)
                            continue;
                        wire_Index[cwire] = "cen_" + wire_Index[cwire];
                    }
                }

                foreach (var line in sublist)
                {
                    WireSublistRecord wline = line as WireSublistRecord;
                    if (!wire_Index.ContainsKey(wline.wireName))
                        continue;
                    String content = wire_Index[wline.wireName];
                    // All seven symbol cells are cleared first, so earlier symbols do not mix with
                    // the new ones.
                    wline.j_sym1 = "";
                    wline.j_sym2 = "";
                    wline.j_sym3 = "";
                    wline.j_sym4 = "";
                    wline.j_sym5 = "";
                    wline.j_sym6 = "";
                    wline.j_sym7 = "";
                    // Every left variant puts the arrow in j_sym3 and every right variant in
                    // j_sym5; j_sym4 takes the bracket piece, and a plain left or right row gets
                    // none.
                    if (content.Contains("left"))
                        wline.j_sym3 = leftSymbol;
                    else
                        wline.j_sym5 = rightSymbol;
                    if (content == "top_left")
                        wline.j_sym4 = topLeft;
                    else if (content == "top_right")
                        wline.j_sym4 = topRight;
                    else if (content == "cen_left")
                        wline.j_sym4 = cenLeft;
                    else if (content == "cen_right")
                        wline.j_sym4 = cenRight;
                    else if (content == "bottom_left")
                        wline.j_sym4 = bottomLeft;
                    else if (content == "bottom_right")
                        wline.j_sym4 = bottomRight;
                }
            }
        }
        /// <summary>
        /// Collects wireName and every wire reachable from it through connector links, then adds
        /// wires whose FROM or TO connector names a collected entry. Returns an empty list for an
        /// empty name or an empty wire map.
        /// </summary>
        public static List<String> GetLinkedSpliceJointWire_WireList(ICircuitDesign design, String wireName)
        {
            List<String> result = new List<string>();
            if (String.IsNullOrEmpty(wireName))
                return result;
            Dictionary<string, MFGWireData> wMap = MFGHelper.GetWireMap(design);
            if (wMap == null || wMap.Count == 0)
                return result;
            FindLinkSpliceWire_Reculsive(ref result, wireName, wMap);
            // 反查另一端的端子套管也是Wirelist
            foreach (var wd in wMap.Values)
            {
                if (String.IsNullOrEmpty(wd.WIRE))
                    continue;
                if (!result.Contains(wd.WIRE) && result.Contains(wd.FROM_CONNECTOR))
                    result.Add(wd.WIRE);
                if (!result.Contains(wd.WIRE) && result.Contains(wd.TO_CONNECTOR))
                    result.Add(wd.WIRE);
            }
            return result;
        }
        /// <summary>
        /// Returns false for a null design, no wires, or as soon as a wire found in the map has
        /// neither connector naming another wire; wires missing from the map are ignored, so a list
        /// of only unknown wires yields true.
        /// </summary>
        public static Boolean isSplicejoint(ICircuitDesign design, List<String> linkedWires)
        {
            if (design == null) return false;
            if (linkedWires == null || linkedWires.Count == 0) return false;
            var wMap = MFGHelper.GetWireMap(design);
            foreach (String wire in linkedWires)
            {
                MFGWireData wireData = FindWireData(wire, wMap);
                if (wireData == null)
                    continue;
                MFGWireData from = FindWireData(wireData.FROM_CONNECTOR, wMap);
                MFGWireData to = FindWireData(wireData.TO_CONNECTOR, wMap);
                if (from == null && to == null)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Depth-first walk in which result doubles as the visited set, which stops cycles; a wire
        /// absent from the map is neither added nor followed.
        /// </summary>
        private static void FindLinkSpliceWire_Reculsive(ref List<String> result, String wire, Dictionary<string, MFGWireData> wMap)
        {
            MFGWireData wireData = FindWireData(wire, wMap);
            if (wireData == null)
                return;
            if (!result.Contains(wire))
                result.Add(wire);
            else
                return;
            MFGWireData from = FindWireData(wireData.FROM_CONNECTOR, wMap);
            if (from != null)
            {
                FindLinkSpliceWire_Reculsive(ref result, from.WIRE, wMap);
            }
            MFGWireData to = FindWireData(wireData.TO_CONNECTOR, wMap);
            if (to != null)
            {
                FindLinkSpliceWire_Reculsive(ref result, to.WIRE, wMap);
            }
        }
        /// <summary>
        /// Returns null for an empty name or a name that is not a key.
        /// </summary>
        private static MFGWireData FindWireData(String wire, Dictionary<String, MFGWireData> wMap)
        {
            if (String.IsNullOrEmpty(wire)) return null;
            if (wMap.ContainsKey(wire)) return wMap[wire];
            return null;
        }
        /// <summary>
        /// Keyed by the full splice name; names without "|" are left out. Returns an empty map for
        /// a null design.
        /// </summary>
        public static Dictionary<String, List<String>> GetSpliceJointMap(ICircuitDesign design)
        {
            Dictionary<String, List<String>> map = new Dictionary<string, List<string>>();
            if (design == null) return map;

            foreach (EntityPack pack in design.CDocument.EntityMgr.Entities.Values)
            {
                if (pack == null) continue;
                if (pack.Type != (int)EntityType.Connector_SpliceAtMachine)
                    continue;
                if (pack.Name != null && pack.Name.Contains("|"))
                {
                    List<string> list = TopologyHelper.StringToList(pack.Name, "|");
                    map.Add(pack.Name, list);
                }
            }
            return map;
        }
        public static List<SchmConn> GetSpliceJointConnectorSchmsByConnectorName(ICircuitDesign design, String wireListConnName)
        {
            List<SchmConn> schms = new List<SchmConn>();
            if (String.IsNullOrEmpty(wireListConnName)) return schms;

            // Unlike GetSpliceJointMap, names without "|" are checked here too, as a single-entry
            // list.
            foreach (EntityPack pack in design.CDocument.EntityMgr.Entities.Values)
            {
                if (pack == null) continue;
                if (pack.Type != (int)EntityType.Connector_SpliceAtMachine)
                    continue;
                if (String.IsNullOrEmpty(pack.Name))
                    continue;
                List<string> list = pack.Name.Split('|').ToList();
                foreach (var item in list)
                {
                    // Only an exact wire name matches, so a short name does not match longer wire
                    // names.
                    if (item == wireListConnName)
                    {
                        SchmConn c = FindQueries.Schm(design, pack.Id);
                        if (c != null)
                            schms.Add(c);
                    }
                }
            }
            return schms;
        }
        /// <summary>
        /// Returns String.Empty unless exactly one splice connector lists the wire. That
        /// connector's parent lists attached segment ids; the first segment along the wire path
        /// whose UniqueName is among them is returned, or String.Empty if none is.
        /// </summary>
        public static String GetJointNodeConnectionSegId_splice(ICircuitDesign design, String wire)
        {
            if (design == null || String.IsNullOrEmpty(wire)) return String.Empty;

            List<SchmConn> schms = GetSpliceJointConnectorSchmsByConnectorName(design, wire);
            if (schms == null || schms.Count != 1)
                return String.Empty;
            SchmConn schm = schms[0];
            SchmConn parent = FindQueries.Schm(design, schm.ParentId);
            List<String> schmChilds = parent.AttachSegmentSchmIds.ToList();
            List<IFigure> figs = MFGHelper.GetWirePath(design, wire).FirstItem;
            foreach (IFigure seg in figs)
            {
                if (schmChilds.Contains(seg.UniqueName))
                    return seg.UniqueName;
            }
            return String.Empty;
        }
    }
}

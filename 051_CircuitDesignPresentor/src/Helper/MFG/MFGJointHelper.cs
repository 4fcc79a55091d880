/*
 * Works out how wires meet at joints in an MFG wire list. ChangeSublist_spliceJoint groups sublist
 * records by the names of splice-joint entities, which hold several wire names joined by '|'. It
 * then writes box-drawing glyphs into each record's j_sym columns so that a group reads as one
 * bracket. GetLinkedJointWire_WireList and isSplicejoint read the wire map from MFGHelper; the
 * first walks JointConnectorMap and CenterStripJointMap recursively to gather the wires tied
 * through joint connectors. The remaining methods look up joint schematics by connector name and
 * find the segment where a wire leaves its joint.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
// using CircuitDesignPackage.Misc.Connector; (no file declares this namespace)
using CircuitDesignPackage.Report;
using ZenbeNex;
// using Lemonade.MongoRepository; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Helper.MFG
{
    /// <summary>
    /// MFG Joint处理的Helper类
    /// 
    /// </summary>
    public static class MFGJointHelper
    {
        /// <summary>
        /// 修改MFG中的SubList数据，填充SpliceJoint字段数据
        /// </summary>
        /// <param name="design"></param>
        /// <param name="sublist"></param>
        public static void ChangeSublist_spliceJoint(ICircuitDesign design,List<WireSublistRecord> sublist)
        {
            // Records are edited in place; a null design leaves the sublist untouched.
            if (design == null) return;
            // The arrow glyphs go to j_sym3 for wires on the left and to j_sym5 for wires on the
            // right. The bracket pieces go to j_sym4 and depend on where the wire sits in its
            // group.
            string leftWord = "◀━━";
            string rightWord = "━━▶";
            string topLeft = "━┓";
            string topRight = "   ┏━";
            string centerLeft = "━┫   ";
            string centerRight ="   ┣━";
            string bottomLeft = "━┛";
            string bottomRight = "   ┗━";
            // Each entry is one joint entity whose name lists its wires separated by '|'; the
            // value holds those separate names.
            var spliceJointMap = GetSpliceJointMap(design);
            foreach (var wirelist in spliceJointMap)
            {
                Dictionary<string, string> wire_to_SegId = new Dictionary<string, string>();
                foreach (var wire in wirelist.Value)
                {
                    //查找节点中是否有Adapter对象
                    string segId = GetJointNodeConnectionSegId_splice(design, wire);
                    wire_to_SegId.Add(wire, segId);
                }

                var targetSublist = new List<string>();
                // Group members are taken in sublist order, not in the order of the joint name.
                // Dictionary.Add throws if the sublist holds two records with the same wire name
                // in one group.
                Dictionary<string, string> wire_to_pos = new Dictionary<string, string>();
                foreach (var subrec in sublist)
                {
                    if (wirelist.Value.Contains(subrec.wireName))
                    {
                        targetSublist.Add(subrec.wireName);
                        // A record with a from-location goes on the left side of the bracket; a
                        // record without one goes on the right.
                        if (!string.IsNullOrEmpty(subrec.f_loc))
                            wire_to_pos.Add(subrec.wireName, "left");
                        else
                            wire_to_pos.Add(subrec.wireName, "right");
                    }
                }

                //确定头尾
                if (targetSublist.Count > 1)
                {
                    // Example: records A (left), B (right), C (left) become top_left, cen_right,
                    // bottom_left. A group with a single record keeps plain left or right, so it
                    // gets an arrow but no bracket piece.
                    var firstWire = targetSublist[0];
                    var lastWire = targetSublist[targetSublist.Count - 1];

                    if (wire_to_pos[firstWire] == "left") wire_to_pos[firstWire] = "top_left";
                    if (wire_to_pos[firstWire] == "right") wire_to_pos[firstWire] = "top_right";
                    if (wire_to_pos[lastWire] == "left") wire_to_pos[lastWire] = "bottom_left";
                    if (wire_to_pos[lastWire] == "right") wire_to_pos[lastWire] = "bottom_right";

                    foreach (var _wire in targetSublist)
                    {
                        if (_wire == firstWire || _wire == lastWire) continue;
                        wire_to_pos[_wire] = "cen_" + wire_to_pos[_wire];
                    }
                }

                //更新
                foreach (var subrec in sublist)
                {
                    //在targetSublist中
                    if (!wire_to_pos.ContainsKey(subrec.wireName)) continue;

                    // All seven columns are cleared first so that glyphs from earlier runs do not
                    // remain. A record in more than one group ends with the glyphs of the last
                    // group processed.
                    var pos = wire_to_pos[subrec.wireName];
                    //先清空
                    subrec.j_sym1 = "";
                    subrec.j_sym2 = "";
                    subrec.j_sym3 = "";
                    subrec.j_sym4 = "";
                    subrec.j_sym5 = "";
                    subrec.j_sym6 = "";
                    subrec.j_sym7 = "";

                    //左方加◀━━，右方加━━▶
                    if (pos.Contains("left"))
                        subrec.j_sym3 = leftWord;
                    else
                        subrec.j_sym5 = rightWord;

                    if (pos == "top_left")
                        subrec.j_sym4 = topLeft;
                    else if(pos == "top_right")
                        subrec.j_sym4 = topRight;
                    else if (pos == "cen_left")
                        subrec.j_sym4 = centerLeft;
                    else if (pos == "cen_right")
                        subrec.j_sym4 = centerRight;
                    else if (pos == "bottom_left")
                        subrec.j_sym4 = bottomLeft;
                    else if (pos == "bottom_right")
                        subrec.j_sym4 = bottomRight;
                }
            }
        }

        #region 获取联动的Joint wire
        /// <summary>
        /// 获取所有Joint wire的关联的wires
        /// </summary>
        /// <param name="design"></param>
        /// <param name="wireName"></param>
        /// <returns></returns>
        public static List<string> GetLinkedJointWire_WireList(ICircuitDesign design,string wireName)
        {
            // Starts from wireName and follows joint connectors recursively. It then makes one
            // pass over the wire map, adding each wire whose from or to connector resolves,
            // through MFGHelper.GetJointMainName, to a name already in the result. Because the
            // pass runs only once, a wire added during it can bring in only wires enumerated after
            // it.
            List<string> result = new List<string>();
            if (string.IsNullOrEmpty(wireName)) return result;

            var wMap = MFGHelper.GetWireMap(design);
            if (wMap == null || wMap.Count == 0) return result;
            FindLinkJointedWire_Reculsive(ref result, wireName, wMap);
            foreach (var wire_data in wMap.Values)
            {
                if (string.IsNullOrEmpty(wire_data.WIRE))continue;
                if(!result.Contains(wire_data.WIRE)
                    &&result.Contains(MFGHelper.GetJointMainName(wire_data.FROM_CONNECTOR, wMap.Values.ToList())))
                    result.Add(wire_data.WIRE);
                if (!result.Contains(wire_data.WIRE)
                    && result.Contains(MFGHelper.GetJointMainName(wire_data.TO_CONNECTOR, wMap.Values.ToList())))
                    result.Add(wire_data.WIRE);
            }
            return result;
        }
        /// <summary>
        /// 判断此linkedWire是否有splicejoint
        /// 因判断是mainjoint且splicemap中没有joint连接器才能true。结果列表中splicemap是有的，而JointConnectorMap中是没有的，直接根据map判断就行，不用拿wire判断
        /// </summary>
        /// <param name="design"></param>
        /// <param name="linkedWires"></param>
        /// <returns></returns>
        public static bool isSplicejoint(ICircuitDesign design, List<string> linkedWires)
        {
            // Returns true at the first linked wire where either end resolves to a joint main name
            // that meets two conditions: MFGHelper.isJointMain accepts it for that wire, and it is
            // not a key of JointConnectorMap. Wires missing from the wire map are skipped.
            if (design == null)return false;
            if (linkedWires == null || linkedWires.Count == 0) return false; 

            var wMap = MFGHelper.GetWireMap(design);
            var wlist=wMap.Values.ToList();

            foreach (var wire in linkedWires)
            { 
                MFGWireData wd = FindWireData(wire, wMap);
                if (wd == null) continue;       
                var fromMainName = MFGHelper.GetJointMainName(wd.FROM_CONNECTOR, wMap.Values.ToList());
                var toMainName = MFGHelper.GetJointMainName(wd.TO_CONNECTOR, wMap.Values.ToList());
                if (MFGHelper.isJointMain(wd.WIRE, fromMainName, wlist) && !MFGHelper.JointConnectorMap.ContainsKey(fromMainName)) return true;
                if (MFGHelper.isJointMain(wd.WIRE, toMainName, wlist) && !MFGHelper.JointConnectorMap.ContainsKey(toMainName)) return true;
            }
            return false;
        }

        private static void FindLinkJointedWire_Reculsive(ref List<string> result, string wire, Dictionary<string, CircuitDesignPackage.Report.MFGWireData> wMap)
        {
            // Depth-first walk. The result list doubles as the visited set, so a wire already
            // collected stops the branch and cycles end. Only names present in wMap are added.
            CircuitDesignPackage.Report.MFGWireData wireData = FindWireData(wire, wMap);
            if (wireData == null) return;
            if (!result.Contains(wire))
                result.Add(wire);
            else
                return;
            List<string> nlist = new List<string>();
            //看from连接器是不是center joint，如果是就继续找
            if (MFGHelper.JointConnectorMap.ContainsKey(wireData.FROM_CONNECTOR))
            {
                // When the from connector is a joint connector, the walk continues to the paired
                // main wire, then to every wire listed for that main wire in CenterStripJointMap.
                // The pair must be in wMap and have a CenterStripJointMap entry, or the lookups
                // throw.
                var pairMainWire = FindWireData(MFGHelper.JointConnectorMap[wireData.FROM_CONNECTOR], wMap);
                FindLinkJointedWire_Reculsive(ref result, pairMainWire.WIRE, wMap);
                var splicewirelist = MFGHelper.CenterStripJointMap[pairMainWire.WIRE];
                foreach(var splicewire in splicewirelist)
                {
                    var spliceWireData= FindWireData(splicewire, wMap);
                    FindLinkJointedWire_Reculsive(ref result, spliceWireData.WIRE, wMap);
                }

            }
            //再看to连接器
            if (MFGHelper.JointConnectorMap.ContainsKey(wireData.TO_CONNECTOR))
            {
                // Works the same as the from side, so a wire joined at both ends pulls in both
                // neighbouring groups.
                var pairMainWire = FindWireData(MFGHelper.JointConnectorMap[wireData.TO_CONNECTOR], wMap);
                FindLinkJointedWire_Reculsive(ref result, pairMainWire.WIRE, wMap);
                var splicewirelist = MFGHelper.CenterStripJointMap[pairMainWire.WIRE];
                foreach (var splicewire in splicewirelist)
                {
                    var spliceWireData = FindWireData(splicewire, wMap);
                    FindLinkJointedWire_Reculsive(ref result, spliceWireData.WIRE, wMap);
                }
            }
        }

        private static MFGWireData FindWireData(string wire, Dictionary<string, CircuitDesignPackage.Report.MFGWireData> wMap)
        {
            // Returns null for an empty name or a name missing from the map, so callers can skip
            // the wire instead of catching an exception.
            if (string.IsNullOrEmpty(wire)) return null;
            if (wMap.ContainsKey(wire))
                return wMap[wire];
            return null;
        }
        #endregion

        #region 获取或修改节点

        /// <summary>
        /// 获取所有splice joint的name，key为name，值为按"|"拆分的名字列表
        /// </summary>
        /// <param name="design"></param>
        /// <returns></returns>
        public static Dictionary<string, List<string>> GetSpliceJointMap(ICircuitDesign design)
        {
             // Only JOINT entities whose name contains '|' are kept, keyed by the full name. Two
             // such entities with the same name make Add throw.
             Dictionary<string, List<string>> result = new Dictionary<string, List<string>>();
             if (design == null) return result;
            foreach (EntityPack entity in design.CDocument.EntityMgr.Entities.Values)
            {
                if (entity == null) continue;
                if (entity.Type != (int)EntityType.JOINT) continue;
                if (entity.Name != null && entity.Name.Contains("|"))
                {
                    var names = TopologyHelper.StringToList(entity.Name,"|");
                    result.Add(entity.Name, names);
                }
            }
            return result;
        }

        /// <summary>
        /// 根据连接器名字获取Schm，如果connMs有值，就在这上面找，没值就遍历。（connMs是Cut命令中传过来的值，用于找出两根wire，即扩充Joint原来一根的那两根）
        /// </summary>
        /// <param name="design"></param>
        /// <param name="wireListConnName"></param>
        /// <param name="connMs"></param>
        /// <returns></returns>
        public static List<CircuitDesignPackage.Connectivity.SchmConn> GetSpliceJointConnectorSchmsByConnectorName(ICircuitDesign design, string wireListConnName, IEnumerable<Whpa> connMs = null)
        {
            List<CircuitDesignPackage.Connectivity.SchmConn> spliceJointConnSchms = new List<CircuitDesignPackage.Connectivity.SchmConn>();
            if (string.IsNullOrEmpty(wireListConnName)) return spliceJointConnSchms;
            // With connMs, a part matches by substring, so a part W10 also matches W1, and a name
            // like W1|W10 adds the same schematic twice. Without connMs, every JOINT entity is
            // scanned and a part must equal the name exactly.
            if (connMs != null)
            {
                foreach (var connM in connMs)
                {
                    if (string.IsNullOrEmpty(connM.Name)) continue;
                    var conns = connM.Name.Split('|').ToList();
                    foreach (var conn in conns)
                    {
                        if (!conn.Contains(wireListConnName)) continue;
                        SchmConn schm = FindQueries.Schm(design, connM.Id) as SchmConn;
                        if (schm != null)
                            spliceJointConnSchms.Add(schm);
                    }
                }
            }
            else
            {
                foreach (EntityPack entity in design.CDocument.EntityMgr.Entities.Values)
                {
                    if (entity == null) continue;
                    if (entity.Type != (int)EntityType.JOINT) continue;
                    if (string.IsNullOrEmpty(entity.Name)) continue;
                    var conns = entity.Name.Split('|').ToList();
                    foreach (var conn in conns)
                    {
                        if (!conn.Equals(wireListConnName)) continue;
                        SchmConn schm = FindQueries.Schm(design, entity.Id) as SchmConn;
                        if (schm != null)
                            spliceJointConnSchms.Add(schm);
                    }
                }
            }
            return spliceJointConnSchms;
        }

        /// <summary>
        /// 查找Joint节点是否有Adpater对象
        /// </summary>
        /// <param name="design"></param>
        /// <param name="wire"></param>
        /// <returns></returns>
        public static string GetJointNodeConnectionSegId_splice(ICircuitDesign design, string wire)
        {
            // Finds the one joint schematic that lists this wire and takes the segments attached
            // to its parent schematic. It returns the first segment along the wire's first route
            // path that is among them. No match, or zero or several joint schematics, gives an
            // empty string.
            if (design == null || string.IsNullOrEmpty(wire)) return string.Empty;

            var connM = GetSpliceJointConnectorSchmsByConnectorName(design, wire);
            if (connM == null) return string.Empty;
            if (connM.Count != 1) return string.Empty;

            var lastConn = connM[0];
            var lastSch = FindQueries.Schm(design, lastConn.ParentId) as SchmConn;
            var segIds = lastSch.AttachSegmentSchmIds.ToList();

            //Note:对象不一定是Adapter对象，有可能是节点对象。意思是只要有segment相连就可以了，且看到后面只需要得到这个segment的长度
            var MFGRoutePaths = MFGHelper.GetWirePath(design, wire);
            // Route order decides which attached segment is returned when several of them lie on
            // the path.
            var figures = MFGRoutePaths.FirstItem;
            foreach (var _seg in figures)
            {
                if (segIds.Contains(_seg.UniqueName))
                    return _seg.UniqueName;
            }
            return string.Empty;
        }
        #endregion

    }
}

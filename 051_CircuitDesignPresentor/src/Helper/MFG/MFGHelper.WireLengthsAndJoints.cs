/*
 * Recomputes the Len and Used columns of a design's MFG wire report, and the Used column of its
 * connector report, from route lengths between Schm nodes, and offers lookups around joint wires.
 * UpdateLogicReport_Len groups wires by the joint main name of their ends and collects, for each
 * wire, the parent ids of Schm entities that touch it. It then adds node pairs for joint wires
 * that run between two joint connectors, measures a route for each wire with exactly two ids, and
 * rewrites the report rows in place. Joint classification rests on the static JointConnectorMap,
 * CenterStripJointMap and SpliceJointMap, which SetJointConnectorList rebuilds and
 * IsJointWireByConnName fills on first use; UpdateLogicReport_Len reads JointConnectorMap
 * directly, so that map must be filled before it runs. Route lengths are cached per design id in
 * the static NodeLengthMap, which UpdateLogicReport_Len and both nearest-node searches share; only
 * nonzero lengths are stored there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lemonade;
// using Lemonade.Utility; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using ZenbeNex;
using CircuitDesignPackage.Connectivity;
// using Lemonade.CollectionHelper; (no file declares this namespace)

namespace CircuitDesignPresentor.Helper.MFG
{
    //2021.06.01_MFG CON/CON SP表 Wire LEN卡管需求 取得Mylar Node 當作routing SchmConn
    public static partial class MFGHelper
    {
        //=======計算U欄位中要卡管的wire
        //UPdate Length 及Used欄位
        public static List<string> UpdateLogicReport_Len(ICircuitDesign design, Pair<string,List<string>> jointInfo=null)
        {
            // A null design returns an empty list and leaves both reports untouched.
            if (design == null) return new List<string>();
            // The rows of this list are edited in place near the end of the method, so the changes
            // land in the report the design holds.
            var wireList = CircuitDesignPackage.Report.ReportQueries.FindWireList<MFGWireData>(design);//取得當前的MFG WireList
            var layerMylar = AppHelper.GetLayer(design, MfgLayerCategory.OverLayer);
            // Each wire is added under the main names of both of its ends. For example, a wire W1
            // running from "W10_1" to "C2" goes under "W10" (when W10 is a wire name) and under
            // "C2". A wire whose two ends share one main name is therefore listed twice under that
            // key.
            var jointInfoMap = new Dictionary<string, List<string>>();//整理所有joint,Key為Joint mainWire位置(卡管用)，Value為joint branch wire List
            foreach (var data in wireList)
            {
                // Rows without a wire name are left out of the grouping, but they are still
                // visited again when lengths are written.
                if (string.IsNullOrEmpty(data.WIRE)) continue;

                //FROM_CONNECTOR
                string mainFrom = MFGHelper.GetJointMainName(data.FROM_CONNECTOR, wireList as List<CircuitDesignPackage.Report.MFGWireData>);
                if (!jointInfoMap.ContainsKey(mainFrom)) jointInfoMap.Add(mainFrom, new List<string>());
                jointInfoMap[mainFrom].Add(data.WIRE);

                //TO_CONNECTOR
                string mainTo = MFGHelper.GetJointMainName(data.TO_CONNECTOR, wireList as List<CircuitDesignPackage.Report.MFGWireData>);
                if (!jointInfoMap.ContainsKey(mainTo)) jointInfoMap.Add(mainTo, new List<string>());
                jointInfoMap[mainTo].Add(data.WIRE);
            }
            // The caller's pair overrides the computed branch list for one joint main name.
            if (jointInfo != null)
            {
                // The override applies only to a key that the grouping above already produced; an
                // unknown name is ignored.
                if (jointInfo.FirstItem!=null && jointInfoMap.ContainsKey(jointInfo.FirstItem))
                {
                    // An empty override list leaves the computed branch list in place.
                    if (jointInfo.SecondItem!=null && jointInfo.SecondItem.Count() > 0)
                    {
                        jointInfoMap[jointInfo.FirstItem] = jointInfo.SecondItem;//將jointInfo的Branch wire取代掉joint中預設branchList   
                    }
                }
            }                  
            // Keys take the form "Name/OptionExpression" for every Schm that has a parent. At the
            // end they are matched against connector rows as "Name/Opt" to set Used.
            var connectorUsedMap = new Dictionary<string, string>();//Schm的name/option
            // Keys are Schm entity ids. The second wire pass checks a joint main name against
            // these keys to tell whether that end already has its own Schm.
            var schmParentMap = new Dictionary<string, string>();//Schm id -> parent id
            // Maps each wire to the parent ids of Schm entities credited to it. One id marks a
            // wire with a single measured end, two ids give a route that can be measured, and the
            // measuring loop skips any other count.
            var wireBranchSchmCountMap = new Dictionary<string, List<string>>();//有關聯到Schm 的jointBranch,if (wireBranchSchmCountMap.count == 1),the other one is SchmConn (not to calculate)            
            foreach (CircuitDesignPackage.Entity.EntityPack entity in design.CDocument.EntityMgr.Entities.Values)
            {
                if (entity == null) continue;
                // Only entities of type -8000 are taken, and later steps also need them to resolve
                // through FindQueries.Schm and to carry a ParentId.
                if (entity.Type != -8000) continue;//Schm
                var schm = FindQueries.Schm(design, entity.Id);
                if (schm == null) continue;
                if (string.IsNullOrEmpty(schm.ParentId)) continue;

                schmParentMap.Add(entity.Id, schm.ParentId);
                if (!connectorUsedMap.ContainsKey(entity.Name + "/" + entity.OptionExpression)) connectorUsedMap.Add(entity.Name + "/" + entity.OptionExpression, "");

                // The figure with this entity's id on the OverLayer layer decides which wires the
                // Schm's parent id is credited to, through its Tag.
                var figure = layerMylar.FindFigure(entity.Id);
                if (figure != null && figure.Tag != null)
                {
                    if (figure.Tag.Equals("Joint"))
                    {
                        //跳線
                        var joint = FindQueries.EntityById<CircuitDesignPackage.Entity.MFG.Whpa>(design, figure.UniqueName);
                        // The Whpa entity named by the figure's UniqueName supplies the wire
                        // names; if it is missing or its Dummy is empty, the Schm is still counted
                        // in the two maps above but credits no wire.
                        if (joint == null) continue;
                        if (string.IsNullOrEmpty(joint.Dummy)) continue;
                        // Dummy holds wire names separated by '/'. For example, "W1/W2" credits
                        // both W1 and W2 with this Schm's parent id.
                        string[] allwire = joint.Dummy.Split('/');
                        foreach (var w in allwire)
                        {
                            if (wireBranchSchmCountMap.ContainsKey(w))
                                wireBranchSchmCountMap[w].Add(schm.ParentId);
                            else
                                wireBranchSchmCountMap.Add(w, new List<string>() { schm.ParentId });
                        }
                    }
                    else
                    {
                        //center strip or center bus
                        if (jointInfoMap.ContainsKey(entity.Name))
                        {
                            // For any other tag, the entity's Name is read as a joint main name,
                            // and every wire grouped under it (or the caller's override list) is
                            // credited with the parent id.
                            var list = jointInfoMap[entity.Name];
                            foreach (var item in list)
                            {
                                if (wireBranchSchmCountMap.ContainsKey(item))
                                    wireBranchSchmCountMap[item].Add(schm.ParentId);
                                else
                                    wireBranchSchmCountMap.Add(item, new List<string>() { schm.ParentId });                                
                            }
                        }
                    }
                }
            }          
            // Holds the wires whose two nodes came from the nearest-node search below; their
            // written length is later wrapped in parentheses.
            var jointBranchDownloadMap = new Dictionary<string, string>();//補充的教導線wire
            foreach (var w in wireList)
            {
                string mainFrom, mainTo;
                mainFrom = MFGHelper.GetJointMainName(w.FROM_CONNECTOR, wireList as List<CircuitDesignPackage.Report.MFGWireData>);
                mainTo = MFGHelper.GetJointMainName(w.TO_CONNECTOR, wireList as List<CircuitDesignPackage.Report.MFGWireData>);
                // A wire credited to exactly one Schm is left as it is. A wire credited to two or
                // more falls through both branches, so only wires with no Schm at all are
                // candidates for added nodes.
                if (wireBranchSchmCountMap.ContainsKey(w.WIRE) && wireBranchSchmCountMap[w.WIRE].Count == 1)
                {

                }
                else if(!wireBranchSchmCountMap.ContainsKey(w.WIRE))
                {
                    //補充joint無法明確量測的長度(教導線)
                    if (!schmParentMap.ContainsKey(mainFrom) && JointConnectorMap.ContainsKey(mainFrom) && !schmParentMap.ContainsKey(mainTo) && JointConnectorMap.ContainsKey(mainTo))
                    {
                        //routing using node
                        //--    計算兩分隔板之間joint wire的routing_length.
                        List<string> startModuleNodes = new List<string>();
                        // Nodes are looked up only when both ends are joint connectors (keys of
                        // JointConnectorMap) and neither end has a Schm of its own.
                        var startModules = GetRouteAllNodeSchmByWireName(design, mainFrom, ref startModuleNodes);
                        List<string> endModuleNodes = new List<string>();
                        var endModules = GetRouteAllNodeSchmByWireName(design, mainTo, ref endModuleNodes);
                        //從(start nodes, end nodes)中取得距離最近的兩個node，用來計算routing長度
                        var startAndEnd = GetNearNodeInDoubleNodeList(design, startModules, endModules);
                        // The search returns null when either node list is empty, and the wire
                        // then stays without nodes.
                        if (startAndEnd != null)
                        {
                            // Storing two ids makes the count 2, so the measuring loop below picks
                            // this wire up like any other pair.
                            wireBranchSchmCountMap.Add(w.WIRE, new List<string>() { startAndEnd.FirstItem.Id, startAndEnd.SecondItem.Id });
                            if (!jointBranchDownloadMap.ContainsKey(w.WIRE)) jointBranchDownloadMap.Add(w.WIRE, "");
                        }                                            
                    }
                }             
            }
            //量測routing長度
            var mylarLenMap = new Dictionary<string, double>();//node路徑對應的routing長度
            // Maps a wire name to its measured route length.
            var wireLengthMap = new Dictionary<string, double>();//route -> wire走線對應的routing長度
            foreach (var jointWireData in wireBranchSchmCountMap)
            {
                // Only wires with exactly two credited ids are measured. Single-node wires, and
                // wires credited three or more times, get no entry here.
                if (jointWireData.Value.Count != 2) continue;
                string startId = jointWireData.Value[0];
                string endId = jointWireData.Value[1];
                // mylarLenMap lives only for this call and is checked in both orders, so the pairs
                // A/B and B/A are routed once.
                if (mylarLenMap.ContainsKey(startId + "/" + endId))
                {
                    wireLengthMap.Add(jointWireData.Key, mylarLenMap[startId + "/" + endId]);
                    continue;
                }
                else if (mylarLenMap.ContainsKey(endId + "/" + startId))
                {
                    wireLengthMap.Add(jointWireData.Key, mylarLenMap[endId + "/" + startId]);
                    continue;
                }
                else
                {
                    double mylarLen = 0;
                    string key = startId + "/" + endId;
                    // NodeLengthMap keeps lengths across calls, keyed by design id and then by
                    // "start/end" in a single direction.
                    if (!NodeLengthMap.ContainsKey(design.Id)) NodeLengthMap.Add(design.Id, new Dictionary<string, double>());
                    if (NodeLengthMap[design.Id].ContainsKey(key))
                    {
                        mylarLen = NodeLengthMap[design.Id][key];
                    }
                    else
                    {
                        var schmStart = FindQueries.Schm(design, startId);
                        var schmEnd = FindQueries.Schm(design, endId);
                        // RouteLength between the two Schm objects; a result of zero is read as no
                        // route.
                        mylarLen = FindQueries.RouteLength(design, schmStart, schmEnd);
                        if (mylarLen == 0) if (startId == endId) mylarLen = 200;//特殊情况跳线自环，长度就是200mm
                        // A zero length is not cached, so a later call tries the route again.
                        if (mylarLen != 0) NodeLengthMap[design.Id].Add(key, mylarLen);
                    }

                    // A zero length is still stored here, so the wire counts as measured: its Used
                    // becomes "O" and its Len is set to the formatted zero if it differed.
                    wireLengthMap.Add(jointWireData.Key, mylarLen);
                    mylarLenMap.Add(startId + "/" + endId, mylarLen);
                }
            }

            // Caches the formatted text for each computed length, so equal lengths share one
            // string. wireMap below caches the parsed value for each distinct Len text.
            var map = new Dictionary<double, string>();//保存相同长度的id，减少string的加法计算
            var wireMap = new Dictionary<string, double>();
            // Used as a set of FROM_CONNECTOR and TO_CONNECTOR values whose wire row had its Len
            // changed; its keys are the return value.
            var errCostWireNameList = new Dictionary<string, string>();
            foreach (var wireData in wireList)
            {
                double d = 0;
                //统一转换为double
                if (wireMap.ContainsKey(wireData.Len))
                {
                    d = wireMap[wireData.Len];
                }
                else
                {
                    // Each distinct Len text is parsed only once per call.
                    d = StringToDouble(wireData.Len);
                    wireMap.Add(wireData.Len, d);
                }

                double wireCalLength = 0;
                // Measured wire: its Len is rewritten only when the parsed old value differs from
                // the route length. For example, "350" against a route of 352.5 records both
                // connectors and writes the formatted 352.5.
                if (wireLengthMap.ContainsKey(wireData.WIRE))
                {
                    wireCalLength = wireLengthMap[wireData.WIRE];
                    //根据joint branch wire 测量路距离map中获取计算出的长度，并设置Lenght
                    //如果计算出的长度不等于原始长度，再记录对应wire id，从connector中取出对用id设置为“”
                    if (d != wireCalLength)
                    {
                        if(!errCostWireNameList.ContainsKey(wireData.FROM_CONNECTOR))
                            errCostWireNameList.Add(wireData.FROM_CONNECTOR, "");
                        if (!errCostWireNameList.ContainsKey(wireData.TO_CONNECTOR))
                            errCostWireNameList.Add(wireData.TO_CONNECTOR, "");                        
                    
                        if (map.ContainsKey(wireCalLength))
                        {
                            wireData.Len = map[wireCalLength];//设置计算出的数值，并保存到map中，再次设置减少string连接计算
                        }
                        else
                        {
                            // map receives the unwrapped text, because the parentheses are added
                            // afterwards to this row only.
                            wireData.Len = DoubleToString(wireCalLength, false, false);
                            map.Add(wireCalLength, wireData.Len);
                        }

                        // Wires with nodes from the nearest-node search show their length in
                        // parentheses, for example "(352.5)". No wrap is added when the length is
                        // unchanged or when the text already holds '('.
                        if (jointBranchDownloadMap.ContainsKey(wireData.WIRE))
                        {
                            //增加括号
                            if(!wireData.Len.Contains('('))
                                wireData.Len = '(' + wireData.Len + ')';
                        }
                    }          
                    // Used is set to "O" for every measured wire, whether or not its length
                    // changed.
                    wireData.Used = "O";                                      
                }
                else
                {
                    // An unmeasured wire with no credited Schm has its Len cleared here without
                    // being recorded, which matters when the old value parses to zero.
                    if (!wireBranchSchmCountMap.ContainsKey(wireData.WIRE) || wireBranchSchmCountMap[wireData.WIRE].Count() == 0 )
                        wireData.Len = "";

                    // wireCalLength is still 0 on this path, so any row whose old Len parses to a
                    // nonzero value is recorded and cleared. For example, "120" gives 120 ≠ 0.
                    if (d!= wireCalLength)
                    {
                        if (!errCostWireNameList.ContainsKey(wireData.FROM_CONNECTOR))
                            errCostWireNameList.Add(wireData.FROM_CONNECTOR, "");
                        if (!errCostWireNameList.ContainsKey(wireData.TO_CONNECTOR))
                            errCostWireNameList.Add(wireData.TO_CONNECTOR, "");
                        wireData.Len = "";
                    }
                    //如果只有一个node，长度固定为（）
                    if (wireBranchSchmCountMap.ContainsKey(wireData.WIRE) && wireBranchSchmCountMap[wireData.WIRE].Count == 1 && wireCalLength == 0)
                    {
                        // A single-node wire always ends as "()". Its connectors are recorded
                        // unless the row already held exactly that text.
                        if (wireData.Len != "()")
                        {
                            if (!errCostWireNameList.ContainsKey(wireData.FROM_CONNECTOR))
                                errCostWireNameList.Add(wireData.FROM_CONNECTOR, "");
                            if (!errCostWireNameList.ContainsKey(wireData.TO_CONNECTOR))
                                errCostWireNameList.Add(wireData.TO_CONNECTOR, "");
                            wireData.Len = "()";
                        }
                    }                    
                    // Every unmeasured wire ends with Used empty.
                    wireData.Used = "";                    
                }     
            }

            // A connector row is marked "O" only when its "Name/Opt" matches the
            // "Name/OptionExpression" of a Schm that has a parent; every other row is cleared.
            var wireConnectorList = CircuitDesignPackage.Report.ReportQueries.FindConnectorList<MFGConnectorData>(design);
            //線材連接器上connector
            foreach (var connData in wireConnectorList)
            {
                //part號上開口的連接器
                if (connectorUsedMap.ContainsKey(connData.Name + "/" + connData.Opt))
                    connData.Used = "O";
                else
                    connData.Used = "";
            }
            // Each connector name appears once, however many of its wires changed.
            return errCostWireNameList.Keys.ToList();
        }

        /// <summary>
        /// Fetches the connector report on every call and returns the first row whose Name equals
        /// locName, or null.
        /// </summary>
        public static MFGConnectorData GetMFGConnectorDataByLocName(ICircuitDesign design, string locName)
        {
            if (design == null) return null;
            if (string.IsNullOrEmpty(locName)) return null;
            var wireConnectorList = CircuitDesignPackage.Report.ReportQueries.FindConnectorList<MFGConnectorData>(design);
            foreach (var connData in wireConnectorList)
            {
                if (connData.Name == locName) return connData;
            }
            return null;
        }

        /// <summary>
        /// Fetches the wire report on every call and returns the first row with this WIRE value, or
        /// null.
        /// </summary>
        public static MFGWireData GetMfgWireDataByWireName(ICircuitDesign design, string wireName)
        {
            if (design == null) return null;
            if (string.IsNullOrEmpty(wireName)) return null;
            var wireList = CircuitDesignPackage.Report.ReportQueries.FindWireList<MFGWireData>(design);
            foreach (var wireData in wireList)
            {
                if (wireData.WIRE == wireName) return wireData;
            }
            return null;
        }
        /// <summary>
        /// Same lookup over a list the caller already holds, which avoids fetching the report
        /// again.
        /// </summary>
        public static MFGWireData GetMfgWireDataByWireName(List<MFGWireData> wireList, string wireName)
        {
            if (wireList == null || string.IsNullOrEmpty(wireName)) return null;
            foreach (var wireData in wireList)
            {
                if (wireData.WIRE == wireName) return wireData;
            }
            return null;
        }

        /// <summary>
        /// Checks the raw connector names against JointConnectorMap, FROM first, so a wire with two
        /// joint ends reports its FROM end. An empty string means no joint end was found or there
        /// is no such wire.
        /// </summary>
        public static string GetJointMainWireByWireName(ICircuitDesign design, string wireName)
        {
            if (design == null) return string.Empty;
            var wireData = GetMfgWireDataByWireName(design, wireName);
            if (wireData == null) return string.Empty;
            if (IsJointWireByConnName(design, wireData.FROM_CONNECTOR))
                return wireData.FROM_CONNECTOR;
            else if (IsJointWireByConnName(design, wireData.TO_CONNECTOR))
                return wireData.TO_CONNECTOR;
            return string.Empty;
        }


        /// <summary>
        /// Unlike the method above, it strips a one-character suffix first. For example, FROM
        /// "W10_1" is checked as "W10" when W10 is a wire name, while the method above would check
        /// "W10_1".
        /// </summary>
        public static string GetReJointMainWireByWireName(ICircuitDesign design, string wireName)
        {
            if (design == null) return string.Empty;
            var wireData = GetMfgWireDataByWireName(design, wireName);
            if (wireData == null) return string.Empty;
            var wireList = CircuitDesignPackage.Report.ReportQueries.FindWireList<MFGWireData>(design);          
            string mainFrom = MFGHelper.GetJointMainName(wireData.FROM_CONNECTOR, wireList as List<CircuitDesignPackage.Report.MFGWireData>);
            string mainTo = MFGHelper.GetJointMainName(wireData.TO_CONNECTOR, wireList as List<CircuitDesignPackage.Report.MFGWireData>);
            if (IsJointWireByConnName(design, mainFrom))
              return mainFrom;
            else if (IsJointWireByConnName(design, mainTo))
              return mainTo;
            return string.Empty;
        }

        /// <summary>
        /// Rows with other names are skipped. A row with this name but no joint end does not stop
        /// the scan, so a later row with the same name can still match.
        /// </summary>
        public static string GetJointMainWireByWireName(ICircuitDesign design,IEnumerable<MFGWireData> wireList, string wireName)
        {
            if (design == null) return string.Empty;
            foreach (var wireData in wireList)
            {
                if (wireData.WIRE != wireName) continue;
                if (IsJointWireByConnName(design, wireData.FROM_CONNECTOR))
                    return wireData.FROM_CONNECTOR;
                else if (IsJointWireByConnName(design, wireData.TO_CONNECTOR))
                    return wireData.TO_CONNECTOR;
            }            
            return string.Empty;
        }

        /// <summary>
        /// Discards and rebuilds all three static maps from the given rows, so earlier contents,
        /// possibly from another design, are lost.
        /// </summary>
        public static void SetJointConnectorList(List<MFGWireData> wireList, List<MFGConnectorData> connList)
        {
            JointConnectorMap = new Dictionary<string, string>();
            CenterStripJointMap = new Dictionary<string, List<string>>();
            SpliceJointMap = new Dictionary<string, List<string>>();

            foreach (var wireData in wireList)
            {
                if (string.IsNullOrEmpty(wireData.WIRE)) continue;

                var from_joint = MFGHelper.GetJointMainName(wireData.FROM_CONNECTOR, wireList as List<CircuitDesignPackage.Report.MFGWireData>);
                var to_joint = MFGHelper.GetJointMainName(wireData.TO_CONNECTOR, wireList as List<CircuitDesignPackage.Report.MFGWireData>);
                // GetJointMainName returns the connector text itself when no suffix applies, so
                // this skips only rows whose two ends are both empty.
                if (string.IsNullOrEmpty(from_joint) && string.IsNullOrEmpty(to_joint)) continue;

                //處理Splice
                if (wireData.FROM_TYPE == "SP")
                {
                    // Joint names that are also the Name of a connector row are kept out of
                    // SpliceJointMap.
                    if (!IsContainConnByECD(connList, from_joint))
                    {
                        if (!SpliceJointMap.ContainsKey(from_joint)) SpliceJointMap.Add(from_joint, new List<string>());
                        if (!SpliceJointMap[from_joint].Contains(wireData.WIRE)) SpliceJointMap[from_joint].Add(wireData.WIRE);
                    }
                }
                else if (wireData.TO_TYPE == "SP")
                {
                    if (!IsContainConnByECD(connList, to_joint))
                    {
                        if (!SpliceJointMap.ContainsKey(to_joint)) SpliceJointMap.Add(to_joint, new List<string>());
                        if (!SpliceJointMap[to_joint].Contains(wireData.WIRE)) SpliceJointMap[to_joint].Add(wireData.WIRE);
                    }
                }
                // Each row is compared with every other named row, and each comparison resolves
                // the other row's own wire name to a main name.
                foreach (var wire in wireList)
                {
                    if (string.IsNullOrEmpty(wire.WIRE)) continue;
                    if (wireData.WIRE == wire.WIRE) continue;

                    //有主線的branch線路
                    if (!string.IsNullOrEmpty(from_joint) && from_joint == MFGHelper.GetJointMainName(wire.WIRE, wireList as List<CircuitDesignPackage.Report.MFGWireData>))
                    {
                        // As with splices, joint names that match a connector row's Name are
                        // excluded.
                        if (!IsContainConnByECD(connList, from_joint))
                        {
                            // Only the first matching wire is kept as the value for a joint name;
                            // later matches are ignored.
                            if (!JointConnectorMap.ContainsKey(from_joint)) JointConnectorMap.Add(from_joint, wire.WIRE);
                            if (!CenterStripJointMap.ContainsKey(wire.WIRE)) CenterStripJointMap.Add(wire.WIRE, new List<string>());
                            if (!CenterStripJointMap[wire.WIRE].Contains(wireData.WIRE)) CenterStripJointMap[wire.WIRE].Add(wireData.WIRE);
                        }
                    }
                    if (!string.IsNullOrEmpty(to_joint) && to_joint == MFGHelper.GetJointMainName(wire.WIRE, wireList as List<CircuitDesignPackage.Report.MFGWireData>))
                    {
                        if (!IsContainConnByECD(connList, to_joint))
                        {
                            if (!JointConnectorMap.ContainsKey(to_joint)) JointConnectorMap.Add(to_joint, wire.WIRE);
                            if (!CenterStripJointMap.ContainsKey(wire.WIRE)) CenterStripJointMap.Add(wire.WIRE, new List<string>());
                            if (!CenterStripJointMap[wire.WIRE].Contains(wireData.WIRE)) CenterStripJointMap[wire.WIRE].Add(wireData.WIRE);
                        }
                    }
                }
            }               
        }

        public static bool isJointMain(string brcWire, string CON_LOC, List<MFGWireData> wireList)
        {
            // Returns false when the main name is not a wire. It also returns false when either
            // end of that main wire resolves to brcWire, and true in every other case.
            string jointMain = GetJointMainName(CON_LOC, wireList);
            if (wireList.Any(w => w.WIRE == jointMain))
            {
                var mainWire = wireList.First(w => w.WIRE == jointMain);
                if (GetJointMainName(mainWire.FROM_CONNECTOR, wireList) == brcWire) return false;
                else if (GetJointMainName(mainWire.TO_CONNECTOR, wireList) == brcWire) return false;
                else return true;
            }
            return false;
        }

        public static string GetBranchWiresByMainWire(ICircuitDesign design,string mainWire)
        {
            // Returns the Dummy of the first entity of type -8000 whose Name equals mainWire, or
            // an empty string when there is none.
            var layerMylar = AppHelper.GetLayer(design, MfgLayerCategory.OverLayer);
            foreach (CircuitDesignPackage.Entity.EntityPack entity in design.CDocument.EntityMgr.Entities.Values)
            {
                if (entity == null) continue;
                if (entity.Type != -8000) continue;//Schm
                else if (entity.Type == -8000)//Schm
                {
                    if (mainWire.Equals(entity.Name))
                    {
                        return entity.Dummy;
                    }
                }
            }
            return string.Empty;
        }

        public static string GetJointMainName(string CON_LOC, List<CircuitDesignPackage.Report.MFGWireData> wireList)
        {
            string mainWireId = CON_LOC;
            // Strips a suffix only when at most one character follows the last '_'. For example,
            // "W10_1" gives 5 - 3 = 2 < 3, while "W10_12" gives 3 and is kept whole.
            if (CON_LOC.Contains('_') && CON_LOC.Length - CON_LOC.LastIndexOf('_') < 3)
            {
                string jMain = CON_LOC.Remove(CON_LOC.LastIndexOf('_'));
                // The stripped name is used only if it is itself a wire name in the list;
                // otherwise CON_LOC comes back unchanged.
                if (wireList.Any(w => w.WIRE == jMain)) mainWireId = jMain;
            }
            return mainWireId;
        }

        private static bool IsContainConnByECD(List<MFGConnectorData> list, string connName)
        {
            // Scans the connector rows linearly for one whose Name equals connName.
            foreach (var connData in list)
            {
                if (connData.Name == connName) return true;
            }
            return false;
        }

        //根据软件生成的DB表中sheet的Connector表
        public static bool IsJointWireByConnName(ICircuitDesign design, string CON_LOC)
        {
            // A null design or an empty name gives false; otherwise the answer is whether CON_LOC
            // is a key of JointConnectorMap.
            if (design == null) return false;
            if (string.IsNullOrEmpty(CON_LOC)) return false;
            // Once JointConnectorMap is set it is not rebuilt here, so a call for another design
            // reuses the existing maps until SetJointConnectorList runs again.
            if(JointConnectorMap!=null)
            {
                if (JointConnectorMap.ContainsKey(CON_LOC)) return true;
                else return false;
            } 
            else
            {
                // On first use, the maps are built from this design's wire and connector reports.
                var wireList = CircuitDesignPackage.Report.ReportQueries.FindWireList<CircuitDesignPackage.Report.MFGWireData>(design);
                var connList = CircuitDesignPackage.Report.ReportQueries.FindConnectorList<MFGConnectorData>(design);
                SetJointConnectorList(wireList.ToList(), connList.ToList());
                if (JointConnectorMap.ContainsKey(CON_LOC)) return true;
                else return false;
            }
        }
        /// <summary>
        /// 列表2，相对列表1，从列表2的节点中取距离列表1中最近的一个距离
        /// </summary>
        /// <param name="list1"></param>
        /// <param name="list2"></param>
        /// <returns></returns>
        public static Pair<CircuitDesignPackage.Connectivity.SchmConn,CircuitDesignPackage.Connectivity.SchmConn> GetNearNodeInDoubleNodeList(ICircuitDesign design,List<CircuitDesignPackage.Connectivity.SchmConn> list1, List<CircuitDesignPackage.Connectivity.SchmConn> list2)
        {
            // Returns null for a null design or when either list is empty. Otherwise the pair
            // defaults to the first node of each list, which is what comes back when no pair has a
            // usable distance.
            if (design == null) return null;
            var ret = new Pair<CircuitDesignPackage.Connectivity.SchmConn,CircuitDesignPackage.Connectivity.SchmConn>();
            if (list1.Count == 0 || list2.Count == 0) return null;
            ret.FirstItem = list1[0];
            ret.SecondItem = list2[0];
            double diff = Double.MaxValue;
            for (int i = 0; i < list1.Count; i++)
            { 
                for (int j = 0; j < list2.Count; j++)
                {                 
                    double nodeDist = 0;
                    // Cache keys run list1 node, then list2 node. A length cached as "b/a" by
                    // another caller is not found here and is routed again.
                    string key2 = list1[i].Id + "/" + list2[j].Id;
                    if (!NodeLengthMap.ContainsKey(design.Id)) NodeLengthMap.Add(design.Id, new Dictionary<string, double>());
                    if (NodeLengthMap[design.Id].ContainsKey(key2))
                    {
                        nodeDist = NodeLengthMap[design.Id][key2];
                    }
                    else
                    {
                        //修改查找两个node之间routing长度方法
                        nodeDist = FindQueries.RouteLength(design, list1[i], list2[j]);
                        // Unroutable pairs are not cached, so they are retried on every search.
                        if (nodeDist != 0) NodeLengthMap[design.Id].Add(key2, nodeDist);
                    }

                    // A route length of zero counts only when both nodes are the same node; an
                    // unroutable pair also gives zero and is passed over.
                    if ((nodeDist != 0 || list1[i].Id == list2[j].Id) && diff > nodeDist)
                    {
                        // The comparison is strict, so on equal distances the earlier pair is
                        // kept. For example, distances 500, 0 (two different ids) and 300 select
                        // the 300 pair.
                        diff = nodeDist;
                        ret.FirstItem = list1[i];
                        ret.SecondItem = list2[j];
                    }
                }
            }
            return ret;
        }

        public static CircuitDesignPackage.Connectivity.SchmConn GetNearNodeInNodeList(ICircuitDesign design, List<CircuitDesignPackage.Connectivity.SchmConn> list, CircuitDesignPackage.Connectivity.SchmConn node)
        {
            // Returns null for a null design or an empty list.
            if (design == null) return null;
            if (list == null || list.Count == 0) return null;
            // The first node is the default when no item has a nonzero route to the node and none
            // shares its id.
            CircuitDesignPackage.Connectivity.SchmConn ret = list[0];
            double diff = Double.MaxValue;
            foreach (var item in list)
            {
                double nodeDist = 0;
                // The cache key runs item, then node, in the same single direction as in the pair
                // search.
                string key2 = item.Id + "/" + node.Id;
                if (!NodeLengthMap.ContainsKey(design.Id)) NodeLengthMap.Add(design.Id, new Dictionary<string, double>());
                if (NodeLengthMap[design.Id].ContainsKey(key2))
                {
                    nodeDist = NodeLengthMap[design.Id][key2];
                }
                else
                {
                    nodeDist = FindQueries.RouteLength(design, item, node);
                    if (nodeDist != 0) NodeLengthMap[design.Id].Add(key2, nodeDist);
                }

                // The same rule as the pair search applies: a zero length counts only for the same
                // node, and a tie keeps the earlier item.
                if ((nodeDist != 0 || item.Id == node.Id) && diff > nodeDist)
                {
                    ret = item;
                    diff = nodeDist;
                }
            }
            return ret;
        }
    }
}

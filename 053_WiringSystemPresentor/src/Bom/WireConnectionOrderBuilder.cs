/*
 * Builds linked chains of WireLinkNode objects from a flat sequence of wire records, giving the
 * order in which wires are connected. Build makes one node per wire name and derives each joint
 * wire's parent wire name from its connector id. It collapses each shielded pair group into one
 * node named with HarnessAppSettings.SldChar, then docks children, bridges and leftover wires
 * beside their parents through InsertFront and InsertRear. It then numbers link points per root
 * and groups wires sharing a connector pin into multibind sets numbered after the link points. All
 * working tables are locals of Build keyed by wire name, so each call builds new nodes;
 * WireConnectionError is a separate holder for a circuit name, a contact point count and a
 * message.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using Lemonade;

namespace WiringSystem.Presentor.Bom
{
    using Model;
    using Presentor.Management;

    /// <summary>
    /// 와이어 연결에 대한 순서를 구축.
    /// </summary>
    public class WireConnectionOrderBuilder
    {
        /// <summary>
        /// Source wire records, enumerated once per Build call.
        /// </summary>
        IEnumerable<WireList> m_wires;

        /// <summary>
        /// 와이어 정보로 초기화.
        /// </summary>
        /// <param name="wires"> Model에서의 와이어 정보 </param>
        public WireConnectionOrderBuilder(IEnumerable<WireList> wires)
        {
            // The sequence is kept as given and only enumerated inside Build, so Build sees its
            // contents as they are when Build runs.
            m_wires = wires;
        }

        /// <summary>
        /// 와이어 연결 정보 생성.
        /// </summary>
        /// <returns> 노드 리스트 </returns>
        public List<WireLinkNode<WireList>> Build()
        {
            // Steps run in a fixed order. The first loop fills every lookup table. Step 3 needs
            // the finished wire_nodes to swap shield members for their group node. Steps 5 to 8
            // link children to parents by name, and Steps 9 and 10 place what is still isolated.
            // Step 11 must come before Step 12 because multibind numbers continue from the last
            // link point number.
            Dictionary<string, MulticoreInfo> shield_joint_infos = new Dictionary<string, MulticoreInfo>();        // Shield joint 정보
            Dictionary<string, WireLinkNode<WireList>> shield_joint_wire_nodes = new Dictionary<string, WireLinkNode<WireList>> ();
            Dictionary<string, WireLinkNode<WireList>> shield_joint_group_wire_nodes = new Dictionary<string, WireLinkNode<WireList>>();
            Dictionary<string, WireLinkNode<WireList>> joint_wire_nodes = new Dictionary<string, WireLinkNode<WireList>>();          // Joint를 가진 노드 정보 : WireName, WireLinkNode
            Dictionary<string, WireLinkNode<WireList>> nojoint_wire_nodes = new Dictionary<string, WireLinkNode<WireList>>();       // Joint를 가지지 않은 노드 정보 : WireName, WireLinkNode
            Dictionary<string, MulticoreInfo> twist_joint_infos = new Dictionary<string, MulticoreInfo>();        // Twisted joint 정보
            Dictionary<string, WireLinkNode<WireList>> wire_nodes = new Dictionary<string, WireLinkNode<WireList>>();             // 모든 노드 정보 : WireName, WireLinkNode
            Dictionary<string, JointWireInfo> joint_infos = new Dictionary<string, JointWireInfo>();       // 실제 사용할 Joint정보 : Main wire, wires connected to joint
            Dictionary<string, WireLinkNode<WireList>> bridge_wire_nodes = new Dictionary<string, WireLinkNode<WireList>>();   // Bridge joint wire nodes : WireName, WireLinkNode
            Dictionary<string, WireLinkNode<WireList>> single_wire_nodes = new Dictionary<string, WireLinkNode<WireList>>();
            // Maps a connector and pin key to the names of the wires with an end on that pin; a
            // list with more than one name becomes a multibind group in Step 12.
            Dictionary<string, List<string>> multibind_precheck = new Dictionary<string, List<string>>();
            StringBuilder sb1 = new StringBuilder();   // 속도향상을 위하여...
            StringBuilder sb2 = new StringBuilder();   // 속도향상을 위하여...

            // 모든 와이어 데이타 생성.
            foreach (WireList wire in m_wires)
            {
                // Only the first record with a given wire name is used; later duplicates are
                // skipped before they reach the multibind lists or any other table.
                if (wire_nodes.ContainsKey(wire.WireName))
                    continue;

                // Multibind를 위한 정보 생성.
                sb1.Clear();
                // The key is the connector id and pin id joined by a '\0' character. From ends and
                // to ends go into the same dictionary, so one wire's from end and another wire's
                // to end at the same pin fall into one group.
                sb1.Append(wire.FromConnectorId);   // 자주 사용됨으로 Instance로 생성.
                sb1.Append('\0');
                sb1.Append(wire.FromPinId);
                string frompair = sb1.ToString();
                if (multibind_precheck.ContainsKey(frompair))
                {
                    multibind_precheck[frompair].Add(wire.WireName);
                }
                else
                {
                    List<string> _w = new List<string>();
                    _w.Add(wire.WireName);
                    multibind_precheck.Add(frompair, _w);
                }
                sb2.Clear();
                sb2.Append(wire.ToConnectorId);   // 자주 사용됨으로 Instance로 생성.
                sb2.Append('\0');
                sb2.Append(wire.ToPinId);
                string topair = sb2.ToString();
                if (multibind_precheck.ContainsKey(topair))
                {
                    multibind_precheck[topair].Add(wire.WireName);
                }
                else
                {
                    List<string> _w = new List<string>();
                    _w.Add(wire.WireName);
                    multibind_precheck.Add(topair, _w);
                }

                // One node per unique wire; it carries the WireList in Data, and every later step
                // finds it by wire name through wire_nodes.
                WireLinkNode<WireList> wire_node = new WireLinkNode<WireList>() { Data=wire };
                wire_node.WireName = wire.WireName;

                // 공통 Multipair 정보 획득.
                Dictionary<string, MulticoreInfo> multipair_infos = null;
                JointType multipair_joint_type = JointType.General;
                // Only ShieldCore and Twist or Twisted wires are grouped by PairId; the shield
                // table chosen here is what Step 3 later collapses into single nodes. Wiretype
                // must be non-null because Equals is called on it.
                if (wire.Wiretype.Equals("ShieldCore"))
                {
                    multipair_infos = shield_joint_infos;
                    multipair_joint_type = JointType.Special;
                }
                else if (wire.Wiretype.Equals("Twist") || wire.Wiretype.Equals("Twisted"))
                {
                    multipair_infos = twist_joint_infos;
                }

                // 공통 Multipair 정보 추가.
                if (multipair_infos != null)
                {
                    // The first wire seen for a PairId creates the group and becomes PairWires[0],
                    // which Step 3 uses as the group root; for example, wires A then B with the
                    // same shield PairId give a group named after A.
                    if (multipair_infos.ContainsKey(wire.PairId))
                    {
                        MulticoreInfo mci = multipair_infos[wire.PairId];
                        mci.PairWires.Add(wire.WireName);
                    }
                    else
                    {
                        MulticoreInfo multicore_info = new MulticoreInfo() { PairId = wire.PairId };
                        multicore_info.PairWires.Add(wire.WireName);
                        multipair_infos.Add(wire.PairId, multicore_info);

                        // Only the first wire of each shield pair goes into
                        // shield_joint_wire_nodes.
                        if (multipair_joint_type == JointType.Special)
                        {
                            shield_joint_wire_nodes.Add(wire_node.WireName, wire_node);
                        }
                    }
                }

                bool is_joint = false;

                //
                // Step 1. Joint 정보 획득.
                //
                if ((wire.FromJointType.Equals("Joint") || wire.FromJointType.Equals("Shield")) || (wire.ToJointType.Equals("Joint") || wire.ToJointType.Equals("Shield")))
                {
                    is_joint = true;
                    joint_wire_nodes.Add(wire_node.WireName, wire_node);

                    // (1) From
                    if (wire.FromJointType.Equals("Shield"))
                    {
                        wire_node.LinkType = WireLinkType.ShieldJoint;
                        wire_node.LinkDirection = Location.Right;
                        wire_node.FromParentWireName = MakeShieldJointParentWireName(wire, true);   // 부모 와이어 이름 생성.
                    }
                    else
                    {
                        // The Make helpers return an empty string for an end that is not of their
                        // joint type, so FromParentWireName and ToParentWireName are each empty
                        // unless that end is a joint.
                        wire_node.LinkType = WireLinkType.GeneralJoint;
                        wire_node.LinkDirection = Location.Right;
                        wire_node.FromParentWireName = MakeGeneralJointParentWireName(wire, true);   // 부모 와이어 이름 생성.
                    }

                    // (2) To
                    if (wire.ToJointType.Equals("Shield"))
                    {
                        wire_node.LinkType = WireLinkType.ShieldJoint;
                        wire_node.LinkDirection = Location.Left;
                        wire_node.ToParentWireName = MakeShieldJointParentWireName(wire, false);   // 부모 와이어 이름 생성.
                    }
                    else
                    {
                        wire_node.LinkType = WireLinkType.GeneralJoint;
                        wire_node.LinkDirection = Location.Left;
                        wire_node.ToParentWireName = MakeGeneralJointParentWireName(wire, false);   // 부모 와이어 이름 생성.
                    }
                }
                else  // Joint가 없으므로 모두 더하기.
                {
                    // Wires with no Joint or Shield end go here; Step 10 returns those still
                    // isolated as they are.
                    nojoint_wire_nodes.Add(wire_node.WireName, wire_node);
                }

                //
                // Step 2. Joint들에 대한 노드 설정 - Step 1에서 구축된 정보를 이용.
                //
                if (is_joint)
                {
                    // A wire with non-empty joint types at both ends is a bridge between two
                    // parents. It is kept in bridge_wire_nodes so the bridge pass after Step 8 can
                    // dock a parent on each side.
                    if ((!string.IsNullOrEmpty(wire.FromJointType) && !string.IsNullOrEmpty(wire.ToJointType)))
                    {
                        wire_node.LinkType = WireLinkType.BridgeJoint;
                        wire_node.LinkDirection = Location.Both;
                        bridge_wire_nodes.Add(wire_node.WireName, wire_node);
                    }
                }

                // Every unique wire, joint or not, ends up here, and this table is the name lookup
                // for all later steps.
                wire_nodes.Add(wire_node.WireName, wire_node);
            }

            //
            // Step 3. Shield 그룹을 Wire list로 대체 - 와이어 리스트가 획득되어 있어야 하므로 3번째로 수행.
            // - 주의] 이후 Shield는 Wire Name뒤에 $가 붙는 형태로 적용됨.
            // - Shield 그룹 대체를 하지 않으면 Shield 그룹의 각각 그룹에 대한 루트 노드와 동일한 그룹내 와이어 연결이 같이 일어남.
            //
            shield_joint_group_wire_nodes = new Dictionary<string, WireLinkNode<WireList>>();
            StringBuilder newWireName = new StringBuilder();
            // Each shield pair group from the first loop becomes one node of type Shield linked on
            // both sides, built from a WireList made from its root wire's record.
            foreach (MulticoreInfo multicore_info in shield_joint_infos.Values)        // MulticoreInfo는 복합선 그룹을 의미.
            {
                WireLinkNode<WireList> wire_node = new WireLinkNode<WireList>();
                string wire_name = multicore_info.PairWires[0];                     // 복합선 그룹에서 Root노드 얻기.
                WireList wire_info = new WireList(wire_nodes[wire_name].Data);  // Root노드를 복사하여 와이어 정보 생성.
                wire_node.Data = wire_info;                                         // 와이어 정보
                wire_node.LinkType = WireLinkType.Shield;                            // Shield 형태로 연결
                wire_node.LinkDirection = Location.Both;

                // The group is named root wire name plus SldChar, the same form
                // MakeShieldJointParentWireName returns, so a shield joint wire whose connector
                // names the root wire finds this node as its parent.
                newWireName.Clear();
                newWireName.Append(wire_name);
                newWireName.Append(HarnessAppSettings.SldChar);
                wire_info.WireName = newWireName.ToString();

                wire_node.WireName = wire_info.WireName;
                // Every member, the root included, is added to Pairs and removed from wire_nodes,
                // so from here on the group node stands for all of them; joint_wire_nodes and
                // nojoint_wire_nodes still hold the member nodes.
                foreach (string pair_wire_name in multicore_info.PairWires)
                {
                    WireLinkNode<WireList> wn = wire_nodes[pair_wire_name];          // 복합선 그룹에서 해당 와이어 찾음.
                    wire_node.Pairs.Add(wn.Data);
                    if (wire_nodes.ContainsKey(pair_wire_name))
                    {
                        wire_nodes.Remove(pair_wire_name);
                    }
                }

                // The group node is also kept in shield_joint_group_wire_nodes, which Step 7 uses
                // to tell shield group parents from other names.
                wire_nodes.Add(wire_node.WireName, wire_node);        // 와이어 리스트에 Shield group 추가.
                shield_joint_group_wire_nodes.Add(wire_node.WireName, wire_node);
            }

            //
            // Step 5. Joint들을 위한 부모와 자식 구축.
            // - 조인트를 가진 노드들은 컨넥터 정보에 Joint 이름을 가짐.
            // - 여기서 All_JointWireNode는 컨넥터 정보를 Joint로 이름을 갖는 컨넥터의 부모로 구축.
            //   : ShieldJoint를 제외한 JointNode들의 모든 부모.
            //
            foreach (WireLinkNode<WireList> joint_wire_node in wire_nodes.Values)
            {
                // A node whose two ends both name an existing parent is added to both parents'
                // JointChilds, and Parent ends up as the To side parent because it is assigned
                // second. Names that are empty or not in wire_nodes, such as members removed in
                // Step 3, give no parent.
                WireLinkNode<WireList> parent_node = GetFromParentWireNode(joint_wire_node, wire_nodes);
                if (parent_node != null)
                {
                    parent_node.JointChilds.Add(joint_wire_node);
                    joint_wire_node.Parent = parent_node;
                }
                WireLinkNode<WireList> parent_node2 = GetToParentWireNode(joint_wire_node, wire_nodes);
                if (parent_node2 != null)
                {
                    parent_node2.JointChilds.Add(joint_wire_node);
                    joint_wire_node.Parent = parent_node2;
                }
            }

            //
            // Step 7. Shield Joint에 대한 연결 정보 생성 : Joints에 연결된 2개의 와이어가 같은 Joint 이름으로 연결되면 하나의 Joint가 되므로 이를 이용하여 all_processed_nodes를 생성하기 위하여...
            //
            foreach (WireLinkNode<WireList> shield_joint_wire_node in joint_wire_nodes.Values)
            {
                // Only joint wires with a Shield end take part. A wire is listed under its
                // shield-side parent only when that parent is a shield group node from Step 3, so
                // joint_infos collects the children of each shield group.
                if (!ContainsShieldJoint(shield_joint_wire_node))
                    continue;

                string parent = GetJointParentId(shield_joint_wire_node, JointType.Special);    // ShieldJoint는 해당 부모를 찾으면 되어 매개 변수 없이 호출.
                if (shield_joint_group_wire_nodes.ContainsKey(parent))     // Work : Joint가 부모인 와이어는 부모 노드를 찾음.
                {
                    if (joint_infos.ContainsKey(parent))
                    {
                        JointWireInfo jwi = joint_infos[parent];
                        jwi.ChildWires.Add(shield_joint_wire_node.WireName);
                    }
                    else
                    {
                        JointWireInfo jwi = new JointWireInfo(parent);
                        jwi.ChildWires.Add(shield_joint_wire_node.WireName);
                        joint_infos.Add(parent, jwi);
                    }
                }
            }

            //
            // Step 8. Joint 정보 완성.
            //         - Joint 정보는 해당 connector의 정보를 부모로 하는 Joint에 대해서 처리해야 하므로 전처리하여 Joint 정보를 완성하도록 함.
            //         - Joint info, All joint infos, wire infos - MULITPLE BINGUND를 해결하기 위하여 전처리
            //
            Dictionary<string, JointWireInfo> completed_wire_joint_infos = GetCompletedWireJointInfos(joint_infos, bridge_wire_nodes);
            // completed_wire_joint_infos holds the shield groups none of whose children is a
            // bridge; for those groups, the front child is also recorded in single_wire_nodes
            // below.
            foreach (JointWireInfo wire_joint in joint_infos.Values) // Work : Joint 정보 수집.
            {
                // Each joint is expected to have one or two children. A third child is ignored
                // here, and a single child is docked in front with no rear child.
                System.Diagnostics.Debug.Assert(wire_joint.ChildWires.Count >= 1 && wire_joint.ChildWires.Count <= 2);

                string parent_wire_name = wire_joint.ParentWireName;   // 브릿지인 경우 반드시 도킹시켜야 함.
                // The parent is a shield group node from Step 3, because Step 7 only records names
                // found in shield_joint_group_wire_nodes.
                WireLinkNode<WireList> parent_node = wire_nodes[parent_wire_name];
                WireLinkNode<WireList> child_node1 = wire_nodes[wire_joint.ChildWires[0]];
                WireLinkNode<WireList> child_node2 = wire_joint.ChildWires.Count > 1 ? wire_nodes[wire_joint.ChildWires[1]] : null;
                // When the second child is a bridge it is swapped to the front, so a group with
                // one bridge child docks that bridge in front of the group node and the other
                // child behind it.
                if (child_node2 != null && bridge_wire_nodes.ContainsKey(child_node2.WireName))
                    UsefulUtil.Swap<WireLinkNode<WireList>>(ref child_node1, ref child_node2);

                parent_node.InsertFront(child_node1);
                if (child_node2 != null)
                    parent_node.InsertRear(child_node2);

                // single_wire_nodes is part of the returned list, so this front child is returned
                // as its own entry.
                if (completed_wire_joint_infos.ContainsKey(wire_joint.ParentWireName))
                    single_wire_nodes.Add(child_node1.WireName, child_node1);
            }

            // Each bridge gets one parent on each side: an empty front takes the From parent and
            // an empty rear takes the To parent. If the rear is already the From parent, the names
            // are swapped so the front takes the To parent instead, and the rear, already set, is
            // left alone.
            foreach (WireLinkNode<WireList> bridge_wire_node in bridge_wire_nodes.Values)
            {
                WireLinkNode<WireList> brige_node = wire_nodes[bridge_wire_node.WireName];
                string from_parent = brige_node.FromParentWireName;
                System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(from_parent));
                string to_parent = brige_node.ToParentWireName;
                System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(to_parent));
                WireLinkNode<WireList> from_bridge_wire_node = brige_node.Front;
                if (from_bridge_wire_node == null)
                {
                    from_bridge_wire_node = GetParentWireNode(from_parent, wire_nodes);
                    if (brige_node.Rear != null)
                    {
                        if (brige_node.Rear.Equals(from_bridge_wire_node))
                        {
                            UsefulUtil.Swap<string>(ref from_parent, ref to_parent);
                            from_bridge_wire_node = GetParentWireNode(from_parent, wire_nodes);
                        }
                    }
                    if (from_bridge_wire_node != null)
                        brige_node.InsertFront(from_bridge_wire_node);
                }
                WireLinkNode<WireList> to_bridge_wire_node = brige_node.Rear;
                if (to_bridge_wire_node == null)
                {
                    to_bridge_wire_node = GetParentWireNode(to_parent, wire_nodes);
                    if (to_bridge_wire_node != null)
                        brige_node.InsertRear(to_bridge_wire_node);
                }
                // The chain is then extended outward. SetFrontWireConnection walks up from the
                // front parent through its ancestors and records the topmost one in
                // single_wire_nodes; SetRearWireConnection walks the rear side without recording
                // anything. A bridge with no front parent is recorded itself, unless it is still
                // isolated or already recorded.
                if (from_bridge_wire_node != null)
                    SetFrontWireConnection(from_bridge_wire_node, wire_nodes, single_wire_nodes);
                else if (!brige_node.Isolated && !single_wire_nodes.ContainsKey(brige_node.WireName))
                    single_wire_nodes.Add(brige_node.WireName, brige_node);
                if (to_bridge_wire_node != null)
                    SetRearWireConnection(to_bridge_wire_node, wire_nodes);
            }

            //
            // Step 9. 단독 와이어에 자식 Joint 와이어들을 순서대로 연결.
            //
            Dictionary<string, WireLinkNode<WireList>> single_multibind_wire_nodes = new Dictionary<string, WireLinkNode<WireList>>();

            // A General node that is still isolated and reports HasOnlyOneLevelChildren gets its
            // JointChilds chained one behind another in list order. For example, W with children
            // C1 and C2 becomes W, C1, C2, and W is kept in single_multibind_wire_nodes.
            foreach (WireLinkNode<WireList> wire_node in wire_nodes.Values)
            {
                if (wire_node.LinkType == WireLinkType.General)
                {
                    // phase 1 : 루트 와이어를 생성.
                    if (wire_node.Isolated)
                    {
                        if (wire_node.HasOnlyOneLevelChildren)
                        {
                            WireLinkNode<WireList> prev_wire_node = wire_node;
                            foreach (WireLinkNode<WireList> child_node in wire_node.JointChilds)
                            {
                                prev_wire_node.InsertRear(child_node);
                                prev_wire_node = child_node;
                            }
                            single_multibind_wire_nodes.Add(wire_node.WireName, wire_node);
                        }
                    }
                }
            }

            //
            // Step 10. 아직 연결되지 않은 와이어를 부모 와이어의 앞 또는 뒤에 연결.
            //
            Dictionary<string, WireLinkNode<WireList>> isolated_wire_nodes = new Dictionary<string, WireLinkNode<WireList>>();
            // A wire without any joint that is still isolated is set aside in isolated_wire_nodes
            // and returned as it is. A joint wire whose parent name is not in wire_nodes is
            // returned through single_wire_nodes instead.
            foreach (WireLinkNode<WireList> wire_node in wire_nodes.Values)
            {
                if (!wire_node.Isolated)
                    continue;

                string wire_name = wire_node.WireName;
                if (nojoint_wire_nodes.ContainsKey(wire_name))
                {
                    isolated_wire_nodes.Add(wire_name, wire_node);
                    continue;
                }

                string parent_wire_name = GetJointParentWireName(wire_node);
                if (!wire_nodes.ContainsKey(parent_wire_name))
                {
                    single_wire_nodes.Add(wire_node.WireName, wire_node);
                    continue;
                }

                WireLinkNode<WireList> parent_node = wire_nodes[parent_wire_name];
                // The wire is placed beside the nearest node that is a head or tail: first the
                // parent itself, then the parent's front or rear neighbour. Otherwise it goes on
                // whichever side of the parent the grandparent lies, found through the parent's
                // own joint parent name, which must be in wire_nodes.
                if (parent_node.IsHead)
                {
                    parent_node.InsertRear(wire_node);
                }
                else if (parent_node.IsTail)
                {
                    parent_node.InsertFront(wire_node);
                }
                else
                {
                    WireLinkNode<WireList> front_node = parent_node.Front;
                    if (front_node != null && front_node.IsHead)
                    {
                        front_node.InsertRear(wire_node);
                        continue;
                    }
                    WireLinkNode<WireList> rear_node = parent_node.Rear;
                    if (rear_node != null && rear_node.IsTail)
                    {
                        rear_node.InsertFront(wire_node);
                        continue;
                    }

                    // 부모의 부모가 앞쪽에 있으면 앞에, 아니면 뒤에 연결.
                    string grand_parent_wire_name = GetJointParentWireName(parent_node);
                    WireLinkNode<WireList> grand_parent_node = wire_nodes[grand_parent_wire_name];
                    if (parent_node.ContainsFrontDirection(grand_parent_node))
                        parent_node.InsertFront(wire_node);
                    else
                        parent_node.InsertRear(wire_node);
                }
            }

            //
            // Step 11. 연결점 번호 부여.
            //
            int link_point_number = 1;
            // Only roots that have children get a number, counting up from 1 in wire_nodes order.
            // A non-shield root shares one number with all its descendants, so a root with three
            // nested joint wires uses a single number.
            foreach (WireLinkNode<WireList> root_node in wire_nodes.Values)
            {
                if (root_node.IsRoot && root_node.HasChildren)
                {
                    if (root_node.LinkType == WireLinkType.Shield)
                    {
                        // A shield root gives its first two children separate numbers, or one
                        // number when it has a single child. For example, a shield root first in
                        // order takes 1 and 2, and the next general root takes 3 for itself and all
                        // its descendants.
                        root_node.JointChilds[0].LinkPointNumber = link_point_number;
                        link_point_number++;
                        if (root_node.JointChilds.Count > 1)
                        {
                            root_node.JointChilds[1].LinkPointNumber = link_point_number;
                            link_point_number++;
                        }
                    }
                    else
                    {
                        root_node.LinkPointNumber = link_point_number;
                        List<WireLinkNode<WireList>> all_joint_childs = root_node.AllJointChilds;
                        foreach (WireLinkNode<WireList> child_node in all_joint_childs)
                        {
                            child_node.LinkPointNumber = link_point_number;
                        }
                        link_point_number++;
                    }
                }
            }

            //
            // Step 12. Multibind 처리 - 1) 같은 연결점을 갖는 와이어들로 Multibind 정보 생성, 2) 1)을 기반으로 Wire 와 BridgeWire에 Multibind 적용.
            //
            Dictionary<string, WireLinkNode<WireList>> multibind_wire_nodes = new Dictionary<string, WireLinkNode<WireList>>();
            List<List<string>> multibind_wire_groups = new List<List<string>>();
            // Each group of two or more wires on one connector pin gets its own multibind number,
            // continuing from link_point_number: with link points 1 to 4 used, the first group
            // gets 5 and the next 6. Names no longer in wire_nodes, such as shield pair members,
            // are not flagged but still count as group members.
            foreach (List<string> bound_wire_names in multibind_precheck.Values)
            {
                if (bound_wire_names.Count > 1)
                {
                    multibind_wire_groups.Add(bound_wire_names);
                    foreach (string bound_wire_name in bound_wire_names)
                    {
                        if (wire_nodes.ContainsKey(bound_wire_name))
                        {
                            WireLinkNode<WireList> bound_wire_node = wire_nodes[bound_wire_name];
                            bound_wire_node.MultiTerminalBind = true;
                            bound_wire_node.MultiBindWireNumber = link_point_number;
                        }
                    }
                    link_point_number++;
                }
            }

            // step 2 : Multibind에 대한 처리 - Root wire(hidden connection)를 찾아 insert를 한다.
            foreach (List<string> multibind_wire_datarows in multibind_wire_groups)
            {
                // 같은 연결점을 갖는 모든 와이어 정보 다시 설정.
                int multibind_wire_datarow_count = multibind_wire_datarows.Count;
                if (multibind_wire_datarow_count > 1)
                {
                    // will_be_multibind turns false when a member cannot be resolved. all_bridges
                    // stays true only if every member is a bridge, and such groups are skipped.
                    bool will_be_multibind = true;
                    WireLinkNode<WireList> root_wire_node = null; // 와이어 노드
                    int start_wire_index = 0;
                    List<int> relay_wire_indexes = new List<int>();
                    bool all_bridges = true;
                    for (int j = 0; j < multibind_wire_datarow_count; ++j)
                    {
                        bool _check = true;
                        string wire_name = multibind_wire_datarows[j];
                        // A member missing from wire_nodes is accepted only when a shield group
                        // named after it exists, that is, when it was the first wire of its pair;
                        // its entry is then rewritten to the group name. Any other missing member
                        // drops the whole group.
                        if (!wire_nodes.ContainsKey(wire_name))
                        {
                            if (!wire_nodes.ContainsKey(wire_name + HarnessAppSettings.SldChar))
                            {
                                _check = false;
                                will_be_multibind = false;
                                break;
                            }
                            wire_name += HarnessAppSettings.SldChar;
                            multibind_wire_datarows[j] = wire_name;
                        }

                        if (_check)
                        {
                            WireLinkNode<WireList> wire_node = wire_nodes[wire_name];
                            // The root is the last member that is already linked to something. If
                            // every member is isolated, the first member becomes the root, and
                            // start_wire_index stays 0 so the first member is removed from the
                            // relay list.
                            if (!wire_node.Isolated)
                            {
                                start_wire_index = j;
                                root_wire_node = wire_node;
                            }

                            if (!wire_node.IsBridge)
                                all_bridges = false;
                        }

                        relay_wire_indexes.Add(j);
                    }

                    if (!will_be_multibind)
                        continue;

                    // All bridge 인 경우 multi bind를 적용하지 않음 - QC765 경우.
                    if (all_bridges)
                        continue;

                    // relay_wire_indexes holds 0 to n-1 in order, so removing the value
                    // start_wire_index removes exactly the root's own position; the remaining
                    // members are attached to the root below.
                    relay_wire_indexes.Remove(start_wire_index);        // 초기 시작 와이어는 삭제.
                    if (root_wire_node == null)
                        root_wire_node = wire_nodes[multibind_wire_datarows[0]];

                    // An isolated root moves from isolated_wire_nodes to multibind_wire_nodes, so
                    // it is returned once, now as a multibind root.
                    if (isolated_wire_nodes.ContainsKey(root_wire_node.WireName) && root_wire_node.Isolated)
                    {
                        multibind_wire_nodes.Add(root_wire_node.WireName, root_wire_node);
                        isolated_wire_nodes.Remove(root_wire_node.WireName);
                    }

                    foreach (int relay_wire_index in relay_wire_indexes)
                    {
                        string process_wire_name = multibind_wire_datarows[relay_wire_index];
                        WireLinkNode<WireList> process_wire_node = null;

                        process_wire_node = wire_nodes[process_wire_name];

                        // Members are taken out of the isolated and single lists because they are
                        // about to hang off the root and must not also be returned on their own.
                        if (isolated_wire_nodes.ContainsKey(process_wire_name))
                        {
                            isolated_wire_nodes.Remove(process_wire_name);
                        }

                        if (process_wire_node.IsHead)
                        {
                            if (single_multibind_wire_nodes.ContainsKey(process_wire_name))
                                single_multibind_wire_nodes.Remove(process_wire_name);

                            if (single_wire_nodes.ContainsKey(process_wire_name))
                                single_wire_nodes.Remove(process_wire_name);
                        }

                        // A bridge root takes members at its rear when its rear neighbour is
                        // already multibind, and at its front otherwise, so it needs a rear
                        // neighbour. Any other root gets members appended after its LastNode.
                        if (root_wire_node.IsBridge)
                        {
                            if (root_wire_node.Rear.MultiTerminalBind)
                                root_wire_node.InsertRear(process_wire_node);
                            else
                                root_wire_node.InsertFront(process_wire_node);
                        }
                        else
                        {
                            root_wire_node.LastNode.InsertRear(process_wire_node);
                        }
                    }
                }
            }

            // The result concatenates four sets of nodes in the order isolated, single multibind,
            // single and multibind; within each set the order is the dictionary's enumeration
            // order.
            List<WireLinkNode<WireList>> seperated_wire_list_nodes = new List<WireLinkNode<WireList>>();
            seperated_wire_list_nodes.AddRange(isolated_wire_nodes.Values);
            seperated_wire_list_nodes.AddRange(single_multibind_wire_nodes.Values);
            seperated_wire_list_nodes.AddRange(single_wire_nodes.Values);
            seperated_wire_list_nodes.AddRange(multibind_wire_nodes.Values);

            return seperated_wire_list_nodes;
        }

        /// <summary>
        /// Walks up the joint parents from wire_node, inserting each parent in front of its child,
        /// until it reaches a node with no parent name, and adds that topmost node to
        /// completed_wire_nodes once. Every named parent must be in wire_nodes. The recursion stops
        /// only when the names run out, so parent names must not loop.
        /// </summary>
        private void SetFrontWireConnection(WireLinkNode<WireList> wire_node, Dictionary<string, WireLinkNode<WireList>> wire_nodes, Dictionary<string, WireLinkNode<WireList>> completed_wire_nodes)
        {
            string parent_wire_name = GetJointParentWireName(wire_node);
            if(string.IsNullOrEmpty(parent_wire_name))
            {
                if(!completed_wire_nodes.ContainsKey(wire_node.WireName))
                {
                    completed_wire_nodes.Add(wire_node.WireName, wire_node);
                }
                return;
            }
            WireLinkNode<WireList> parent_wire_node = wire_nodes[parent_wire_name];
            wire_node.InsertFront(parent_wire_node);
            SetFrontWireConnection(parent_wire_node, wire_nodes, completed_wire_nodes);
        }

        /// <summary>
        /// Same walk as SetFrontWireConnection on the rear side: each parent is inserted at the
        /// rear of its child, and nothing is recorded when the top is reached.
        /// </summary>
        private void SetRearWireConnection(WireLinkNode<WireList> wire_node, Dictionary<string, WireLinkNode<WireList>> wire_nodes)
        {
            string parent_wire_name = GetJointParentWireName(wire_node);
            if(string.IsNullOrEmpty(parent_wire_name))
                return ;
            WireLinkNode<WireList> parent_wire_node = wire_nodes[parent_wire_name];
            wire_node.InsertRear(parent_wire_node);
            SetRearWireConnection(parent_wire_node, wire_nodes);
        }

        /// <summary>
        /// Returns the joint infos, keyed by parent wire name, none of whose children is a bridge
        /// wire; a group with any bridge child is left out, and an empty input gives an empty
        /// result.
        /// </summary>
        private Dictionary<string, JointWireInfo> GetCompletedWireJointInfos(Dictionary<string, JointWireInfo> jointInfoMap, 
                                                                             Dictionary<string, WireLinkNode<WireList>> bridgeJointWireNodeMap)
        {
            // 조인트 정보가 1 depth 인 노드의 정보와 도킹될 노드에 대해서 필터 시킴.
            Dictionary<string, JointWireInfo> completedJointInfos = new Dictionary<string, JointWireInfo>();
            foreach(JointWireInfo jointInfo in jointInfoMap.Values)
            {
                bool isFilter = true;
                foreach(string wireName in jointInfo.ChildWires)
                {
                    if(bridgeJointWireNodeMap.ContainsKey(wireName))
                    {
                        //
                        // 자식 노드가 Bridge joint 이면 pass.
                        //
                        isFilter = false;
                        break;
                    }
                }
                if(isFilter)
                {
                    completedJointInfos.Add(jointInfo.ParentWireName, jointInfoMap[jointInfo.ParentWireName]);
                }
            }
            return completedJointInfos;
        }

        private bool ContainsGeneralJoint(WireLinkNode<WireList> wireNode)
        {
            if (wireNode.Data.FromJointType.Equals("Joint") || wireNode.Data.ToJointType.Equals("Joint"))
                return true;
            return false;
        }

        private bool ContainsShieldJoint(WireLinkNode<WireList> wireNode)
        {
            if (wireNode.Data.FromJointType.Equals("Shield") || wireNode.Data.ToJointType.Equals("Shield"))
                return true;
            return false;
        }

        /// <summary>
        /// Prefers the From side parent name and falls back to the To side, which may itself be
        /// empty; the Set walkers treat empty as no parent.
        /// </summary>
        private string GetJointParentWireName(WireLinkNode<WireList> wireNode)
        {
            string id = wireNode.FromParentWireName;
            if (!string.IsNullOrEmpty(id))
                return id;
            return wireNode.ToParentWireName;
        }

        /// <summary>
        /// Returns the parent name of the first end, From before To, whose joint type matches jt:
        /// Joint for General and Shield for any other value. Returns an empty string when neither
        /// end matches.
        /// </summary>
        private string GetJointParentId(WireLinkNode<WireList> wireNode, JointType jt)
        {
            string fromid = wireNode.FromParentWireName;
            string toid = wireNode.ToParentWireName;

            if (jt == JointType.General)
            {
                if (!string.IsNullOrEmpty(fromid) && wireNode.Data.FromJointType.Equals("Joint"))
                    return fromid;
                if (!string.IsNullOrEmpty(toid) && wireNode.Data.ToJointType.Equals("Joint"))
                    return toid;
            }
            else
            {
                if (!string.IsNullOrEmpty(fromid) && wireNode.Data.FromJointType.Equals("Shield"))
                    return fromid;
                if (!string.IsNullOrEmpty(toid) && wireNode.Data.ToJointType.Equals("Shield"))
                    return toid;
            }
            return "";
        }

        /// <summary>
        /// Takes the From connector id when the From end is Shield, otherwise the To connector id
        /// when the To end is Shield. One end must be Shield and its id must contain ';' or ':',
        /// because the part after the first separator is read.
        /// </summary>
        private string MakeShieldJointParentWireName(WireList wire)
        {
            string pt = "";

            string fromid = wire.FromConnectorId;
            string toid = wire.ToConnectorId;

            if (!string.IsNullOrEmpty(fromid) && wire.FromJointType.Equals("Shield"))
                pt = fromid;
            if (string.IsNullOrEmpty(pt))
            {
                if (!string.IsNullOrEmpty(toid) && wire.ToJointType.Equals("Shield"))
                    pt = toid;
            }

            //
            // 형식은 MAIN;HD_HTG MAIN 
            //        CHASSIS_COND : SHIELD HD_HTG MAIN
            //     또는  DVT AIR1QA155;CHASSIS_1 
            //         DVT AIR1QA3;CHASSIS_1 
            //         DVT AIR1QA2;CHASSIS_1 
            //     형식.
            //
            string[] tmps = pt.Split(new char[] { ';', ':' });
            string[] tmps2 = tmps[1].Split(new char[] { ' ' });
            if (string.IsNullOrEmpty(tmps2[0]))
                return tmps2[1] + HarnessAppSettings.SldChar;
            else
                return tmps2[0] + HarnessAppSettings.SldChar;
        }

        /// <summary>
        /// Returns the shield parent name for the chosen end, or empty when that end is not Shield
        /// or its connector id is empty; a non-empty id must contain ';' or ':'.
        /// </summary>
        private string MakeShieldJointParentWireName(WireList wire, bool isFrom)
        {
            string pt = "";

            string fromid = wire.FromConnectorId;
            string toid = wire.ToConnectorId;

            if (isFrom)
            {
                if(!wire.FromJointType.Equals("Shield"))
                    return "";
                pt = wire.FromConnectorId;
            }
            else
            {
                if(!wire.ToJointType.Equals("Shield"))
                    return "";
                pt = wire.ToConnectorId;
            }

            //
            // 형식은 MAIN;HD_HTG MAIN 
            //        CHASSIS_COND : SHIELD HD_HTG MAIN
            //     또는  DVT AIR1QA155;CHASSIS_1 
            //         DVT AIR1QA3;CHASSIS_1 
            //         DVT AIR1QA2;CHASSIS_1 
            //     형식.
            //
            if (string.IsNullOrEmpty(pt))
                return pt;
            // The part after the first ';' or ':' is split on spaces, and its first token is used,
            // or the second when that part starts with a space. MAIN;HD_HTG MAIN gives HD_HTG,
            // CHASSIS_COND : SHIELD HD_HTG MAIN gives SHIELD, and DVT AIR1QA155;CHASSIS_1 gives
            // CHASSIS_1, each followed by SldChar.
            string[] tmps = pt.Split(new char[] { ';', ':' });
            string[] tmps2 = tmps[1].Split(new char[] { ' ' });
            if (string.IsNullOrEmpty(tmps2[0]))
                return tmps2[1] + HarnessAppSettings.SldChar;
            else
                return tmps2[0] + HarnessAppSettings.SldChar;
        }
        
        /// <summary>
        /// Returns the text before the first underscore of the chosen end's connector id when that
        /// end is Joint, so J12_3 gives J12. An id with no underscore is returned whole, and any
        /// other case gives an empty string.
        /// </summary>
        private string MakeGeneralJointParentWireName(WireList wire, bool isFrom)
        {
            string pt = "";

            string fromid = wire.FromConnectorId;
            string toid = wire.ToConnectorId;

            if (isFrom)
            {
                if (!wire.FromJointType.Equals("Joint"))
                    return "";
                pt = wire.FromConnectorId;
            }
            else
            {
                if(!wire.ToJointType.Equals("Joint"))
                    return "";
                pt = wire.ToConnectorId;
            }

            if (string.IsNullOrEmpty(pt))
                return pt;
            return pt.Split(new char[] { '_' })[0];
        }

        private WireLinkNode<WireList> GetFromParentWireNode(WireLinkNode<WireList> wireNode, Dictionary<string, WireLinkNode<WireList>> wireNodes)
        {
            return GetParentWireNode(wireNode.FromParentWireName, wireNodes);
        }

        private WireLinkNode<WireList> GetToParentWireNode(WireLinkNode<WireList> wireNode, Dictionary<string, WireLinkNode<WireList>> wireNodes)
        {
            return GetParentWireNode(wireNode.ToParentWireName, wireNodes);
        }

        /// <summary>
        /// Resolves a parent name to its node, giving null for a null or empty name or one not in
        /// wireNodes, so callers can skip a missing parent instead of throwing.
        /// </summary>
        private WireLinkNode<WireList> GetParentWireNode(string parentWireName, Dictionary<string, WireLinkNode<WireList>> wireNodes)
        {
            if (string.IsNullOrEmpty(parentWireName))
                return null;
            if(wireNodes.ContainsKey(parentWireName))
                return wireNodes[parentWireName];

            return null;
        }
    }

    /// <summary>
    /// Plain data holder for a circuit name, a count of contact points and a message, all settable
    /// after construction.
    /// </summary>
    public class WireConnectionError
    {
        /// <summary>
        /// Chains to the full constructor with an empty message.
        /// </summary>
        public WireConnectionError(string circuitName, int numOfContactPoints) : this(circuitName, numOfContactPoints, "")
        { }

        public WireConnectionError(string circuitName, int numOfContactPoints, string message)
        {
            CircuitName = circuitName;
            NumOfContactPoints = numOfContactPoints;
            Message = message;
        }

        public string CircuitName { get; set; }
        public int NumOfContactPoints { get; set; }
        public string Message { get; set; }
    }
}

/*
 * Sets which end of each circuit union node counts as left and which as right in the BOM, by
 * calling ChangeContactLocation on nodes under several rules. The rules cover shield ("sharp")
 * cores split at joints, inner connections ordered by cavity number, general split trees with
 * joint distances, multi-bind points that must face one side, and hybrid cable roots ordered by
 * route node. Every method is static and works on the union-node and split-info dictionaries
 * passed in, changing those nodes in place and calling BOMHelper to test and swap.
 * RelocateSharpJointSecond runs the cut-off case first. The general pass links Parent and Childs
 * before it recurses. RelocateMultiBindedWire sets IsMultiBindable flags that its both-side pass
 * then reads.
 */
namespace WiringSystem.Presentor.Bom
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lemonade;
    using Cpr = WiringSystem.Model.Connectivity.ContactPoint;
    using WireRef = WiringSystem.Model.Connectivity.CircuitReference;
    using CavityAssignment = WiringSystem.Model.Connectivity.CavityAssignment;
    using StripSplitJointAssignment = WiringSystem.Model.PartAssignments.StripSplitJointAssignment;
    using WireList = WiringSystem.Presentor.Management.WireList;
    
    /// <summary>
    /// Holds no state of its own: each pass reads and changes only the dictionaries, nodes and
    /// WireReferenceInfo it is given.
    /// </summary>
    public class CircuitPositionSetter
    {
        /// <summary>
        /// Returns true only for a Shield core that has a union node in cunMap and at least one
        /// split. The sharp-joint passes index cunMap[CircuitName] without checking, so this acts
        /// as their precondition. Example: a Shield core with zero splits returns false at the
        /// count check.
        /// </summary>
        public static bool ShieldCoreRelocatable(MainCircuitSplitInfo sharpMcsi,
            Dictionary<string, CircuitUnionNode> cunMap)
        {
            if (!(sharpMcsi.CoreType == CoreType.Shield)) return false;
            if (!cunMap.ContainsKey(sharpMcsi.CircuitName)) return false;
            int splitCount = sharpMcsi.SplitInfos.Count;
            if (splitCount == 0) return false;
            return true;
        }
        /// <summary>
        /// For each child union node that BOMHelper.CanSwapShieldJointLocation allows, changes that
        /// node's location. It then finds the circuit on the far side of the node, meaning the
        /// parent that is not the joint circuit, and cascades the change through that circuit's
        /// split tree. The node's own circuit is passed as the exception so the cascade does not
        /// change it a second time.
        /// </summary>
        public static void RelocateSharpJointFirst(IHarnessDesign orgDesign,
            IHarnessDesign outDesign, MainCircuitSplitInfo jointMcsi,
            Dictionary<string, CircuitUnionNode> cunMap,
            Dictionary<string, MainCircuitSplitInfo> mcsis,
            WireReferenceInfo wri)
        {
            CircuitUnionNode jointCun = cunMap[jointMcsi.CircuitName];
            int childSplitCount = jointMcsi.SplitInfos.Count;
            for (int k = 0; k < childSplitCount; k++)
            {
                foreach (CircuitUnionNode cun in jointMcsi.SplitInfos[k].CircuitUnionNodes)
                {
                    if (BOMHelper.CanSwapShieldJointLocation(orgDesign, outDesign, jointCun, cun))
                    {
                        cun.ChangeContactLocation();
                        CircuitUnionNode chgCun = null;
                        // Picks the parent circuit opposite the joint circuit. If both parents
                        // name the joint circuit, the second test also matches and its assignment
                        // wins. cunMap must hold the chosen parent name, or the indexer throws.
                        if (cun.L.ParentCircuitName.Equals(jointMcsi.CircuitName) && !string.IsNullOrEmpty(cun.R.ParentCircuitName))
                            chgCun = cunMap[cun.R.ParentCircuitName];

                        if (cun.R.ParentCircuitName.Equals(jointMcsi.CircuitName) && !string.IsNullOrEmpty(cun.L.ParentCircuitName))
                            chgCun = cunMap[cun.L.ParentCircuitName];

                        // Nothing cascades when no opposite circuit was found, or when that
                        // circuit is a sharp core already mapped to a main core.
                        if (chgCun == null ||
                            wri.ShieldSharpCoreNameToMainCoreNameMap.ContainsKey(chgCun.CircuitName))
                        {
                            continue;
                        }

                        // The opposite circuit must also have split info in mcsis, since the
                        // indexer throws on a missing key.
                        MainCircuitSplitInfo chgMcsi = mcsis[chgCun.CircuitName];
                        ChangeLocations(chgMcsi, mcsis, cunMap, cun.CircuitName);
                    }
                }
            }
        }

        /// <summary>
        /// A null split info is a no-op. Otherwise it changes the circuit's own union node and
        /// every descendant node except exceptCircuit.
        /// </summary>
        public static void ChangeLocations(MainCircuitSplitInfo mcsi,
            Dictionary<string, MainCircuitSplitInfo> mcsis,
            Dictionary<string, CircuitUnionNode> cunMap, string exceptCircuit)
        {
            if (mcsi == null) return;
            ChangeLocationsRecursive(mcsi, mcsis, cunMap, exceptCircuit);
        }

        /// <summary>
        /// Works depth-first. It first changes the main circuit's own union node when it has one,
        /// then each child node, then descends into any child that has its own split info. There is
        /// no visited set, so the split graph must have no cycles for the recursion to end.
        /// </summary>
        private static void ChangeLocationsRecursive(MainCircuitSplitInfo mcsi,
            Dictionary<string, MainCircuitSplitInfo> mcsis,
            Dictionary<string, CircuitUnionNode> cunMap, string exceptCircuit)
        {
            if (mcsi == null) return;
            if (cunMap.ContainsKey(mcsi.CircuitName))
            {
                CircuitUnionNode chgCun = cunMap[mcsi.CircuitName];
                chgCun.ChangeContactLocation();
            }
            foreach (ChildSplitInfo k in mcsi.SplitInfos)
            {
                foreach (CircuitUnionNode cun in k.CircuitUnionNodes)
                {
                    // The exception applies only to this direct change. A child named
                    // exceptCircuit is still descended into below.
                    if (!cun.CircuitName.Equals(exceptCircuit)) cun.ChangeContactLocation();

                    if (mcsis.ContainsKey(cun.CircuitName))
                    {
                        MainCircuitSplitInfo doubleMcsi = mcsis[cun.CircuitName];
                        ChangeLocationsRecursive(doubleMcsi, mcsis, cunMap, exceptCircuit);
                    }
                    else
                    {
                        // This call returns at once because of the null guard. A child without
                        // split info ends the walk on that branch.
                        ChangeLocationsRecursive(null, mcsis, cunMap, exceptCircuit);
                    }
                }
            }
        }
            
        /// <summary>
        /// Tries the cut-off case first and returns true if that handled the joint. Otherwise it
        /// collects the non-both-joint children for changing. It goes ahead only if some both-joint
        /// child shares neither the joint node's left nor its right joint number. Example: joint
        /// L=3, R=5; child L=4, R=6 sets the flag; child L=3, R=7 is skipped. A false result means
        /// nothing was changed.
        /// </summary>
        public static bool RelocateSharpJointSecond(IHarnessDesign orgDesign,
            IHarnessDesign outDesign, MainCircuitSplitInfo sharpMcsi,
            Dictionary<string, MainCircuitSplitInfo> mcsiMap,
            Dictionary<string, CircuitUnionNode> cunMap,
            WireReferenceInfo wri)
        {
            // RelocateCutoffSharpJoint changes nothing when it returns false, so the general path
            // below starts from unchanged nodes.
            if (RelocateCutoffSharpJoint(sharpMcsi, mcsiMap, cunMap, wri)) return true;

            // The sharp circuit must have a union node. ShieldCoreRelocatable checks this for
            // callers.
            CircuitUnionNode jointCun = cunMap[sharpMcsi.CircuitName];
            int jointTlNum = jointCun.L.JointNumber;
            int jointTrNum = jointCun.R.JointNumber;

            int childCount = sharpMcsi.SplitInfos.Count;
            List<CircuitUnionNode> chgCircuits = new List<CircuitUnionNode>();
            bool haveSameJointNumber = false;

            for (int i = 0; i < childCount; i++)
            {
                //find cun's that change location
                foreach (CircuitUnionNode cun in sharpMcsi.SplitInfos[i].CircuitUnionNodes)
                {
                    if (cun.IsBothJoints)
                    {
                        int jointLeftNum = cun.L.JointNumber;
                        int jointRightNum = cun.R.JointNumber;
                        if (jointLeftNum == jointTlNum || jointRightNum == jointTrNum)
                            continue;
                        haveSameJointNumber = true;
                    }
                    else
                    {
                        chgCircuits.Add(cun);
                    }
                }
            }

            // No both-joint child differs from the joint's numbers, so this returns false with no
            // node changed.
            if (!haveSameJointNumber) return false;

            //change locations
            BOMHelper.SwapPositionOnMulticoreOrHybrid(jointCun.CircuitName, cunMap, mcsiMap, wri);

            foreach (CircuitUnionNode cun in chgCircuits)
            {
                cun.ChangeContactLocation();
                // Changes every split under the child's circuit as well. ChangeChildrenCunLocation
                // returns at once when given null.
                ChangeChildrenCunLocation(
                    DictionaryUtil.Find(mcsiMap, cun.CircuitName), mcsiMap);
            }
            return true;
        }

        #region Deal with Cutted Sharp Cores

        //Processing step: Before processing common sharp core joints.
        public static bool RelocateCutoffSharpJoint(MainCircuitSplitInfo sharpMcsi,
            Dictionary<string, MainCircuitSplitInfo> mcsiMap,
            Dictionary<string, CircuitUnionNode> cunMap, WireReferenceInfo wri)
        {
            // Handles a sharp core cut at one end, where one joint number is zero or less and the
            // other is positive. It then checks whether the circuits joined on the far side can
            // follow the swap.
            CircuitUnionNode jointCun = cunMap[sharpMcsi.CircuitName];
            //Make sure that, this cut node's JointNumber not equal zero,
            //       the otherside JointNumber must be equal zero.
            if (jointCun.L.JointNumber > 0 && jointCun.R.JointNumber > 0)
                return false;
            
            // The side with a positive joint number becomes the outside joint. Example: L=2, R=0
            // gives Left with joint 2; L=0, R=4 gives Right with joint 4.
            Location outsideJointLoc = Location.Left;
            int jointNum = jointCun.L.JointNumber;
            if (jointNum <= 0)
            {
                outsideJointLoc = Location.Right;
                jointNum = jointCun.R.JointNumber;
            }

            //Set joints to linked dictionry: direction, cut or splice joint.
            Dictionary<int, Location> linkedJoints = new Dictionary<int, Location>();
            // Records, for each child, the joint number at its end away from jointNum, with that
            // end's side. Example: with jointNum 2, child L=2, R=7 adds 7:Right, and child L=9,
            // R=3 adds 9:Left. For a repeated number the first side is kept.
            int childSplitCount = sharpMcsi.SplitInfos.Count;
            for (int i = 0; i < childSplitCount; i++)
            {
                foreach (CircuitUnionNode cun in sharpMcsi.SplitInfos[i].CircuitUnionNodes)
                {
                    // Any child that is not joined at both ends rules out the cut-off case, and no
                    // node has been changed yet.
                    if (!cun.IsBothJoints) return false;
                    if (cun.L.JointNumber == jointNum)
                    {
                        if (!linkedJoints.ContainsKey(cun.R.JointNumber))
                            linkedJoints.Add(cun.R.JointNumber, Location.Right);
                    }
                    else
                    {
                        if (!linkedJoints.ContainsKey(cun.L.JointNumber))
                            linkedJoints.Add(cun.L.JointNumber, Location.Left);
                    }
                }
            }

            //Set joined nodes that joined on the other side and can be exchange.
            List<CircuitUnionNode> joinedNodes = new List<CircuitUnionNode>();
            // Gathers, from the circuit beyond each child, every other union node in that
            // circuit's splits. Finding a both-joint node there sends the caller back to the
            // general method.
            for (int i = 0; i < childSplitCount; i++)
            {
                foreach (CircuitUnionNode cun in sharpMcsi.SplitInfos[i].CircuitUnionNodes)
                {
                    //Get out side circuit union node.
                    string outCrtName = cun.L.ParentCircuitName;
                    // The circuit beyond the child is whichever parent is not the joint circuit.
                    if (outCrtName.Equals(jointCun.CircuitName)) 
                        outCrtName = cun.R.ParentCircuitName;

                    //Check whether out circuit exists.
                    if (!mcsiMap.ContainsKey(outCrtName)) continue;
                    MainCircuitSplitInfo sideMcsi = mcsiMap[outCrtName];
                    //loop
                    int splitCount = sideMcsi.SplitInfos.Count;
                    for (int j = 0; j < splitCount; j++)
                    {
                        foreach (CircuitUnionNode sideCun in sideMcsi.SplitInfos[j].CircuitUnionNodes)
                        {
                            if (!sideCun.CircuitName.Equals(cun.CircuitName))
                            {
                                //"Both sides Not Joint node" is uncutting joint and cannot be cut.
                                if (sideCun.IsBothJoints)
                                {
                                    //If found this node, thus return and use general method.
                                    return false;
                                }
                                joinedNodes.Add(sideCun);
                            }    
                        }
                    }
                }
            }

            //Get counts of left and right that cannot be exchanged.
            int leftCount = 0, rightCount = 0;
            // Counts gathered nodes whose positive left or right joint number is one of the linked
            // joints. A node with both ends linked adds to both counts.
            foreach (CircuitUnionNode jnod in joinedNodes)
            {
                int jnt = jnod.L.JointNumber;
                if (jnt > 0 && linkedJoints.ContainsKey(jnt)) leftCount++;

                int jnt2 = jnod.R.JointNumber;
                if (jnt2 > 0 && linkedJoints.ContainsKey(jnt2)) rightCount++;
                
            }

            // Linked nodes may sit on one side only, and that side must match the outside joint.
            // Example: outside Left with leftCount=2, rightCount=0 goes ahead; leftCount=1 with
            // outside Right returns false.
            if (leftCount > 0 && rightCount > 0) return false;
            if (leftCount > 0 && outsideJointLoc != Location.Left) return false;
            if (rightCount > 0 && outsideJointLoc != Location.Right) return false;

            //Relocate now.
            BOMHelper.SwapPositionOnMulticoreOrHybrid(jointCun.CircuitName, cunMap, mcsiMap, wri);
            for (int i = 0; i < childSplitCount; i++)
            {
                foreach (CircuitUnionNode cun in sharpMcsi.SplitInfos[i].CircuitUnionNodes)
                {
                    cun.ChangeContactLocation();
                    ChangeChildrenCunLocation(
                        DictionaryUtil.Find(mcsiMap, cun.CircuitName), mcsiMap);
                }
            }
            return true;
        }
        #endregion //Sharp Cores

        #region step 5 Relocate On Inner Circuits

        /// <summary>
        /// For each split-info circuit whose union node is an inner connection, parses both cavity
        /// names as integers. It changes the location when the left number is greater. Example: L
        /// "12", R "3" is changed; "3"/"12" and equal numbers are left alone. Comparing as numbers
        /// keeps "12" above "3". A cavity name that is not numeric makes Convert.ToInt32 throw
        /// FormatException.
        /// </summary>
        public static void RelocateOnInnerCircuit(Dictionary<string, CircuitUnionNode> cuns,
            Dictionary<string, MainCircuitSplitInfo> mcsis)
        {
            foreach (MainCircuitSplitInfo mcsi in mcsis.Values)
            {
                if (!cuns.ContainsKey(mcsi.CircuitName))
                {
                    continue;
                }
                CircuitUnionNode cun = cuns[mcsi.CircuitName];
                if (!cun.IsInnerConnection)
                {
                    continue;
                }
                string chgCavityName = cun.L.Cavity.Name;
                string refCavityName = cun.R.Cavity.Name;
                int chgNumber = Convert.ToInt32(chgCavityName);
                int refNumber = Convert.ToInt32(refCavityName);
                if (chgNumber > refNumber) cun.ChangeContactLocation(); 
            }
        }

        #endregion //Inner Circuits

        /// <summary>
        /// Make childs' location was changed on circuit union node
        /// </summary>
        public static void ChangeChildrenCunLocation(
            MainCircuitSplitInfo mcsi, Dictionary<string, MainCircuitSplitInfo> mcsis)
        {
            // A null split info is a no-op.
            if (mcsi == null) return;
            ChangeChildCunsLocationRecursive(mcsi, mcsis);
        }

        /// <summary>
        /// Unlike ChangeLocationsRecursive, this leaves the main circuit's own union node alone and
        /// excludes no child. Every node under every split is changed, then each child with split
        /// info is descended into.
        /// </summary>
        private static void ChangeChildCunsLocationRecursive(
            MainCircuitSplitInfo mcsi, Dictionary<string, MainCircuitSplitInfo> mcsis)
        {
            if (mcsi == null) return;
            foreach (ChildSplitInfo childSplitInfo in mcsi.SplitInfos)
            {
                foreach (CircuitUnionNode cun in childSplitInfo.CircuitUnionNodes)
                {
                    cun.ChangeContactLocation();
                    if (mcsis.ContainsKey(cun.CircuitName))
                    {
                        MainCircuitSplitInfo doubleMcsi = mcsis[cun.CircuitName];
                        ChangeChildCunsLocationRecursive(doubleMcsi, mcsis);
                    }
                    else
                    {
                        ChangeChildCunsLocationRecursive(null, mcsis);
                    }
                }
            }
        }   

        #region Relocate General Process: BFS

        //Dyed recursive solution.
        public static void RelocateGeneralAndCalcSplitLength(
            IHarnessDesign orgDesign, IHarnessDesign outDesign,
            Dictionary<string, MainCircuitSplitInfo> mcsiMap,
            Dictionary<string, CircuitUnionNode> cunMap,
            WireReferenceInfo wri)
        {
            // Builds the non-shield split trees, then visits each tree depth-first from its root,
            // parent before children. This is why a child's turn sees its parent circuit's
            // orientation already set.
            List<MainCircuitSplitInfo> rootMcsis = GetGeneralRootMainCircuitSplitInfos(mcsiMap);
            foreach (MainCircuitSplitInfo mcsi in rootMcsis)
            {
                RelocateGeneralAndCalcSplitLengthRecursive(orgDesign, outDesign,
                    mcsi, cunMap, mcsiMap, wri);
            }
        }

        /// <summary>
        /// Links split infos into trees and returns their roots. Shield cores are left out both as
        /// parents and as children. A child union node that names another non-shield split info
        /// makes that info a child: Parent is set and the info is appended to Childs. Roots are the
        /// non-shield infos whose IsRoot holds once the links are set.
        /// </summary>
        private static List<MainCircuitSplitInfo> GetGeneralRootMainCircuitSplitInfos(
            Dictionary<string, MainCircuitSplitInfo> mcsis)
        {
            List<MainCircuitSplitInfo> generalMcsis = new List<MainCircuitSplitInfo>();
            List<MainCircuitSplitInfo> rootMcsis = new List<MainCircuitSplitInfo>();

            //数据完整的切分
            foreach (MainCircuitSplitInfo mcsi in mcsis.Values)
            {
                // Skips entries whose circuit name is not itself a key of the map.
                if (!mcsis.ContainsKey(mcsi.CircuitName))
                {
                    continue;
                }
                if (mcsi.CoreType == CoreType.Shield)
                {
                    continue;
                }
                generalMcsis.Add(mcsi);
            }

            foreach (MainCircuitSplitInfo fromMcsi in generalMcsis)
            {
                int splitCount = fromMcsi.SplitInfos.Count;
                for (int i = 0; i < splitCount; i++)
                {
                    int cunCount = fromMcsi.SplitInfos[i].CircuitUnionNodes.Count;
                    for (int j = 0; j < cunCount; j++)
                    {
                        CircuitUnionNode cun = fromMcsi.SplitInfos[i].CircuitUnionNodes[j];
                        if (mcsis.ContainsKey(cun.CircuitName))
                        {
                            MainCircuitSplitInfo toMcsi = mcsis[cun.CircuitName];
                            if (toMcsi.CoreType == CoreType.Shield) continue;
                            // A circuit listed under two parents is appended to both Childs lists,
                            // so it is visited once from each, while Parent keeps the last
                            // assignment. Childs is appended to and not cleared here.
                            toMcsi.Parent = fromMcsi;
                            fromMcsi.Childs.Add(toMcsi);
                        }
                    }
                }      
            }

            foreach (MainCircuitSplitInfo mcsi in generalMcsis)
            {
                if (mcsi.IsRoot) rootMcsis.Add(mcsi);
            }

            return rootMcsis;
        }

        /// <summary>
        /// Processes this circuit's splits first, then recurses into each child collected by
        /// GetGeneralRootMainCircuitSplitInfos.
        /// </summary>
        private static void RelocateGeneralAndCalcSplitLengthRecursive(
            IHarnessDesign orgDesign, IHarnessDesign outDesign,
            MainCircuitSplitInfo mainMcsi,
            Dictionary<string, CircuitUnionNode> cunMap,
            Dictionary<string, MainCircuitSplitInfo> mcsiMap,
            WireReferenceInfo wri)
        {
            //先处理主线, 使得可以传导到childs来处理到节点的距离                                    
            RelocateGeneralAndCalcSplitLength(orgDesign, outDesign, mainMcsi,
                cunMap, mcsiMap, wri);           

            foreach (MainCircuitSplitInfo childMcsi in mainMcsi.Childs)
            {
                RelocateGeneralAndCalcSplitLengthRecursive(orgDesign, outDesign, childMcsi,
                    cunMap, mcsiMap, wri);
            }
        }
        
        //General relocation_
        /// <summary>
        /// Calculate physical length by joint of main-circuit and split-info.
        /// 具体操作：
        /// 1). 将Joint节点转换后, 可能后续要作插接。
        /// 2). 将同Joint的线头，方向调整为一致方向。
        /// 3). 将该节点与Joint的物理长度计算出来。
        /// </summary>
        private static void RelocateGeneralAndCalcSplitLength(
            IHarnessDesign orgDesign, IHarnessDesign outDesign,
            MainCircuitSplitInfo mcsi, 
            Dictionary<string, CircuitUnionNode> cuns,
            Dictionary<string, MainCircuitSplitInfo> mcsis,
            WireReferenceInfo wri)
        {
            // mainCun stays null for a circuit with no union node, which later selects the Ultra
            // or NoneParent rules. A circuit with no splits is left untouched and gets no
            // distances.
            CircuitUnionNode mainCun = null;
            if (cuns.ContainsKey(mcsi.CircuitName)) mainCun = cuns[mcsi.CircuitName];
            int splitCount = mcsi.SplitInfos.Count;
            if (splitCount == 0) return;

            JointedSubCatg jointCategory = GetJointSubCatg(mcsi, mainCun);

            // Calculate Joint physical length
            for (int i = 0; i < splitCount; i++)
            {
                string jointId = mcsi.SplitInfos[i].Joint.Id;
                string leftNodeId = mcsi.SplitInfos[i].Joint.LeftJointInfo.HeadNodeId;
                string rightNodeId = mcsi.SplitInfos[i].Joint.RightJointInfo.HeadNodeId;
                double leftJointLen = mcsi.SplitInfos[i].Joint.LeftJointInfo.Length.Component;
                double rightJointLen = mcsi.SplitInfos[i].Joint.RightJointInfo.Length.Component;
                bool jointNeedReversed = false;
                Dictionary<string, double> distances = BOMHelper.GetNodeToSplitPointDistances(
                    mainCun, jointId, leftNodeId, rightNodeId, leftJointLen, rightJointLen,
                    out jointNeedReversed);

                // Only the first split's reversal flag can change the main node, and only for a
                // general circuit. Later splits still store distances, but their flags are
                // ignored, so the main orientation is settled once.
                if (i == 0 && mainCun != null && wri.IsGeneralCircuit(mainCun.CircuitName))
                {
                    if (jointNeedReversed) mainCun.ChangeContactLocation();
                }
                mcsi.SplitInfos[i].ToNodeDistances = distances;
            }

            //Prepare for reverse child nods operation.
            for (int i = 0; i < splitCount; i++)
            {
                int cunCount = mcsi.SplitInfos[i].CircuitUnionNodes.Count;
                if (cunCount == 0) continue;

                //Any both joints in this split
                bool haveOneBothJoints = mcsi.SplitInfos[i].CircuitUnionNodes.Any(b => b.IsBothJoints);
                bool chgMainCirForHavingBothJoint = false;

                //Relocate child nodes
                bool relocateAgain;
                // Repeats the scan at most once. The retry happens when a both-joint split changed
                // the main node at a child after the first; chgMainCirForHavingBothJoint blocks a
                // further break. Example: 3 children, child 1 relocatable: main node changed,
                // break, and the scan restarts at child 0 against the new main orientation.
                do
                {
                    relocateAgain = false;
                    for (int j = 0; j < cunCount; j++)
                    {
                        CircuitUnionNode cun = mcsi.SplitInfos[i].CircuitUnionNodes[j];
                        bool canRelocation = false;
                        // Each category has its own swap test. A category not listed leaves
                        // canRelocation false, so the child stays as it is.
                        switch (jointCategory)
                        {
                            case JointedSubCatg.General:
                                canRelocation = BOMHelper.CanSwapJointLocation(orgDesign,
                                    outDesign, mainCun, cun, cuns, wri);
                                break;
                            case JointedSubCatg.Box:
                                canRelocation = BOMHelper.CanSwapBoxJointLocation(
                                    mainCun, cun, mcsi.SplitInfos[i].Joint);
                                break;
                            case JointedSubCatg.NoneParent:
                            case JointedSubCatg.Ultra:
                                canRelocation = BOMHelper.CanSwapHasNoneParentJointLocation(cun);
                                break;
                        }
                        if (!canRelocation) continue;

                        //if is Multicore :
                        if (wri.IsMultiCable(cun.CircuitName))
                        {
                            // A multicore child is swapped with its whole group by the helper, and
                            // the remaining steps for it are skipped.
                            BOMHelper.SwapPositionOnMulticoreOrHybrid(cun.CircuitName, cuns, mcsis, wri);
                            continue;
                        }

                        if (haveOneBothJoints)
                        {
                            if (mainCun != null)
                            {
                                mainCun.ChangeContactLocation();
                            }
                            else
                            {
                                cun.ChangeContactLocation();
                            }
                            // The restart is triggered only past the first child, only with more
                            // than one child, and only once per split.
                            if (j > 0 && cunCount > 1 && !chgMainCirForHavingBothJoint)
                            {
                                chgMainCirForHavingBothJoint = true;
                                relocateAgain = true;
                                break;
                            }
                        }
                        else cun.ChangeContactLocation();

                        // For Box, NoneParent and Ultra splits, multicore parents of the changed
                        // child are swapped too. The General test is left to decide this alone.
                        if (jointCategory != JointedSubCatg.General)
                        {
                            ChangeLocationsWhenParentCircuitIsMulticore(cun, cuns, mcsis, wri);
                        }                  
                    }
                } while (relocateAgain);

                //If split child was a "through joint", connect in series.
                if (jointCategory == JointedSubCatg.Ultra ||
                    jointCategory == JointedSubCatg.NoneParent) continue;

                // Aligns the remaining children with the first one. A child keeps its location if
                // it shares the first child's positive left joint number or its positive right
                // one; otherwise it is changed. Example: reference L=2, R=0; a child L=2 stays, a
                // child L=0, R=2 is changed. cunCount is at least 1 here because empty splits were
                // skipped above.
                CircuitUnionNode refNode = mcsi.SplitInfos[i].CircuitUnionNodes[0];
                int refLNum = refNode.L.JointNumber;
                int refRNum = refNode.R.JointNumber;

                for (int j = 1; j < cunCount; j++)
                {
                    CircuitUnionNode chgNode = mcsi.SplitInfos[i].CircuitUnionNodes[j];
                    if (refLNum > 0 && refLNum == chgNode.L.JointNumber) continue;
                    if (refRNum > 0 && refRNum == chgNode.R.JointNumber) continue;
                    chgNode.ChangeContactLocation();
                    ChangeLocationsWhenParentCircuitIsMulticore(chgNode, cuns, mcsis, wri);
                }
            }
        }
        /// <summary>
        /// Swaps each of the up to two multicore parent circuits the helper reports for the child.
        /// Returns false, with nothing swapped, when both names are empty.
        /// </summary>
        private static bool ChangeLocationsWhenParentCircuitIsMulticore(CircuitUnionNode childCun,
            Dictionary<string, CircuitUnionNode> cuns, Dictionary<string, MainCircuitSplitInfo> mcsis,
            WireReferenceInfo wri)
        {
            Lemonade.Pair<string, string>  parents = BOMHelper.GetMulticoredParentCircuits(childCun, wri);
            if (string.IsNullOrEmpty(parents.FirstItem) && string.IsNullOrEmpty(parents.SecondItem)) return false;

            if (!string.IsNullOrEmpty(parents.FirstItem)) 
                BOMHelper.SwapPositionOnMulticoreOrHybrid(parents.FirstItem , cuns, mcsis, wri);
            if (!string.IsNullOrEmpty(parents.SecondItem)) 
                BOMHelper.SwapPositionOnMulticoreOrHybrid(parents.SecondItem, cuns, mcsis, wri);
            return true;
        }

        /// <summary>
        /// Tests run in this order: no main node and an ultrasonic joint gives Ultra; any other
        /// missing main node gives NoneParent; an inner-connection main node gives Box; everything
        /// else gives General.
        /// </summary>
        private static JointedSubCatg GetJointSubCatg(MainCircuitSplitInfo mcsi, CircuitUnionNode mainCun)
        {
            if (mainCun == null && mcsi.IsUltraSonicMeltingJoint) 
                return JointedSubCatg.Ultra;
            if (mainCun == null) 
                return JointedSubCatg.NoneParent;
            if (mainCun.IsInnerConnection)
                return JointedSubCatg.Box;    

            return JointedSubCatg.General;
        }

        #endregion //Relocate general BFS, with physical length distance calculation.

        #region Multi Bind General Convert POV
        //Multi bind wire
        /// <summary>
        /// Relocate the multibind general positions of multi-bound wire
        /// </summary>
        /// <param name="multiBndPnts"> Key:MultiBend point ID, V: MultiCore </param>
        public static Dictionary<string, CircuitUnionNode> RelocateMultiBindedWire(
            IHarnessDesign orgDesign,
            Dictionary<string, Cpr> multiBndPnts,
            Dictionary<string, CircuitUnionNode> cuns,
            Dictionary<string, MainCircuitSplitInfo> mcsis,
            Dictionary<string, LinkInfo> linkInfos,
            WireReferenceInfo wri)
        {
            // Maps a multi-bind link number to the side first recorded for it, and is shared
            // across all points in this pass. A new number is recorded only after its point is
            // handled, and an existing entry is never overwritten.
            Dictionary<int, Location> bindLocations = new Dictionary<int, Location>();
            foreach (Cpr multiBndCps in multiBndPnts.Values)
            {
                Location priorLocation = Location.None;
                Location foundLocation = Location.None;
                int priorIndex = -1;
                List<CircuitUnionNode> cunMiddleLinks = new List<CircuitUnionNode>();
                List<CircuitUnionNode> cunTerminalLinks = new List<CircuitUnionNode>();

                foreach (string cpId in multiBndCps.CircuitReferencesID)
                {
                    // Circuits referenced by the point that have no union node are left out of the
                    // terminal list.
                    WireRef cpRef = orgDesign.Document.Connectivities.FindItem<WireRef>(cpId);
                    string circuitName = cpRef.CircuitName;
                    if (cuns.ContainsKey(circuitName)) cunTerminalLinks.Add(cuns[circuitName]);
                }

                //Sort cunTerminalLinks by circuit name
                cunTerminalLinks.Sort(CircuitNameComparator.Default);
                // Sorting by circuit name makes the lead choice and the index-based lists below
                // independent of reference order.
                int terminalCount = cunTerminalLinks.Count;

                bool hasFollowCun = false;

                for (int kc = 0; kc < terminalCount; kc++)
                {
                    CircuitUnionNode cun = cunTerminalLinks[kc];

                    Location currLoc = BOMHelper.GetMultiBindLocation(multiBndCps.Id, cun);
                    // Flags the end that faces this point as multi-bindable. Any location other
                    // than Left flags the right end.
                    if (currLoc == Location.Left) cun.L.IsMultiBindable = true;
                    else cun.R.IsMultiBindable = true;

                    // True for an unjointed circuit whose two contact points are both multi-bind
                    // points in this map.
                    bool canFindBoth = false;
                    if (cun.NotJointedCircuit)
                    {
                        if (multiBndPnts.ContainsKey(cun.L.Cavity.ContactPoint) &&
                            multiBndPnts.ContainsKey(cun.R.Cavity.ContactPoint))
                        {
                            canFindBoth = true;
                        }
                    }

                    // Lead choice: a later both-ended circuit overrides an earlier pick, and
                    // otherwise the first non-isolated circuit wins. Example: A isolated, B not
                    // isolated, C both-ended gives index 1 at B, then 2 at C.
                    if (kc == 0) foundLocation = currLoc;
                    if (canFindBoth) 
                    {
                        priorLocation = currLoc;
                        priorIndex = kc;
                    }
                    if (priorLocation == Location.None && !cun.Isolated)
                    {
                        priorLocation = currLoc;
                        priorIndex = kc;                        
                    }

                    // Ends as a copy of the sorted terminal list, so priorIndex points to the same
                    // node in both lists.
                    cunMiddleLinks.Add(cun);

                    if (!hasFollowCun)
                    {
                        // Enumerates the nodes linked with this one and sets hasFollowCun if any
                        // has the name of a later terminal. The flag stays set once found, and the
                        // inner break leaves only the name scan.
                        List<DoubleLinkNode<WireList>> firstNodeCol = new List<DoubleLinkNode<WireList>>(cun);
                        foreach (DoubleLinkNode<WireList> firstNode in firstNodeCol)
                        {
                            CircuitUnionNode circuitNode = firstNode as CircuitUnionNode;
                            for (int ii = kc + 1; ii < terminalCount; ii++)
                            {
                                if (circuitNode.CircuitName.Equals(cunTerminalLinks[ii].CircuitName))
                                {
                                    hasFollowCun = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // With no candidate, falls back to the first terminal and its side. A point with
                // no terminals is skipped entirely.
                if (priorIndex < 0)
                {
                    if (terminalCount == 0) continue;
                    priorIndex = 0;
                    priorLocation = foundLocation;
                }
                // The point's id must be a key of linkInfos, since the indexer throws otherwise.
                int multiBendPntId = linkInfos[multiBndCps.Id].Number;
                bool addNewMultiBend = false;
                if (bindLocations.ContainsKey(multiBendPntId))
                {
                    // A number already bound to the other side swaps the lead through the helper
                    // and takes the recorded side.
                    if (bindLocations[multiBendPntId] != priorLocation)
                    {
                        BOMHelper.SwapPositions(cunTerminalLinks[priorIndex], cuns, mcsis, wri);
                        priorLocation = bindLocations[multiBendPntId];
                    }
                }
                else
                {
                    addNewMultiBend = true;
                }
                // Two terminals that chain to each other with the lead on the left are forced to
                // the right. The single & on bools gives the same result as &&.
                if (priorLocation == Location.Left & hasFollowCun && terminalCount == 2)
                {
                    priorLocation = Location.Right;
                    BOMHelper.SwapPositions(cunTerminalLinks[priorIndex], cuns, mcsis, wri);
                }

                // The lead is removed so that only followers are checked against it.
                CircuitUnionNode leadCun = cunMiddleLinks[priorIndex];
                cunMiddleLinks.RemoveAt(priorIndex);

                foreach (CircuitUnionNode followCun in cunMiddleLinks)
                {
                    // A follower whose chain includes the lead's circuit has only itself changed.
                    // Otherwise every node in its chain is changed, with special cores going
                    // through the helper, and then each end is checked again against the recorded
                    // sides.
                    if (!IsMatchMultiBindLocation(leadCun, multiBndCps, priorLocation, followCun))
                    {
                        DoubleLinkNode<WireList> circuitNode = followCun.FirstNode;
                        List<DoubleLinkNode<WireList>> typedTerminals = new List<DoubleLinkNode<WireList>>(circuitNode);
                        bool terminalSameName = false;
                        for (int i = 0; i < typedTerminals.Count; i++)
                        {
                            CircuitUnionNode cun = typedTerminals[i] as CircuitUnionNode;
                            if (cun.CircuitName.Equals(leadCun.CircuitName))
                            {
                                terminalSameName = true;
                                break;
                            }
                        }

                        if (terminalSameName)
                        {
                            followCun.ChangeContactLocation();
                        }
                        else
                        {
                            //检测mulitcores 并进行多芯线的处理
                            foreach (DoubleLinkNode<WireList> firstNode in typedTerminals)
                            {
                                CircuitUnionNode cunNext = firstNode as CircuitUnionNode;
                                if (wri.IsSpecialCore(cunNext.CircuitName))
                                {
                                    BOMHelper.SwapPositionOnMulticoreOrHybrid(cunNext.CircuitName, cuns, mcsis, wri);
                                }
                                else
                                {
                                    cunNext.ChangeContactLocation();
                                }
                                
                                string contactLPntId = cunNext.L.Cavity.ContactPoint;
                                // Each end is checked on its own, so a node whose two ends both
                                // disagree has ChangeContactLocation called twice.
                                EnforceReFitLocation(linkInfos, bindLocations, cunNext, Location.Left, contactLPntId);
                                string contactRPntId = cunNext.R.Cavity.ContactPoint;
                                EnforceReFitLocation(linkInfos, bindLocations, cunNext, Location.Right, contactRPntId);
                            }
                        }
                    }
                }
                // For a number seen here first, records the side of every chained end that sits at
                // a MultiBind link. Ends whose number is already recorded keep the earlier side.
                if (addNewMultiBend)
                {
                    foreach (CircuitUnionNode cun in cunTerminalLinks)
                    {
                        List<DoubleLinkNode<WireList>> typedTerminals = new List<DoubleLinkNode<WireList>>(cun.FirstNode);
                        foreach (DoubleLinkNode<WireList> firstNode in typedTerminals)
                        {
                            CircuitUnionNode cunNext = firstNode as CircuitUnionNode;
                            string contactLPntId = cunNext.L.Cavity.ContactPoint;
                            AddEnfoceFitLocation(linkInfos, bindLocations, Location.Left, contactLPntId);
                            string contactRPntId = cunNext.R.Cavity.ContactPoint;
                            AddEnfoceFitLocation(linkInfos, bindLocations, Location.Right, contactRPntId);
                        }
                    }
                }
            }
            //3. Relocate wires have multibind points on both sides
            Dictionary<string, CircuitUnionNode>  result = 
                RelocateMultiBindedWireOnBothSide(orgDesign, 
                    multiBndPnts, cuns, mcsis, linkInfos, wri);
            return result;
        }
        #endregion //Multi Bind general


        /// <summary>
        /// Collects each circuit with both ends flagged multi-bindable by the earlier pass, plus
        /// every other union-node circuit at the same point. It then makes the ends sharing a link
        /// number face one side and returns the collected circuits keyed by name.
        /// </summary>
        private static Dictionary<string, CircuitUnionNode> RelocateMultiBindedWireOnBothSide(
            IHarnessDesign orgDesign,
            Dictionary<string, Cpr> multiBndPnts,
            Dictionary<string, CircuitUnionNode> cuns,
            Dictionary<string, MainCircuitSplitInfo> mcsis,
            Dictionary<string, LinkInfo> linkInfos,
            WireReferenceInfo wri)
        {
            Dictionary<string, CircuitUnionNode> relocatedCuns = new Dictionary<string, CircuitUnionNode>();
            Dictionary<int, Location> bindLocations = new Dictionary<int, Location>();
            //Find multibindwires of both sides.
            foreach (KeyValuePair<string, Cpr> kvp in multiBndPnts)
            {
                string multiBendPntId = kvp.Key;
                Cpr multiBndCps = kvp.Value;

                List<string> circuitNames = new List<string>();
                bool addBothMultibindCircuit = false;

                foreach (string cpId in multiBndCps.CircuitReferencesID)
                {
                    WireRef cpRef = orgDesign.Document.Connectivities.FindItem<WireRef>(cpId);
                    if (cuns.ContainsKey(cpRef.CircuitName))
                    {
                        circuitNames.Add(cpRef.CircuitName);
                        if (!relocatedCuns.ContainsKey(cpRef.CircuitName))
                        {
                            CircuitUnionNode cun = cuns[cpRef.CircuitName];

                            bool lLocation = cun.L.IsMultiBindable;
                            bool rLocation = cun.R.IsMultiBindable;
                            if (lLocation & rLocation)
                            {
                                // Only a circuit added during this point's scan sets the flag. A
                                // both-ended circuit collected at an earlier point does not pull
                                // in this point's other circuits.
                                addBothMultibindCircuit = true;
                                relocatedCuns.Add(cpRef.CircuitName, cun);
                            }
                        }
                    }
                }
                if (addBothMultibindCircuit)
                {
                    foreach (string circuitName in circuitNames)
                    {
                        if (!relocatedCuns.ContainsKey(circuitName)
                            && cuns.ContainsKey(circuitName))
                        {
                            relocatedCuns.Add(circuitName, cuns[circuitName]);
                        }
                    }
                }
            }
            //Convert for multibind points on both sides.
            foreach (CircuitUnionNode cun in relocatedCuns.Values)
            {
                bool changeLocation = false;
                // -999 marks an end that is not multi-bindable. Only numbers of zero or above are
                // compared below.
                int lMultibendNo = -999;
                int rMultibendNo = -999;
                if (cun.L.IsMultiBindable)
                {
                    string lContactId = cun.L.Cavity.ContactPoint;
                    // The contact point must be in linkInfos, since the indexer throws otherwise.
                    lMultibendNo = linkInfos[lContactId].Number;
                }
                if (cun.R.IsMultiBindable)
                {
                    string rContactId = cun.R.Cavity.ContactPoint;
                    rMultibendNo = linkInfos[rContactId].Number;
                }
                // The first circuit to use a number fixes its side. Example: number 4 recorded
                // Left, then another circuit's right end at 4 disagrees, so its whole chain is
                // changed.
                if (lMultibendNo >= 0)
                {
                    if (!bindLocations.ContainsKey(lMultibendNo))
                    {
                        bindLocations.Add(lMultibendNo, Location.Left);
                    }
                    else
                    {
                        Location existLoc = bindLocations[lMultibendNo];
                        if (existLoc != Location.Left)
                        {
                            changeLocation = true;
                        }
                    }

                }

                if (rMultibendNo >= 0)
                {
                    if (!bindLocations.ContainsKey(rMultibendNo))
                    {
                        bindLocations.Add(rMultibendNo, Location.Right);
                    }
                    else
                    {
                        Location existLoc = bindLocations[rMultibendNo];
                        if (existLoc != Location.Right)
                        {
                            changeLocation = true;
                        }
                    }
                }
                if (changeLocation)
                {

                    // Changes the whole linked chain, not just this node, so the circuits joined
                    // to it stay consistent.
                    DoubleLinkNode<WireList> circuitNode = cun.FirstNode;
                    List<DoubleLinkNode<WireList>> typedTerminals = new List<DoubleLinkNode<WireList>>(circuitNode);
                    foreach (DoubleLinkNode<WireList> firstNode in typedTerminals)
                    {
                        
                        CircuitUnionNode cunNext = firstNode as CircuitUnionNode;
                        if (wri.IsSpecialCore(cunNext.CircuitName))
                        {
                            BOMHelper.SwapPositionOnMulticoreOrHybrid(cunNext.CircuitName, cuns, mcsis, wri);
                        }
                        else
                        {
                            cunNext.ChangeContactLocation();
                        }  
                    }
                }
            }
            return relocatedCuns;
        }

        /// <summary>
        /// Records the side only for a MultiBind link whose number has no side yet. Contacts
        /// missing from linkInfos are ignored.
        /// </summary>
        private static void AddEnfoceFitLocation(Dictionary<string, LinkInfo> linkInfos,
            Dictionary<int, Location> bindLocations,
            Location loc, string contactId)
        {
            if (linkInfos.ContainsKey(contactId))
            {
                LinkInfo existLinkInfo = linkInfos[contactId];
                if (existLinkInfo.LinkCategory == LinkCategory.MultiBind)
                {
                    int existMultiBindNo = existLinkInfo.Number;
                    if (!bindLocations.ContainsKey(existMultiBindNo))
                        bindLocations.Add(existMultiBindNo, loc);
                }

            }
        }
        /// <summary>
        /// Changes the node when the MultiBind link at this contact already has a recorded side
        /// that differs from loc. It never adds to bindLocations.
        /// </summary>
        private static void EnforceReFitLocation(Dictionary<string, LinkInfo> linkInfos,
            Dictionary<int,Location> bindLocations, 
            CircuitUnionNode cun,
            Location loc, string contactId)
        {
            if (linkInfos.ContainsKey(contactId))
            {
                LinkInfo existLinkInfo = linkInfos[contactId];
                if (existLinkInfo.LinkCategory == LinkCategory.MultiBind)
                {
                    int existMultiBindNo = existLinkInfo.Number;
                    if (bindLocations.ContainsKey(existMultiBindNo))
                    {
                        if (bindLocations[existMultiBindNo] != loc) cun.ChangeContactLocation();
                    }
                }
            }
        }

        //Change positions in hybrid root line.
        /// <summary>
        /// Search in using Dictionary:[roots, routeNodeList] by CircuitLink
        /// </summary>
        public static void RelocateHybridCableRoot(Dictionary<string, CircuitUnionNode> cuns,
            WireReferenceInfo wri)
        {
            // For each hybrid root circuit with a union node, both ends on strip-split joint
            // assignments and route ids on both, it picks an orientation. Matching route ids use
            // the branch direction seen from the left assignment. Different ids use their order
            // along a sibling core's hole path.
            List<string> rootTypes = new List<string>(wri.HybridCableRootMap.Keys);
            foreach (string circuitName in rootTypes)
            {
                if (!cuns.ContainsKey(circuitName))
                    continue;
                
                CircuitUnionNode cun = cuns[circuitName];

                StripSplitJointAssignment lSS = cun.L.Connector as StripSplitJointAssignment;
                StripSplitJointAssignment rSS = cun.R.Connector as StripSplitJointAssignment;
                if (lSS == null || rSS == null)
                {
                    continue;
                }
                string lRouteId = lSS.RouteNodeId(circuitName);
                string rRouteId = rSS.RouteNodeId(circuitName);
                if (string.IsNullOrEmpty(lRouteId) || string.IsNullOrEmpty(rRouteId))
                {
                    continue;
                }

                // Same route node on both ends: the node is changed when the left branch direction
                // is Left.
                if (lRouteId.Equals(rRouteId))
                {
                    //Same : find its BranchCircute child, direction to compare;
                    Location lDir = BOMHelper.BranchCircuitRouteDir(cun, lSS);
                    Location rDir = BOMHelper.BranchCircuitRouteDir(cun, rSS);
                    if (lDir == Location.Left) cun.ChangeContactLocation();
                }
                else
                {
                    // The root must have a HybridCables entry, since the indexer throws otherwise.
                    string rootCircuit = wri.HybridCableRootMap[circuitName];
                    List<string> children = wri.HybridCables[rootCircuit];
                    foreach (string child in children)
                    {
                        if (wri.IsHybridRoot(child) || wri.IsSpecialCore(child)) continue;
                        if (cuns.ContainsKey(child))
                        {
                            CircuitUnionNode refCun = cuns[child];
                            // The first sibling core that is neither a root nor special and has a
                            // union node is the only reference, because of the break. Example:
                            // left route at index 5, right at index 2 changes the node.
                            int lRefPos = refCun.TopologyIndexInHolePath(lRouteId);
                            int rRefPos = refCun.TopologyIndexInHolePath(rRouteId);
                            if (lRefPos > rRefPos) cun.ChangeContactLocation();
                            break;
                        }
                    }
                }
            }
        }

        #region Match Multi-Bind Location
        /// <summary>
        /// When either node is a both-side multi-bind terminal, matches only if the follower's
        /// cavity on the pivot side has this point's contact. Otherwise matches when the follower's
        /// end on the pivot side is flagged multi-bindable. Example: pivot Right with follower
        /// R.IsMultiBindable true matches. The single | evaluates both flags, with the same result
        /// as ||.
        /// </summary>
        private static bool IsMatchMultiBindLocation(CircuitUnionNode leadCun,
            Cpr multibindCP, Location pivotPos, CircuitUnionNode followCun)
        {
            bool pivBoth = leadCun.IsBothSideMultibindTerminal;
            bool followBoth = followCun.IsBothSideMultibindTerminal;
            if (pivBoth | followBoth)
            {
                CavityAssignment multiCav = followCun.L.Cavity;
                if (pivotPos == Location.Right) multiCav = followCun.R.Cavity;
                if (multiCav != null && multiCav.ContactPoint.Equals(multibindCP.Id)) return true;
                return false;
            }
            if (pivotPos == Location.Left && followCun.L.IsMultiBindable) return true;
            if (pivotPos == Location.Right && followCun.R.IsMultiBindable) return true;
            return false;
        }
        #endregion //Multi Bind Location
    }
}

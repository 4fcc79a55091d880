/*
 * Represents one main circuit as a node in a tree of split data, with Parent and Childs linking
 * nodes, SplitInfos holding ChildSplitInfo groups of CircuitUnionNodes, and SpecialJoints holding
 * strip split joint assignments. The constructor sets every list empty, both shield joint names to
 * "", all flags false and Parent to null, so a new node counts as a root until Parent is assigned.
 * The circuit lookups scan SplitInfos in order, matching union nodes by CircuitName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WiringSystem.Model.PartAssignments;
namespace WiringSystem.Presentor.Bom {
    public class MainCircuitSplitInfo {
        public MainCircuitSplitInfo(string mainCircuitName,CoreType coreType) {
            CircuitName = mainCircuitName;
            SplitInfos=new List<ChildSplitInfo>();      
            CoreType = coreType;
            LeftNearShieldJointCircuitName = "";
            RightNearShieldJointCircuitName = "";
            this.ExistCutOffShield = false;
            this.IsUltraSonicMeltingJoint = false;
            this.IsNoneParentJoint = false;
            this.Parent = null;
            Childs = new List<MainCircuitSplitInfo>();
            SpecialJoints = new List<StripSplitJointAssignment>();
        }

        public string LeftNearShieldJointCircuitName { get; set; }
        public string RightNearShieldJointCircuitName { get; set; }

        public string CircuitName { get; set; }
        public CoreType CoreType { get; set; }
        public MainCircuitSplitInfo Parent {get;set;}
        public List<ChildSplitInfo> SplitInfos {get;set;}
        public List<MainCircuitSplitInfo> Childs { get; set; }
        public List<StripSplitJointAssignment> SpecialJoints { get; set; }
        public bool ExistCutOffShield { get; set; }
        public bool IsUltraSonicMeltingJoint { get; set; }     
        public bool IsNoneParentJoint { get; set; }        
       
        /// <summary>
        /// Only reorders the entries inside each ChildSplitInfo through SortByLinkageForm; the
        /// order of SplitInfos itself stays unchanged.
        /// </summary>
        public void Sort() {
            foreach (var item in SplitInfos) {
                item.SortByLinkageForm();
            }                      
        }

        public bool IsRoot {
            get{
                if (Parent == null) return true;
                return false;
            }
        }
        
        /// <summary>
        /// Returns the index of the first split info that holds a union node whose CircuitName
        /// equals circuitName (ordinal, case-sensitive), or -1 if there is none. A node with a null
        /// CircuitName throws.
        /// </summary>
        public int GetSplitInfoIndex(string circuitName) {
            int N = SplitInfos.Count;
            for (int i = 0; i < N; i++) {
                if (SplitInfos[i].CircuitUnionNodes.Any(cun => cun.CircuitName.Equals(circuitName))) {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// True when any union node in any split info has IsBothJoints; false when SplitInfos is
        /// empty.
        /// </summary>
        public bool ExistBothSideParentCircuitLink {
            get {
                return SplitInfos.SelectMany(css => css.CircuitUnionNodes).Any(cun => cun.IsBothJoints);
            }
        }

        /// <summary>
        /// Uses the same scan as GetSplitInfoIndex and is true exactly when that index would be
        /// non-negative.
        /// </summary>
        public bool Contains(string circuitName) {
            int N = SplitInfos.Count;
            for (int i = 0; i < N; i++) {
                if (SplitInfos[i].CircuitUnionNodes.Any(cun => cun.CircuitName.Equals(circuitName))) {
                    return true;
                }
            }
            return false;
        }
    }
}

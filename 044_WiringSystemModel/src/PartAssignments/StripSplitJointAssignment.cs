/*
 * Models a joint that joins circuits from two sides, each described by a SplitJointInfo with a
 * head node id and its circuit names. The comparison methods look for a head node shared with
 * another joint. RouteNodeId finds the side a circuit is on, and IsBoxJoint checks both sides for
 * a cavity number. The copy constructor builds new SplitJointInfo objects for both sides.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using WiringSystem.Model.Foundation;

namespace WiringSystem.Model.PartAssignments
{
    public class StripSplitJointAssignment : ConnectorAssignment
    {
        #region public properties

        public string MainCircuit { get; set; } 

        public SplitJointInfo LeftJointInfo { get; set; }

        public SplitJointInfo RightJointInfo { get; set; }

        public List<string> MaterialList { get; set; }

        /// <summary>
        /// Yields the left side's circuit names and then the right side's, and does so lazily on
        /// every enumeration; a name present on both sides appears twice.
        /// </summary>
        public IEnumerable<string> AllCircuitNames
        {
            get
            {

                foreach (var circuit in LeftJointInfo.CircuitNames)
                {
                    yield return circuit;
                }
                foreach (var circuit in RightJointInfo.CircuitNames)
                {
                    yield return circuit;
                }
            }
        }

        #endregion

        #region public methods
        public StripSplitJointAssignment()
        {
            MainCircuit = "";
            LeftJointInfo = new SplitJointInfo();
            RightJointInfo = new SplitJointInfo();
            // New joints are not marked as ultrasonic melted; this property is declared further
            // down.
            IsUltraSonicMelting = false;

            Category = Categories.StripSplitJoint;
            MaterialList = new List<string>();
        }

        public StripSplitJointAssignment(StripSplitJointAssignment ssja) : base(ssja)
        {
            MainCircuit = ssja.MainCircuit;
            LeftJointInfo = new SplitJointInfo(ssja.LeftJointInfo);
            RightJointInfo = new SplitJointInfo(ssja.RightJointInfo);
            IsUltraSonicMelting = ssja.IsUltraSonicMelting;

            Category = Categories.StripSplitJoint;
            // MaterialList is the same list object as the source's, so adding to the copy's list
            // also changes the source's.
            MaterialList = ssja.MaterialList;
        }




        /// <summary>
        /// Returns the first shared head node id, testing this joint's left head before its right
        /// one. For example, if our left head matches neither of the other joint's heads but our
        /// right head equals the other's left head, our right head's id is returned. A null
        /// argument or no match gives an empty string.
        /// </summary>
        public string FindSameHeadNodeId(StripSplitJointAssignment sja)
        {
            if (sja == null) return "";

            var selfL = LeftJointInfo;
            var selfR = RightJointInfo;
            var compareL = sja.LeftJointInfo;
            var compareR = sja.RightJointInfo;

            if (selfL.HeadNodeId.Equals(compareL.HeadNodeId) ||
                selfL.HeadNodeId.Equals(compareR.HeadNodeId))
            {
                return selfL.HeadNodeId;
            }

            if (selfR.HeadNodeId.Equals(compareL.HeadNodeId) ||
                selfR.HeadNodeId.Equals(compareR.HeadNodeId))
            {
                return selfR.HeadNodeId;
            }

            return "";
        }

        /// <summary>
        /// Makes the same four head node comparisons as FindSameHeadNodeId, but returns true on any
        /// match and false for a null argument.
        /// </summary>
        public bool ExistSameHeadNodeId(StripSplitJointAssignment sja)
        {
            if (sja == null) return false;

            var selfL = LeftJointInfo;
            var selfR = RightJointInfo;
            var compareL = sja.LeftJointInfo;
            var compareR = sja.RightJointInfo;

            if (selfL.HeadNodeId.Equals(compareL.HeadNodeId) ||
                selfL.HeadNodeId.Equals(compareR.HeadNodeId) ||
                selfR.HeadNodeId.Equals(compareL.HeadNodeId) ||
                selfR.HeadNodeId.Equals(compareR.HeadNodeId))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Checks the left side before the right, so a circuit listed on both sides routes to the
        /// left head node; a circuit on neither side gives an empty string.
        /// </summary>
        public string RouteNodeId(string circuitName)
        {
            if (LeftJointInfo.Contains(circuitName))
                return LeftJointInfo.HeadNodeId;
            else if (RightJointInfo.Contains(circuitName))
                return RightJointInfo.HeadNodeId;
            else
                return "";
        }

        public bool IsUltraSonicMelting { get; set; }

        /// <summary>
        /// True only when both sides carry a non-empty BoxedJointCavityNumber; a cavity number on
        /// just one side gives false.
        /// </summary>
        public bool IsBoxJoint
        {
            get
            {
                if (!string.IsNullOrEmpty(LeftJointInfo.BoxedJointCavityNumber) &&
                    !string.IsNullOrEmpty(RightJointInfo.BoxedJointCavityNumber))
                    return true;
                return false;
            }
        }

        public override BaseItem Copy()
        {
            return new StripSplitJointAssignment(this);
        }
        #endregion
    }
}

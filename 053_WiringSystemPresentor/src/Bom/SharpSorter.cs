/*
 * Orders CircuitUnionNode pairs by how many of their two ends are junctions, for use as a
 * comparison method. Compare sorts in this order: both-joint unions whose two parent circuits are
 * special cores, then single-joint unions, then other both-joint unions. IsBothJointAreShieldCore
 * consults the WireReferenceInfo given at construction to decide which both-joint unions count as
 * special. The two Compare helpers break ties among single-joint unions by circuit name, and
 * AllLeftJoints and AllRightJoints are separate list checks.
 */
using System;
using System.Collections.Generic;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Bom
{
    public class SharpSorter
    {
        /// <summary>
        /// Used only to ask whether a circuit name is a special core.
        /// </summary>
        WireReferenceInfo m_wri;
        public SharpSorter(WireReferenceInfo wri)
        {
            m_wri = wri;
        }

        public int Compare(CircuitUnionNode x, CircuitUnionNode y)
        {
            // Both flags are computed before branching, though only the both-joint cases read
            // them.
            bool x_isSpecialNode=IsBothJointAreShieldCore(x);
            bool y_isSpecialNode = IsBothJointAreShieldCore(y);

            // When x and y both have two joints, the three inner branches cover every pair of
            // flags, so control returns before reaching the single-joint test.
            if (x.L.IsJunction && x.R.IsJunction)
            {
                //四个端口的Union
                if (y.L.IsJunction && y.R.IsJunction)
                {
                    // When both-joint x meets both-joint y with the same speciality, they compare
                    // equal.
                    if (x_isSpecialNode==y_isSpecialNode)
                    {
                        return 0;
                    }
                    else if(x_isSpecialNode&&!y_isSpecialNode)
                    {
                        return -1;
                    }
                    else if(!x_isSpecialNode&&y_isSpecialNode)
                    {
                        return 1;
                    }
                }
                else//y不是四个端口的union
                {
                    // Against a y without both joints, a special x goes first and a plain
                    // both-joint x goes after it.
                    if (x_isSpecialNode)
                        return -1;
                    else
                        return 1;
                }
            }
            if (x.L.IsJunction || x.R.IsJunction)
            {
                // This mirrors the branch above: a single-joint x goes after a special both-joint
                // y and before a plain one.
                if (y.L.IsJunction && y.R.IsJunction)
                {
                    if (y_isSpecialNode)
                    {
                        return 1;//y至前
                    }
                    else
                    {
                        return -1;//x至前
                    }
                }
                else
                {
                    // With one joint each, left-joint unions go before right-joint ones; left-joint
                    // unions sort by circuit name descending, right-joint ones ascending.
                    if (x.L.IsJunction && y.R.IsJunction)
                        return -1;
                    if (x.R.IsJunction && y.L.IsJunction)
                        return 1;
                    // A y with no joints also reaches this point and is compared by name; for
                    // example, a left-joint x against a jointless y uses the descending order.
                    if (x.L.IsJunction)
                        return this.CompareOnlyLeftJoints(x, y);
                    else
                        return this.CompareOnlyRightJoints(x, y);
                }
            }
            else//两个端点的union都视为相等
                return 0;
        }

        public int CompareOnlyLeftJoints(CircuitUnionNode x, CircuitUnionNode y)
        {
            // Negating CompareTo reverses the order: for names "A" and "B" CompareTo is negative,
            // so the result is positive and "B" sorts first.
            int compareValue = x.CircuitName.CompareTo(y.CircuitName);
            return compareValue * -1;
        }
        public int CompareOnlyRightJoints(CircuitUnionNode x, CircuitUnionNode y)
        {
            return x.CircuitName.CompareTo(y.CircuitName);
        }

        /// <summary>
        /// True when no item has a right junction, so an empty list also gives true.
        /// </summary>
        public bool AllLeftJoints(List<CircuitUnionNode> cuns)
        {
            foreach (CircuitUnionNode item in cuns)
            {
                if (item.R.IsJunction)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// True when no item has a left junction; an empty list gives true.
        /// </summary>
        public bool AllRightJoints(List<CircuitUnionNode> cuns)
        {
            foreach (CircuitUnionNode item in cuns)
            {
                if (item.L.IsJunction)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// A union counts only if it is flagged as both-joint and both its left and right parent
        /// circuit names are special cores.
        /// </summary>
        private bool IsBothJointAreShieldCore(CircuitUnionNode cun)
        {
            if(cun.IsBothJoints)
            {
                string leftCircuitName = cun.L.ParentCircuitName;
                string rightCircuitName = cun.R.ParentCircuitName;
                if (m_wri.IsSpecialCore(leftCircuitName) && m_wri.IsSpecialCore(rightCircuitName))
                    return true;
            }
            return false;
        }
    }
}

/*
 * Holds the data used to split and order wire circuits at split joints, and the comparison methods
 * that order them. ChildSplitInfo gathers the CircuitUnionNode entries that meet at one
 * StripSplitJointAssignment and sums their cross-section areas for shrink-tube and joint-terminal
 * sizing. CircuitNameComparator's static methods match Comparison<T>, so they can be passed to
 * List.Sort. Sort and SortByLinkageForm use Default and LinkageForm, and ChildSplitJointInfo
 * orders ChildSplitInfo lists by Distance. CircuitAdjustmentInfo pairs a circuit point with the
 * connector assigned to it.
 */
using System;
using System.Collections.Generic;
using Lemonade;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Management;
namespace WiringSystem.Presentor.Bom
{
    #region [ Components - 경로 분기, 경로 정렬을 하기 위한 데이터 ]
    public class ChildSplitInfo
    {
        /// <summary>
        /// ToNodeDistances is not set here and stays null until a caller assigns it. Distance
        /// starts at 0, so unset entries sort first under ChildSplitJointInfo.
        /// </summary>
        public ChildSplitInfo(StripSplitJointAssignment sja)
        {
            Joint = sja;
            Distance = 0d;
            CircuitUnionNodes = new List<CircuitUnionNode>();
        }
        public StripSplitJointAssignment Joint { get; set; }
        public Dictionary<string, double> ToNodeDistances { get; set; }
        /// <summary>
        /// Sort key for CircuitNameComparator.ChildSplitJointInfo, in ascending order.
        /// </summary>
        public double Distance { get; set; }
        public List<CircuitUnionNode> CircuitUnionNodes { get; set; }

        public void Sort()
        {
            // Sorts the list in place by circuit name. List.Sort is not stable, so circuits that
            // compare equal may change their relative order.
            CircuitUnionNodes.Sort(new Comparison<CircuitUnionNode>(CircuitNameComparator.Default));
        }
        /// <summary>
        /// 분기점 기준 회로를 정렬한다. 배선 회로 전체를 정렬하지 않는다. 
        /// </summary>
        public void SortByLinkageForm()
        {
            CircuitUnionNodes.Sort(new Comparison<CircuitUnionNode>(CircuitNameComparator.LinkageForm));
        }
        /// <summary>
        /// 왼쪽, 오른쪽 분기점에 걸린 회로의 단면적 합 중에서 큰 값을 계산한다.
        /// </summary>
        public double GetTotalSquareForShirinkTube()
        {
            // Sums each side separately, counting only circuits whose contact on that side is a
            // junction and whose Data is set. A circuit with junctions on both ends adds to both
            // sums. Example: L-junction circuits of 0.5 and 0.75 give L = 1.25, and one R-junction
            // circuit of 2.0 gives R = 2.0, so the method returns 2.0.
            double checkSquareForL = 0d;
            double checkSquareForR = 0d;
            foreach (CircuitUnionNode subCUN in CircuitUnionNodes)
            {
                if (subCUN.L.IsJunction && subCUN.Data != null)
                    checkSquareForL += subCUN.Data.CrossSectionAreaVal;
                if (subCUN.R.IsJunction && subCUN.Data != null)
                    checkSquareForR += subCUN.Data.CrossSectionAreaVal;
            }
            // Because the test is a strict greater-than, equal sums return the R value, which is
            // the same number.
            if (checkSquareForL > checkSquareForR) return checkSquareForL;
            else return checkSquareForR;
        }
        /// <summary>
        /// 이 Node에 포함된 회로들의 단면적 합을 계산 한다.
        /// </summary>
        public double GetTotalSquareForJointTerminal()
        {
            double checkSquare = 0d;
            foreach (CircuitUnionNode subCUN in CircuitUnionNodes)
            {
                if (subCUN.Data != null)
                {
                    // Any JointCrossSectionArea at or below 0.00001 counts as unset, and the
                    // wire's own CrossSectionAreaVal is used instead. Example: a joint value of 0
                    // with an area of 0.5 adds 0.5.
                    if (subCUN.Data.JointCrossSectionArea > 0.00001)
                    {
                        checkSquare += subCUN.Data.JointCrossSectionArea;
                    }
                    else
                    {
                        checkSquare += subCUN.Data.CrossSectionAreaVal;
                    }
                }
            }
            return checkSquare;
        }
    }

    /// <summary>
    /// 회로점과 커넥터를 연결하여 정보를 가진다.
    /// </summary>
    public class CircuitAdjustmentInfo
    {
        public CircuitAdjustmentInfo(CircuitReference cr, ConnectorAssignment connAssg)
        {
            CircuitPoint = cr;
            Connector = connAssg;
        }
        public CircuitReference CircuitPoint { get; set; }
        public ConnectorAssignment Connector { get; set; }
    }
    #endregion

    /// <summary>
    /// 회로에 관련된 문자열 비교함수
    /// </summary>
    public static class CircuitNameComparator
    {
        /// <summary>
        /// 회로의 비교는 회로의 이름으로 한다.
        /// </summary>
        public static int Default(CircuitUnionNode x, CircuitUnionNode y)
        {
            // string.CompareTo orders by the current culture, and a null CircuitName on x throws.
            return x.CircuitName.CompareTo(y.CircuitName);
        }
        /// <summary>
        /// 행정형태표를 그리기 위한 정렬 방법이다. 회로가 분기점인 경우가 뒤로 가야 한다.
        /// </summary>
        public static int LinkageForm(CircuitUnionNode x, CircuitUnionNode y)
        {
            // Circuits with junctions on both ends go after all others. Within each group the
            // order is by name. Example: a non-junction "B" comes before a both-junction "A".
            bool xIsBothJoints = x.IsBothJoints;
            bool yIsBothJoints = y.IsBothJoints;

            if (xIsBothJoints && yIsBothJoints)
                return x.CircuitName.CompareTo(y.CircuitName);
            else if (xIsBothJoints)
                return 1;
            else if (yIsBothJoints)
                return -1;
            else
                return x.CircuitName.CompareTo(y.CircuitName);
        }
        /// <summary>
        /// 분기점 정렬
        /// </summary>
        public static int Default(MainCircuitSplitInfo x, MainCircuitSplitInfo y)
        {
            return x.CircuitName.CompareTo(y.CircuitName);
        }
        /// <summary>
        /// 꼬임쌍 회로의 차폐선 첫번째 정렬
        /// </summary>
        public static int Twist(CircuitUnionNode x, CircuitUnionNode y)
        {
            // PairNumber is compared as a string, so "10" sorts before "9".
            int res = x.PairNumber.CompareTo(y.PairNumber);
            if (res == 0)
            {
                return x.CircuitName.CompareTo(y.CircuitName);
            }
            return res;
        }
        /// <summary>
        /// 다심 회로들의 정렬
        /// </summary>
        public static int Multibind(CircuitUnionNode x, CircuitUnionNode y)
        {
            // Orders first by m_positionCount in ascending order. On a tie, circuits with no pair
            // number follow circuits that have one. Two empty pair numbers fall back to the name.
            // Two equal, non-empty pair numbers return 0, with no name tie-break.
            int resPos = x.m_positionCount.CompareTo(y.m_positionCount);

            #region 전선회로 수에 의해 정렬
            if (resPos != 0)
                return resPos;
            #endregion
            else
            {
                #region Pair Number가 없는 회로
                if (string.IsNullOrEmpty(x.PairNumber) && string.IsNullOrEmpty(y.PairNumber))
                {
                    return x.CircuitName.CompareTo(y.CircuitName);
                }
                else if (!string.IsNullOrEmpty(x.PairNumber) && !string.IsNullOrEmpty(y.PairNumber))
                {
                    return x.PairNumber.CompareTo(y.PairNumber);
                }
                else if (string.IsNullOrEmpty(x.PairNumber))
                    return 1;
                else if (string.IsNullOrEmpty(y.PairNumber))
                    return -1;
                else
                    return x.CircuitName.CompareTo(y.CircuitName);
                #endregion
            }
        }
        /// <summary>
        /// 다심 회로들의 정렬
        /// </summary>
        public static int OnlyTwoMultibind(CircuitUnionNode x, CircuitUnionNode y)
        {
            // Copies the nodes each argument yields as an enumerable, so the special-wire check
            // covers those nodes and not only the circuit's own name.
            List<DoubleLinkNode<WireList>> xNodes = new List<DoubleLinkNode<WireList>>(x);
            List<DoubleLinkNode<WireList>> yNodes = new List<DoubleLinkNode<WireList>>(y);

            bool xContains = ContainsShield(xNodes);
            bool yContains = ContainsShield(yNodes);

            // A linked group that holds a special wire goes last. When both groups hold one, the
            // order is by name.
            if (xContains == yContains) return x.CircuitName.CompareTo(y.CircuitName);
            else if (xContains) return 1;
            else return -1;
        }
        /// <summary>
        /// More than One 다심 회로들의 정렬
        /// </summary>
        public static int MoreTwoMultibind(CircuitUnionNode x, CircuitUnionNode y)
        {
            List<DoubleLinkNode<WireList>> xNodes = new List<DoubleLinkNode<WireList>>(x);
            List<DoubleLinkNode<WireList>> yNodes = new List<DoubleLinkNode<WireList>>(y);

            bool xContains = ContainsShield(xNodes);
            bool yContains = ContainsShield(yNodes);

            // A group holding a special wire goes last. Otherwise smaller groups come first, and
            // equal sizes are ordered by name. Example: neither holds one, x has 2 nodes and y has
            // 3, so the result is -1.
            if (xContains && !yContains) return 1;
            else if (!xContains && yContains) return -1;
            else
            {
                int xCount = xNodes.Count;
                int yCount = yNodes.Count;

                if (xCount == yCount) return x.CircuitName.CompareTo(y.CircuitName);
                else if (xCount < yCount)
                    return -1;
                else return 1;
            }
        }
        #region 차폐가족 비교

        /// <summary>
        /// 차폐가족에서 pair number가 같은 란에 대해서 a : specialword check
        /// </summary>
        public static int ShieldFamily(CircuitUnionNode x, CircuitUnionNode y)
        {
            // Within one pair number, a drain or shield circuit goes to the end. When both
            // circuits are special, the order is by name.
            int res = x.PairNumber.CompareTo(y.PairNumber);
            if (res == 0)    // special word 가 드레인선 혹은 차폐선 인 경우
            {
                // A circuit counts as special only by its name, as
                // HarnessAppSettings.isSpecialWire decides.
                bool xSpecial = HarnessAppSettings.isSpecialWire(x.CircuitName);
                bool ySpecial = HarnessAppSettings.isSpecialWire(y.CircuitName);
                if (xSpecial && !ySpecial)
                {
                    return 1;
                }
                else if (ySpecial && !xSpecial)
                {
                    return -1;
                }
                else
                {
                    return x.CircuitName.CompareTo(y.CircuitName);
                }
            }
            return res;
        }
        #endregion
        /// <summary>
        /// 전선 회로 수, 회로 이름 순으로 정렬
        /// </summary>
        public static int ShieldAndJoint(CircuitUnionNode x, CircuitUnionNode y)
        {
            // Ascending m_positionCount, then circuit name.
            int resPos = x.m_positionCount.CompareTo(y.m_positionCount);
            if (resPos == 0)    // 전선 회로 수 따라서 정리
            {
                return x.CircuitName.CompareTo(y.CircuitName);
            }
            return resPos;
        }
        /// <summary>
        /// 분기점이 포함된 선을 순서대로 뒤로 가도록 추가
        /// </summary>
        public static int Junction(CircuitUnionNode x, CircuitUnionNode y)
        {
            // Ranks each circuit as 0 with no junction end, 1 with one junction end, or 2 with
            // both ends at junctions, and compares the ranks. Equal ranks return 0 with no name
            // tie-break. Example: one-sided x against both-sided y returns -1.
            if (x.L.IsJunction && x.R.IsJunction)
            {
                if (y.L.IsJunction && y.R.IsJunction)
                    return 0;
                else
                    return 1;
            }
            else if (x.L.IsJunction || x.R.IsJunction)
            {
                if (y.L.IsJunction && y.R.IsJunction)
                    return -1;
                else if (y.L.IsJunction || y.R.IsJunction)
                    return 0;
                else
                    return 1;
            }
            else
            {
                if (y.L.IsJunction || y.R.IsJunction)
                    return -1;
                else
                    return 0;
            }
        }

        public static int ChildSplitJointInfo(ChildSplitInfo x, ChildSplitInfo y)
        {
            // Ascending Distance. Equal distances return 0.
            if (x.Distance < y.Distance) return -1;
            else if (x.Distance > y.Distance) return 1;
            else return 0;
        }
        #region [ ETC ]
        /// <summary>
        /// True as soon as any node in the list passes the name check. An empty list gives false.
        /// </summary>
        private static bool ContainsShield(List<DoubleLinkNode<WireList>> wireNodes)
        {
            foreach (DoubleLinkNode<WireList> wn in wireNodes)
            {
                if (ContainsShield(wn as CircuitUnionNode)) return true;
            }
            return false;
        }
        private static bool ContainsShield(CircuitUnionNode c)
        {
            if (HarnessAppSettings.isSpecialWire(c.CircuitName))
            {
                return true;
            }
            return false;
        }
        #endregion
    }

}

/*
 * Helpers for the manufacturing views: they bind report lists to DevExpress grids, measure groups
 * of figures, convert between strings and numbers, and look up wire, cable and connector data in
 * the MFGMemCachedLib dictionaries. Library lookups run through GetWireLibId, which matches
 * material, cross-section and color against LibWire. Diameter, weight and cost helpers build on
 * that key, and GetSegDiameter combines the diameters into a bundle estimate. Joint helpers read
 * figures on the MFG layers to number joints, judge their direction and build contact maps. The
 * caches (LibWire, LibCable, LibConn, DocConn and WireCostMap) are shared static state and must be
 * filled before these lookups are called.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Network;
using DevExpress.XtraCharts.Design.Internal.Wizard;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Util;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using MongoDB.Bson;
using NetDataPkg;
using NetDataPkg.NewLibData;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Helper.MFG
{
    public static partial class MFGHelper
    {
        /// <summary>
        /// Picks a grid binding by the runtime list type; a null grid is ignored. The four known
        /// report-row lists go through GridUpdateMFG with the given color index, and any other
        /// source is bound directly.
        /// </summary>
        public static void UpdateMFGGrid(GridControl gc, object datasource, int intColor = 1)
        {
            if (gc == null) return;

            // The checks run in order, so a source that implements more than one of these list
            // interfaces takes the first matching branch.
            if (datasource is IList<ConnectorDataGrid>)
            {
                // The GridUpdateMFG instance is not kept; only its construction with the grid,
                // rows and color is relied on.
                GridUpdateMFG cGrid = new GridUpdateMFG(gc, datasource as IList<ConnectorDataGrid>, intColor);
            }
            else if (datasource is IList<ConnectorDetailGrid>)
            {
                GridUpdateMFG cGrid = new GridUpdateMFG(gc, datasource as IList<ConnectorDetailGrid>, intColor);
            }
            else if (datasource is IList<WireDataGrid>)
            {
                GridUpdateMFG cGrid = new GridUpdateMFG(gc, datasource as IList<WireDataGrid>, intColor);
            }
            else if (datasource is IList<WireLenDataGrid>)
            {
                GridUpdateMFG cGrid = new GridUpdateMFG(gc, datasource as IList<WireLenDataGrid>, intColor);
            }
            else
            {
                // For unknown sources the grid is bound as is and redrawn right away.
                gc.DataSource = datasource;
                gc.Refresh();
            }
        }

        public static bool FindEntityByConnName(ICircuitDesign design, string locationTxt, string Option)
        {
            foreach (EntityPack entity in design.CDocument.EntityMgr.Entities.Values)
            {
                if (entity == null)
                    continue;

                if(entity.Type == -8000)
                {
                    if (entity.Name.Equals(locationTxt))
                        continue;
                }
                
            }

            return true;
        }

        /// <summary>
        /// Returns the smallest FitBox.Left among the figures, seeded from the first one, and
        /// returns 0 for an empty sequence. The sequence is enumerated more than once, so it should
        /// be a stable collection.
        /// </summary>
        public static double GetPtLeft(IEnumerable<IFigure> fs)
        {
            if (fs.Count() == 0) return 0;

            double lX = fs.First().FitBox.Left;

            foreach (IFigure f in fs)
            {
                if (f == null) continue;

                if (f.FitBox.Left < lX)
                    lX = f.FitBox.Left;
            }

            return lX;
        }

        /// <summary>
        /// Mirror of GetPtLeft: returns the largest FitBox.Right, or 0 when empty.
        /// </summary>
        public static double GetPtRight(IEnumerable<IFigure> fs)
        {
            if (fs.Count() == 0) return 0;

            double rX = fs.First().FitBox.Right;

            foreach (IFigure f in fs)
            {
                if (f == null) continue;

                if (f.FitBox.Right > rX)
                    rX = f.FitBox.Right;
            }

            return rX;
        }

        /// <summary>
        /// Keeps the largest FitBox.Top among the figures, or 0 when empty.
        /// </summary>
        public static double GetPtTop(IEnumerable<IFigure> fs)
        {
            if (fs.Count() == 0) return 0;

            double tY = fs.First().FitBox.Top;

            foreach (IFigure f in fs)
            {
                if (f == null) continue;

                if (f.FitBox.Top > tY)
                    tY = f.FitBox.Top;
            }

            return tY;
        }

        /// <summary>
        /// Keeps the smallest FitBox.Bottom among the figures, or 0 when empty.
        /// </summary>
        public static double GetPtBottom(IEnumerable<IFigure> fs)
        {
            if (fs.Count() == 0) return 0;

            double bY = fs.First().FitBox.Bottom;

            foreach (IFigure f in fs)
            {
                if (f == null) continue;

                if (f.FitBox.Bottom < bY)
                    bY = f.FitBox.Bottom;
            }

            return bY;
        }

        /// <summary>
        /// Center of the combined extents. For example, boxes spanning 0..10 and 4..20 horizontally
        /// give Left 0 and Right 20, so X is 10. An empty input yields (0,0).
        /// </summary>
        public static PointD GetPtCen(IEnumerable<IFigure> fs)
        {
            double lX = GetPtLeft(fs);
            double rX = GetPtRight(fs);
            double tY = GetPtTop(fs);
            double bY = GetPtBottom(fs);

            return new PointD((rX + lX) / 2, (tY + bY) / 2);
        }

        /// <summary>
        /// Builds a wire-name lookup from the design's wire list. Blank names are skipped and the
        /// first row for a repeated name wins. A null design gives null, not an empty map.
        /// </summary>
        public static Dictionary<string, MFGWireData> GetWireMap(ICircuitDesign design)
        {
            if (design == null) return null;

            IEnumerable<MFGWireData> wList = ReportQueries.FindWireList<MFGWireData>(design);
            Dictionary<string, MFGWireData> wDic = new Dictionary<string, MFGWireData>();
            
            foreach (MFGWireData w in wList) 
            {
                if (string.IsNullOrEmpty(w.WIRE)) continue;

                if (wDic.ContainsKey(w.WIRE)) continue;

                wDic.Add(w.WIRE, w);
            }

            return wDic;
        }

        /// <summary>
        /// Finds the two node figures whose ids appear as keys in the segment's MatchIds on the
        /// Node layer and returns their schematic connections. The pair order follows the MatchIds
        /// order. Null comes back unless exactly two distinct node figures are found.
        /// </summary>
        public static Pair<SchmConn, SchmConn> GetStartEndNodeBySegment(ICircuitDesign design, SegmentFigure segF)
        {
            Pair<SchmConn, SchmConn> nodePair = new Pair<SchmConn, SchmConn>();
            List<IFigure> nodeList = new List<IFigure>();

            SchmConn segSchm = FindQueries.Schm(design, segF);
            ILayer routeL = AppHelper.GetLayer(design, MfgLayerCategory.Node);
            foreach (KeyValuePair<string, string> matchId in segSchm.MatchIds.ToList())
            {
                IFigure f = routeL.FindFigure(matchId.Key);
                if (f == null) continue;

                if (!nodeList.Contains(f))
                    nodeList.Add(f);
            }

            // One or three or more endpoints are treated as no usable pair, so callers must handle
            // null.
            if (nodeList.Count == 2)
            {
                nodePair.FirstItem = FindQueries.Schm(design, nodeList[0].UniqueName);
                nodePair.SecondItem = FindQueries.Schm(design, nodeList[1].UniqueName);
            }
            else
                return null;

            return nodePair;
        }

        /// <summary>
        /// Returns the next free joint number: the highest numeric suffix among the JointPosition
        /// figures on the Joint layer, plus one. For example, names "AB7" and "AB12" give 13. An
        /// empty layer, or names whose tail does not parse, give 1.
        /// </summary>
        public static int GetJointNumber(ICircuitDesign design)
        {
            int maxNumber = 0;

            ILayer joint = AppHelper.GetLayer(design, MfgLayerCategory.Joint);
            foreach (IFigure f in joint.Figures)
            {
                if (f.Tag != null && f.Tag.Equals("JointPosition"))
                {
                    string spName = GetJointSpName(f);
                    if (string.IsNullOrEmpty(spName)) continue;

                    int num = 0;
                    // The first two characters are a prefix; only the rest is parsed as a number.
                    string strNumber = spName.Substring(2); // 앞 두 글자를 떼고 숫자 부분만 조사

                    bool b = int.TryParse(strNumber, out num);
                    if (!b)
                        continue;

                    if (maxNumber < num)
                        maxNumber = num;
                }
            }
            return maxNumber + 1;
        }
        /// <summary>
        /// String to Integer
        /// </summary>
        public static int StringToInt(string str)
        {
            if (string.IsNullOrEmpty(str)) return 0;

            try
            {
                return Convert.ToInt32(str);
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// String to Double
        /// </summary>
        public static double StringToDouble(string str)
        {
            if (string.IsNullOrEmpty(str)) return 0;

            string str2 = str;

            if (str2[0] == '+')
                str2 = str2.Remove(0, 1);

            // Parentheses are only removed here, so a value in parentheses comes back positive.
            string strDou = str2.Replace("(", "").Replace(")", "");
            strDou = strDou.Replace(",", "");

            double d = 0;
            bool b = double.TryParse(strDou, out d);

            return d;
        }
        /// <summary>
        /// Double to String
        /// </summary>
        public static string DoubleToString(double d, bool expressPlus = false, bool point = false)
        {
            if (d == 0) return "";

            try
            {
                string str = string.Format("{0:n0}", d);

                if (point)
                    str = string.Format("{0:n2}", d);

                if (expressPlus && d > 0)
                    return "+" + str;

                return str;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Counts which side of the joint node its attached route segments leave from, toward each
        /// end node. The result is "Right" or "Left" only when every counted segment falls on one
        /// side. It is "Unknown" when none are counted, when both sides are counted, or when a
        /// segment's far end cannot be resolved.
        /// </summary>
        public static string GetJointDirect(ICircuitDesign design, SchmConn jNodeSchm, List<SchmConn> eNodeSchms)
        {
            // Endpoint figures are looked up on the Route layer and segment figures on the Seg
            // layer.
            ILayer pointL = AppHelper.GetLayer(design, MfgLayerCategory.Route);
            ILayer routeL = AppHelper.GetLayer(design, MfgLayerCategory.Seg);
            IFigure jNode = pointL.FindFigure(jNodeSchm.Id);

            if (jNode == null) return "Unknown";

            int leftCnt = 0;
            int rightCnt = 0;

            foreach (SchmConn eNode in eNodeSchms)
            {
                List<string> rSegs = FindQueries.RouteSegments(design, jNodeSchm, eNode);

                // Only segments attached to the joint that also lie on the route to this end node
                // are counted. A segment shared by several end-node routes is counted once per end
                // node.
                foreach (string segUId in jNodeSchm.AttachSegmentSchmIds)
                {
                    if (rSegs.Contains(segUId))
                    {
                        IFigure rseg = routeL.FindFigure(segUId);
                        if (rseg == null) continue;

                        SchmConn rsegSchm = FindQueries.Schm(design, rseg);
                        if (rsegSchm == null) continue;

                        // The far end is only defined when the segment matches exactly two ids.
                        // One of them is the joint and the other is taken as the opposite point.
                        if (rsegSchm.MatchIds.Count.Equals(2))
                        {
                            string opPointSchmUId = string.Empty;

                            if (jNodeSchm.Id.Equals(rsegSchm.MatchIds.ToList()[0].Key))
                                opPointSchmUId = rsegSchm.MatchIds.ToList()[1].Key;
                            else
                                opPointSchmUId = rsegSchm.MatchIds.ToList()[0].Key;

                            SchmConn opSchm = FindQueries.Schm(design, opPointSchmUId);
                            IFigure opPoint = opSchm == null ? null : pointL.FindFigure(opSchm.Id);

                            // A single unresolvable opposite point ends the whole evaluation as
                            // "Unknown", even when other segments were already counted.
                            if (opSchm == null || opPoint == null)
                                return "Unknown";

                            double angle = GeometryUtil.GetAngle(new PointD(jNode.FitBox.CenterX, jNode.FitBox.CenterY), new PointD(opPoint.FitBox.CenterX, opPoint.FitBox.CenterY));

                            // For an exactly vertical segment the X test cannot tell the sides
                            // apart, so a larger CenterY counts as right. In every other case a
                            // far point at or right of the joint's CenterX counts as right.
                            if (angle == 90 || angle == 270)
                            {
                                if (opPoint.FitBox.CenterY > jNode.FitBox.CenterY)
                                    rightCnt++;
                                else
                                    leftCnt++;
                            }
                            else
                            {
                                if (opPoint.FitBox.CenterX < jNode.FitBox.CenterX)
                                    leftCnt++;
                                else
                                    rightCnt++;
                            }
                        }
                    }
                }
            }

            // Mixed sides are rejected here, so at most one counter can be nonzero in the two
            // branches below.
            if ((rightCnt == 0 && leftCnt == 0) || (rightCnt > 0 && leftCnt > 0))
                return "Unknown";
            else if (rightCnt > leftCnt)
                return "Right";
            else
                return "Left";
        }

        /// <summary>
        /// Returns the text of the first TextFigure child tagged "JointSpName" in a compound joint
        /// figure. Null comes back for a null or non-compound figure or when no such child exists.
        /// </summary>
        public static string GetJointSpName(IFigure jointF)
        {
            if (jointF == null) return null;

            CompoundFigure g = jointF as CompoundFigure;

            if (g == null || g.Figures == null) return null;

            foreach (IFigure fig in (jointF as CompoundFigure).Figures)
            {
                TextFigure t_fig = fig as TextFigure;

                if (t_fig == null) continue;

                if (t_fig.Tag != null && t_fig.Tag.ToString() == "JointSpName")
                    return t_fig.Text;
            }

            return null;
        }

        /// <summary>
        /// Collects public property names depth-first. A property whose value is an IList is not
        /// named itself; its items are searched instead, and an empty list adds nothing. Strings
        /// are not IList, so they are named like scalars. Names are kept once, in first-seen order.
        /// </summary>
        private static void GetPropertyNames_reculsive(object obj, ref List<string> names)
        {
            if (obj == null) return;

            Type t = obj.GetType();
            PropertyInfo[] ptis = t.GetProperties();
            foreach (PropertyInfo info in ptis)
            {
                object value = null;
                // A getter that throws leaves the value null, so that property is recorded as a
                // plain name.
                try
                {
                    value = info.GetValue(obj, null);
                }
                catch
                { }

                System.Collections.IList listValue = value as System.Collections.IList;
                if(listValue != null)
                {
                    foreach (object item in listValue)
                    {
                        GetPropertyNames_reculsive(item, ref names);
                    }
                }
                else
                {
                    if(!names.Contains(info.Name))
                        names.Add(info.Name);
                }
            }
        }


        /// <summary>
        /// Entry point for the recursive collector. A null object gives an empty list.
        /// </summary>
        public static List<string> GetPropertyNames(object obj)
        {
            List<string> names = new List<string>();

            GetPropertyNames_reculsive(obj, ref names);


            return names;
        }

        /// <summary>
        /// Returns the value of the first public property whose name matches exactly, with case
        /// mattering. A getter that throws is skipped, and no match gives null.
        /// </summary>
        public static object GetPropertyValue(object obj, string name)
        {
            Type t = obj.GetType();
            PropertyInfo[] ptis = t.GetProperties();
            foreach (PropertyInfo info in ptis)
            {
                try
                {
                    if(info.Name == name)
                    {
                        return info.GetValue(obj, null);
                    }
                }
                catch
                { }
            }
            return null;
        }

        /// <summary>
        /// Wire Library ID를 찾는 함수.
        /// </summary>
        public static string GetWireLibId(string mat, string sq, string col)
        {
            string returnLibid = string.Empty;
            
            Dictionary<string, Wire> wireLib = MFGMemCachedLib.LibWire;
            if (string.IsNullOrEmpty(mat) || string.IsNullOrEmpty(sq))
                return returnLibid;

            if (wireLib == null)
                return returnLibid;

            double dSq = StringToDouble(sq);

            string sMat = mat;
            // Material suffixes are cut from their last occurrence, so "ABC_BS" is matched as
            // "ABC". The "_BS" cut starts from the original mat, so when both markers are present
            // it replaces the "T_" result.
            if (mat.Contains("T_"))
                sMat = mat.Remove(mat.LastIndexOf("T_"));
            if (mat.Contains("_BS"))
                sMat = mat.Remove(mat.LastIndexOf("_BS"));
            // The cross-section is compared with exact double equality, so the text size must
            // parse to the stored value exactly.
            returnLibid = wireLib.Where(x => x.Value.Color.Abbreviation == col &&
                                       x.Value.CrossSectionArea == dSq &&
                                       x.Value.Material == sMat)
                                 .Select(x => x.Key).FirstOrDefault();
            return returnLibid;
        }

        /// <summary>
        /// Get Wire Outside Diameter
        /// </summary>
        public static double GetWireOutsideDiameter(MFGWireData w)
        {
            string libId = GetWireLibId(w.MAT, w.SQUA, w.COL);

            if (string.IsNullOrEmpty(libId))
                return 0;

            return GetWireOutsideDiameter(libId);
        }

        /// <summary>
        /// Get Wire Outside Diameter by Lib Id
        /// </summary>
        public static double GetWireOutsideDiameter(string libId)
        {
            if (!MFGMemCachedLib.LibWire.ContainsKey(libId))
                return 0;

            return MFGMemCachedLib.LibWire[libId].OutsideDiameter;
        }

        /// <summary>
        /// Get Cable Outside Diameters
        /// </summary>
        public static double GetCableOutsideDiameter(string libId)
        {
            if (string.IsNullOrEmpty(libId))
                return 0;

            if (!MFGMemCachedLib.LibCable.ContainsKey(libId))
                return 0;

            return MFGMemCachedLib.LibCable[libId].OutsideDiameter;
        }

        /// <summary>
        /// Weight of the matched library wire converted to double. No match gives 0.
        /// </summary>
        public static double GetWireWeight(MFGWireData w)
        {
            string libId = GetWireLibId(w.MAT, w.SQUA, w.COL);

            if (string.IsNullOrEmpty(libId))
                return 0;

            if (!MFGMemCachedLib.LibWire.ContainsKey(libId))
                return 0;

            return Convert.ToDouble(MFGMemCachedLib.LibWire[libId].Weight);
        }

        /// <summary>
        /// Costs are memoized in WireCostMap under the concatenated material, size and color. Only
        /// successful lookups with a nonempty cost are stored, so misses are looked up again on
        /// every call.
        /// </summary>
        public static double GetWireCost(string mat, string sq, string col)
        {
            if (WireCostMap.ContainsKey(mat + sq + col))
                return WireCostMap[mat + sq + col];

            string libId = GetWireLibId(mat, sq, col);

            if (string.IsNullOrEmpty(libId))
                return 0;

            if (MFGMemCachedLib.LibWire.ContainsKey(libId))
            {
                if (string.IsNullOrEmpty(MFGMemCachedLib.LibWire[libId].Cost))
                    return 0;

                // The cost text is converted with the current culture, and a non-numeric cost
                // raises Convert's FormatException to the caller.
                double d = Convert.ToDouble(MFGMemCachedLib.LibWire[libId].Cost);
                WireCostMap.Add(mat + sq + col, d);
                return d;
            }
            else
                return 0;
        }

        public static double GetConnectorWeight(MFGConnectorData c)
        {
            return 0;
        }

        /// <summary>
        /// Library cost of the connector. A null connector, empty id, unknown id or empty cost all
        /// give 0.
        /// </summary>
        public static double GetConnectorCost(MFGConnectorData c)
        {
            if (c == null) return 0;

            if (string.IsNullOrEmpty(c.Libraryid)) return 0;

            if (!MFGMemCachedLib.LibConn.ContainsKey(c.Libraryid)) return 0;

            if (string.IsNullOrEmpty(MFGMemCachedLib.LibConn[c.Libraryid].Cost)) return 0;

            return Convert.ToDouble(MFGMemCachedLib.LibConn[c.Libraryid].Cost);
        }

        /// <summary>
        /// Segment에서 사용된 Wire O.D와 개수를 가지고 Segment O.D 를 계산하는 함수
        /// ShieldCore & Ethernet로 명칭된 전선은 CableLibId를 참조한다.
        /// </summary>
        public static double GetSegDiameter(List<MFGWireData> segWires, bool isJointed)
        {
            List<string> cableLibIds = new List<string>();
            double sumOfPairODSq = 0, sumOfPairOD = 0;  // Pair Wire의 Outside Diameter의 제곱, 제곱근
            double twistedRatio = 1.8f; // twist 인경우
            double pretRatio = 2;       // 이건 PRET인 경우
            int pairCount = 0;

            // 1CABLE 처리
            foreach (MFGWireData w in segWires)
            {
                double curODia = GetWireOutsideDiameter(w);
                // A wire with no pair name or no wire type always counts as a single wire with its
                // own library OD.
                if (string.IsNullOrEmpty(w.Pair) || string.IsNullOrEmpty(w.WireType))
                {
                    sumOfPairODSq += Math.Pow(curODia, 2);  // 아래 식의 fakePairO.D 참조
                    sumOfPairOD += curODia; // 아래 식의 fakePairO.D 참조
                    continue;
                }
                
                // For ShieldCore and Ethernet only the first wire of each pair name adds the cable
                // OD. Later wires of that pair match neither this branch nor the one below and add
                // nothing. Without a MULTICORE_LIBID, such a pair contributes nothing to the sums.
                if (w.WireType.Equals("ShieldCore") ||
                    w.WireType.Equals("Ethernet"))
                {
                    if (!cableLibIds.Contains(w.Pair))
                    {
                        pairCount++;                        
                        cableLibIds.Add(w.Pair);

                        // Cable LibId가 있다면 바로 더하기 ( Shielded Core, Ethernet 등 )
                        if (!string.IsNullOrEmpty(w.MULTICORE_LIBID))
                        {
                            double cablePairOD = GetCableOutsideDiameter(w.MULTICORE_LIBID);

                            sumOfPairODSq += Math.Pow(cablePairOD, 2);
                            sumOfPairOD += cablePairOD;
                        }
                        continue;
                    }
                }

                // For other pair types a cable library id registers the pair, so its later wires
                // are skipped. Without one, every wire of the pair adds its own scaled OD: 1.8
                // times for Twist or Twisted, 2 times for PRET, otherwise 1 times.
                if (!cableLibIds.Contains(w.Pair))  // Pair Wire
                {
                    // 아래의 if문 에서 twisted Ratio 가 deciding 되는 대상
                    double fakePairODRatio = 1;

                    if (w.WireType.Equals("Twist") ||
                        w.WireType.Equals("Twisted")) // twisted 이면 1.8
                        fakePairODRatio = twistedRatio;
                    if (w.WireType.Equals("PRET"))  // PRET 이면 2
                        fakePairODRatio = pretRatio;

                    if(!string.IsNullOrEmpty(w.MULTICORE_LIBID))
                    {
                        // Cable LibId가 있다면 바로 더하기 ( Shielded Core, Ethernet 등 )
                        double cablePairOD = GetCableOutsideDiameter(w.MULTICORE_LIBID);

                        sumOfPairODSq += Math.Pow(cablePairOD, 2);
                        sumOfPairOD += cablePairOD;
                        cableLibIds.Add(w.Pair);
                    }
                    else
                    {
                        sumOfPairODSq += Math.Pow((fakePairODRatio * curODia), 2);  // pairODSq 계산한 값으로, 각 페어 커넥터별로 동일하게 더해준다
                        sumOfPairOD += (fakePairODRatio * curODia); // 그냥 sumOfPairODSq에 sqrt 해도 같은 값이 나오지만, 편의상 함께 계산하였고 최종 비교에만 활용한다
                    }
                }
            }
            // 종전 Loop가 완료된 시점에 sumOfPairODSq은 페어와이어가 사용된 커넥터 경우 반(Pair수)으로 감소, 단일 와이어의 경우 사용된 전선 개수 그대로 유지

            // 필요한 변수 선언 (관경 계산공식 내에 각종 변수들 설명)
            double jointConstant = isJointed ? 8.5 : 0; // C6 : Joint 구성에 따른 상수 가산 부분 ( sqrt 내부에서 gaging ), jointed 되어있으면, 8.5
            double jointBundleConstant = isJointed ? 2 : 0;  // C7 : pair 와이어 / 케이블 외경이 묶여있음에 대한 허용치 (수치상 더 크면 해당 결과값, 그렇지 않은 경우 sqrt한 값을 보수적으로 적용)
            int totalUseCount = segWires.Count;         // C8 : 사용된 wiredata의 개수를 count
            // C10 : 뭉치 분할을 고려한, 뭉친 와이어 굵기별 최대 linearity => totalUseCount에 따른 polynomial regression에 근거
            //        ( X = count, Y = jointedCoef )
            double jointedCoef = totalUseCount == 3 ? 1.25 : totalUseCount > 22 && totalUseCount < 76 ? 1.35 : 1.3;
            
            double lastCalcResult = 0;

            // Only shielded or Ethernet pairs raise pairCount. For example, two single wires of OD
            // 1.5 and 2.0 give 3.5 here, plus 2 when jointed.
            if (totalUseCount - pairCount < 3)
            {
                /*
                 * 사용된 전선 개수가 3개가 안 될 시, 예외적 계산
                 * 케이블 1~n개와 케이블 외경 1~n개가 서로 대응되야 한다
                 */
                lastCalcResult = sumOfPairOD + jointBundleConstant;
            }
            else
            {
                /*
                 * 차수 합법칙, 
                 * sqrt(ㄹ(OD of cable/wire)^2) + C9(gaging) + C6(jointedConstant) + C7(그닥 값이 크지 않고 일종의 outlier 제거용 예외처리 같은 부분)
                 * 를 C5(jointedCoef)로 곱한 다음에 sqrt한 것이 두 전선의 외경보다 크면 해당 값, 아니면 두 선 외경을 더한 값
                 + 모든 단위는 mm 환산임
                 */
                lastCalcResult = Math.Sqrt(sumOfPairODSq + jointConstant) * jointedCoef;
                // This branch runs only when there are at least three wires, so indexes 0 and 1
                // exist. The list order decides which two diameters form this lower bound.
                double twoTopODSumWithJointBundleConst = GetWireOutsideDiameter(segWires[0]) + GetWireOutsideDiameter(segWires[1]) + jointBundleConstant;

                if (twoTopODSumWithJointBundleConst > lastCalcResult)
                    lastCalcResult = twoTopODSumWithJointBundleConst;
            }
            return lastCalcResult;
        }

        /// <summary>
        /// Comparison for sorting wires by library outside diameter, largest first. Unmatched wires
        /// count as 0 and sort last.
        /// </summary>
        private static int wireDiaSort(MFGWireData w1, MFGWireData w2)
        {
            double w1_dia = GetWireOutsideDiameter(w1);
            double w2_dia = GetWireOutsideDiameter(w2);
            if (w1_dia > w2_dia)
                return -1;
            else if (w2_dia > w1_dia)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Symbol 파일 Caching 함수
        /// ConnList 배정확인
        /// </summary>
        /// <param name="connList">코드 실행 시 중복으로 로딩해야 하는 경우가 많으니 중복을 제거한 후, 최소 횟수로 Symbol을 로드한다.</param>
        public static void MemCachedSymConnUpdate(List<MFGConnectorData> connList)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            List<string> range = new List<string>();

            // 중복되는 로딩 제거
            foreach (MFGConnectorData conn in connList)
            {
                if (conn.Libraryid.Equals(string.Empty))
                    continue;

                if (!range.Contains(conn.Libraryid))
                    range.Add(conn.Libraryid);
            }

            // The symbol database name depends on the configured access domain, so
            // AccessConfiguration must be set before this runs.
            string symbolCollection = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.Symbol.ToString());

            
            // Symbol 일괄 로딩
            foreach (string symId in range)
            {
                Dictionary<string, BasicFigureContainer> symbolFcDic = NetObjGetter.GetMainSymbolFcMapByLibraryId(symId, default(SymbolViewType));

                if (symbolFcDic.Count > 0)
                {
                    SymbolDocument symbol = NetObjGetter.FindDocument<SymbolDocument>(symbolCollection, CollectionNames.symbol, symbolFcDic.First().Key, null);
                    if (symbol != null)
                    {
                        if (!MFGMemCachedLib.DocConn.ContainsKey(symId))
                            MFGMemCachedLib.DocConn.Add(symId, symbol);
                    }
                }
            }
            Debug.WriteLine(range.Count() + "개 커넥터 로딩시간: " + stopWatch.Elapsed.ToString());
            stopWatch.Stop();
            stopWatch = null;
        }

        /// <summary>
        /// Jxxx 커넥터가 뭉친 구조를 까서 표시하고 각각 태그한다.
        /// Joint 커넥터라면, 해당 커넥터를 실제 구성중인 커넥터 중 최초 wirelist를 기준으로 잡는다.
        /// </summary>
        public static Dictionary<string, ContactInfo> GetContactPointsByWireList(ICircuitDesign _design,
                                                                                 IEnumerable<MFGWireData> wireList,
                                                                                 ref Dictionary<string, List<string>> pairWireDic,
                                                                                 Dictionary<string, ContactInfo> jointDic)
        {
            // Builds the contact map. Each wire adds itself to pairWireDic under its pair name,
            // and to the contact entries of both its from and to ends, raising the wire count and
            // the CSA total. Wire names are kept once per contact. Entries then get running
            // numbers, except single-wire contacts that have no joint main.
            Dictionary<string, ContactInfo> cpMap = new Dictionary<string, ContactInfo>();
            IEnumerable<MFGConnectorData> cons = ReportQueries.FindConnectorList<MFGConnectorData>(_design);
            foreach (MFGWireData wire in wireList)
            {
                if (!string.IsNullOrEmpty(wire.Pair))
                {
                    if (!pairWireDic.ContainsKey(wire.Pair))
                        pairWireDic.Add(wire.Pair, new List<string>());
                    // Wire names are appended without a duplicate check, so a wire listed twice
                    // appears twice in its pair.
                    pairWireDic[wire.Pair].Add(wire.WIRE);
                }

                #region FromConnector
                double wDia = 0;
                string wLibId = GetWireLibId(wire.MAT, wire.SQUA, wire.COL);
                if (!string.IsNullOrEmpty(wLibId))
                    wDia = GetWireOutsideDiameter(wLibId);

                // Connector Lib ID
                string fConnLibId = "";
                try
                {
                    // First throws when no connector has this name; the catch leaves the library
                    // id empty.
                    fConnLibId = cons.First(c => c.Name == wire.FROM_CONNECTOR).Libraryid;
                }
                catch { }

                string[] fSubMats = wire.F_submat.Split('/');

                // Ends found in jointDic share one ContactInfo per joint key. Other ends get an
                // entry keyed by connector and pin through setNormalCpInfo.
                ContactInfo fromConInfo = jointDic.ContainsKey(wire.FROM_CONNECTOR) ? setJointCpInfo(jointDic[wire.FROM_CONNECTOR], ref cpMap, wire.FROM_CONNECTOR)
                                                                                    : setNormalCpInfo(ref cpMap, wire.FROM_CONNECTOR, wire.PIN_ID1);
                fromConInfo.wireCnt++;
                fromConInfo.ConnectorLibID = fConnLibId;
                // Each wire overwrites the outside diameter, so the entry keeps the last wire's
                // value. CavityPlate is only overwritten when the wire supplies one.
                fromConInfo.wireOutsideDia = wDia;
                fromConInfo.sumOfCSA += StringToDouble(wire.SQUA);
                fromConInfo.subMaterials.AddRange(fSubMats);
                if (!string.IsNullOrEmpty(wire.T1))
                    fromConInfo.CavityPlate = wire.T1;

                if (!fromConInfo.wireNames.Contains(wire.WIRE))
                    fromConInfo.wireNames.Add(wire.WIRE);

                // A wire that is itself a joint key also gets its joint entry registered in the
                // map, without counts being added.
                if (jointDic.ContainsKey(wire.WIRE))
                    setJointCpInfo(jointDic[wire.WIRE], ref cpMap, wire.WIRE);
                #endregion

                #region ToConnector
                // Connector Lib ID
                string tConnLibId = "";
                try
                {
                    tConnLibId = cons.First(c => c.Name == wire.TO_CONNECTOR).Libraryid;
                }
                catch { }

                string[] tSubMats = wire.T_submat.Split('/');

                ContactInfo toConInfo = jointDic.ContainsKey(wire.TO_CONNECTOR) ? setJointCpInfo(jointDic[wire.TO_CONNECTOR], ref cpMap, wire.TO_CONNECTOR)
                                                                                : setNormalCpInfo(ref cpMap, wire.TO_CONNECTOR, wire.PIN_ID2);
                toConInfo.wireCnt++;
                toConInfo.ConnectorLibID = tConnLibId;
                toConInfo.wireOutsideDia = wDia;
                toConInfo.sumOfCSA += StringToDouble(wire.SQUA);
                toConInfo.subMaterials.AddRange(tSubMats);
                if (!string.IsNullOrEmpty(wire.T2))
                    toConInfo.CavityPlate = wire.T2;

                if (!toConInfo.wireNames.Contains(wire.WIRE))
                    toConInfo.wireNames.Add(wire.WIRE);
                #endregion
            }

            // Cavity+PinID 대응 Contact 들의 No를 계산한다.
            int No = 1;
            // Numbers run from 1 in the map's enumeration order. Skipped entries keep their
            // existing No.
            foreach (ContactInfo info in cpMap.Values)
            {
                // Joint 하지 않고 단일 와이어 연결된 Port는 표시하지 않는다.
                if (string.IsNullOrEmpty(info.jointMain) && info.wireCnt == 1)
                    continue;

                info.No = No;
                No++;
            }

            return cpMap;
        }

        /// <summary>
        /// Joint Main이 Connector인 경우의 Pin을 맵에 추가한 다음 가공한다.
        /// Joint Main이 Wire인 경우는 그냥 리턴한다.
        /// </summary>
        private static ContactInfo setJointCpInfo(ContactInfo contactInfo, ref Dictionary<string, ContactInfo> cpMap, string contactKey)
        {
            if (cpMap.ContainsKey(contactKey))
                return cpMap[contactKey];

            cpMap.Add(contactKey, contactInfo);
            return contactInfo;
        }
    }
}

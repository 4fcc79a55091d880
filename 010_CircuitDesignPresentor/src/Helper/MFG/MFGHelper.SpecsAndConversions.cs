/*
 * Static helpers for the manufacturing view of a circuit design. They read figures and schematic
 * connectivity from design layers, convert between display strings and numbers, and match wires
 * and connectors against the cached library maps in MFGMemCachedLib. Wire lookups go through
 * GetWireLibId, whose id feeds the diameter, weight and cost getters; GetSegDiameter and
 * GetContactPointsByWireList build on those getters. The cache getters find nothing until those
 * maps are filled: MemCachedSymConnUpdate fills the connector symbol and document caches, and
 * GetWireCost memoizes its results in WireCostMap. Many lookups answer 0, an empty string, null or
 * "Unknown" instead of throwing when data is missing.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Helper.Library;
using CommPackage;
using Lemonade;
using ZenbeNex;
using Lemonade.Mathmatics;
using NetDataPkg;
using NetDataPkg.LibBaseData;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;

namespace CircuitDesignPresentor.Helper.MFG
{
    public static partial class MFGHelper
    {
        /// <summary>
        /// Returns the smallest FitBox.Bottom among the figures, seeding the minimum from the first
        /// element. Null entries after it are skipped, and an empty list gives 0.
        /// </summary>
        public static double GetPtBottom(List<IFigure> fs)
        {
            if (fs.Count == 0) return 0;
            double dbBottom = fs[0].FitBox.Bottom;
            foreach (IFigure f in fs)
            {
                if (f == null) continue;
                if (f.FitBox.Bottom < dbBottom) dbBottom = f.FitBox.Bottom;
            }
            return dbBottom;
        }

        /// <summary>
        /// Indexes the design's wire report rows by wire number. Rows with an empty number are
        /// dropped, and for a repeated number the first row seen is kept. A null design yields null
        /// rather than an empty map.
        /// </summary>
        public static Dictionary<string, MFGWireData> GetWireMap(ICircuitDesign design)
        {
            if (design == null) return null;
            IEnumerable<MFGWireData> wList = ReportQueries.FindWireList<MFGWireData>(design);
            Dictionary<string, MFGWireData> wMap = new Dictionary<string, MFGWireData>();
            foreach (MFGWireData w in wList)
            {
                if (string.IsNullOrEmpty(w.WIRE)) continue;
                if (wMap.ContainsKey(w.WIRE)) continue; // same wire no
                wMap.Add(w.WIRE, w); // wire no, data
            }
            return wMap;
        }

        /// <summary>
        /// Resolves the two nodes a segment joins. Each MatchIds key is looked up as a figure on
        /// the schematic layer and the distinct hits are collected; exactly two are required,
        /// otherwise the result is null. FirstItem and SecondItem follow MatchIds enumeration
        /// order, not position in the drawing.
        /// </summary>
        public static Pair<SchmConn, SchmConn> GetStartEndNodeBySegment(ICircuitDesign design, SegmentFigure segF)
        {
            Pair<SchmConn, SchmConn> rt = new Pair<SchmConn, SchmConn>();
            List<IFigure> linkedF = new List<IFigure>();
            SchmConn segSchm = FindQueries.Schm(design, segF);
            ILayer scLay = AppHelper.GetLayer(design, MfgLayerCategory.Schematic);
            // Keys missing from the layer are ignored, and the Contains check counts a node once
            // even if several keys resolve to it.
            foreach(KeyValuePair<string, string> e in segSchm.MatchIds.ToList())
            {
                IFigure nodeF = scLay.FindFigure(e.Key);
                if (nodeF == null) continue;
                if (!linkedF.Contains(nodeF)) linkedF.Add(nodeF);
            }
            if (linkedF.Count == 2)
            {
                rt.FirstItem = FindQueries.Schm(design, linkedF[0].UniqueName);
                rt.SecondItem = FindQueries.Schm(design, linkedF[1].UniqueName);
            }
            else return null;
            return rt;
        }

        /// <summary>
        /// Gives the next free joint number. For every JointPosition figure on the Joint layer, the
        /// name is read, its first two characters are dropped and the rest is parsed; the largest
        /// value plus one is returned. Two names whose parsed parts are 07 and 12 give 13, and no
        /// parsable names give 1.
        /// </summary>
        public static int GetJointNumber(ICircuitDesign design)
        {
            int reValue = 0;
            ILayer jLay = AppHelper.GetLayer(design, MfgLayerCategory.Joint);
            foreach (IFigure f in jLay.Figures)
            {
                if (f.Tag != null && f.Tag.Equals("JointPosition"))
                {
                    string jName = MFGHelper.GetJointSpName(f);
                    if (string.IsNullOrEmpty(jName)) continue;
                    int number = 0;
                    // A name of exactly two characters leaves an empty string, which fails to
                    // parse and is skipped.
                    string onlyNumberStr = jName.Substring(2);
                    bool isSucceed = Int32.TryParse(onlyNumberStr, out number);
                    if (!isSucceed) continue;
                    if (reValue < number) reValue = number;
                }
            }
            return reValue + 1;
        }

        public static double StringToDouble(string str)
        {
            if (string.IsNullOrEmpty(str)) return 0;
            string rt = str;
            if (rt[0] == '+') rt = rt.Remove(0, 1);
            try
            {
                return Convert.ToDouble(rt.Replace("(", "").Replace(")", "").Replace(",", ""));
            }
            catch
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Formats a number for display with thousands separators: no decimals by default, two when
        /// point is set, and a plus prefix on positive values when expressPlus is set. Zero always
        /// gives an empty string. With comma grouping, 1234.567 gives "1,235", "1,234.57" with
        /// point, or "+1,235" with expressPlus. StringToDouble reads these strings back.
        /// </summary>
        public static string DoubleToString(double d, bool expressPlus = false, bool point = false)
        {
            if (d == 0) return "";
            try
            {
                string rt = String.Format("{0:n0}", d);
                if (point) rt = String.Format("{0:n2}", d);
                if (expressPlus && d > 0) return "+" + rt;
                return rt;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Decides which side a joint's routes leave from. For each end node, the route segments
        /// from the joint to that end are matched against the segments attached to the joint. Each
        /// such two-ended segment gives the neighbor node on its far side, and the neighbor's
        /// position relative to the joint casts one vote. Votes on only one side decide the answer;
        /// no votes, or votes on both sides, give "Unknown".
        /// </summary>
        public static string GetJointDirect(ICircuitDesign design, SchmConn jNodeSchm, List<SchmConn> eNodeSchms)
        {
            ILayer scLay = AppHelper.GetLayer(design, MfgLayerCategory.Schematic);
            ILayer segLay = AppHelper.GetLayer(design, MfgLayerCategory.Segment);
            IFigure jF = scLay.FindFigure(jNodeSchm.Id);
            if (jF == null) return "Unknown";
            int rCnt = 0, lCnt = 0;
            foreach (SchmConn eSchm in eNodeSchms)
            {
                List<string> routeSegs = FindQueries.RouteSegments(design, jNodeSchm, eSchm);
                foreach (string segId in jNodeSchm.AttachSegmentSchmIds)
                {
                    if (routeSegs.Contains(segId))
                    {
                        IFigure segF = segLay.FindFigure(segId);
                        if (segF == null) continue;
                        SchmConn segSchm = FindQueries.Schm(design, segF);
                        if (segSchm == null) continue;
                        // Segments that do not join exactly two nodes are ignored. The neighbor is
                        // whichever match key is not the joint's own id.
                        if (segSchm.MatchIds.Count.Equals(2))
                        {
                            string matchNodeId = string.Empty;
                            if (jNodeSchm.Id.Equals(segSchm.MatchIds.ToList()[0].Key)) matchNodeId = segSchm.MatchIds.ToList()[1].Key;
                            else matchNodeId = segSchm.MatchIds.ToList()[0].Key;
                            SchmConn matchSchm = FindQueries.Schm(design, matchNodeId);
                            IFigure cF = matchSchm == null ? null : scLay.FindFigure(matchSchm.Id);
                            // A missing neighbor aborts the whole decision with "Unknown", even if
                            // votes were already counted.
                            if (matchSchm == null || cF == null) return "Unknown";
                            double angl = ZenbeNex.Util.GeometryUtil.GetAngle(new PointD(jF.FitBox.CenterX, jF.FitBox.CenterY), new PointD(cF.FitBox.CenterX, cF.FitBox.CenterY));
                            // Only an exact 90 or 270 angle counts as vertical; any other angle,
                            // diagonals included, is judged by X. A neighbor with larger Y, or
                            // with X not less than the joint's, adds to lCnt, which ends as
                            // "Right"; the opposite adds to rCnt, which ends as "Left".
                            if (angl == 90 || angl == 270) // Up or Down
                            {
                                if (cF.FitBox.CenterY > jF.FitBox.CenterY) lCnt++;
                                else rCnt++;
                            }
                            else
                            {
                                if (cF.FitBox.CenterX < jF.FitBox.CenterX) rCnt++;
                                else lCnt++;
                            }
                        }
                    }
                }
            }
            // Mixed votes already return "Unknown" here, so the later branches see only one
            // nonzero counter, and the comparison just picks the side that was counted.
            if ((lCnt == 0 && rCnt == 0) || (lCnt > 0 && rCnt > 0)) return "Unknown";
            else if (lCnt > rCnt) return "Right";
            else return "Left";
        }

        /// <summary>
        /// Reads a joint's displayed name from the Text of the first child TextFigure whose Tag
        /// string is JointSpName. A non-compound figure, one without children, or one with no
        /// tagged text gives null.
        /// </summary>
        public static string GetJointSpName(IFigure jointF)
        {
            if (jointF == null) return null;
            CompoundFigure cJointF = jointF as CompoundFigure;
            if (cJointF == null || cJointF.Figures == null) return null;
            foreach (IFigure f in cJointF.Figures)
            {
                TextFigure txtF = f as TextFigure;
                if (txtF == null) continue;
                if (txtF.Tag != null && txtF.Tag.ToString() == "JointSpName") return txtF.Text;
            }
            return null;
        }

        /// <summary>
        /// Returns the cost and weight of the first ETC entry, in dictionary order, whose material
        /// and color match and whose cross-section equals csa exactly. Any missing map or
        /// entry yields null.
        /// </summary>
        public static Pair<double, double> GetLibWirePhysicalataByWireInfo(string type, string mat, string color, double csa)
        {
            string resId = string.Empty;
            Dictionary<string, ETCData> etcMap = DBCommand.GetETCDatas(type);
            Dictionary<string, PhysicalData> phyMap = DBCommand.GetPhysicalDatas(type);
            Dictionary<string, LibraryBasis> costMap = DBCommand.GetLibraryBasisByType(type);
            if (etcMap.Count == 0 || phyMap.Count == 0 || costMap.Count == 0) return null;
            // Each material and color match overwrites resId, so the loop stops at the first entry
            // whose CSA also matches. If none does, resId is left at the last match and the CSA
            // check below returns null.
            for (int i = 0; i < etcMap.Values.Count; i++)
            {
                if (etcMap.Values.ToList()[i].Material.Equals(mat) && etcMap.Values.ToList()[i].Color.Equals(color))
                {
                    resId = etcMap.Values.ToList()[i].Id;
                    // A matching entry with an empty Id ends the search at once with null.
                    if (string.IsNullOrEmpty(resId)) return null;
                    if (phyMap.ContainsKey(resId) && phyMap[resId].CSA.Equals(csa)) break;
                }
            }
            if (!costMap.ContainsKey(resId) || !phyMap.ContainsKey(resId)) return null;
            if (phyMap[resId].CSA.Equals(csa)) return new Pair<double, double>(costMap[resId].Cost, phyMap[resId].Weight); 
            return null;
        }

        /// <summary>
        /// Collects public property names depth-first into names. A property whose value is an
        /// IList is not listed itself; its elements are recursed into and their property names
        /// merged in. A getter that throws counts as a null value, so its name is still listed, and
        /// Contains keeps each name once. For an object with Name and Items, where Items holds
        /// objects with Id, the result holds Name and Id; an empty list adds nothing.
        /// </summary>
        private static void GetPropertyNames_reculsive(object obj, ref List<string> names)
        {
            if (obj == null) return;
            Type objType = obj.GetType();
            // Get the type
            PropertyInfo[] sP = objType.GetProperties();
            foreach (PropertyInfo prop in sP)
            {
                object str_obj = null;
                try { str_obj = prop.GetValue(obj, null); }
                catch { }
                System.Collections.IList s_list = str_obj as System.Collections.IList;
                if (s_list != null)
                {
                    foreach (object str in s_list)
                    {
                        GetPropertyNames_reculsive(str, ref names);
                    }
                }
                else
                {
                    if (!names.Contains(prop.Name)) names.Add(prop.Name);
                }
            }
        }

        /// <summary>
        /// Entry point for the recursive collector; a null object gives an empty list.
        /// </summary>
        public static List<string> GetPropertyNames(object obj)
        {
            List<string> rt = new List<string>();
            GetPropertyNames_reculsive(obj, ref rt);
            return rt;
        }

        /// <summary>
        /// Returns the value of the first public property whose name matches exactly, case
        /// included. A getter that throws is swallowed, and no successful match yields null.
        /// </summary>
        public static object GetPropertyValue(object obj, string name)
        {
            Type objType = obj.GetType();
            // Get the type
            PropertyInfo[] sP = objType.GetProperties();
            foreach (PropertyInfo prop in sP)
            {
                try
                {
                    if (prop.Name == name)
                    {
                        return prop.GetValue(obj, null);
                    }
                }
                catch { }
            }
            return null;
        }

        /// <summary>
        /// Fills an array of the given length from Random.Next, which includes min and excludes
        /// max, so (3, 1, 4) yields three values from 1 to 3. When min equals max, every value is
        /// min.
        /// </summary>
        public static int[] GetRandomInt(int length, int min, int max)
        {
            int[] rt = new int[length];
            int tmp = 0;
            Random rand = new Random();
            for (int i = 0; i < rt.Length; i++)
            {
                tmp = rand.Next(min, max);
                rt[i] = tmp;
            }
            return rt;
        }

        /// <summary>
        /// Finds a library wire id by narrowing the cached maps in three passes: physical entries
        /// whose CSA equals the parsed sq exactly, then the ETC entries among them with color col,
        /// then the first of those whose material equals mat. If no material matches, mat is cut at
        /// its last "T_" and retried, then cut at its last "_BS" and retried. Remove drops
        /// everything from the marker on, so "XT_Y" becomes "X". An empty mat or sq, a null cache
        /// map, or no match returns an empty string.
        /// </summary>
        public static string GetWireLibId(string mat, string sq, string col)
        {
            string reValue = string.Empty;
            Dictionary<string, LibraryBasis> libMap = MFGMemCachedLib.LibWire;
            Dictionary<string, PhysicalData> libPhyMap = MFGMemCachedLib.LibWirePhysical;
            Dictionary<string, ETCData> libEtcMap = MFGMemCachedLib.LibWireETC;
            if (string.IsNullOrEmpty(mat) || string.IsNullOrEmpty(sq)) return reValue;
            if (libMap == null || libPhyMap == null || libEtcMap == null) return reValue;
            // sq passes through StringToDouble, so commas are dropped rather than read as decimal
            // separators. Unparsable text becomes 0 and matches only zero-CSA entries.
            double csa = StringToDouble(sq);
            List<string> sameSquaIdList = new List<string>();
            foreach (PhysicalData p in libPhyMap.Values)
            {
                if (p.CSA != csa) continue;
                sameSquaIdList.Add(p.Id);
            }
            List<string> sameSquaColorList = new List<string>();
            foreach (var mValue in libEtcMap.Values)
            {
                ETCData option = mValue;
                if (!sameSquaIdList.Contains(option.Id)) continue;
                if (option.Color != col) continue;
                sameSquaColorList.Add(option.Id);
            }
            foreach (var mValue in libEtcMap.Values)
            {
                ETCData option = mValue;
                if (!sameSquaColorList.Contains(option.Id)) continue;
                if (option.Material == mat) return option.Id;
            }
            // The fallback searches reuse the CSA and color list, so only the material requirement
            // is relaxed.
            if (mat.Contains("T_")) // Teflon CutOff
            {
                string matWithoutT = mat.Remove(mat.LastIndexOf("T_"));
                foreach (var mValue in libEtcMap.Values)
                {
                    ETCData option = mValue;
                    if (!sameSquaColorList.Contains(option.Id)) continue;
                    if (option.Material == matWithoutT) return option.Id;
                }
            }
            if (mat.Contains("_BS")) // Blue Dot
            {
                string matWithoutT = mat.Remove(mat.LastIndexOf("_BS"));
                foreach (var mValue in libEtcMap.Values)
                {
                    ETCData option = mValue;
                    if (!sameSquaColorList.Contains(option.Id)) continue;
                    if (option.Material == matWithoutT) return option.Id;
                }
            }
            return reValue;
        }

        /// <summary>
        /// Outside diameter for a wire row, resolved through GetWireLibId; 0.0 when no library wire
        /// matches.
        /// </summary>
        public static double GetWireOutsideDiameter(MFGWireData w)
        {
            string libId = GetWireLibId(w.MAT, w.SQUA, w.COL);
            if (string.IsNullOrEmpty(libId)) return 0.0;
            return GetWireOutsideDiameter(libId);
        }

        /// <summary>
        /// Reads the cached physical outside diameter for a library id, or 0.0 when the id is not
        /// cached.
        /// </summary>
        public static double GetWireOutsideDiameter(string libId)
        {
            if (!MFGMemCachedLib.LibWirePhysical.ContainsKey(libId)) return 0.0;
            return MFGMemCachedLib.LibWirePhysical[libId].OutsideDiameter;
        }

        /// <summary>
        /// Cached physical weight of the matching library wire, or 0.0 when no id resolves or the
        /// id has no physical entry.
        /// </summary>
        public static double GetWireWeight(MFGWireData w)
        {
            string libId = GetWireLibId(w.MAT, w.SQUA, w.COL);
            if (string.IsNullOrEmpty(libId)) return 0.0;
            if (!MFGMemCachedLib.LibWirePhysical.ContainsKey(libId)) return 0.0;
            return MFGMemCachedLib.LibWirePhysical[libId].Weight;
        }

        /// <summary>
        /// Memoizes the library wire cost in WireCostMap under the key mat+sq+col. Only costs that
        /// are found get stored, so a wire with no library match is looked up again on every call
        /// and reports 0.0.
        /// </summary>
        public static double GetWireCost(string mat, string sq, string col)
        {
            if (WireCostMap.ContainsKey(mat + sq + col)) return WireCostMap[mat + sq + col];
            string libId = GetWireLibId(mat, sq, col);
            if (string.IsNullOrEmpty(libId)) return 0.0;
            double cost = MFGMemCachedLib.LibWire[libId].Cost;
            WireCostMap.Add(mat + sq + col, cost);
            return cost;
        }

        /// <summary>
        /// Cached physical weight for the connector's library id. A null connector, an empty id or
        /// an uncached id gives 0.0.
        /// </summary>
        public static double GetConnectorWeight(MFGConnectorData c)
        {
            if (c == null) return 0.0;
            if (string.IsNullOrEmpty(c.Libraryid)) return 0.0;
            if (!MFGMemCachedLib.LibConnPhysical.ContainsKey(c.Libraryid)) return 0.0;
            return MFGMemCachedLib.LibConnPhysical[c.Libraryid].Weight;
        }

        /// <summary>
        /// Cached library cost for the connector, with the same 0.0 fallbacks as
        /// GetConnectorWeight.
        /// </summary>
        public static double GetConnectorCost(MFGConnectorData c)
        {
            if (c == null) return 0.0;
            if (string.IsNullOrEmpty(c.Libraryid)) return 0.0;
            if (!MFGMemCachedLib.LibConn.ContainsKey(c.Libraryid)) return 0.0;
            return MFGMemCachedLib.LibConn[c.Libraryid].Cost;
        }

        /// <summary>
        /// Estimates a bundle diameter for a segment. Plain wires (no Pair or no WireType) add d
        /// squared to innerValue and d to innerValue2. ShieldCore and Ethernet wires only raise
        /// innerWireCnt. For other typed pairs, only the first wire seen of each Pair counts, its
        /// diameter scaled by about 1.8 for Twist or Twisted, 2.0 for PRET, and 1.0 otherwise.
        /// Jointed segments add 8.5 under the root and 2.0 to the linear sum.
        /// </summary>
        public static double GetSegDiameter(List<MFGWireData> segWires, bool isJointed)
        {
            List<string> disTwistPair = new List<string>();
            double twistDia = 1.7999999523162842; // Wire Library ThinTwistetPair Diameter
            double pretDia = 2.0; // Wire Library PreT Diameter
            double innerValue = 0;
            double innerValue2 = 0;
            int innerWireCnt = 0; // Only for ShieldCore and Ethernet Cable
            foreach (MFGWireData w in segWires)
            {
                double diaTmp = GetWireOutsideDiameter(w);
                if (string.IsNullOrEmpty(w.Pair) || string.IsNullOrEmpty(w.WireType))
                {
                    innerValue += Math.Pow(diaTmp, 2); // 단선이면 
                    innerValue2 += diaTmp;
                } // Stand Alone Simple Cable
                else
                {
                    if (w.WireType.Equals("ShieldCore") || w.WireType.Equals("Ethernet"))
                    {
                        innerWireCnt++;
                    }
                    else if (!disTwistPair.Contains(w.Pair))
                    {
                        double multiValue = 1.0;
                        if (w.WireType.Equals("Twist") || w.WireType.Equals("Twisted")) multiValue = twistDia;
                        if (w.WireType.Equals("PRET")) multiValue = pretDia;
                        innerValue += Math.Pow(multiValue * diaTmp, 2);
                        innerValue2 += multiValue * diaTmp;
                        disTwistPair.Add(w.Pair);
                    }
                }
            }
            double sqrtAdd = isJointed ? 8.5 : 0; // Shrink Tube OutsideDia * 2
            double sqrtAdd2 = isJointed ? 2.0 : 0; // Shrink Tube OutsideDia * 2
            int wireCnt = segWires.Count;
            // sqrtMulti uses the total row count, including second pair wires and shield cores: 3
            // rows give 1.25, 23 to 75 give 1.35, and anything else 1.3.
            double sqrtMulti = wireCnt == 3 ? 1.25 : 23 <= wireCnt && wireCnt <= 75 ? 1.35 : 1.3; // Layout  Condition
            double reValue = 0.0;
            // With fewer than three rows left after removing ShieldCore and Ethernet, the
            // diameters simply add, so an empty list returns only the joint allowance. Otherwise
            // the root of the squares is scaled and floored at the first two rows' diameters plus
            // the allowance. For three plain 2.0 wires, not jointed: sqrt(12) = 3.46, times 1.25 =
            // 4.33, which is above the 4.0 floor, so the result is 4.33.
            if (wireCnt - innerWireCnt < 3) // Using Same Wire Outside Diameter * Wire Count
            {
                reValue = innerValue2 + sqrtAdd2;
            }
            else
            {
                reValue = Math.Sqrt(innerValue + sqrtAdd) * sqrtMulti;
                double minRad = GetWireOutsideDiameter(segWires[0]) + GetWireOutsideDiameter(segWires[1]) + sqrtAdd2;
                if (minRad > reValue) reValue = minRad;
            }            
            return reValue;
        }

        /// <summary>
        /// Comparison for sorting wires by outside diameter, largest first; equal diameters compare
        /// as 0.
        /// </summary>
        private static int wireDiaSort(MFGWireData w1, MFGWireData w2)
        {
            double w1Dia = GetWireOutsideDiameter(w1);
            double w2Dia = GetWireOutsideDiameter(w2);
            if (w1Dia > w2Dia) return -1;
            else if (w2Dia > w1Dia) return 1;
            return 0;
        }

        /// <summary>
        /// Fills MFGMemCachedLib.SymConn and DocConn for the distinct non-empty connector library
        /// ids. Each id's symbol figure containers are fetched from the database. When any exist,
        /// the first container is cached and its key is used to load the SymbolDocument from the
        /// SYMBOL table for the MFG app. Existing cache entries are kept, though the queries still
        /// run for them. The elapsed time is written to Debug output.
        /// </summary>
        public static void MemCachedSymConnUpdate(List<MFGConnectorData> connList)
        {
            Stopwatch w = new Stopwatch();
            w.Start();
            List<string> connLibIds = new List<string>();
            foreach (MFGConnectorData conn in connList)
            {
                if (conn.Libraryid.Equals(string.Empty)) continue;
                if (!connLibIds.Contains(conn.Libraryid)) connLibIds.Add(conn.Libraryid);
            }
            
            foreach (string cId in connLibIds)
            {
                Dictionary<string, BasicFigureContainer> symFMap = DBCommand.GetMainSymbolFcMapByLibraryId(cId);
                if (symFMap.Count > 0)
                {
                    // ToList()[0] and First() read the same first entry, so the cached container
                    // and document belong to one symbol.
                    if (!MFGMemCachedLib.SymConn.ContainsKey(cId)) MFGMemCachedLib.SymConn.Add(cId, symFMap.ToList()[0].Value);
                    SymbolDocument symDoc = Network.NetObjGetter.FindOneDocument<SymbolDocument>(
                        NetDataPkg.Tables.SYMBOL, symFMap.First().Key, CommPackage.Apps.MFG.ToString());
                    if (symDoc != null)
                    {
                        if (!MFGMemCachedLib.DocConn.ContainsKey(cId)) MFGMemCachedLib.DocConn.Add(cId, symDoc);
                    }
                }
            }
            Debug.WriteLine(new StringBuilder().Append(connLibIds.Count()).Append("개 커넥터 로딩시간: ").Append(w.Elapsed.ToString()));
            w.Stop();
            w = null;
        }

        /// <summary>
        /// Builds contact points for both ends of every wire. An end whose connector name is a
        /// jointDic key shares that joint's ContactInfo under the connector name; any other end
        /// gets a NORMAL entry keyed connector|pin. Each end adds one to wireCnt, adds the parsed
        /// SQUA to sumOfCSA, appends the '/'-split sub-materials and records the wire name.
        /// ConnectorLibID, wireOutsideDia and a non-empty cavity plate are overwritten by the
        /// latest wire. pairWireDic belongs to the caller and keeps accumulating wire numbers per
        /// Pair.
        /// </summary>
        public static Dictionary<string, ContactInfo> GetContactPointsByWireList(ICircuitDesign _design, IEnumerable<MFGWireData> wireList,
            ref Dictionary<string, List<string>> pairWireDic ,Dictionary<string, ContactInfo> jointDic)
        {
            Dictionary<string, ContactInfo> reMap = new Dictionary<string, ContactInfo>();
            IEnumerable<MFGConnectorData> connList = ReportQueries.FindConnectorList<MFGConnectorData>(_design);
            foreach (MFGWireData wire in wireList)
            {
                if (!string.IsNullOrEmpty(wire.Pair))
                {
                    if (!pairWireDic.ContainsKey(wire.Pair)) pairWireDic.Add(wire.Pair, new List<string>());
                    pairWireDic[wire.Pair].Add(wire.WIRE);
                }

                double wDia = 0.0;
                string wireLibId = GetWireLibId(wire.MAT, wire.SQUA, wire.COL);
                if (!string.IsNullOrEmpty(wireLibId)) wDia = GetWireOutsideDiameter(wireLibId);

                string fromCavityName = string.Empty;
                // The connector whose Wireno equals the from-connector name supplies the library
                // id. When none matches, First throws and the id stays empty.
                try { fromCavityName = connList.First(conn => conn.Wireno == wire.FROM_CONNECTOR).Libraryid; }
                catch{}
                // An empty F_submat still adds one empty string to subMaterials.
                string[] rtFSubMaterials = wire.F_submat.Split('/');
                // ContactInfo objects from jointDic go into reMap as the same instances, so the
                // updates below also change the caller's jointDic entries.
                ContactInfo fcInfo = jointDic.ContainsKey(wire.FROM_CONNECTOR) ? setJointCpInfo(jointDic[wire.FROM_CONNECTOR],
                    ref reMap, wire.FROM_CONNECTOR) : setNormalCpInfo(ref reMap, wire.FROM_CONNECTOR, wire.PIN_ID1);
                fcInfo.wireCnt += 1;
                fcInfo.ConnectorLibID = fromCavityName;
                fcInfo.wireOutsideDia = wDia;
                fcInfo.sumOfCSA += StringToDouble(wire.SQUA);                
                fcInfo.subMaterials.AddRange(rtFSubMaterials);
                if (!string.IsNullOrEmpty(wire.T1)) fcInfo.CavityPlate = wire.T1;
                if (!fcInfo.wireNames.Contains(wire.WIRE)) fcInfo.wireNames.Add(wire.WIRE);
                // A wire whose own number is a jointDic key also registers that joint in reMap,
                // without adding any counts to it.
                if (jointDic.ContainsKey(wire.WIRE)) setJointCpInfo(jointDic[wire.WIRE], ref reMap, wire.WIRE);

                string toCavityName = string.Empty;
                try { toCavityName = connList.First(conn => conn.Wireno == wire.TO_CONNECTOR).Libraryid; }
                catch {}
                string[] rtTSubMaterials = wire.T_submat.Split('/');
                ContactInfo tcInfo = jointDic.ContainsKey(wire.TO_CONNECTOR) ? setJointCpInfo(jointDic[wire.TO_CONNECTOR],
                    ref reMap, wire.TO_CONNECTOR) : setNormalCpInfo(ref reMap, wire.TO_CONNECTOR, wire.PIN_ID2);
                tcInfo.wireCnt += 1;
                tcInfo.ConnectorLibID = toCavityName;
                tcInfo.wireOutsideDia = wDia;
                tcInfo.sumOfCSA += StringToDouble(wire.SQUA);                
                tcInfo.subMaterials.AddRange(rtTSubMaterials);
                if (!string.IsNullOrEmpty(wire.T2)) tcInfo.CavityPlate = wire.T2;
                if (!tcInfo.wireNames.Contains(wire.WIRE)) tcInfo.wireNames.Add(wire.WIRE);
            }
            // Numbers entries from 1 in the map's enumeration order. Entries with an empty
            // jointMain and a single wire are skipped and keep their existing No. For A|1 with two
            // wires, followed by B|3 and C|2 with one each, only A|1 gets No 1.
            int cnt = 1;
            foreach (ContactInfo c in reMap.Values)
            {
                if (string.IsNullOrEmpty(c.jointMain) && c.wireCnt == 1) continue;
                c.No = cnt;
                cnt++;
            }
            return reMap;
        }

        /// <summary>
        /// Returns the entry already stored under contactKey, otherwise stores contactInfo there;
        /// when the key exists, the passed object is ignored.
        /// </summary>
        private static ContactInfo setJointCpInfo(ContactInfo contactInfo, ref Dictionary<string, ContactInfo> cpMap, string contactKey)
        {
            if (cpMap.ContainsKey(contactKey)) return cpMap[contactKey];
            else
            {
                cpMap.Add(contactKey, contactInfo);
                return contactInfo;
            }
        }

        /// <summary>
        /// Gets or creates the NORMAL contact point for one connector pin, keyed by connector name,
        /// '|' and pin, so wires ending on the same pin share it.
        /// </summary>
        private static ContactInfo setNormalCpInfo(ref Dictionary<string, ContactInfo> cpMap, string connLoc, string connPin)
        {
            string contactKey = connLoc + "|" + connPin;
            if (cpMap.ContainsKey(contactKey)) return cpMap[contactKey];
            else
            {
                ContactInfo newCp = new ContactInfo();
                newCp.Type = "NORMAL";
                newCp.ConnLoc = connLoc;
                newCp.CavityNo = connPin;
                cpMap.Add(contactKey, newCp);
                return newCp;
            }
        }
    }
}

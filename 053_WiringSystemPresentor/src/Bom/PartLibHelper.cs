/*
 * Looks up wiring parts in a MongoDB part library and turns wire, cavity, seal, terminal,
 * special-wire, shrink-tube and tube data into part documents or generated part-number strings.
 * Every member of PartLibHelper is static. Database handles, collection handles and per-table
 * record caches are created on first use and kept in static dictionaries until ClearCaches resets
 * them. Most lookups first try a dictionary keyed by a string built from the inputs, then query a
 * collection through GetDbTable and GetRecordFromCache, and store a found result back. Failures
 * come back as null with an error message from the MFG message library, or as marker strings such
 * as "?S_TUBE", "?MAT:" and "?COL:".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using MongoDB.Driver;
using MongoDB.Driver.Builders;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;

using Lemonade;
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)

using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Connectivity;
using WiringSystem.Presentor.Management;
using WiringSystem.Model.Foundation;

namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// All state lives in static fields, so within one process every caller sees results cached by
    /// earlier callers until ClearCaches runs.
    /// </summary>
    public static class PartLibHelper
    {
        /// <summary>
        /// Library database handle, created by the first GetDatabase call; ClearCaches sets it to
        /// null and reconnects at once.
        /// </summary>
        private static MongoDatabase m_LibDB = null;
        /// <summary>
        /// Management database, used only for the Cooperation table; set once by
        /// GetCooperationDatabase and not reset by ClearCaches.
        /// </summary>
        private static MongoDatabase m_ManageDB = null;

        /// <summary>
        /// Collection handles by table name, filled by GetDbTable; the field is readonly but
        /// ClearCaches empties its contents.
        /// </summary>
        private static readonly Dictionary<string, MongoCollection<BsonDocument>> m_tableMap = new Dictionary<string,MongoCollection<BsonDocument>>();
        /// <summary>
        /// Per-table record caches keyed by document id; values may be null because
        /// GetRecordFromCache also stores misses.
        /// </summary>
        private static Dictionary<string, Dictionary<string, BsonDocument>> m_tableCaches = new Dictionary<string, Dictionary<string, BsonDocument>>();
        /// <summary>
        /// Terminal results keyed by MakeTerminalKey; only non-null lookups are stored, so failed
        /// searches run again.
        /// </summary>
        private static Dictionary<string, BsonDocument> m_terminalMap = new Dictionary<string, BsonDocument>();
        /// <summary>
        /// Special-wire results for sorted multi-core sets, keyed by MakeMultiCoreWireKey over the
        /// sorted wires.
        /// </summary>
        private static Dictionary<string, BsonDocument> m_shieldMap = new Dictionary<string, BsonDocument>();
        /// <summary>
        /// Hybrid special-wire results keyed by MakeMultiCoreWireKey over the wires in the caller's
        /// order.
        /// </summary>
        private static Dictionary<string, BsonDocument> m_hybridWireMap = new Dictionary<string, BsonDocument>();
        /// <summary>
        /// Shield special wires matched to one wire, keyed as MAT, a bar and the CSA text.
        /// </summary>
        private static Dictionary<string, BsonDocument> m_SLDTWireMap = new Dictionary<string, BsonDocument>();
        /// <summary>
        /// General-wire records keyed by MakeWireKey (CSA then material).
        /// </summary>
        private static Dictionary<string, BsonDocument> m_wireMap = new Dictionary<string, BsonDocument>();

        /// <summary>
        /// One CavityHolder per connector part id, built once by Cavity from that connector's
        /// cavity documents.
        /// </summary>
        private static Dictionary<string, CavityHolder> m_cavityHolderMap = new Dictionary<string, CavityHolder>();
        /// <summary>
        /// Maps a connector internal number to its part id, so repeat lookups skip the connector
        /// query; filled by Connector and Cavity.
        /// </summary>
        private static Dictionary<string, string> m_connectorInternalNumToPartIdMap = new Dictionary<string, string>();

        /// <summary>
        /// Both code maps stay null until InitCodes loads them together from the CustomCode table;
        /// ClearCaches sets them back to null.
        /// </summary>
        private static Dictionary<string, string> m_materialToCodeMap = null;
        private static Dictionary<string, string> m_colorToCodeMap = null;
        /// <summary>
        /// Plating codes treated as gold or silver; filled by the static constructor and never
        /// cleared.
        /// </summary>
        private static Dictionary<string, string> m_goldOrSilverCodeMap = new Dictionary<string, string>();

        /// <summary>
        /// One builder shared by every key and code method. Each clears it before use, so a result
        /// must be taken with ToString before any other builder method runs; MakeColorCode reuses
        /// it between its own steps.
        /// </summary>
        private static StringBuilder m_stringBuilder = new StringBuilder();
        /// <summary>
        /// Color-code sums keyed by the multi-core wire key, filled by the private GetColorCodeSum
        /// overload.
        /// </summary>
        private static Dictionary<string, int> m_colorCodeSumMap = new Dictionary<string, int>();

        /// <summary>
        /// Shrink-tube candidates grouped by GetShrinkTubeKey; each list is sorted by
        /// CompareShrinkTubeSearchInfo once loading ends.
        /// </summary>
        private static Dictionary<string, List<ShrinkTubeSearchInfo>> m_shrinkTubeMap = new Dictionary<string, List<ShrinkTubeSearchInfo>>();

        /// <summary>
        /// Absolute tolerance for CSA and diameter comparisons: 0.5 and 0.50005 count as equal, but
        /// 0.5 and 0.5002 do not.
        /// </summary>
        private const double TOR = 0.0001;

        /// <summary>
        /// Registers G, V and U as the plating codes that GoldOrSilverPlate reports as gold or
        /// silver.
        /// </summary>
        static PartLibHelper()
        {
            m_goldOrSilverCodeMap.Add("G", "G");
            m_goldOrSilverCodeMap.Add("V", "V");
            m_goldOrSilverCodeMap.Add("U", "U");
        }

        #region ASW10에서 CM-01 요청으로 IDC 연결자 캐비티의 단자는 점퍼선 계산 시에만 사용되서 별도의 Cavity 사용
        /// <summary>
        /// Cached id of the joint cavity; an empty value means it has not been resolved yet.
        /// JointCavityId and GetJointTerminal both fill it.
        /// </summary>
        private static string m_jointCavityId = "";
        /// <summary>
        /// Resolves the cavity whose ParentConnectorId is the id of the connector with internal
        /// number JOINT. Unlike GetJointTerminal, this does not put the cavity record in the cache,
        /// so GetRecordFromCache loads it by id when it is first needed.
        /// </summary>
        public static string JointCavityId
        {
            get
            {
                // ConnectorHousing 테이블의 InternalNumber 필드에 "JOINT" 박혀있고 ConnectorHousing Part _id 값을 별도의 Cavity 테이블의 캐비티 파트가
                // ParentConnectorId 필트로 값을 가지고 있는 형식이다.
                if (!string.IsNullOrEmpty(m_jointCavityId)) return m_jointCavityId;

                MongoCollection<BsonDocument> collConnectorHousing = PartLibHelper.GetDbTable(PartTables.Connector);
                // FindOne takes the first connector whose internal number is exactly JOINT.
                BsonDocument bdConnectorHousing = collConnectorHousing.FindOne(Query.EQ(CommFields.InternalNumber, "JOINT"));
                string connectorPartId = PartGetter.Id(bdConnectorHousing);

                MongoCollection<BsonDocument> collCavity = PartLibHelper.GetDbTable(PartTables.Cavity);
                // The cavity is found through its ParentConnectorId field, not through any list on
                // the connector.
                BsonDocument bdCavity = collCavity.FindOne(Query.EQ(CavityFields.ParentConnectorId, connectorPartId));
                
                // Once the id is stored and not empty, later reads return it without touching the
                // database.
                m_jointCavityId = PartGetter.Id(bdCavity);

                return m_jointCavityId;
            }
        }
        #endregion

        #region Wire Protection Tube

        /// <summary>
        /// Picks the Earth-type shrink tube for a tube code by area. The list under the Earth key
        /// with no color is sorted by AllowMaxValue in ascending order, so the first entry whose
        /// limit is at least the area wins: limits 2.0 and 5.0 with area 3.0 give the 5.0 entry. An
        /// unknown key returns tubeCode unchanged, and an area above every limit returns "?S_TUBE".
        /// </summary>
        public static string GetEarthAttachShrinkTubeInternalNumber(string tubeCode, double area)
        {
            InitShrinkTubeLib();

            string applyType = ApplyShrinkTubeType.Earth.ToString();
            
            string key = GetShrinkTubeKey(applyType, tubeCode, "");
            string errMsg = "?S_TUBE";

            if (!m_shrinkTubeMap.ContainsKey(key)) return tubeCode;

            List<ShrinkTubeSearchInfo> infos = m_shrinkTubeMap[key];

            foreach (var info in infos)
            {
                if (area <= info.AllowMaxValue) return info.InternalNumber;
            }

            return errMsg;
        }

        /// <summary>
        /// Picks a shrink tube for an apply type, tube code and color. Empty or NONE codes go to
        /// the NONE row. Shield tubes are chosen by core count, and every other type by total
        /// cross-section area against AllowMaxValue. A key with no rows returns tubeCode itself,
        /// while rows with no fitting limit return "?S_TUBE".
        /// </summary>
        public static string GetShrinkTubeInternalNumber(ApplyShrinkTubeType applyType, string tubeCode, string colorCode, double sumOfCSA, int numOfShieldCores)
        {
            InitShrinkTubeLib();

            string key = GetShrinkTubeKey(applyType.ToString(), tubeCode, colorCode);

            // 접속부 열수축튜브행 코드가 없는 경우 NONE 코드로 설정된 행장을 찾아본다.
            // 접속부 열수축튜브행 코드가 NONE인 경우의 정행자재가 없으면 치수 경고를 띄어야 하기 때문에
            // 별도의 코드 처리를 해줘야 한다.
            if (IsEmptyJointTubeCode(tubeCode))
            {
                // For non-Earth types an empty code is mapped to the NONE key. An Earth type keeps
                // the empty code, and a NONE code already gives the NONE key.
                if (applyType != ApplyShrinkTubeType.Earth && string.IsNullOrEmpty(tubeCode))
                    key = GetShrinkTubeKey(applyType.ToString(), "NONE", colorCode);

                // Only the first row of the sorted list is used here; "SHIRINKTUBE?" is the marker
                // when the key has no rows.
                if(m_shrinkTubeMap.ContainsKey(key)) return m_shrinkTubeMap[key][0].InternalNumber;
                else return "SHIRINKTUBE?";
            }

            string errMsg = "?S_TUBE";

            // No library row exists for this combination, so the tube code itself is passed
            // through as the result.
            if (!m_shrinkTubeMap.ContainsKey(key)) return tubeCode;

            List<ShrinkTubeSearchInfo> infos = m_shrinkTubeMap[key];
            
            // Shield lists are sorted by NumOfCores in ascending order, so the loop finds the
            // smallest core count that holds numOfShieldCores.
            if (applyType == ApplyShrinkTubeType.Shield)
            {
                int lastIndex = infos.Count - 1;
                // 차폐선 열수축튜브의 키값에 포함된 색상코드가 최대값 이상일 경우 해당 색상의 NumOfCor의 최종값을 선정한다.
                // 3개의 심선전극선일 경우 연선 내경이 1.51로 되게 해주어서 열수축 튜브 사이즈를 최소값(최소 사이즈)보다 한단계 키워서 소분해준다.
                foreach (var info in infos)
                {
                    if (info.NumOfCores >= numOfShieldCores)
                    {
                        // A three-core match with total CSA below 1.51 returns infos[1], the
                        // second row by core count, whichever row matched; any other match returns
                        // the matched row.
                        if (info.NumOfCores == 3 && sumOfCSA < 1.51)
                            return infos[1].InternalNumber;
                        else
                            return info.InternalNumber;
                    }
                }

                // 조건에 만족된 색상 코드가 없는 경우 최대값의 정행자재의 코드를 반환해준다.
                // The largest entry is returned here whatever the total CSA.
                return infos[lastIndex].InternalNumber;
            }

            // Non-shield lists are sorted by AllowMaxValue in ascending order, so this returns the
            // smallest tube whose limit covers sumOfCSA. Limits 2.0, 4.0 and 8.0 with a sum of 3.1
            // give the 4.0 row; a sum of 9.0 falls through to the error marker.
            foreach (var info in infos)
            {
                if (sumOfCSA <= info.AllowMaxValue) return info.InternalNumber;
            }

            return errMsg;
        }

        /// <summary>
        /// True for null, empty or exactly "NONE"; the comparison is case-sensitive.
        /// </summary>
        public static bool IsEmptyJointTubeCode(string tubeCode)
        {
            if (string.IsNullOrEmpty(tubeCode) || tubeCode.Equals("NONE"))
                return true;
            return false;
        }

        //저장된 G, V, U 도금이면 true 반환
        private static bool GoldOrSilverPlate(string mat)
        {
            // Checks membership in the static G/V/U map. The terminal searches never pass null
            // here, because they default empty plating to B first.
            return m_goldOrSilverCodeMap.ContainsKey(mat);
        }

        /// <summary>
        /// Empty and "T" both count as tin, so a wire with no plating code is treated as tin here.
        /// </summary>
        private static bool IsTinPlate(string mat)
        {
            if (String.IsNullOrEmpty(mat))
                return true;
            else if (mat.Equals("T"))
                return true;
            return false;
        }
        
        /// <summary>
        /// Loads every shrink-tube row once. The map counts as loaded when it has any entry, so an
        /// empty table is queried again on every call.
        /// </summary>
        private static void InitShrinkTubeLib()
        {
            if (m_shrinkTubeMap.Count > 0) return;

            m_shrinkTubeMap = new Dictionary<string, List<ShrinkTubeSearchInfo>>();

            MongoCollection<BsonDocument> coll = PartLibHelper.GetDbTable(PartTables.ShrinkTube);
            // FindAll reads the whole table into memory; each row joins the list for its apply
            // type, category code and color key.
            List<BsonDocument> bdShrinkTubes = new List<BsonDocument>(coll.FindAll());

            foreach (BsonDocument bdShrinkTube in bdShrinkTubes)
            {
                string applyType = ShrinkTubeGetter.ApplyType(bdShrinkTube);
                string categoryCode = ShrinkTubeGetter.CategoryCode(bdShrinkTube);
                string colorCode = PartGetter.ColorCode(bdShrinkTube);
                
                // Rows whose apply types differ only in letter case share a key, because
                // GetShrinkTubeKey uppercases the type.
                string key = GetShrinkTubeKey(applyType, categoryCode, colorCode);
                
                if (!m_shrinkTubeMap.ContainsKey(key)) m_shrinkTubeMap.Add(key, new List<ShrinkTubeSearchInfo>());
                List<ShrinkTubeSearchInfo> infos = m_shrinkTubeMap[key];
                // NumOfCores is AllowMaxValue converted with Convert.ToInt32, which rounds to the
                // nearest integer with ties to even: 3.0 gives 3 and 2.5 gives 2. Shield rows are
                // matched and sorted on this value.
                int numOfCores = System.Convert.ToInt32(ShrinkTubeGetter.AllowMaxValue(bdShrinkTube));
                double allowMaxValue = ShrinkTubeGetter.AllowMaxValue(bdShrinkTube);
                string internalNumber = PartGetter.InternalNumber(bdShrinkTube);
                string alias = PartGetter.Alias(bdShrinkTube);

                infos.Add(new ShrinkTubeSearchInfo() { ApplyType = applyType, InternalNumber = internalNumber, AllowMaxValue = allowMaxValue, NumOfCores = numOfCores });
            }

            // Sorting after all rows are loaded gives each list the ascending order that the pick
            // loops depend on.
            foreach (List<ShrinkTubeSearchInfo> infos in m_shrinkTubeMap.Values)
            {
                infos.Sort(CompareShrinkTubeSearchInfo);
            }
        }

        /// <summary>
        /// Uppercases only the apply type; tube and color codes are appended as given with no
        /// separator. "Shield", "AB" and "R" give "SHIELDABR".
        /// </summary>
        private static string GetShrinkTubeKey(string applyType, string tubeCode, string colorCode)
        {
            m_stringBuilder.Clear();
            m_stringBuilder.Append(applyType.ToUpper()); m_stringBuilder.Append(tubeCode); m_stringBuilder.Append(colorCode);
            return m_stringBuilder.ToString();
        }

        /// <summary>
        /// 차폐선 열수축튜브부 일경우 numOfcor 로 오름차순, 나머지는 AllowMaxValue로 오름차순
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private static int CompareShrinkTubeSearchInfo(ShrinkTubeSearchInfo x, ShrinkTubeSearchInfo y)
        {
            // The rule is chosen from x's ApplyType alone and needs the exact text SHIELD; any
            // other value, including other letter case, sorts by AllowMaxValue.
            if (x.ApplyType.Equals("SHIELD"))
            {
                if (x.NumOfCores < y.NumOfCores) return -1;
                if (x.NumOfCores > y.NumOfCores) return 1;
                return 0;
            }
            else
            {
                if (x.AllowMaxValue < y.AllowMaxValue) return -1;
                if (x.AllowMaxValue > y.AllowMaxValue) return 1;
                return 0;
            }
        }

        #endregion Wire Protection Tube

        #region Virtual Part Number Related Codes

        /// <summary>
        /// Builds c1, then c2 (or XX when c2 is empty), c3, a dash, c4, the fixed text C01, a dash
        /// and c5. "A", "", "B", "C", "D" give "AXXB-CC01-D".
        /// </summary>
        public static string MakeCommonVirtualPartNumber(string c1, string c2, string c3, string c4, string c5)
        {
            m_stringBuilder.Clear();
            m_stringBuilder.Append(c1);
            m_stringBuilder.Append(string.IsNullOrEmpty(c2) ? "XX" : c2);
            m_stringBuilder.Append(c3);
            m_stringBuilder.Append("-");
            m_stringBuilder.Append(c4);
            m_stringBuilder.Append("C01");
            m_stringBuilder.Append("-");
            m_stringBuilder.Append(c5);

            return m_stringBuilder.ToString();
        }

        /// <summary>
        /// Same layout, but c2 is used as given and the order number is printed with at least three
        /// digits. "A", "B", "C", "D", "E" and 7 give "ABC-D007-E"; 1234 stays "1234".
        /// </summary>
        public static string MakeVirtualPartNumber(string c1, string c2, string c3, string c4, string c5, int orderNumber)
        {
            m_stringBuilder.Clear();
            m_stringBuilder.Append(c1);
            m_stringBuilder.Append(c2);
            m_stringBuilder.Append(c3);
            m_stringBuilder.Append("-"); 
            m_stringBuilder.Append(c4);
            m_stringBuilder.Append(string.Format("{0:000}", orderNumber));
            m_stringBuilder.Append("-");
            m_stringBuilder.Append(c5);

            return m_stringBuilder.ToString();
        }

        /// <summary>
        /// Builds W + material code + square code + color code; material code M, square 0.5 and
        /// color code K give "WM0050K". Returns "?MAT:" plus the material when the material has no
        /// mapping, and "?COL:" plus the colors when any color piece has none.
        /// </summary>
        public static string MakeWireCode(string material, double square, string mixColors, bool bySlash)
        {
            // Material Code Search
            
            InitCodes();

            // The code maps must be loaded before this lookup, which is why InitCodes runs first.
            string matCode = MakeMaterialCode(material);
            if (matCode == null) return "?MAT:" + material;

            string sqrCode = MakeSquareCode(square);

            // Anything from the first underscore on is dropped, so "BR_2" is coded as "BR".
            if ( mixColors.Contains ( "_" ) )
                mixColors = mixColors.Split ( '_' )[ 0 ];

            // The flex flag is set only for material AHEX at a square of exactly 40; it turns the
            // last color-code digit into 1.
            bool isFlex = material == "AHEX" && square == 40;

            // Color Code Search

            string colCode;

            // Materials containing XXX or ZZZ skip the color lookup and always use color code 000.
            if (material.Contains("XXX") || material.Contains("ZZZ"))
                colCode = "000";
            else
                colCode = MakeColorCode(mixColors, bySlash, isFlex);

            if (colCode == null)
                return "?COL:" + mixColors;

            // MakeColorCode used the shared builder, so it is cleared again before the final
            // assembly.
            m_stringBuilder.Clear();
            m_stringBuilder.Append("W");
            m_stringBuilder.Append(matCode);
            m_stringBuilder.Append(sqrCode);
            m_stringBuilder.Append(colCode);

            return m_stringBuilder.ToString();
        }

        /// <summary>
        /// Loads both code maps from the CustomCode table on the first call after start or after
        /// ClearCaches, filtered by the two code-type names. A duplicate CodeId within one type
        /// makes Dictionary.Add throw, which leaves the maps partly filled and no longer null.
        /// </summary>
        private static void InitCodes()
        {
            if (m_materialToCodeMap == null && m_colorToCodeMap == null)
            {
                m_materialToCodeMap = new Dictionary<string, string>();
                m_colorToCodeMap = new Dictionary<string, string>();

                MongoCollection<BsonDocument> coll = PartLibHelper.GetDbTable(PartTables.CustomCode);
                IMongoQuery materialTypeQuery = Query.EQ(CustomCodeFields.Type, WiringSystem.Model.Codes.CodeNames.WireMaterialToGenerationCode);
                IMongoQuery colorTypeQuery = Query.EQ(CustomCodeFields.Type, WiringSystem.Model.Codes.CodeNames.ColorCodeToGenerationCode);
                
                List<BsonDocument> bdMaterials = new List<BsonDocument>(coll.Find(materialTypeQuery));
                List<BsonDocument> bdColors = new List<BsonDocument>(coll.Find(colorTypeQuery));

                foreach (BsonDocument bdMaterial in bdMaterials)
                {
                    string codeId = CustomCodeGetter.CodeId(bdMaterial);
                    string value = CustomCodeGetter.Value(bdMaterial);
                    m_materialToCodeMap.Add(codeId, value);
                }

                foreach (BsonDocument bdColor in bdColors)
                {
                    string codeId = CustomCodeGetter.CodeId(bdColor);
                    string value = CustomCodeGetter.Value(bdColor);
                    m_colorToCodeMap.Add(codeId, value);
                }
            }
        }

        private static string MakeMaterialCode(string material)
        {
            // Returns the trimmed mapped code, or null to signal an unknown material; the lookup
            // is exact and case-sensitive.
            if (m_materialToCodeMap.ContainsKey(material)) return m_materialToCodeMap[material].Trim();
            else return null;
        }

        /// <summary>
        /// Formats the square with at least two integer digits and two decimals, then removes the
        /// decimal point. 0.5 becomes "00.50" and then "0050"; 2.5 gives "0250"; 125.5 gives
        /// "12550".
        /// </summary>
        private static string MakeSquareCode(double square)
        {
            string sqrCode = string.Format("{0:00.00}", square);
            int index = sqrCode.IndexOf('.');

            return sqrCode.Remove(index, 1);
        }

        /// <summary>
        /// Splits the color text into pieces, maps each piece to its code, pads to two pieces with
        /// zeros and adds a flex digit. With bySlash the text is split on '/', so "B/R" gives B and
        /// R. Otherwise each uppercase letter starts a new piece and lowercase letters extend the
        /// last one, so "BLg" gives B and Lg.
        /// </summary>
        private static string MakeColorCode(string mixColors, bool bySlash, bool isFlex)
        {
            List<string> colors = new List<string>();

            if (bySlash) colors = mixColors.Split('/').ToList();
            else
            {
                char[] chars = mixColors.ToArray();
                foreach (char c in chars)
                {
                    int ascii = c;
                    // The first character always opens a piece, even if it is lowercase; ASCII 65
                    // to 90 are the uppercase letters A to Z.
                    if (colors.Count == 0 || (ascii >= 65 && ascii <= 90))
                    {
                        // D followed by G is kept as one piece DG instead of two, so "DGR" yields
                        // DG and R.
                        if (colors.Count > 0 && colors.Last() == "D" && c.ToString() == "G")
                        {
                            var last = colors.Last();
                            m_stringBuilder.Clear();
                            m_stringBuilder.Append(last);
                            m_stringBuilder.Append(c);
                            colors[colors.Count - 1] = m_stringBuilder.ToString();
                        }
                        else
                        {
                            m_stringBuilder.Clear();
                            m_stringBuilder.Append(c);
                            colors.Add(m_stringBuilder.ToString());
                        }
                    }
                    else
                    {
                        var last = colors.Last();
                        m_stringBuilder.Clear();
                        m_stringBuilder.Append(last);
                        m_stringBuilder.Append(c);
                        colors[colors.Count - 1] = m_stringBuilder.ToString();
                    }
                }
            }

            string zeros = "";
            // One piece gets one padding zero and two pieces get none. Three or more pieces give a
            // negative count, so no zeros are added.
            int count = 2 - colors.Count;
            m_stringBuilder.Clear();
            for (int i = 0; i < count; i++)
            {               
                m_stringBuilder.Append("0");
            }
            zeros = m_stringBuilder.ToString();
            
            string colCode = "";
            m_stringBuilder.Clear();

            foreach (string color in colors)
            {
                // Any piece without a mapped code makes the whole color code null, which
                // MakeWireCode reports as ?COL.
                if (!m_colorToCodeMap.ContainsKey(color)) return null;
                
                m_stringBuilder.Append(m_colorToCodeMap[color]);
            }
            colCode = m_stringBuilder.ToString();
            
            // The last digit is 1 for the flex case and 0 otherwise. Codes c1 and c2 for B and R
            // give c1, c2 and then "0"; B alone gives c1, the padding "0" and then "0".
            string bySlashCode = isFlex ? "1" : "0";

            m_stringBuilder.Clear();
            m_stringBuilder.Append(colCode);
            m_stringBuilder.Append(zeros);
            m_stringBuilder.Append(bySlashCode);
            colCode = m_stringBuilder.ToString();

            // Trim removes outer spaces only; spaces inside mapped codes stay.
            return colCode.Trim();
        }

        #endregion Virtual Part Number Related Codes

        //sealpart 파싱 함수는 캐비티 페이지와 부품전개부 두 곳에서 쓰이므로 함수로 대체
        public static PartReturnVal GetSealInternalNumber(BsonDocument cavityDoc, WireList wl,  bool multiBindWire = false)
        {
            // Returns the seal part number for a cavity and wire in a PartReturnVal. An empty
            // InternalNumber with no error means no water seal is needed, while error code ?WSEAL
            // means no seal could be chosen.
            PartReturnVal prv = new PartReturnVal();

            // Missing inputs are reported as ?WSEAL, the same code as a failed search.
            if (cavityDoc == null || wl == null)
            {
                prv.ErrorCode = "?WSEAL";
                prv.ErrorMessage = PartLibErrorKorMessages.GetMessage("?WSEAL");
                return prv;
            }

            string waterproofTypeCode = CavityGetter.WaterproofTypeCode(cavityDoc);

            // Waterproof type W is a water seal and P a pressure seal; both count as sealed for
            // the multi-wire check.
            bool isWaterSeal = (waterproofTypeCode.Equals("W"));
            bool isPressureSeal = (waterproofTypeCode.Equals("P"));

            bool hasSeal = isWaterSeal || isPressureSeal;

            // A sealed cavity cannot take several wires bound together, so this returns ?WSEAL
            // with sub-code NASIM for both W and P cavities.
            if (hasSeal && multiBindWire)
            {
                prv.ErrorCode = "?WSEAL";
                prv.ErrorMessage = PartLibErrorKorMessages.GetMessage("?WSEAL");
                prv.SubErrorCode = "NASIM";
                prv.SubErrorMessage = PartLibErrorKorMessages.GetMessage("NASIM");
                return prv;
            }

            // Cavities that are not W, including P cavities, return an empty part number with no
            // error.
            if (!isWaterSeal)
            {
                prv.InternalNumber = "";
                return prv;
            }

            // Seal ids are tried in the order stored on the cavity, and the first one that fits
            // wins.
            BsonArray sealIds = CavityGetter.Seals(cavityDoc);

            int numOfSeals = sealIds.Count;

            double wireDia = wl.OutsideDiaMeter;
            double wireArea = wl.CrossSectionAreaVal;
            string wireMat = wl.Material;

            for (int i = 0; i < numOfSeals; i++)
            {
                BsonDocument doc = GetRecordFromCache(PartTables.CavitySeal, sealIds[i].AsString);

                // Ids with no record in the seal table are skipped.
                if (doc == null) continue;

                string representNumber = PartGetter.Id(doc);
                double lstand = double.MinValue;
                double rstand = double.MaxValue;
                BsonDocument diameter = CavitySealGetter.OutSideDiameter(doc);
                // The fit window is the seal's outside-diameter range widened by TOR on each side,
                // with strict bounds. A range of 1.2 to 1.6 accepts a 1.6 wire because 1.6 <
                // 1.6001.
                lstand = PartGetter.Min(diameter) - TOR;
                rstand = PartGetter.Max(diameter) + TOR;
                if (lstand < wireDia && wireDia < rstand)
                {
                    string partNumber = PartGetter.InternalNumber(doc);
                    // -ETC is removed and everything from the first [ on is cut, so "S100-ETC[2]"
                    // gives "S100"; a [ at position 0 is kept.
                    if (partNumber.Contains("-ETC"))
                    {
                        partNumber = partNumber.Replace("-ETC", "");
                    }
                    int iEtcIndex = partNumber.IndexOf("[");
                    if (iEtcIndex > 0)
                    {
                        partNumber = partNumber.Substring(0, iEtcIndex);
                    }

                    prv.InternalNumber = partNumber;
                    return prv;
                }
            }

            // Reached when the cavity has no seals or none fits the wire diameter.
            prv.ErrorCode = "?WSEAL";
            prv.ErrorMessage = PartLibErrorKorMessages.GetMessage("?WSEAL");
            return prv;
        }

        /// <summary>
        /// Joins each child core's color codes into one string per core, so codes B and R give
        /// "BR", then sums the strings with GetSumOfColorCode.
        /// </summary>
        public static int GetColorCodeSum(SpecialWire sw)
        {
            List<string> colors = new List<string>();

            foreach (var v in sw.ChildCores)
            {
                string color = "";
                foreach (string c in v.ColorCodes)
                {
                    color += c;
                }
                colors.Add(color);
            }

            return GetSumOfColorCode(colors);
        }

        /// <summary>
        /// Finds a terminal for a wire in a cavity after checking that the cavity exists and
        /// accepts the wire's outside diameter. Results are cached by cavity, wire MAT, CSA and
        /// plating. A cache hit returns with an empty errMsg; failures are not cached, so they are
        /// searched again next time.
        /// </summary>
        public static BsonDocument GetTerminal(string cavityPartId, WireList wire, string wirePLT, out string errMsg, bool acquireMinOrMaxIfHasNoRange = false)
        {
            errMsg = "";

            if (wire == null)
            {
                errMsg = HarnessAppSettings.ErrorMessageLib.MFG.Message(212).Content;
                return null;
            }

            int code = 0;

            #region Validations
            // The cavity cache is shared with the search overload, so this read also serves the
            // later lookup.
            BsonDocument cavity = PartLibHelper.GetRecordFromCache(PartTables.Cavity, cavityPartId);
            // A missing cavity sets 213. CheckCavityAllowDiameter passes for a null cavity, so 214
            // never replaces 213.
            if (cavity == null) code = 213;
            if (!CheckCavityAllowDiameter(cavity, wire.OutsideDiaMeter)) code = 214;

            if (code > 0)
            {
                errMsg = HarnessAppSettings.ErrorMessageLib.MFG.Message(code).Content;
                return null;
            }
            #endregion
            
            // The key joins cavity id, wire MAT, CSA and plating code without separators.
            string key = MakeTerminalKey(cavityPartId, wire, wirePLT);
            if (m_terminalMap.ContainsKey(key))
            {
                return m_terminalMap[key];
            }
            
            // Delegates to the search overload with the wire's CSA and Material.
            BsonDocument term = GetTerminal(cavityPartId, wire.CrossSectionAreaVal, wirePLT, wire.Material, out errMsg, acquireMinOrMaxIfHasNoRange);
            if (term != null)
            {
                m_terminalMap.Add(key, term);
            }
            return term;
        }

        /// <summary>
        /// Looks up a part by its base internal number. Every -ETC is removed and the text from the
        /// first [ on is cut, so "T55-ETC[1]" becomes "T55". Returns the first match of the query,
        /// or null.
        /// </summary>
        public static BsonDocument GetPartforInternalNumber(string _internalNumber, string tableName)
        {
            string internalNumber = _internalNumber.Replace("-ETC", "");
            int etcIndex = internalNumber.IndexOf("[");

            if (etcIndex > 0)
                internalNumber = internalNumber.Substring(0, etcIndex);

            MongoCollection<BsonDocument> coll = PartLibHelper.GetDbTable(tableName);
            IMongoQuery query = Query.EQ(CommFields.InternalNumber, internalNumber);
            List<BsonDocument> bdParts = new List<BsonDocument>(coll.Find(query));

            if (bdParts.Count > 0)
                return bdParts[0];

            return null;
        }

        /// <summary>
        /// A null cavity, or a range whose minimum and maximum are both 0 or less, counts as
        /// unrestricted. Otherwise the diameter must lie in the range, with TOR passed to
        /// ValueRange.Contains.
        /// </summary>
        private static bool CheckCavityAllowDiameter(BsonDocument cavity, double wireDia)
        {
            if (cavity != null)
            {
                ValueRange vr = CavityGetter.AllowableWireDiameter(cavity);
                if (vr.Minimum > 0 || vr.Maximum > 0)
                {
                    if (!vr.Contains(wireDia, TOR))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Resolves the joint cavity once: first the connector with internal number JOINT, then the
        /// cavity whose ParentConnectorId points to it. Stores the cavity record in the cavity
        /// cache, then runs the normal wire terminal search on that cavity.
        /// </summary>
        public static BsonDocument GetJointTerminal(WireList wire, string platingMaterial, out string errMsg, bool acquireMinOrMaxIfHasNoRange = false)
        {
            #region ASW10에서 CM-01 요청으로 IDC 연결자 캐비티의 단자는 점퍼선 계산 시에만 사용되서 별도의 Cavity 사용
            if (string.IsNullOrEmpty(m_jointCavityId))
            {
                // ConnectorHousing 테이블의 InternalNumber 필드에 "JOINT" 박혀있고 ConnectorHousing Part 의 _id 값으로 별도의 Cavity 테이블의 캐비티 파트가
                // ParentConnectorId 필트로 값을 가지고 있는 형식이다.
                MongoCollection<BsonDocument> collConnectorHousing = GetDbTable(PartTables.Connector);
                BsonDocument bdConnectorHousing = collConnectorHousing.FindOne(Query.EQ(CommFields.InternalNumber, "JOINT"));
                string connectorPartId = PartGetter.Id(bdConnectorHousing);

                MongoCollection<BsonDocument> collCavity = GetDbTable(PartTables.Cavity);
                BsonDocument bdCavity = collCavity.FindOne(Query.EQ(CavityFields.ParentConnectorId, connectorPartId));
                
                m_jointCavityId = PartGetter.Id(bdCavity);
                // Putting the record in the cache lets the GetTerminal validations find it without
                // another query.
                AddRecordToCache(PartTables.Cavity, m_jointCavityId, bdCavity);
            }
            #endregion

            // The plating code travels as wirePLT, so the joint cavity follows the same plating
            // rules as any other cavity.
            return GetTerminal(m_jointCavityId, wire, platingMaterial, out errMsg, acquireMinOrMaxIfHasNoRange);
        }

        /// <summary>
        /// Returns the terminal with internal number USM, cached after the first hit. When none
        /// exists, errMsg is set and null is returned, and the next call queries again.
        /// </summary>
        public static BsonDocument GetUltraSonicMeltTerminal(out string errMsg)
        {
            errMsg = "";

            if (m_ultraSonicMeltTerminal != null) return m_ultraSonicMeltTerminal;
            
            MongoCollection<BsonDocument> MongoTerminalTable = GetDbTable(PartTables.Terminal);
            IMongoQuery findTerminalQuery = Query.EQ(CommFields.InternalNumber, "USM");
            List<BsonDocument> validTerminals = new List<BsonDocument>(MongoTerminalTable.Find(findTerminalQuery));
            
            if (validTerminals.Count > 0) m_ultraSonicMeltTerminal = validTerminals[0];
            else errMsg = HarnessAppSettings.ErrorMessageLib.MFG.Message(209).Content;
            
            return m_ultraSonicMeltTerminal;
        }

        /// <summary>
        /// Cached USM terminal; ClearCaches does not reset it.
        /// </summary>
        private static BsonDocument m_ultraSonicMeltTerminal = null;

        /// <summary>
        /// Returns the general-wire record for a wire's CSA and material; it is cached only when
        /// found.
        /// </summary>
        public static BsonDocument GetWire(WireList wl)
        {
            string key = MakeWireKey(wl);

            if (m_wireMap.ContainsKey(key))
            {
                return m_wireMap[key];
            }

            BsonDocument wire = GetWire(wl.CrossSectionAreaVal, wl.Material);
            if (wire != null)
            {
                m_wireMap.Add(key, wire);
            }
            return wire;
        }

        /// <summary>
        /// Key under which a connector's single cavity is registered, so that every cavity number
        /// resolves through that one entry.
        /// </summary>
        public const string MultiUseCavityIdentifier = "MUCI";

        /// <summary>
        /// Uses the assignment's part id and internal number.
        /// </summary>
        public static BsonDocument Connector(ConnectorAssignment ca)
        {
            return Connector(ca.PartId, ca.InternalNumber);
        }

        /// <summary>
        /// Finds a connector housing by part id in the record cache first, then by internal number
        /// through the id map, and finally by querying the internal number. The query fills both
        /// the id map and the record cache. Returns null when nothing matches.
        /// </summary>
        public static BsonDocument Connector(string partId, string internalNumber)
        {
            // GetRecordFromCache also stores a null miss, so an unknown partId costs only one
            // query.
            BsonDocument bd = GetRecordFromCache(WiringSystem.Model.ItemCategory.ConnectorHousing.ToString(), partId);
            if (bd != null) return bd;

            // 2. partud가 없는 경우는 internalNumber로 가공을 거친 경우라 고려해서 처리
            string connectorPartId = "";
            // Internal numbers already resolved reuse the mapped id; the record was cached when
            // the mapping was made.
            if (m_connectorInternalNumToPartIdMap.ContainsKey(internalNumber))
            {
                connectorPartId = m_connectorInternalNumToPartIdMap[internalNumber];
                bd = GetRecordFromCache(WiringSystem.Model.ItemCategory.ConnectorHousing.ToString(), connectorPartId);
                return bd;
            }

            IMongoQuery findConnectorQuery = Query.EQ(CommFields.InternalNumber, internalNumber);
            MongoCollection<BsonDocument> coll = GetDbTable(WiringSystem.Model.ItemCategory.ConnectorHousing.ToString());
            List<BsonDocument> bdConnectors = new List<BsonDocument>(coll.Find(findConnectorQuery));

            if (bdConnectors.Count > 0)
            {
                connectorPartId = PartGetter.Id(bdConnectors[0]);
                // Only the first match is kept; later rows with the same internal number are
                // ignored.
                m_connectorInternalNumToPartIdMap.Add(internalNumber, connectorPartId);
                AddRecordToCache(WiringSystem.Model.ItemCategory.ConnectorHousing.ToString(), connectorPartId, bdConnectors[0]);
                return bdConnectors[0];
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// Returns every cavity document whose ParentConnectorId is the given id, or an empty list
        /// when no collection handle comes back.
        /// </summary>
        public static List<BsonDocument> Cavities(string connectorPartId)
        {
            IMongoQuery query = Query.EQ(CavityFields.ParentConnectorId, connectorPartId);
            MongoCollection<BsonDocument> coll = GetDbTable(WiringSystem.Model.ItemCategory.Cavity.ToString());
            if (coll == null) return new List<BsonDocument>();
            return new List<BsonDocument>(coll.Find(query));
        }

        /// <summary>
        /// Uses the contact's connector internal number, cavity part id and cavity name.
        /// </summary>
        public static BsonDocument Cavity(ContactInfo ci)
        {
            return Cavity(ci.Connector.InternalNumber, ci.Cavity.PartId, ci.Cavity.Name);
        }

        public static BsonDocument Cavity(ConnectorAssignment ca, CavityAssignment cvta)
        {
            return Cavity(ca.InternalNumber, cvta.PartId, cvta.Name);
        }

        /// <summary>
        /// Finds a cavity document, first by cavity part id in the record cache, otherwise by
        /// connector internal number and cavity number. The connector's cavities are grouped once
        /// into a CavityHolder and reused for later cavity numbers of the same connector.
        /// </summary>
        public static BsonDocument Cavity(string connectorInternalNumber, string cavityPartId, string cavityNumber)
        {
            // An empty cavity id skips the cache and goes straight to the connector path.
            if (!string.IsNullOrEmpty(cavityPartId))
            {
                BsonDocument doc = GetRecordFromCache(WiringSystem.Model.ItemCategory.Cavity.ToString(), cavityPartId);
                if (doc != null) return doc;
            }

            string connectorPartId = "";
            // The connector id comes from the shared internal-number map or from a query that
            // fills it; an unknown connector returns null.
            if (m_connectorInternalNumToPartIdMap.ContainsKey(connectorInternalNumber))
            {
                connectorPartId = m_connectorInternalNumToPartIdMap[connectorInternalNumber];
            }
            else
            {
                IMongoQuery findConnectorQuery = Query.EQ(CommFields.InternalNumber, connectorInternalNumber);
                MongoCollection<BsonDocument> coll = GetDbTable(WiringSystem.Model.ItemCategory.ConnectorHousing.ToString());
                List<BsonDocument> bdConnectors = new List<BsonDocument>(coll.Find(findConnectorQuery));

                if (bdConnectors.Count > 0)
                {
                    connectorPartId = PartGetter.Id(bdConnectors[0]);
                    m_connectorInternalNumToPartIdMap.Add(connectorInternalNumber, connectorPartId);
                }
                else
                {
                    return null;
                }
            }

            // A connector seen before is answered from its holder without reading its cavities
            // again.
            if (m_cavityHolderMap.ContainsKey(connectorPartId))
            {
                // 5. 결과적으로 한번 이상 사용된 커넥터의 캐비티들
                return m_cavityHolderMap[connectorPartId].Find(cavityNumber);
            }

            // 6. 캐비티 파츠를 얻어서 동적으로 생성해서 캐싱한다.
            List<BsonDocument> cavities = Cavities(connectorPartId);
            // A connector with no cavities returns null and is not stored, so it is read again
            // next time.
            if (cavities.Count >= 1)
            {
                CavityHolder ch = new CavityHolder();

                // A single cavity is registered only under MultiUseCavityIdentifier, not under its
                // own names.
                if (cavities.Count == 1)
                {
                    // 캐비티가 단하나인 경우 공용으로 사용됨. 해당 캐비티에 대하여 'MUCI' 키로 등록하여 결국 1개만으로 조회하도록 한다.
                    ch.Add(MultiUseCavityIdentifier, cavities[0]);
                }
                else
                {
                    // 캐비티가 여러개인 경우 각 캐비티 인포에서 Name 필드로 조회하도록 등록한다.
                    foreach (BsonDocument bd in cavities)
                    {
                        BsonArray cavInfos = CavityGetter.Infos(bd);
                        BsonArray names = CavityGetter.Infos(bd);
                        int length = names.Count;
                        // Each cavity is registered once for every name in its Infos array, so a
                        // cavity with several names can be found by any of them.
                        for (int i = 0; i < length; i++)
                        {
                            BsonDocument name = names[i].AsBsonDocument;
                            string nameStr = CavityGetter.Name(name);
                            ch.Add(nameStr, bd);
                        }
                    }
                }

                // The holder is stored before the lookup, so it stays cached even when this cavity
                // number is not in it.
                m_cavityHolderMap.Add(connectorPartId, ch);
                return ch.Find(cavityNumber);
            }

            return null;
        }

        /// <summary>
        /// Finds the special wire (shield, twisted or ethernet) built from exactly the given core
        /// wires. Candidates are queried by sub-type, core count, color-code sum and, when every
        /// core shares material and CSA, material code. Each candidate's child cores must then
        /// match a given wire by material, CSA within TOR and the same set of colors. Needs at
        /// least one wire.
        /// </summary>
        public static BsonDocument GetSpecialWireBsonDocument(List<WireList> wires)
        {
            List<WireList> orderedWires = new List<WireList>(wires); // 정렬된 상태의 삽입된 연선전극선 배열
            // Sorting makes the key independent of the caller's order; CompareWire treats CSAs
            // within TOR as equal.
            orderedWires.Sort(CompareWire);

            int numOfTargetCores = orderedWires.Count;                  // 심선전극선 수 입력
            string assembleWireName = MakeMultiCoreWireKey(orderedWires); // 심선전극선들 가닥 정보

            // A cached set returns at once; only accepted candidates are ever cached.
            if (m_shieldMap.ContainsKey(assembleWireName)) return m_shieldMap[assembleWireName];

            // 차폐선 심선전극선 합 

            string searchSubType = orderedWires[0].Wiretype == "Ethernet" ? "ETHERNET" : orderedWires[0].Wiretype == "Twisted" ? "TWIST" : orderedWires[0].MAT.Contains("_ALS") ? "SHIELD_ALS" : "SHIELD"; 
            // The sub-type above comes from the first sorted wire: Ethernet, then Twisted, then an
            // _ALS suffix in MAT, and otherwise SHIELD. The material filter is added only when
            // every core has the same material and CSA.
            bool hasSameCoreMaterial = IsSameMaterialAndSquare(orderedWires);
            // The color sum is a plain addition over wires, so it does not depend on core order
            // and can serve as a query key.
            int colorSum = GetColorCodeSum(orderedWires, assembleWireName);

            MongoCollection<BsonDocument> coll = GetDbTable(WiringSystem.Model.ItemCategory.SpecialWire.ToString());

            IMongoQuery findShieldQuery = null;
            if (hasSameCoreMaterial)
            {
                findShieldQuery =
                    Query.And(
                    Query.EQ(SpecialWireFields.SubType, searchSubType),
                    Query.EQ(SpecialWireFields.NumberOfCores, numOfTargetCores),
                    Query.EQ(SpecialWireFields.SumOfColorCode, colorSum),
                    Query.EQ(CommFields.MaterialCode, orderedWires[0].Material));
            }
            else
            {
                findShieldQuery =
                    Query.And(
                    Query.EQ(SpecialWireFields.SubType, searchSubType),
                    Query.EQ(SpecialWireFields.NumberOfCores, numOfTargetCores),
                    Query.EQ(SpecialWireFields.SumOfColorCode, colorSum));
            }

            List<BsonDocument> shields = new List<BsonDocument>(coll.Find(findShieldQuery));

            // No candidate rows gives null, and nothing is cached.
            if (shields.Count == 0) return null;

            foreach (BsonDocument shield in shields)
            {
                BsonArray childCores = SpecialWireGetter.ChildCores(shield);
                int numOfPartCores = childCores.Count;

                int matchCount = 0;
                for (int i = 0; i < numOfPartCores; i++)
                {
                    BsonDocument cc = childCores[i].AsBsonDocument;
                    string childPartId = SpecialWireGetter.ChildCoreId(cc);

                    BsonDocument wire = GetRecordFromCache(WiringSystem.Model.ItemCategory.GeneralWire.ToString(), childPartId);
                    // A child core with no wire record ends the whole search with null, even if a
                    // later candidate could match.
                    if (wire == null) return null;

                    string matCode = PartGetter.MaterialCode(wire);
                    double csa = WireGetter.CrossSectionArea(wire);
                    double lsquare = csa - TOR;
                    double rsquare = csa + TOR;

                    BsonArray childCoreColorCodes = SpecialWireGetter.ColorCodes(cc);

                    // 선별되어 들어오지만 혹시나 모를 아다리 오류 방지를 위해 전체를 순회하며 찾는다.
                    for (int j = 0; j < numOfPartCores; j++)
                    {
                        // 1) Material 조건
                        if (!orderedWires[j].Material.Equals(matCode)) continue;

                        // 2) CSA 조건
                        double curCSA = orderedWires[j].CrossSectionAreaVal;
                        // The wire's CSA must be strictly within TOR of the child core's CSA.
                        if (!(curCSA > lsquare && curCSA < rsquare)) continue;

                        // 3) Color 조건
                        string colors = orderedWires[j].Color.Contains("_") ? orderedWires[j].Color.Split('_')[0] : orderedWires[j].Color;
                        int numOfChildColors = childCoreColorCodes.Count;

                        List<string> childColors = new List<string>();
                        // Both color lists are sorted, so "RW" and "WR" compare equal. Child codes
                        // W and R with wire color "RW_1" give R, W on both sides.
                        List<string> orderedColors = MakeColors(colors);

                        for (int k = 0; k < numOfChildColors; k++)
                        {
                            string childColor = childCoreColorCodes[k].AsBsonValue.AsString;
                            childColors.Add(childColor);
                        }

                        childColors.Sort();

                        // A different number of pieces rules the pair out before the
                        // element-by-element check.
                        if (childColors.Count != orderedColors.Count) continue;

                        bool isSameColors = true;

                        for (int k = 0; k < numOfChildColors; k++)
                        {
                            if (childColors[k].Equals(orderedColors[k])) continue;
                            isSameColors = false;
                            break;
                        }

                        if (!isSameColors) continue;

                        // One matching wire is enough for this child, so the inner loop stops at
                        // the first match.
                        matchCount++;

                        break;
                    }
                }

                // A candidate is accepted only when every child core found a matching wire; it is
                // then cached under the sorted key.
                if (numOfPartCores == matchCount)
                {
                    AddRecordToShieldSpecialWireCache(assembleWireName, shield);
                    return shield;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the HYBRID special wire with the first wire's material code, but only when
        /// exactly one such row exists; zero or several rows give null. The cache key uses the
        /// wires in the order given, so the same set in another order queries again. Needs at least
        /// one wire.
        /// </summary>
        public static BsonDocument GetHybridWire(List<WireList> wires)
        {
            List<WireList> orderedWires = new List<WireList>(wires);

            string assembleWireName = MakeMultiCoreWireKey(orderedWires);

            if (m_hybridWireMap.ContainsKey(assembleWireName)) return m_hybridWireMap[assembleWireName];

            MongoCollection<BsonDocument> coll = GetDbTable(PartTables.SpecialWire);
            IMongoQuery findShieldQuery =
                Query.And(
                    Query.EQ(SpecialWireFields.SubType, "HYBRID"),
                    Query.EQ(CommFields.MaterialCode, orderedWires[0].Material)
                    );
            List<BsonDocument> findResults = new List<BsonDocument>(coll.Find(findShieldQuery));

            if (findResults.Count == 1)
            {
                AddRecordToHybridSpecialWireCache(assembleWireName, findResults[0]);

                return findResults[0];
            }

            return null;
        }


        // Shield, Power, Ground에 사용가능한 것만 찾는다. Material이 TBC인 데이터만 확인
        // SpecialWire데이터에 (Power, Ground 전극선이 추가되면 관련된 TBC가가 추가되어야 함) 주의
        public static BsonDocument GetSLDTWire(WireList wire){
            // Finds a SHIELD special wire for a single wire. The cache key is MAT, a bar and the
            // CSA text, so material M at 0.5 gives "M|0.5".
            string assembleWireName = wire.MAT + "|" + wire.CrossSectionAreaVal.ToString();

            if (m_SLDTWireMap.ContainsKey(assembleWireName)) return m_SLDTWireMap[assembleWireName];

            MongoCollection<BsonDocument> coll = GetDbTable(PartTables.SpecialWire);            
            IMongoQuery findShieldQuery =
                Query.And(
                Query.EQ(SpecialWireFields.SubType, "SHIELD"),
                Query.EQ(CommFields.MaterialCode, wire.MAT));

            List<BsonDocument> findResults = new List<BsonDocument>(coll.Find(findShieldQuery));
            // No SHIELD rows with this material code gives null, and nothing is cached.
            if (findResults.Count == 0) return null;

            
            // Only the first child core of each row is checked. Its material code must be TBC and
            // its CSA exactly equal to the wire's, with no TOR tolerance.
            foreach (BsonDocument result in findResults)
            {
                BsonArray childCores = SpecialWireGetter.ChildCores(result);
                int numOfPartCores = childCores.Count;

                BsonDocument cc = childCores[0].AsBsonDocument;
                string childPartId = SpecialWireGetter.ChildCoreId(cc);

                BsonDocument bdWire = GetRecordFromCache(PartTables.Wire, childPartId);
                string matCode = PartGetter.MaterialCode(bdWire);
                double csa = WireGetter.CrossSectionArea(bdWire);

                if (matCode.Equals("TBC") && wire.CrossSectionAreaVal.Equals(csa))
                {
                    AddRecordToSLDTWireCache(assembleWireName, result);
                    return result;
                }
            }

            return null;
        }

        /// <summary>
        /// Splits a color string at each uppercase letter, keeping lowercase letters with the piece
        /// before them, and returns the pieces sorted. "WBr" gives W and Br, returned as Br, W. The
        /// first character starts a piece whatever its case, and an empty string gives an empty
        /// list.
        /// </summary>
        public static List<string> MakeColors(string color)
        {
            char[] chars = color.ToCharArray();
            int length = chars.Length;
            int lastIndex = length - 1;
            List<string> colors = new List<string>();
            for (int i = 0; i < length; )
            {
                char curChar = chars[i];
                int next = i + 1;
                // 끝문자열?에 도달했을 경우
                for (int j = i + 1; j < length; j++)
                {
                    char compareTarget = chars[j];
                    if (char.IsUpper(compareTarget))
                    {
                        next = j;
                        break;
                    }
                    // When no uppercase letter follows, the piece runs to the end of the string.
                    if (j == lastIndex)
                    {
                        next = j + 1;
                    }
                }
                
                // check is the piece length, copied character by character from position i.
                int check = next - i;
                char[] tempChars = new char[check];
                for (int j = 0; j < check; j++)
                {
                    tempChars[j] = chars[i + j];
                }

                string processedColor = new string(tempChars);
                colors.Add(processedColor);

                i = next;  // 다음 탐색 인덱스
            }

            // The sort uses the default string comparer, and callers compare the sorted pieces
            // position by position.
            colors.Sort();
            return colors;
        }

        /// <summary>
        /// Append(double) prints the CSA in the current culture, so cavity "C1", MAT "AV", 0.5 and
        /// "T" give "C1AV0.5T".
        /// </summary>
        private static string MakeTerminalKey(string cavityPartId, WireList wire, string platingMaterial)
        {
            m_stringBuilder.Clear();
            m_stringBuilder.Append(cavityPartId); m_stringBuilder.Append(wire.MAT); m_stringBuilder.Append(wire.CrossSectionAreaVal); m_stringBuilder.Append(platingMaterial);
            return m_stringBuilder.ToString();
        }

        /// <summary>
        /// CSA 0.5 and material AV give "0.5AV".
        /// </summary>
        private static string MakeWireKey(WireList wire)
        {
            m_stringBuilder.Clear();
            m_stringBuilder.Append(wire.CrossSectionAreaVal); m_stringBuilder.Append(wire.Material);
            return m_stringBuilder.ToString();
        }

        /// <summary>
        /// Appends CSA, material and the color before any underscore for each wire in the order
        /// given, so (0.5, AV, B) and (0.5, AV, R_1) give "0.5AVB0.5AVR".
        /// </summary>
        private static string MakeMultiCoreWireKey(IEnumerable<WireList> orderedWires)
        {
            m_stringBuilder.Clear();
            foreach (WireList wire in orderedWires)
            {
                m_stringBuilder.Append(wire.CrossSectionAreaVal);
                m_stringBuilder.Append(wire.Material);
                if (wire.Color.Contains("_"))
                {
                    m_stringBuilder.Append(wire.Color.Split('_')[0]);
                }
                else
                {
                    m_stringBuilder.Append(wire.Color);
                }
            }
            return m_stringBuilder.ToString();
        }

        /// <summary>
        /// Finds one terminal for several wires crimped into the same cavity. It checks a summed
        /// value against the cavity's diameter range and builds a combination name from the sorted
        /// wires. It then tries terminals that list that exact combination as a correct wire, then
        /// terminals whose wire-count limit and CSA range fit. Both passes use the single-wire
        /// plating rules. Sorts cavWires in place.
        /// </summary>
        public static BsonDocument GetMultibindTerminal(string cavityPartId, List<WireProp> cavWires, string wirePLT, out string errMsg)
        {
            errMsg = "";

            // 1. 다선수용검사
            int code = 0;
            // csaSum holds the summed diameters and is the value passed to the cavity diameter
            // check; dia holds the summed CSA, used against terminal ranges below.
            double csaSum = cavWires.Sum(w => w.diameter);
            double dia = cavWires.Sum(w => w.CSA);

            BsonDocument cavity = PartLibHelper.GetRecordFromCache(PartTables.Cavity, cavityPartId);
            if (cavity == null) code = 213;
            if (!CheckCavityAllowDiameter(cavity, csaSum)) code = 214;

            if (code > 0)
            {
                errMsg = HarnessAppSettings.ErrorMessageLib.MFG.Message(code).Content;
                return null;
            }

            // 배열 정렬
            string assembleWireName = "";
            // Sorting by material and CSA text makes the name independent of input order, so AV
            // 0.75 and AV 0.50 give "AV 0.50+AV 0.75".
            cavWires.Sort(wireCombiSort);
            for (int i = 0; i < cavWires.Count; ++i)
            {
                if (i > 0) assembleWireName += "+";
                assembleWireName = assembleWireName + cavWires[i].Material + " " + cavWires[i].CSA.ToString("0.00");
            }
            
            // 2. 현재 캐비티가 해당 선정 조건을 충족하는지 확인
            BsonArray terminals = CavityGetter.Terminals(cavity);
            int numOfTerminal = terminals.Count;
            // With no wire plating, only terminals plated T are taken, and gold or silver ones
            // only record 201. With a plating, the terminal plating must equal it or both must
            // count as tin.
            bool emptyPlt = string.IsNullOrEmpty(wirePLT);
            // 이후 처리 실패시 CROSS_SECTION_VIOLATION 반환여부를 판단
            bool foundCSAMatch = false;

            for (int i = 0; i < numOfTerminal; i++)
            {
                string representNumber = terminals[i].AsString;
                BsonDocument terminal = GetRecordFromCache(PartTables.Terminal, representNumber);
                if (terminal == null) continue;

                List<string> correctWires = TerminalGetter.correctWires(terminal);
                // Only terminals whose correct-wire list contains this exact combination pass; an
                // empty list (-1) and no match (0) are both skipped.
                int isCorrect = checkCorrectWire(correctWires, assembleWireName);
                if (isCorrect < 1) continue;

                // 2 - 2) 우선 순위순으로 판별    
                string term_plateM = TerminalGetter.PlateMaterial(terminal);
                // A terminal with no plating code is treated as B, which is neither tin nor gold
                // or silver.
                if (string.IsNullOrEmpty(term_plateM)) term_plateM = "B";

                if (emptyPlt)
                {
                    // 금도금인 경우 넘어감
                    if (GoldOrSilverPlate(term_plateM))
                    {
                        if (code == 0) code = 201;
                    }
                    else
                    {
                        string partNumber = PartGetter.InternalNumber(terminal);
                        // A -ETC or [ suffix means the base part is used instead. If the base part
                        // is missing, code 200 is set over any earlier code and the terminal is
                        // skipped.
                        if (partNumber.Contains("-ETC") || partNumber.Contains("["))
                        {                            
                            terminal = GetPartforInternalNumber(partNumber, PartTables.Terminal);
                            if (terminal == null) code = 200;
                        }
                        // The base part is returned only if the original record's plating is T.
                        if (terminal != null && term_plateM.Equals("T")) return terminal;
                    }
                }
                else
                {
                    if (wirePLT.Equals(term_plateM) || IsTinPlate(wirePLT) && IsTinPlate(term_plateM))
                    {
                        string partNumber = PartGetter.InternalNumber(terminal);
                        if (partNumber.Contains("-ETC") || partNumber.Contains("["))
                        {                            
                            terminal = GetPartforInternalNumber(partNumber, PartTables.Terminal);
                            if (terminal == null) code = 200;
                        }
                        if (terminal != null) return terminal;
                    }
                }
            }

            // 3. 면적에 만족하는 단자를 찾되 가능한 모든 단자를 순회하는 로직.
            // 3-1) csa 조건에 만족되는 단자
            for (int i = 0; i < numOfTerminal; i++)
            {
                string representNumber = terminals[i].AsString;
                BsonDocument terminal = GetRecordFromCache(PartTables.Terminal, representNumber);
                if (terminal == null) continue;

                double lowerLimit = double.MinValue;
                double upperLimit = double.MaxValue;
                int allowedWire = 0;
                BsonDocument cavArea = TerminalGetter.CrossSectionArea(terminal);
                lowerLimit = PartGetter.Min(cavArea);
                upperLimit = PartGetter.Max(cavArea);
                // The count limit is read before the CSA check, so terminals that cannot hold this
                // many wires are skipped first.
                allowedWire = TerminalGetter.AllowedNumberOfWires(terminal);


                // 허용 가닥수 초과시
                if(allowedWire < cavWires.Count) continue;
                // Set once any terminal allows this many wires, before its CSA check. If no
                // terminal does, the final code is 202 whatever else was recorded.
                foundCSAMatch = true;

                double lstand = lowerLimit - TOR;
                double rstand = upperLimit + TOR;

                // 1) CSA 조건
                if (!(dia > lstand && dia < rstand)) continue;

                // 2) 전선에 대한 거절 조건 체크
                List<string> refuseWires = TerminalGetter.refuseWires(terminal);
                // A refused combination sets 215 unless an earlier code is already recorded.
                if (refuseWires.Contains(assembleWireName))
                {
                    if (code == 0) code = 215;
                    continue;
                }

                // 3) PartNumber 접미사 체크 조건
                string term_plateM = TerminalGetter.PlateMaterial(terminal);
                if (string.IsNullOrEmpty(term_plateM)) term_plateM = "B";
                if (emptyPlt)
                {
                    // 금도금인 경우 넘어가고 우선순위 보장용 금도금 건너뜀이 아닌 경우를 대비
                    if (GoldOrSilverPlate(term_plateM))
                    {
                        if (code == 0) code = 201;
                    }
                    else
                    {
                        string partNumber = PartGetter.InternalNumber(terminal);
                        if (partNumber.Contains("-ETC") || partNumber.Contains("["))
                        {                            
                            terminal = GetPartforInternalNumber(partNumber, PartTables.Terminal);
                            if (terminal == null) code = 200;
                        }
                        if (terminal != null && term_plateM.Equals("T")) return terminal;
                    }
                }
                else
                {
                    if (wirePLT.Equals(term_plateM) || IsTinPlate(wirePLT) && IsTinPlate(term_plateM))
                    {
                        string partNumber = PartGetter.InternalNumber(terminal);
                        if (partNumber.Contains("-ETC") || partNumber.Contains("["))
                        {                            
                            terminal = GetPartforInternalNumber(partNumber, PartTables.Terminal);
                            if (terminal == null) code = 200;
                        }
                        if (terminal != null) return terminal;
                    }
                }

            }

            // 제원에 만족되지 않는 경우
            if (!foundCSAMatch || code == 0) code = 202;

            // 202 is used when no terminal allowed the wire count or no earlier reason was
            // recorded; otherwise the first recorded reason, or 200, is reported.
            errMsg = HarnessAppSettings.ErrorMessageLib.MFG.Message(code).Content;
            
            return null;
        }

        /// <summary>
        /// Returns -1 for an empty list, 1 when the combination is listed and 0 otherwise; callers
        /// accept only 1.
        /// </summary>
        private static int checkCorrectWire(List<string> correctWires, string combiString)
        {
            if (correctWires.Count == 0) return -1;
            else if (correctWires.Contains(combiString)) return 1;
            else return 0;
        }


        /// <summary>
        /// 정행자재 입력 조건문 검사용 Comparison Verbose
        /// - 자재 오름차순 ( 예 "EE 0.75sq" &lt; "F 0.75sq" )
        /// </summary>
        /// <param name="b1"></param>
        /// <param name="b2"></param>
        /// <returns></returns>
        private static int wireCombiSort(WireProp b1, WireProp b2)
        {
            // Material and two-decimal CSA are joined without a space and compared with
            // string.CompareTo, which is culture-sensitive.
            string i = b1.Material + b1.CSA.ToString("0.00");
            string j = b2.Material + b2.CSA.ToString("0.00");

            return i.CompareTo(j);
        }

        /// <summary>
        /// Targets Cavity Parts of given wire
        /// </summary>
        public static BsonDocument GetTerminal(string cavityPartId, double csa, string wirePLT, string wMaterial, out string errMsg, bool acquireMinOrMaxIfHasNoRange = false)
        {
            // Searches a cavity's terminals in two passes. The first takes a terminal whose
            // correct-wire list names "material CSA" exactly; the second takes one whose CSA range
            // holds the wire and whose refuse list does not name it. Both passes apply the plating
            // rules. When nothing fits, acquireMinOrMaxIfHasNoRange returns the terminal with the
            // largest upper CSA bound; otherwise errMsg gets the first recorded code, or 203.
            errMsg = "";
            int code = 0;

            BsonDocument cavity = PartLibHelper.GetRecordFromCache(PartTables.Cavity, cavityPartId);
            // A missing cavity returns null with an empty errMsg.
            if (cavity == null) return null; // Nothing to continue

            BsonArray terminals = CavityGetter.Terminals(cavity);
            int numOfTerminal = terminals.Count;

            // A cavity with no terminal ids reports 205.
            if (numOfTerminal == 0)
            {
                if (code == 0) code = 205;
                errMsg = HarnessAppSettings.ErrorMessageLib.MFG.Message(code).Content;
                return null; // Cant Processed
            }

            bool emptyPlt = string.IsNullOrEmpty(wirePLT);

            // 못찾는 경우를 생각하여 면적은 있는데 조건이 맞지 않는 단자가 있는 경우 그걸 내보낸다.
            BsonDocument maxTerminal = null;
            double maxTo = double.MinValue;

            // 1. 전선의 자재와 전선 제원 일치, 단자 1우선순위
            for (int i = 0; i < numOfTerminal; i++)
            {
                // Terminal ids come from the cavity in stored order, so the first qualifying
                // terminal in that order wins.
                string representNumber = terminals[i].AsString;
                BsonDocument terminal = GetRecordFromCache(PartTables.Terminal, representNumber);
                if (terminal == null) continue;

                // The combination is the material, a space and the CSA with two decimals, so AV
                // and 0.5 give "AV 0.50".
                string combiString = wMaterial + " " + csa.ToString("0.00");
                List<string> correctWires = TerminalGetter.correctWires(terminal);

                int isCorrect = checkCorrectWire(correctWires, combiString);

                if (isCorrect < 1) continue;

                string term_plateM = TerminalGetter.PlateMaterial(terminal);
                if (string.IsNullOrEmpty(term_plateM)) term_plateM = "B";

                // With no wire plating, a T terminal is taken, a G terminal records 201 and a B
                // terminal is passed over. A wire plated B takes only a B terminal.
                if (emptyPlt)
                {
                    // 금도금인 경우 넘어감
                    if (GoldOrSilverPlate(term_plateM))
                    {
                        if (code == 0) code = 201;
                    }
                    else
                    {
                        string partNumber = PartGetter.InternalNumber(terminal);
                        if (partNumber.Contains("-ETC") || partNumber.Contains("["))
                        {                            
                            terminal = GetPartforInternalNumber(partNumber, PartTables.Terminal);
                            if (terminal == null)
                                code = 200;
                        }
                        // Checked after the -ETC replacement, but with the plating read from the
                        // original record.
                        if (terminal != null && term_plateM.Equals("T")) return terminal;
                    }
                }
                else
                {
                    if (wirePLT.Equals(term_plateM) || IsTinPlate(wirePLT) && IsTinPlate(term_plateM))
                    {
                        string partNumber = PartGetter.InternalNumber(terminal);
                        if (partNumber.Contains("-ETC") || partNumber.Contains("["))
                        {                            
                            terminal = GetPartforInternalNumber(partNumber, PartTables.Terminal);
                            if (terminal == null)
                                code = 200;
                        }
                        if (terminal != null) return terminal;
                    }
                }
            }

            for (int i = 0; i < numOfTerminal; i++)
            {
                string representNumber = terminals[i].AsString;
                BsonDocument terminal = GetRecordFromCache(PartTables.Terminal, representNumber);
                if (terminal == null) continue;

                double lowerLimit = double.MinValue;
                double upperLimit = double.MaxValue;
                BsonDocument cavArea = TerminalGetter.CrossSectionArea(terminal);
                lowerLimit = PartGetter.Min(cavArea);
                upperLimit = PartGetter.Max(cavArea);

                // The window is the terminal's CSA range widened by TOR, with strict bounds; a
                // range of 0.3 to 0.5 accepts 0.5 because 0.5 < 0.5001.
                double lstand = lowerLimit - TOR;
                double rstand = upperLimit + TOR;

                // Tracks the terminal with the largest upper bound among all readable terminals,
                // fitting or not, for the fallback.
                if (upperLimit > maxTo)
                {
                    maxTerminal = terminal;
                    maxTo = upperLimit;
                }

                // 1-1) csa 조건과 refuse 조건에 만족되는 단자
                if (csa > lstand && csa < rstand)
                {
                    BsonDocument wire = GetWire(csa, wMaterial);
                    string wireAbbrevation = wire == null ? "" : WireGetter.Abbrevation(wire);

                    string combiString = wMaterial + " " + csa.ToString("0.00");

                    List<string> refuseWires = TerminalGetter.refuseWires(terminal);
                    // The refuse list is matched against the same "material CSA" text used for
                    // correct wires.
                    if (refuseWires.Contains(combiString))
                    {
                        if (code == 0) code = 215;
                        continue;
                    }

                    string term_plateM = TerminalGetter.PlateMaterial(terminal);
                    if (string.IsNullOrEmpty(term_plateM)) term_plateM = "B";

                    if (emptyPlt)
                    {
                        // 금도금인 경우 넘어가고 우선순위 보장용 금도금 건너뜀이 아닌 경우를 대비
                        if (GoldOrSilverPlate(term_plateM))
                        {
                            // As in the first pass, only the first reason found is kept, except
                            // that a missing base part sets 200 over it.
                            if (code == 0) code = 201;
                        }
                        else
                        {
                            string partNumber = PartGetter.InternalNumber(terminal);
                            if (partNumber.Contains("-ETC") || partNumber.Contains("["))
                            {
                                terminal = GetPartforInternalNumber(partNumber, PartTables.Terminal);
                                if (terminal == null)
                                    code = 200;
                            }
                            if (terminal != null && term_plateM.Equals("T")) return terminal;
                        }
                    }
                    else
                    {
                        if (wirePLT.Equals(term_plateM) || IsTinPlate(wirePLT) && IsTinPlate(term_plateM))
                        {
                            string partNumber = PartGetter.InternalNumber(terminal);
                            if (partNumber.Contains("-ETC") || partNumber.Contains("["))
                            {                                
                                terminal = GetPartforInternalNumber(partNumber, PartTables.Terminal);
                                if (terminal == null)
                                    code = 200;
                            }
                            if (terminal != null) return terminal;
                        }
                    }

                }
            }

            // The fallback ignores CSA fit, plating and refuse lists, and errMsg stays empty in
            // that case.
            if (acquireMinOrMaxIfHasNoRange && maxTerminal != null) return maxTerminal;

            // 203 is the default when neither pass recorded a reason.
            if (code == 0) code = 203;

            errMsg = HarnessAppSettings.ErrorMessageLib.MFG.Message(code).Content;

            return null;
        }

        /// <summary>
        /// Reads every wire of the material and returns the first whose CrossSectionArea is
        /// strictly within TOR of csa, or null.
        /// </summary>
        private static BsonDocument GetWire(double csa, string material)
        {
            double lSquare = csa - TOR;
            double rSquare = csa + TOR;

            MongoCollection<BsonDocument> coll = GetDbTable(PartTables.Wire);
            IMongoQuery query = Query.EQ(CommFields.MaterialCode, material);
            List<BsonDocument> foundWires = new List<BsonDocument>(coll.Find(query));
            // The filtering runs in memory after the material query, because the CSA window is not
            // part of the database query.
            List<BsonDocument> filteredFoundWire = new List<BsonDocument>(foundWires.Where(bd => bd.GetElement(WireFields.CrossSectionArea).Value.AsDouble > lSquare &&
                bd.GetElement(WireFields.CrossSectionArea).Value.AsDouble < rSquare));

            if (filteredFoundWire.Count > 0) return filteredFoundWire[0];

            return null;
        }

        /// <summary>
        /// Connects once, using the library address from HarnessAppSettings; the database name
        /// comes from the URL. MongoClient.GetServer belongs to the legacy driver API.
        /// </summary>
        private static MongoDatabase GetDatabase()
        {
            if (m_LibDB != null) return m_LibDB;

            MongoUrl url = new MongoUrl(HarnessAppSettings.LibraryAddress);
            MongoClient client = new MongoClient(url);
            MongoServer inner = client.GetServer();
            m_LibDB = inner.GetDatabase(url.DatabaseName);
            return m_LibDB;
        }

        /// <summary>
        /// Same pattern for the management database, which GetDbTable uses only for the Cooperation
        /// table.
        /// </summary>
        private static MongoDatabase GetCooperationDatabase()
        {
            if (m_ManageDB != null) return m_ManageDB;

            MongoUrl url = new MongoUrl(HarnessAppSettings.LibraryManagementAddress);
            MongoClient client = new MongoClient(url);
            MongoServer inner = client.GetServer();
            m_ManageDB = inner.GetDatabase(url.DatabaseName);
            return m_ManageDB;
        }

        /// <summary>
        /// Returns a cached collection handle, choosing the management database for
        /// PartTables.Cooperation and the library database for every other name.
        /// </summary>
        public static MongoCollection<BsonDocument> GetDbTable(string tableName)
        {
            if (m_tableMap.ContainsKey(tableName)) return m_tableMap[tableName];

            MongoDatabase db = tableName.Equals(PartTables.Cooperation) ? GetCooperationDatabase() : PartLibHelper.GetDatabase();
            MongoCollection<BsonDocument> collection = db.GetCollection(tableName);
            m_tableMap.Add(tableName, collection);
            return collection;
        }

        /// <summary>
        /// Returns a record by id from the per-table cache. On a miss it calls FindOneById and
        /// caches the result even when it is null, so a missing id is not queried again until
        /// ClearCaches.
        /// </summary>
        public static BsonDocument GetRecordFromCache(string tableName, string id)
        {
            Dictionary<string, BsonDocument> cacheTable = GetCacheTable(tableName);

            if (cacheTable.ContainsKey(id)) return cacheTable[id];

            MongoCollection<BsonDocument> coll = PartLibHelper.GetDbTable(tableName);
            BsonDocument doc = coll.FindOneById(id);

            cacheTable.Add(id, doc);

            return doc;
        }

        /// <summary>
        /// Adds only if the id is absent, so an existing entry, including a cached null, is kept.
        /// </summary>
        private static void AddRecordToCache(string tableName, string id, BsonDocument doc)
        {
            Dictionary<string, BsonDocument> cacheTable = GetCacheTable(tableName);
            
            if (!cacheTable.ContainsKey(id))
            {
                cacheTable.Add(id, doc);
            }
        }

        /// <summary>
        /// This helper and the two below keep the first document stored under a key and ignore
        /// later ones.
        /// </summary>
        private static void AddRecordToShieldSpecialWireCache(string assembleWireName, BsonDocument doc)
        {
            if (!m_shieldMap.ContainsKey(assembleWireName))
            {
                m_shieldMap.Add(assembleWireName, doc);
            }
        }

        private static void AddRecordToHybridSpecialWireCache(string assembleWireName, BsonDocument doc)
        {
            if (!m_hybridWireMap.ContainsKey(assembleWireName))
            {
                m_hybridWireMap.Add(assembleWireName, doc);
            }
        }

        private static void AddRecordToSLDTWireCache(string assembleWireName, BsonDocument doc)
        {
            if (!m_SLDTWireMap.ContainsKey(assembleWireName))
            {
                m_SLDTWireMap.Add(assembleWireName, doc);
            }
        }

        /// <summary>
        /// Creates a table's cache on first use; after ClearCaches the tables stay registered and
        /// only their contents are removed.
        /// </summary>
        private static Dictionary<string, BsonDocument> GetCacheTable(string tableName)
        {
            if (!m_tableCaches.ContainsKey(tableName)) m_tableCaches.Add(tableName, new Dictionary<string, BsonDocument>());
            return m_tableCaches[tableName];
        }

        /// <summary>
        /// Clears BOMHelper's caches, then this class's record, collection, terminal, shield, wire,
        /// shrink-tube, code, color-sum, cavity-holder and connector-id caches, and reconnects the
        /// library database at once. The hybrid and SLDT special-wire maps, the USM terminal, the
        /// joint cavity id and the management database handle keep their values.
        /// </summary>
        public static void ClearCaches()
        {
            BOMHelper.ClearCaches();
            foreach (var t in m_tableCaches)
            {
                t.Value.Clear();
            }

            m_LibDB = null;
            // The new library handle is in place before m_tableMap is cleared, so later GetDbTable
            // calls fetch collections from it.
            PartLibHelper.GetDatabase();

            m_tableMap.Clear();
            m_terminalMap.Clear();
            m_shieldMap.Clear();
            m_wireMap.Clear();

            m_shrinkTubeMap.Clear();

            m_materialToCodeMap = null;
            m_colorToCodeMap = null;
            m_colorCodeSumMap.Clear();

            m_cavityHolderMap.Clear();
            m_connectorInternalNumToPartIdMap.Clear();
        }

        /// <summary>
        /// 연선전극선 심선들 정렬을 위한 비교 메서드
        /// 항상 비교되고 갱신되기 때문에 개체 인자를 그대로 사용하도록 했다.
        /// 개체 변경이 일어나지 않는다는 보장이 없으므로, 만약 문제가 발생할 경우
        /// Core 정보를 복사하도록 수정해야 한다.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns>정렬 순위 리턴</returns>
        private static int CompareWire(WireList x, WireList y)
        {
            // Orders by CSA, treating CSAs within TOR as equal, then by material, then by full
            // color text with string.Compare. (0.5, AV, R) sorts before (0.5, AV, W), and both
            // sort before (0.75, AV, B).
            if (AreEqual(x.CrossSectionAreaVal, y.CrossSectionAreaVal))
            {
                int matComp = string.Compare(x.Material, y.Material);
                int colorComp = string.Compare(x.Color, y.Color);
                return matComp == 0 ? colorComp : matComp;
            }
            else
            {
                if (x.CrossSectionAreaVal < y.CrossSectionAreaVal) return -1;
                return 1;
            }
        }

        /// <summary>
        /// CrossSectionArea 단위 조정으로 인한 동정보 여부 비교 메서드 추가
        /// </summary>
        /// <param name="csa1">SpecialWire CrossSectionArea</param>
        /// <param name="csa2">Wire CrossSectionArea</param>
        /// <returns></returns>
        private static bool AreEqual(double csa1, double csa2)
        {
            // True when the difference is below TOR, as for 0.5 and 0.50005.
            double diff = Math.Abs(csa1 - csa2);
            return diff < TOR;
        }

        private static int GetColorCodeSum(IEnumerable<WireList> wires, string assembleWireName)
        {
            // Memoised by the multi-core key; colors are read in the caller's order, but the sum
            // does not depend on that order.
            if (m_colorCodeSumMap.ContainsKey(assembleWireName)) return m_colorCodeSumMap[assembleWireName];

            List<string> colors = new List<string>(wires.Select(w => w.Color));
            int sum = GetSumOfColorCode(colors);
            m_colorCodeSumMap.Add(assembleWireName, sum);
            return sum;
        }

        /// <summary>
        /// Sums a weighted ASCII value for every character of every color, after cutting each color
        /// at its first underscore. The last character weighs 1, then 10, 100 and 1000 moving left;
        /// positions beyond the fourth from the right also weigh 1. "BR" gives 66*10 + 82*1 = 742,
        /// while B and R as two colors give 66 + 82 = 148.
        /// </summary>
        public static int GetSumOfColorCode(List<string> colos)
        {
            int sum = 0;

            foreach (string color in colos)
            {
                string cutColor = color.Contains("_") ? color.Split('_')[0] : color;
                char[] chars = cutColor.ToCharArray();
                int length = chars.Length;
                int positioiValueBase = chars.Length;
                for (int i = 0; i < length; i++)
                {
                    int mul = 0;
                    int ascii = chars[i];
                    int posValue = getSquare(positioiValueBase);

                    mul = ascii * posValue;

                    sum += mul;
                    positioiValueBase--;
                }
            }

            return sum;
        }

        /// <summary>
        /// Maps a position count to its weight: 4 gives 1000, 3 gives 100, 2 gives 10, and anything
        /// else gives 1.
        /// </summary>
        private static int getSquare(int digit)
        {
            if (digit == 4) return 1000;
            else if (digit == 3) return 100;
            else if (digit == 2) return 10;
            return 1;
        }

        /// <summary>
        /// True when every wire has the first wire's material and exactly the same CSA, with no TOR
        /// here; needs at least one wire.
        /// </summary>
        private static bool IsSameMaterialAndSquare(List<WireList> wires)
        {
            string material = wires[0].Material;
            double square = wires[0].CrossSectionAreaVal;
            int count = wires.Count;

            if (count == 1) return true;

            for (int i = 1; i < count; i++)
            {
                if (!material.Equals(wires[i].Material) || !square.Equals(wires[i].CrossSectionAreaVal)) return false;
            }

            return true;
        }

        /// <summary>
        /// Groups tube assignments on different segments into combined tube parts, returning one
        /// part info for each entry not absorbed into another group. A later entry joins an earlier
        /// entry's group when alias, computed width, tapping type and tapping method match and
        /// neither tube is NotCombine; its segment id and length are then added. Group lengths are
        /// rounded down to tens unless a length was given or notRoundDown is set.
        /// </summary>
        public static List<Pair<string, BeforeCrimpingTubeLibInfo>> GetCombineTubePartNumbers(Dictionary<string, WiringSystem.Model.Parts.Tube> tubeLibMap, List<TubeCombineInfo> tcis)
        {
            List<Pair<string, BeforeCrimpingTubeLibInfo>> pairs = new List<Pair<string, BeforeCrimpingTubeLibInfo>>();

            // 리스트 상의 튜브들끼리 묶여진 튜브를 중복되지 않도록 처리하기 위한 튜브 Id 테이블
            Dictionary<string, string> unknotedTubeIds = new Dictionary<string, string>();

            // Group per tube id: the segment ids it covers and its total length.
            Dictionary<string, Pair<List<string>, double>> combinedTubes = new Dictionary<string, Pair<List<string>, double>>();
            // 1. 개별 세그먼트에 대한 튜브 파트들을 생성해서 해당 튜브
            BeforeCrimpingTubeLibInfo info;
            int count = tcis.Count;
            for (int i = 0; i < count; i++)
            {
                bool isSpec = false;
                TubeCombineInfo tci = tcis[i];

                // Entries whose tube was absorbed into an earlier group produce nothing of their
                // own.
                if (unknotedTubeIds.ContainsKey(tci.Tube.Id)) continue;

                TubeAssignment ta = tci.Tube;
                double segDia = tci.SegmentDia;
                double segLen = tci.SegmentLen;

                // 튜브 사이즈를 얻어옴 (오름차순 tubeLib에서 최솟값)
                double width = GetWidth(tubeLibMap, ta, segDia);

                // A tube length above 0.001 overrides the segment length and marks the group as
                // specified, which stops rounding.
                double size = segLen;
                if (ta.Length > 0.001)
                {                        
                    size = ta.Length;
                    isSpec = true;
                }
                
                // The first entry of a tube id opens its group; later entries with the same id
                // reuse it.
                if (!combinedTubes.ContainsKey(ta.Id))
                {
                    // 아직 처리되지 않은 튜브면 결합 딕셔너리에 애드
                    combinedTubes.Add(ta.Id, new Pair<List<string>, double>());
                    Pair<List<string>, double> combineInfo = combinedTubes[ta.Id];
                    combineInfo.FirstItem = new List<string>();
                    combineInfo.FirstItem.Add(tci.SegmentId);
                    combineInfo.SecondItem = size;
                }

                for (int j = i + 1; j < count; j++)
                {
                    TubeCombineInfo tci2 = tcis[j];
                    // 인접 튜브라도 동일 세그먼트에 대한 튜브는 아예 중복을 방지해서 배제시킨다.
                    // 튜브 타입이 다른 경우 하나의 튜브에 텍스트가 2줄로 표시되어 제작지시에 집계되지 않는 문제 발생 
                    if (tci.SegmentId == tci2.SegmentId) continue;
                    // Entries on the same segment as this one, of the same tube, or already
                    // absorbed or grouped are never merged in.
                    if (ta.Id == tci2.Tube.Id) continue;
                    if (unknotedTubeIds.ContainsKey(tci2.Tube.Id) || combinedTubes.ContainsKey(tci2.Tube.Id)) continue;

                    TubeAssignment nextTa = tci2.Tube;
                    double nextSegDia = tci2.SegmentDia;
                    double nextSegLen = tci2.SegmentLen;

                    double nextWidth = GetWidth(tubeLibMap, nextTa, nextSegDia);

                    // Widths are compared with exact double equality, so both must come out of
                    // GetWidth as the same value.
                    if (!ta.Alias.Equals(nextTa.Alias) || !width.Equals(nextWidth) || !ta.TappingTypeCode.Equals(nextTa.TappingTypeCode) ||
                        !ta.TappingMethodCode.Equals(nextTa.TappingMethodCode) || ta.NotCombine || nextTa.NotCombine) continue;

                    // Marking the id as absorbed keeps that tube from opening its own group later.
                    unknotedTubeIds.Add(nextTa.Id, nextTa.Id);

                    double nextWorkingLen = nextSegLen;
                    if (nextTa.Length > 0.001)
                    {
                        nextWorkingLen = nextTa.Length;
                        // A single specified partner length also disables rounding for the whole
                        // group.
                        isSpec = true;
                    }

                    if(combinedTubes.ContainsKey(ta.Id))
                    {
                        Pair<List<string>, double> combineInfo = combinedTubes[ta.Id];
                        combineInfo.FirstItem.Add(tci2.SegmentId);
                        combineInfo.SecondItem += nextWorkingLen;
                    }

                    // 튜브 파트는 튜브 세그먼트 1~2개 정도 겹치는 경우는 일단 있어도 상관 없다고 결정됨
                }
                // 최종적으로 길이 지정이 없는 튜브면 10단위로 내림
                if (!isSpec && !ta.notRoundDown)
                {
                    // 357.4 becomes 350; lengths are rounded only here, and only when no length
                    // was specified.
                    if (combinedTubes.ContainsKey(ta.Id))
                        combinedTubes[ta.Id].SecondItem = Math.Floor(combinedTubes[ta.Id].SecondItem / 10) * 10;
                }
            }

            info = new BeforeCrimpingTubeLibInfo();

            // 2. 구축된 튜브 파트들을 결합해서 완료된 튜브 파트
            foreach (var cti in tcis)
            {
                // Absorbed entries are skipped, so groups are emitted only for entries of their
                // opening tube id.
                if (unknotedTubeIds.ContainsKey(cti.Tube.Id)) continue;
                if (combinedTubes.ContainsKey(cti.Tube.Id))
                {
                    info = GetTubeInfo(tubeLibMap, cti.Tube, cti.SegmentDia, combinedTubes[cti.Tube.Id]);
                    
                }
                else
                {
                    // An entry without a group uses its own given length, or its segment length
                    // rounded down to tens.
                    double length = cti.Tube.Length > 0.001 ?
                        cti.Tube.Length :
                        System.Math.Floor(cti.SegmentLen / 10) * 10;

                    info = GetTubeInfo(tubeLibMap, cti.Tube, cti.SegmentDia, new Pair<List<string>, double>() { FirstItem = new List<string>() { cti.SegmentId }, SecondItem = length });
                }
                // Each pair is keyed by the entry's segment id; the combined segments are listed
                // in the info's CombineSegmentIds.
                pairs.Add(new Pair<string, BeforeCrimpingTubeLibInfo>() { FirstItem = cti.SegmentId, SecondItem = info });
            }
            return pairs;
        }

        /// <summary>
        /// Builds the tube part number as alias, then width text, then length text; the alias must
        /// be a key of tubeLibMap. Plain tube types (empty subtype, subtype containing TUBE, or
        /// RAYFLEX in any case) use a two-digit width and a four-digit length, five for ZHPVC, so
        /// alias AB, width 15 and length 350 give "AB150350". Other types use three digits for
        /// both, and when Rotate is TRUE they put the smaller number first.
        /// </summary>
        public static BeforeCrimpingTubeLibInfo GetTubeInfo(Dictionary<string, WiringSystem.Model.Parts.Tube> tubeLibMap, TubeAssignment ta, double segDia, Pair<List<string>, double> pair)
        {
            // 3. 튜브 파트 문자열은 TJE010153처럼 (Alias + Diameter + RoundLength)
            string libId = tubeLibMap[ta.Alias].Id;
            string tubeType = tubeLibMap[ta.Alias].SubType;
            double width = GetWidth(tubeLibMap, ta, segDia);

            string diameter = "";
            string length = "";

            double modifyLength = pair.SecondItem;


            if ((string.IsNullOrEmpty(tubeType) || tubeType.Contains("TUBE")) || tubeType.ToUpper().Contains("RAYFLEX"))
            {
                // Here length holds the width text and diameter the combined length text.
                // Convert.ToInt32 rounds the width to the nearest integer, and PadLeft pads but
                // never cuts.
                length = System.Convert.ToInt32(width).ToString().PadLeft(2, '0');

                if (ta.Alias.Equals("ZHPVC"))
                    diameter = modifyLength.ToString().PadLeft(5, '0');
                else
                    diameter = modifyLength.ToString().PadLeft(4, '0');
            }
            else
            {
                length = System.Convert.ToInt32(width).ToString().PadLeft(3, '0');
                // modifyLength is printed with its default ToString, so a length that was not
                // rounded to a whole number keeps its decimals.
                diameter = modifyLength.ToString().PadLeft(3, '0');

                if (tubeLibMap.ContainsKey(ta.Alias))
                {
                    if (tubeLibMap[ta.Alias].Rotate.ToUpper().Equals("TRUE"))
                    {
                        // Width 200 and length 150 give "150200" instead of "200150".
                        if (System.Convert.ToInt32(length) > System.Convert.ToInt32(diameter))
                        {
                            string temp = "";
                            temp = length;
                            length = diameter;
                            diameter = temp;
                        }
                    }
                }
            }

            BeforeCrimpingTubeLibInfo info = new BeforeCrimpingTubeLibInfo();
            info.PartNumber = ta.Alias + length + diameter;
            info.Alias = ta.Alias;
            info.Width = length;
            info.Length = diameter;
            info.Quantity = 1;
            // LibId comes from the library entry for the alias, not from the assignment.
            info.LibId = libId;

            info.CombineSegmentIds = pair.FirstItem;
            return info;
        }

        /// <summary>
        /// Returns the user width when it is above 0.001. Otherwise it returns the smallest library
        /// size strictly larger than the calculated diameter: sizes 10, 15 and 20 give 15 for 12
        /// and 20 for 15, and no larger size gives 0. If the assignment has a full width range and
        /// the calculated diameter lies outside it, the nearer end of the range is used: range 5 to
        /// 10 and 12 give 10.
        /// </summary>
        private static double GetWidth(Dictionary<string, WiringSystem.Model.Parts.Tube> tubeLibMap, TubeAssignment ta, double segDia)
        {

            // 사용자 강제 부여
            if (ta.Width > .001)
                return ta.Width;

            // 차원범위를 통한 튜브 자동 선정
            string tubeType = tubeLibMap[ta.Alias].SubType;
            List<TubeSpec> TubeSpecList = tubeLibMap[ta.Alias].Specifications;

            double shortenedSize = 0;
            double min = double.MaxValue; //모든 튜브사이즈 들 중 최소의 차이의 값을 가지는 튜브 사이즈에 대한 변수

            // The calculated diameter, not the chosen library size, is what the width range below
            // is tested against.
            double calcDiameter = getCalcDiameter(tubeType, ta.Alias, segDia);

            double w1 = ta.WidthRange.Minimum;
            double w2 = ta.WidthRange.Maximum;
            bool isRange = false;
            if (w1 != double.MinValue && w2 != double.MaxValue)
            {
                isRange = true;
            }

            List<TubeSpec> searchedList =
                TubeSpecList.Where(ts => ts.Size > calcDiameter).ToList();
            foreach (TubeSpec spec in searchedList)
            {
                // Only larger sizes remain, so the difference is positive; among equal sizes the
                // first one is kept.
                if (Abs(spec.Size - calcDiameter) < min)
                {
                    min = Abs(spec.Size - calcDiameter);
                    shortenedSize = spec.Size;
                }
            }

            // Tube Library에서 찾은 튜브 사이즈에 대한 범위 값 확인 후 해당 범위에 튜브 계산식 값이 포함되지 않을시 
            // 상/하한 값 중 가장 가까운 쪽으로 선정
            if (isRange)
            {
                if (w1 <= calcDiameter && w2 >= calcDiameter)
                {
                    // pass
                }
                else
                {
                    // On a tie the lower end, w1, wins.
                    double minimum = Abs(calcDiameter - w1);
                    if (minimum > Abs(calcDiameter - w2))
                        minimum = w2;
                    else
                        minimum = w1;

                    shortenedSize = minimum;
                }
            }

            return shortenedSize; 
        }

        /// <summary>
        /// Turns a segment diameter into the size searched in the tube library. PAD tubes VS and VD
        /// use diameter*π + 40; other PAD tubes use diameter*3.75 + 8.5 above 12 and diameter*π +
        /// 15 up to 12; RAYFLEX uses diameter*π/2; other types use the diameter. Results are
        /// rounded to one decimal, then truncated by the int cast: PAD 10 gives 46.4 then 46, PAD
        /// 20 gives 83.5 then 83.
        /// </summary>
        public static double getCalcDiameter(string tubeType, string alias, double segDia)
        {
            if (tubeType.Equals("PAD")) // PAD TUBE
            {
                // VS, VD 튜브 일경우 Calc Width 변경
                if (alias.Equals("VS") || alias.Equals("VD"))
                    return (int)Math.Round((segDia * Math.PI) + 40, 1);
                else
                {
                    if (segDia > 12)
                        return (int)Math.Round((segDia * 3.75) + 8.5, 1);
                    else
                        return (int)Math.Round((segDia * Math.PI) + 15, 1);
                }
            }
            else if (tubeType.Equals("RAYFLEX")) // CUT
                return (int)Math.Round((segDia * Math.PI) / 2, 1);
            else // ROUND TUBE
                return segDia;
        }

        #region Add Custom Module Code ASW05

        /// <summary>
        /// Absolute value of a double.
        /// </summary>
        private static double Abs(double diff)
        {
            return diff < 0 ? -diff : diff;
        }

        // 공통모듈에 사용하기 위해 사용 db 테스트
        public static dbPart GetLibraryPartbyInternalNumber(string m_internalNumber)
        {
            // Looks up an EtcPart by internal number, cutting any text from the first [ on while
            // keeping a -ETC suffix. Fills a dbPart with the part's fields and the manufacturer
            // name from the Cooperation table. Empty input or no match returns a dbPart with every
            // field empty.
            dbPart part = new dbPart();

            if (string.IsNullOrEmpty(m_internalNumber)) return part;

            int index = m_internalNumber.IndexOf("[");
            string internalNumber = index > 0 ? m_internalNumber.Substring(0, index) : m_internalNumber;


            MongoCollection<BsonDocument> gwColl = PartLibHelper.GetDbTable(PartTables.EtcPart);
            if (gwColl == null) return part;

            BsonDocument bsonGwMatch = gwColl.FindOne(Query.EQ(CommFields.InternalNumber, internalNumber));

            if (bsonGwMatch == null) return part;

            MongoCollection<BsonDocument> mdColl = PartLibHelper.GetDbTable(PartTables.Cooperation);
            // The manufacturer is found by the part's ManufacturerInfoId in the Cooperation table,
            // which lives in the management database.
            BsonDocument mdItem = mdColl.FindOne(Query.EQ(CommFields.Id, PartGetter.ManufacturerInfoId(bsonGwMatch)));

            part.InternalNumber = internalNumber;
            part.TypeIdentity = PartGetter.TypeIdentity(bsonGwMatch);
            part.Manufacturer = CooperationGetter.Name(mdItem);
            part.ManufacturerNumber = PartGetter.ManufacturerNumber(bsonGwMatch);
            part.Description = PartGetter.Description(bsonGwMatch);

            return part;
        }

        /// <summary>
        /// Returns the corrugate size of the connector cover with this internal number, or 0 when
        /// there is none.
        /// </summary>
        public static double GetCorrugateSize(string internalNumber)
        {
            MongoCollection<BsonDocument> coccColl = GetDbTable(PartTables.ConnectorCover);

            BsonDocument bsonCOCC = coccColl.FindOne(Query.EQ(CommFields.InternalNumber, internalNumber));
            if (bsonCOCC == null) return 0;
            return PartGetter.CorrugateSize(bsonCOCC);
        }


        /// <summary>
        /// Same as the internal-number lookup, but it matches ManufacturerNumber exactly and takes
        /// the internal number from the found record.
        /// </summary>
        public static dbPart GetLibraryPartbyManufacturerNumber(string m_manufacturerNumber)
        {
            dbPart part = new dbPart();

            if (string.IsNullOrEmpty(m_manufacturerNumber)) return part;

            MongoCollection<BsonDocument> gwColl = GetDbTable(PartTables.EtcPart);
            if (gwColl == null) return part;

            BsonDocument bsonGwMatch = gwColl.FindOne(Query.EQ(CommFields.ManufacturerNumber, m_manufacturerNumber));

            if (bsonGwMatch == null) return part;

            MongoCollection<BsonDocument> mdColl = PartLibHelper.GetDbTable(PartTables.Cooperation);
            BsonDocument mdItem = mdColl.FindOne(Query.EQ(CommFields.Id, PartGetter.ManufacturerInfoId(bsonGwMatch)));

            part.InternalNumber = PartGetter.InternalNumber(bsonGwMatch);
            part.TypeIdentity = PartGetter.TypeIdentity(bsonGwMatch);
            part.Manufacturer = CooperationGetter.Name(mdItem);
            part.ManufacturerNumber = m_manufacturerNumber;
            part.Description = PartGetter.Description(bsonGwMatch);

            return part;
        }

        /// <summary>
        /// Returns the strip width of the terminal with this internal number, or 0 when there is
        /// none.
        /// </summary>
        public static double getTerminalStrip(string internalNumber)
        {
            MongoCollection<BsonDocument> gtColl = PartLibHelper.GetDbTable(PartTables.Terminal);
            BsonDocument bsonGT = gtColl.FindOne(Query.EQ(CommFields.InternalNumber, internalNumber));

            if (bsonGT == null) return 0;

            return TerminalGetter.StripWidth(bsonGT);
        }

        #endregion
    }

    /// <summary>
    /// Plain result of the library part lookups; the constructor sets every field to an empty
    /// string, so a miss still gives non-null text.
    /// </summary>
    public class dbPart
    {
        public string InternalNumber { get; set; }
        public string TypeIdentity { get; set; }
        public string Manufacturer { get; set; }
        public string ManufacturerNumber { get; set; }
        public string Description { get; set; }

        public dbPart()
        {
            this.InternalNumber = string.Empty;
            this.TypeIdentity = string.Empty;
            this.Manufacturer = string.Empty;
            this.ManufacturerNumber = string.Empty;
            this.Description = string.Empty;
        }
    }
}

/*
 * Writes one harness design revision as a DSI text file: a header, then sections opened by % lines
 * whose rows are colon-delimited fields, with "! None" where a section has no data. The
 * constructor does all the gathering. It selects the revision's wires whose option expression
 * passes for the chosen part number and loads connector and other-part libraries from the cache.
 * It then runs DsiMapSetting, which names connectors, clips, other parts and nodes, folds
 * zero-length segments into their neighbours, and builds the segment, insulation, wire and
 * multicore lists. Export only formats those lists, so it depends on construction having finished,
 * and each call replaces the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using ZenbeNex;
using Lemonade.Mathmatics;
// using Lemonade.Relation; (no file declares this namespace)
using WiringSystem.Model;
using WiringSystem.Model.Parts;
using WiringSystem.Model.Topology;
// using WiringSystem.Presentor.Model; (no file declares this namespace)
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Helper;
using DevExpress.XtraSplashScreen;
using WiringSystem.Model.PartAssignments;
using DevExpress.XtraPrinting;
using System.Reflection;

namespace WiringSystem.Presentor.Report
{
    /// <summary>
    /// Description:     DSI 파일 내보내기
    /// </summary>
    public class DSI_Export
    {
        #region Member variable

        /// <summary>
        /// Set by Export to the project name, an underscore, the part number, a dash and the
        /// manufacturing revision, with no folder or extension.
        /// </summary>
        public string fileName;                                     // DSI 파일 명
        /// <summary>
        /// Holds the names written in the branch section. After zero-length segments are folded,
        /// only the surviving node of each merged group keeps an entry.
        /// </summary>
        public Dictionary<string, string> nodeNameMap; // node 이름 매핑
        /// <summary>
        /// Keyed by connector assignment id, with the connector's own name as value. GetNodeName
        /// also uses it to name the node a connector sits on.
        /// </summary>
        public Dictionary<string, string> connNameMap; // connector 이름 매핑
        /// <summary>
        /// Values are generated names CLIP3201, CLIP3202 and so on, in the order the design returns
        /// its clips.
        /// </summary>
        public Dictionary<string, string> clipNameMap;// clip 이름 매핑
        /// <summary>
        /// Values are generated names OTH04101 onward. Template labels are keyed by "TMP-" plus
        /// their internal number instead of an assignment id.
        /// </summary>
        public Dictionary<string, string> etcNameMap;   // etc 이름 매핑

        private string fullName;                                        // DSI 파일 경로
        /// <summary>
        /// Although readonly, it is assigned again in the constructor, which the language allows.
        /// The value is written into the header, circuit and connector rows.
        /// </summary>
        private readonly string _datum = "back";

        /// <summary>
        /// Holds the design's Id, used as the part number that selects options and wires and as the
        /// first harness name.
        /// </summary>
        private readonly string selPtn;
        private readonly string orgDsnId;
        private readonly string m_userID; 
        private Management.Revision _rev;

        /// <summary>
        /// Only the keys are used; the values stay empty, and each key becomes one row of the
        /// composite option section.
        /// </summary>
        private Dictionary<string, string> CompositeOptMap; // Composite Option
        /// <summary>
        /// Keyed by pair id. There is one entry per pair, built when the first wire of that pair is
        /// met in m_wireList.
        /// </summary>
        private Dictionary<string, DSI_multicore> multicoreMap; // multicore map
        /// <summary>
        /// Maps a connector internal number to the first non-empty cavity waterproof code found for
        /// it. Export only reacts to the values "W" and "P".
        /// </summary>
        private Dictionary<string, string> wpConnDic;  // water proof
        
        /// <summary>
        /// Holds copies of the selected wires with routed endpoints and length, leaving out names
        /// containing #, % or @. This list, not m_wireList, is what the wire section writes.
        /// </summary>
        private List<Management.WireList> dsiWireList;          // wire 리스트  

        private IList<ConnectorAssignment> dsn_connList;
        private List<ConnectorAssignment> connModelList;
        private List<ClipAssignment> clipModelList;
        private List<EtcAssignment> etcModelList;

        private bool isSealConn;    // watepoof 여부
        private DSI_NameInfo nameInfo;  // dsi Name Information struct
        /// <summary>
        /// Contains the revision's wires that pass the selected part's option check, in revision
        /// order. DsiMapSetting reads it to build dsiWireList and the multicores.
        /// </summary>
        private List<Management.WireList> m_wireList; // wire 리스트        
        private List<DSI_Segment> segmentList;          // segment list
        private List<DSI_insulation> insulationList;    // insulation list
        private IHarnessDesign pnDesign;
        /// <summary>
        /// Keyed by internal number. Export indexes it directly for each connector, so every
        /// exported connector's internal number must be present here.
        /// </summary>
        private Dictionary<string, ConnectorHousing> dbConnLib; // 이전 라이브러리
        private Dictionary<string, EtcPart> dbEtcLib;           // 이전 /기타 라이브러리

        #endregion

        #region Constructor

        /// <summary>
        /// DSI_Export constructor
        /// </summary>
        /// <param name="design"></param>
        /// <param name="_dsnId"></param>
        /// <param name="userID"></param>
        /// <param name="cacheDB"></param>
        /// <param name="connList"></param>
        public DSI_Export(IHarnessDesign design, string _dsnId, string userID, Helper.CacheDB cacheDB, IList<ConnectorAssignment> connList)
        {
            selPtn = design.Id;             // 설계안의 이름은 파트넘버로 되어있음.            
            m_wireList = new List<Management.WireList>();
            pnDesign = design;
            pnDesign.Id = selPtn;
            orgDsnId = _dsnId;
            m_userID = userID;
            dsn_connList = connList;
            SetDBLibrary(cacheDB);

            _datum = "back";
            // The revision is found by the original design id, not by the part number. It is kept
            // for Export's header, file name and circuit rows.
            _rev = HarnessProjectHelper.GetRevisionByDesignId(orgDsnId);
            var pl = _rev.PartList.FirstOrDefault(p => p.PartNumber.Equals(selPtn));
            // Only wires whose option expression passes for the selected part number are exported;
            // if that part number is absent from the part list, pl is null and this throws. They
            // are selected before DsiMapSetting, which builds their routed copies from the design
            // as it is before the drawing conversion.
            foreach (var item in _rev.WireList)
            {
                var isPass = pl.Pass(item.OptionExpression, true);

                if (isPass) m_wireList.Add(item);
            }
            DsiMapSetting(_rev);
        }

        #endregion Constructor

        /// <summary>
        /// CacheDB에서 connnector, etc 라이브러리를 가져옴.
        /// </summary>
        /// <param name="cacheDB"></param>
        private void SetDBLibrary(Helper.CacheDB cacheDB)
        {
            /* 이전 라이브러리에 connector 추가 */
            dbConnLib = new Dictionary<string, ConnectorHousing>();
            // When the cache holds two entries with the same internal number, the first one
            // enumerated is kept and later ones are skipped; the same rule holds for the
            // other-part loop below.
            foreach (var connLib in cacheDB.connMap.Values)
            {
                if (dbConnLib.ContainsKey(connLib.InternalNumber)) continue;
                dbConnLib.Add(connLib.InternalNumber, new ConnectorHousing(connLib));
            }
            /* 이전 라이브러리에 etc 추가 */
            dbEtcLib = new Dictionary<string, EtcPart>();
            foreach (var etcLib in cacheDB.etcMap.Values)
            {
                if (dbEtcLib.ContainsKey(etcLib.InternalNumber)) continue;
                dbEtcLib.Add(etcLib.InternalNumber, new EtcPart(etcLib));
            }
        }    

        /// <summary>
        /// DSI 파일 내보내기
        /// </summary>
        /// <param name="filePath">파일 출력 경로</param>
        /// <returns></returns>
        public bool Export(string filePath)
        {
            #region 0. Progress form
            // Any wait form already shown is closed first, so only the export's own form is open
            // while the file is written.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("DSI file export");
            #endregion Progress form

            // Project, step and section are all found from the original design id. The section
            // name becomes the second harness name, and the step name goes into the range field.
            var sectionItem = HarnessProjectHelper.GetSectionItemByDesignId(orgDsnId);
            var ps = HarnessProjectHelper.GetProjectStepByProjectStepId(sectionItem.ParentStepId);
            var prj = HarnessProjectHelper.GetProjectByDesignId(orgDsnId);
            // Example: part number P1 with manufacturing revision 02 gives P1-02, so the file
            // becomes <project>_P1-02.dsi inside filePath.
            var splitDesgId = selPtn + "-" + _rev.ManufacturingRevision;
            
            var mcPartName = sectionItem.Name;
            fileName = prj.Name + "_" + splitDesgId;
            fullName = filePath + "\\" + fileName + ".dsi";

            // The old file is removed first so that OpenOrCreate starts from empty; otherwise a
            // shorter export would keep the tail of the previous file. File.Delete does nothing
            // when the file is absent. Encoding.Default is the system's default code page.
            File.Delete(fullName);
            StreamWriter sw = new StreamWriter(new FileStream(fullName, FileMode.OpenOrCreate, FileAccess.Write), Encoding.Default);
            // The revision's creation date text is used, not the current time. The Korean morning
            // and afternoon markers are swapped for AM and PM.
            string nowTime = _rev.CreateDate;
            nowTime = nowTime.Replace("오전", "AM");
            nowTime = nowTime.Replace("오후", "PM");
            var user = FindHelper.GetUserinfoByUserID(m_userID);
            // A fixed id is written as the user whenever the user lookup returns null.
            var currentUserId = user != null ? user.UserId : "TALRIMEX";

            #region 1. Inf Part

            sw.WriteLine("! ************************************************************");
            sw.WriteLine("! * DSI Export File:     " + fullName);
            sw.WriteLine("! *      Created by:     fenviVo MFG Module");
            sw.WriteLine("! *   Creation Date:     " + nowTime);
            sw.WriteLine("! *            User:     " + currentUserId);
            sw.WriteLine("! ************************************************************");
            sw.WriteLine("! * Comment Marker    =  !");
            sw.WriteLine("! * Section Separator =  %");
            sw.WriteLine("! * Field Delimiter   =  :");
            sw.WriteLine("! * Export Spot Tape & Breakout Tape as components =  no");
            sw.WriteLine("! ************************************************************");
            sw.WriteLine("!");

            // nameInfo is a struct, partly filled in DsiMapSetting and completed here. isSealConn
            // comes from DsiMapSetting's cavity scan.
            nameInfo.HarnessName1 = selPtn;
            nameInfo.HarnessName2 = mcPartName;
            nameInfo.HarnessDate1 = nowTime;
            nameInfo.HarnessDate2 = nowTime;
            nameInfo.CustomerName = prj.Client;
            nameInfo.Range = prj.Name + " " + ps.Name + " " + _rev.ManufacturingRevision;
            nameInfo.SealedConnectors = isSealConn == true ? "true" : "false";

            sw.WriteLine("! Harness name information");
            // Field positions matter: each run of colons stands for empty fields, so adding or
            // removing one colon shifts every later field of the row.
            sw.WriteLine(nameInfo.HarnessName1 + ":" + nameInfo.HarnessIssue1 + ":" + nameInfo.HarnessDate1
                + ":" + nameInfo.FileVersion + ":" + nameInfo.CustomerName
                + ":" + nameInfo.HarnessName2 + ":" + nameInfo.HarnessIssue2 + ":" + nameInfo.HarnessDate2
                + ":::::" + nameInfo.Site + ":" + nameInfo.Range + ":::"
                + _datum + "::::::::::::::::" +
                nameInfo.TubeAddOnType + ":" + nameInfo.TubeAddOnFactor + ":" + nameInfo.ManualTerminal + ":" + nameInfo.SealedConnectors + "::::::");
            sw.WriteLine("% Harness note information");
            sw.WriteLine("! None");
            sw.WriteLine("!");

            #endregion Inf Part

            #region 2. Circuit Part

            sw.WriteLine("% Harness circuit information");

            Management.PartList pl2;
            string fianl;
            // One row is written per part list entry. Every row shares the same issue, dates,
            // range and datum; only the part number and the option suffix differ.
            for (int i = 0; i < _rev.PartList.Count; i++)
            {
                
                fianl = "";
                pl2 = _rev.PartList[i];
                // Only the first option set of each part is read. Example: {A: true, B: false, C:
                // true} gives the suffix ":A:C" after the sealed-connector field.
                foreach (var opt in pl2.OptionFair[0])
                {
                    if (opt.Value == true)
                    {
                        fianl += ":";
                        fianl += opt.Key;
                    }
                }
                sw.WriteLine(pl2.PartNumber + ":" + nameInfo.HarnessIssue1
                        + ":" + nameInfo.HarnessDate1
                        + ":" + nameInfo.CustomerName + ":::" + nameInfo.HarnessDate2
                        + ":::::" + nameInfo.Site + "::::" + _datum + ":::::::::::" + nameInfo.Range
                        + ":::::" + nameInfo.TubeAddOnType + ":" + nameInfo.TubeAddOnFactor + ":" + nameInfo.ManualTerminal
                        + ":" + nameInfo.SealedConnectors + fianl);
            }
            
            sw.WriteLine("!");

            #endregion Circuit Part

            #region 3. Node  & Segment Part

            sw.WriteLine("% Harness branch configuration");
            // Each row holds from-node, its coordinates, to-node, its coordinates and length. x
            // and y are the drawn node centres with two decimals and z is always 0.00, for example
            // x12.50y-3.00z0.00.
            if (segmentList.Count > 0)
            {
                foreach (var item in segmentList)
                {
                    sw.WriteLine(item.Fr_node + "::x" + string.Format("{0:0.00}", item.Fr_Point.X)
                                                    + "y" + string.Format("{0:0.00}", item.Fr_Point.Y) + "z0.00:"
                                                    + item.To_node + "::x" + string.Format("{0:0.00}", item.To_Point.X)
                                                    + "y" + string.Format("{0:0.00}", item.To_Point.Y) + "z0.00:"
                                                    + string.Format("{0:0.00}", item.Length) + "::::::::::::::");
                }
            }
            else
            {
                sw.WriteLine("! None");
            }
            sw.WriteLine("!");

            #endregion Node  & Segment Part

            #region 4. Wire Part


            sw.WriteLine("% Harness wire specification");
            // The test is on m_wireList, but the rows come from dsiWireList. So when every
            // selected wire carries #, % or @, the header is followed by no rows instead of "!
            // None".
            if (m_wireList.Count > 0)
            {
                // The multicores of every pair id were filled by DsiMapSetting from the same wires,
                // and it left out the wires named with #, % or @.
                foreach (var wire in dsiWireList)
                {
                    string mcName = "";
                    string wireInfo = "";
                    // An unpaired wire gets info text such as WIRE_B_0.5_M for colour B, area 0.5
                    // and material M. The 0.0# format keeps one or two decimals, so 2 becomes 2.0
                    // and 0.35 stays 0.35. A paired wire takes its name and info from its
                    // multicore.
                    if (string.IsNullOrEmpty(wire.PairId))
                        wireInfo = "WIRE_" + wire.Color + "_" + string.Format("{0:0.0#}", wire.CrossSectionAreaVal) + "_" + wire.Material;
                    else
                    {
                        mcName = multicoreMap[wire.PairId].MulticoreName;
                        wireInfo = multicoreMap[wire.PairId].WireInfo;
                    }
                    // Plating codes map as G to AU, V to AG, T to SN and B to CU. Any other code,
                    // including null, writes an empty field; the same holds for the to-pin below.
                    string fromPin = wire.FromPinPlatingType == "G" ? "AU"
                                :wire.FromPinPlatingType == "V" ? "AG"
                                :wire.FromPinPlatingType == "T" ? "SN"
                                :wire.FromPinPlatingType == "B" ? "CU" : "";

                    string toPin = wire.ToPinPlatingType == "G" ? "AU"
                                :wire.ToPinPlatingType == "V" ? "AG"
                                :wire.ToPinPlatingType == "T" ? "SN"
                                :wire.ToPinPlatingType == "B" ? "CU" : "";

                    // The written flag is the negation of wire.Sub.
                    string isSub = wire.Sub ? "false" : "true";

                    string fgh = OperatorConvert(wire.OptionExpression);

                    // The area appears twice: with two decimals after MAT in the description
                    // field, and in 0.0# form in its own field. AdditionLength, the routed length
                    // set in DsiMapSetting, fills two adjacent fields.
                    sw.WriteLine(wire.WireName                      + ":"
                        + fgh + ":" + wire.MAT + " " + string.Format("{0:0.00}", wire.CrossSectionAreaVal)   + ":"
                        + wire.Color                          + ":"
                        + string.Format("{0:0.0#}", wire.CrossSectionAreaVal)   + ":"
                        + wire.Material                       + "::"
                        + mcName                              + ":"
                        + wire.FromConnectorId                + "::"
                        + wire.FromPinId                      + ":"
                        + fromPin                             + ":"
                        + wire.ToConnectorId                  + "::"
                        + wire.ToPinId                        + ":"
                        + toPin                               + ":"
                        + isSub                                                 + 
                        "::::::::" + wire.AdditionLength      + ":"
                        + wire.AdditionLength                 + "::::"
                        + wireInfo                            + ":::");
                }
            }

            else
            {
                sw.WriteLine("! None");
            }
            sw.WriteLine("!");

            #endregion Wire Part

            #region 5. Connector Part

            sw.WriteLine("% Harness main node components");
            if (connModelList.Count > 0)
            {
                foreach (var connModel in connModelList)
                {
                    var conn = dbConnLib[connModel.InternalNumber];

                    // Example: internal number 12345[A] gives part number 12345. A number with no
                    // "[" or one that starts with "[" is used whole.
                    var index = connModel.InternalNumber.IndexOf("[");
                    var partNumber = index > 0 ? connModel.InternalNumber.Substring(0, index) : connModel.InternalNumber;

                    // An empty library manufacturer number falls back to the part number. Library
                    // subtype Earth writes TERM; every other subtype writes CONNECTOR.
                    var manu = string.IsNullOrEmpty(conn.ManufacturerNumber) == true ? partNumber : conn.ManufacturerNumber;
                    var type = conn.SubType == "Earth" ? "TERM" : "CONNECTOR";
                    string waterProofing = "false";
                    string heatProofing = "false";
                    // Only codes W and P set a flag. Any other waterproof code, or none, writes
                    // false for both waterproofing and heat-proofing.
                    if (wpConnDic.ContainsKey(connModel.InternalNumber))
                    {
                        if (wpConnDic[connModel.InternalNumber] == "W")
                            waterProofing = "true";
                        if (wpConnDic[connModel.InternalNumber] == "P")
                            heatProofing = "true";
                    }

                    string scLabel = string.IsNullOrEmpty(connModel.ShrinkTubeCode) ? "None" : "Heat Shrink Tube";

                    // connNameMap was filled together with connModelList, so each connector here
                    // has a name. Cavity count comes from the library entry, not from the
                    // assignment.
                    sw.WriteLine(connNameMap[connModel.Id] + "::::" + type + "::::"
                                    + partNumber + ":1::" + conn.Description + ":" + manu
                                    + ":FALSE:" + waterProofing + ":" + heatProofing
                                    + ":::::" + scLabel + ":::::" + _datum + ":::" + conn.NumberOfCavities.ToString() + ":false::");
                }
            }
            else
            {
                sw.WriteLine("! None");
            }

            // Clips and other parts share the main node section with the connectors, each under
            // its own marker line, and are written only when present.
            if (clipModelList.Count > 0)
            {
                sw.WriteLine("! clips");
                foreach (var clip in clipModelList)
                {
                    string ManufacturerNumber = "";
                    string OEMNumber = "";
                    // A clip missing from the other-part library keeps empty OEM and manufacturer
                    // numbers; no fallback is applied, unlike the other parts below.
                    if (dbEtcLib.ContainsKey(clip.PartNumber))
                    {
                        ManufacturerNumber = dbEtcLib[clip.PartNumber].ManufacturerNumber;
                        OEMNumber = dbEtcLib[clip.PartNumber].OEMNumber;
                    }

                    sw.WriteLine(clipNameMap[clip.Id] + "::::CLIP::" + clipNameMap[clip.Id] + "::" + clip.PartNumber
                        + ":1::" +
                        OEMNumber + ":" + ManufacturerNumber +
                        "::::::" + clip.ClipCode +
                        ":::::::::::::");
                }
            }

            if (etcModelList.Count > 0)
            {
                sw.WriteLine("! other components");
                foreach (var etc in etcModelList)
                {
                    string ManufacturerNumber = "";
                    string OEMNumber = "";
                    if (dbEtcLib.ContainsKey(etc.PartNumber))
                    {
                        ManufacturerNumber = dbEtcLib[etc.PartNumber].ManufacturerNumber;
                        OEMNumber = dbEtcLib[etc.PartNumber].OEMNumber;
                    }

                    // The fallbacks chain. Example: with no library entry, both the manufacturer
                    // and the OEM numbers become the part number; with only a manufacturer number,
                    // OEM copies it.
                    if (string.IsNullOrEmpty(ManufacturerNumber))
                        ManufacturerNumber = etc.PartNumber;

                    if (string.IsNullOrEmpty(OEMNumber))
                        OEMNumber = ManufacturerNumber;

                    sw.WriteLine(etcNameMap[etc.Id] + "::::ASSEMBLYITEM::" + etcNameMap[etc.Id] + "::" + etc.PartNumber
                        + ":1::" +
                        OEMNumber + ":" + ManufacturerNumber +
                        ":::::::::::::::::::");
                }
            }
            #endregion Connector Part

            sw.WriteLine("!");

            #region 6. Insulation Part
            sw.WriteLine("% Harness branch insulations");
            if (insulationList.Count > 0)
            {
                foreach (var item in insulationList)
                {
                    // Length is written with no decimals. Tape rows end with empty fixed-size
                    // fields and two false flags, while tube rows carry Fixed, 0.0 and two no
                    // flags.
                    sw.WriteLine(item.Fr_node + "::" + item.To_node
                        + "::::" + item.SizeStr + "::" + item.Protection
                        + ":::" + item.ModuleFrom + "::" + string.Format("{0:0}", item.Length)
                        + "::::" + item.Layer.ToString() + ":" + item.Protection + ":" + item.InternalNumber + ":"
                        + item.OemNumber + ":" + item.ManufacturerNumber + ":::" + item.Category
                        + "::0.1:" + string.Format("{0:0}", item.Cat_int) + "::::::"
                        + (item.IsTube == true ? "Fixed" : "") + ":" + (item.IsTube == true ? "0.0" : "") + "::"
                        + (item.IsTube == true ? "no" : "false") + ":" + (item.IsTube == true ? "no" : "false"));
                }
            }
            else
            {
                sw.WriteLine("! None");
            }

            sw.WriteLine("!");

            #endregion Insulation Part

            #region 7. Branch & Multicore

            // Every section header is written in this fixed order even when no data backs it; such
            // sections hold only "! None".
            sw.WriteLine("% Harness center strips");
            sw.WriteLine("! None");

            sw.WriteLine("!");
            sw.WriteLine("% Harness multicores");
            if (multicoreMap.Count > 0)
            {
                foreach (var mc in multicoreMap.Values)
                {
                    // Each multicore row carries name, BOM flag, material, sheathing, length and
                    // the composed wire info built in DsiMapSetting.
                    sw.WriteLine(mc.MulticoreName + ":" + mc.IncludeBOM + ":::::::::::" +
                            mc.Material + "::" + mc.Sheathed + "::::::" +
                            mc.Length + "::" + mc.WireInfo + "::");
                }
            }
            else
            {
                sw.WriteLine("! None");
            }

            sw.WriteLine("!");
            #endregion Branch & Multicore

            #region 8. Composite Option & Others(Dummy)


            sw.WriteLine("% Module child details");
            sw.WriteLine("! None");

            sw.WriteLine("!");
            sw.WriteLine("% Module compatibility details");
            sw.WriteLine("! None");

            sw.WriteLine("!");
            sw.WriteLine("% Manual BOM quantities");
            sw.WriteLine("! None");

            sw.WriteLine("!");
            sw.WriteLine("% Composite Option Codes");
            // Keys are written in the order they were added, each followed by two empty fields.
            if (CompositeOptMap.Count > 0)
            {
                foreach (var key in CompositeOptMap)
                {
                    sw.WriteLine(key.Key + "::");
                }
            }
            else
            {
                sw.WriteLine("! None");
            }

            sw.WriteLine("!");
            sw.WriteLine("% Harness wire through nodes");
            sw.WriteLine("! None");

            sw.WriteLine("!");
            sw.WriteLine("% Harness branch insulation through nodes");
            sw.WriteLine("! None");

            sw.WriteLine("!");
            sw.WriteLine("% Harness mid wire components");
            sw.WriteLine("! None");

            sw.WriteLine("!");
            sw.WriteLine("% Harness wire / multicore markers");
            sw.WriteLine("! None");

            sw.WriteLine("!");
            sw.WriteLine("% Harness pin mappings");
            sw.WriteLine("! None");

            sw.WriteLine("!");
            sw.WriteLine("% Harness Scope");
            sw.WriteLine("! None");

            sw.WriteLine("!");
            sw.WriteLine("% End of file marker.");
            #endregion Composite Option & Others(Dummy)

            // Close flushes and releases the file. The wait form is closed only once the file is
            // complete.
            sw.Close();

            SplashScreenManager.CloseForm();
            // Returns true whenever it reaches this point; failures surface as exceptions rather
            // than as false.
            return true;
        }

        /// <summary>
        /// Translates the option expression's operators: * becomes $$, + becomes || and - becomes
        /// !. Example: A*B+-C becomes A$$B||!C. No replacement produces a character that a later
        /// step searches for, so the order of the three calls does not change the result.
        /// </summary>
        private string OperatorConvert(string opt)
        {
            var result = opt.Replace("*", "$$");
            result = result.Replace("+", "||");
            result = result.Replace("-", "!");
            return result;
        }

        #region MAPPING
        /// <summary>
        /// Node, Connector, Clip, Etc, Segment mapping 작업
        /// </summary>
        /// <param name="rev"></param>
        private void DsiMapSetting(Management.Revision rev)
        {
            // Every collection is created anew here, so the constructor's single call starts from
            // empty state.
            nodeNameMap = new Dictionary<string, string>();
            connNameMap = new Dictionary<string, string>();
            clipNameMap = new Dictionary<string, string>();
            etcNameMap = new Dictionary<string, string>();
            multicoreMap = new Dictionary<string, DSI_multicore>();
            CompositeOptMap = new Dictionary<string, string>();
            connModelList = new List<ConnectorAssignment>();
            clipModelList = new List<ClipAssignment>();
            etcModelList = new List<EtcAssignment>();
            segmentList = new List<DSI_Segment>();
            insulationList = new List<DSI_insulation>();
            dsiWireList = new List<Management.WireList>();
            wpConnDic = new Dictionary<string, string>();

            isSealConn = false;

            // The issue fields take the manufacturing revision. The other values are fixed and
            // reach the header and circuit rows unchanged through Export.
            nameInfo = new DSI_NameInfo
            {
                HarnessIssue1 = rev.ManufacturingRevision,
                HarnessIssue2 = rev.ManufacturingRevision,
                FileVersion = 12,
                Site = "BRATAVIK",
                BoardLength = 99,
                BoardWidth = 99,
                TubeAddOnType = "Percentage",
                TubeAddOnFactor = "",
                ManualTerminal = "false"
            };

            // The node layer is used later to read the drawn centre of each surviving node for
            // segment coordinates.
            var nodeLayer = AppHelper.GetLayer(pnDesign, HarnessLayerType.Node);

            foreach (ConnectorAssignment conn in dsn_connList)
            {
                // A connector whose name is already a value of connNameMap is skipped, so the
                // first connector with a given name is the one that gets exported and used for
                // naming nodes.
                if (connNameMap.ContainsValue(conn.Name)) continue;
                connNameMap.Add(conn.Id, conn.Name);
                connModelList.Add(conn);

                // The cavity scan runs once per internal number. The first cavity with a non-empty
                // waterproof code decides the stored code, and finding one marks the harness as
                // having sealed connectors.
                if (wpConnDic.ContainsKey(conn.InternalNumber)) continue;
                var cavList = HarnessAppSettings.PartDB.Parts<Cavity>(ca => ca.ParentConnectorId.Equals(conn.PartId));
                foreach (var cav in cavList)
                {
                    if (!string.IsNullOrEmpty(cav.WaterproofTypeCode))
                    {
                        isSealConn = true;
                        wpConnDic.Add(conn.InternalNumber, cav.WaterproofTypeCode);
                        break;
                    }
                }
            }

            int clipSeq = 3201;
            var clips = pnDesign.Document.PartAssignments.GetItems<ClipAssignment>();
            foreach (var clip in clips)
            {
                // Each clip id must be new to the map, because Add rejects a repeated key.
                clipNameMap.Add(clip.Id, "CLIP" + clipSeq.ToString());
                clipModelList.Add(new ClipAssignment(clip));
                clipSeq++;
            }

            int etcSeq = 4101;
            var etcs = pnDesign.Document.PartAssignments.GetItems<EtcAssignment>();
            foreach (var etc in etcs)
            {
                // Parts with no part number are skipped without consuming a number, so the OTH
                // names stay consecutive.
                if (string.IsNullOrEmpty(etc.PartNumber)) continue;
                etcNameMap.Add(etc.Id, "OTH0" + etcSeq.ToString());
                etcModelList.Add(new EtcAssignment(etc));
                etcSeq++;
            }

            // Template materials whose internal number contains ZLABEL are added as other parts,
            // continuing the OTH sequence. Their id is "TMP-" plus the internal number, which must
            // be unique across templates because Add rejects a repeated key.
            var tms = pnDesign.Document.PartAssignments.GetItems<TemplateAssignment>();
            foreach (var tm in tms)
            {
                foreach (var rvm in tm.MaterialList)
                {
                    if (!rvm.InternalNumber.Contains("ZLABEL")) continue;
                    var id = "TMP-" + rvm.InternalNumber;
                    etcNameMap.Add(id, "OTH0" + etcSeq.ToString());
                    etcModelList.Add(new EtcAssignment()
                    {
                        Id = id,
                        PartNumber = rvm.InternalNumber,
                        Qty = rvm.Qty,

                    });
                    etcSeq++;
                }
            }

            // Every node takes the next number even when it is named after a connector or clip, so
            // the generated N names have gaps where such nodes sit.
            int nodeSeq = 5401;
            var nodes = pnDesign.Document.Topologies.GetItems<Node>();
            foreach (var node in nodes)
            {
                string nodeName = GetNodeName(node.Id, nodeSeq);
                nodeNameMap.Add(node.Id, nodeName);
                nodeSeq++;
            }
            var segments = pnDesign.Document.Topologies.GetItems<Segment>();
            Dictionary<string, string> changeNodeDic = new Dictionary<string, string>();

            // The first pass folds zero-length segments. changeNodeDic maps a dropped node id to
            // the node standing in for it, and the dropped id leaves nodeNameMap.
            foreach (var segment in segments)
            {
                var proper = segment.Properties[0];
                int length = Convert.ToInt32(proper.VirtualLength.Value.Component);
                //가상노드들을 고려하여 length == 0 인 것들은 가상노드로 처리한다.
                //주의 : 정상적인 Segment는 Length가 1이상임
                if (length > 0) //0 보단 1 이상!! 
                {                    
                }
                else if (changeNodeDic.ContainsKey(segment.StartNodeId))
                {                    
                    // A zero-length segment whose start was already folded sends its end node to
                    // the same survivor; the next branch does the mirror case.
                    changeNodeDic.Add(segment.EndNodeId, changeNodeDic[segment.StartNodeId]);
                    nodeNameMap.Remove(segment.EndNodeId);                    
                }
                else if (changeNodeDic.ContainsKey(segment.EndNodeId))
                {                    
                    changeNodeDic.Add(segment.StartNodeId, changeNodeDic[segment.EndNodeId]);
                    nodeNameMap.Remove(segment.StartNodeId);
                }
                else
                {
                    // When neither end is mapped yet, the start node is dropped if its name is a
                    // generated N name, otherwise the end node is. Example: start N5403 and end
                    // CLIP3201 gives changeNodeDic[start] = end. Entries that pointed at the
                    // dropped node are then redirected, so any chain resolves in one lookup.
                    string firstkey = nodeNameMap[segment.StartNodeId].Substring(0, 1) == "N" ? segment.StartNodeId : segment.EndNodeId;
                    string firstvalue = nodeNameMap[segment.StartNodeId].Substring(0, 1) == "N" ? segment.EndNodeId : segment.StartNodeId;
                    changeNodeDic.Add(firstkey, firstvalue);
                    //딕셔너리 Valuel을 변경해야 함(맵정리)
                    foreach (var item in changeNodeDic.ToList())
                    {
                        if (item.Value == firstkey)
                        { changeNodeDic[item.Key] = firstvalue; }
                    }
                    
                    nodeNameMap.Remove(firstkey);
                }
                
            }
            // The second pass writes only segments with a length of at least 1, with both ends
            // resolved to surviving nodes.
            foreach (var segment in segments)
            {
                var proper = segment.Properties[0];
                int length = Convert.ToInt32(proper.VirtualLength.Value.Component);
                if (length<1) continue;  //방금 0 검사했으니 1보단 큰것을 조사해야 되겠네

                // Resolving through changeNodeDic means each kept segment connects nodes still
                // present in nodeNameMap and drawn in the node layer.
                var fromNodeId = changeNodeDic.ContainsKey(segment.StartNodeId) == false
                        ? segment.StartNodeId : changeNodeDic[segment.StartNodeId];
                var toNodeId = changeNodeDic.ContainsKey(segment.EndNodeId) == false
                        ? segment.EndNodeId : changeNodeDic[segment.EndNodeId];

                IFigure fromNode = nodeLayer.FindFigure(fromNodeId);
                IFigure toNode = nodeLayer.FindFigure(toNodeId);

                var dsiSegment = new DSI_Segment
                    {
                        Fr_node = nodeNameMap[fromNodeId],
                        Fr_Point = new PointD(fromNode.FitBox.CenterX, fromNode.FitBox.CenterY),
                        To_node = nodeNameMap[toNodeId],
                        To_Point = new PointD(toNode.FitBox.CenterX, toNode.FitBox.CenterY),
                        Length = length
                    };
                segmentList.Add(dsiSegment);

                // A tape insulation is added whenever a tapping material is named. Method codes
                // outside the listed cases leave Protection at its default value.
                if (!string.IsNullOrEmpty(proper.TappingMaterial.Name) )
                {
                    var ins = new DSI_insulation
                    {
                        Category = "TAPE",
                        Cat_int = 3,
                        Fr_node = nodeNameMap[fromNodeId],
                        To_node = nodeNameMap[toNodeId],
                        Length = Convert.ToInt32(proper.VirtualLength.Value.Component),
                        Layer = 10,
                    };
                    switch (proper.TappingMethod.Name)
                    {
                        case "":
                            ins.Protection = "Untaped";
                            break;
                        case "A":
                            ins.Protection = "Overlap Tape";
                            break;
                        case "B":
                            ins.Protection = "Spiral Tape";
                            break;
                        case "C":
                            ins.Protection = "Overlap Tape";
                            break;
                        case "M":
                            ins.Protection = "Space Tape";
                            break;
                    }
                    ins.IsTube = false;
                    insulationList.Add(ins);
                }
                // Child figures of category -9973 are read as tube assignments. Only the first one
                // per segment is exported, because the loop breaks after adding it.
                List<IFigure> figList = FindHelper.GetChildFigureListByParentId(pnDesign, segment.Id);
                foreach (IFigure fig in figList)
                {
                    if (fig.Category != -9973)
                        continue;

                    var tubeAssign = pnDesign.Document.PartAssignments.FindItem<TubeAssignment>(fig.UniqueName);
                    var ins = new DSI_insulation
                    {
                        Category = "TUBE",
                        Cat_int = 0,
                        Fr_node = nodeNameMap[fromNodeId],
                        To_node = nodeNameMap[toNodeId],
                        Length = Convert.ToInt32(segment.Properties[0].VirtualLength.Value.Component),
                        Protection = "Selected Tube",
                        Layer = 20,
                        IsTube = true,
                        ModuleFrom = "AUTOMATIC"
                    };

                    bool isPad = false; //패드= 평파이프
                    // When the tube part is not found, the insulation is still added, but without
                    // size, internal number or manufacturer number.
                    var tube = HarnessAppSettings.PartDB.FindPart<Tube>(tubeAssign.PartId);
                    if (tube != null)
                    {
                        isPad = tube.SubType == "PAD";
                        string width = "00";
                        string cutLength = "0000";
                        // The assignment's width and length are used when positive; otherwise the
                        // first specification size and the segment length are used.
                        var tbsize = tubeAssign.Width > 0 ? tubeAssign.Width : tube.Specifications.First().Size;
                        var tblength = tubeAssign.Length > 0 ? tubeAssign.Length : length;

                        if (isPad) //(평파이프, 원형파이프)
                        {
                            // For a pad, both parts take at least three digits. Example: width 25
                            // and length 300 give 025 and 300.
                            width = Convert.ToInt32(tbsize).ToString().PadLeft(3, '0');
                            cutLength = tblength.ToString().PadLeft(3, '0');
                        }
                        else
                        {
                            // For other tubes the width takes at least two digits. Example: width
                            // 8 and length 150 give 08 and 00150 for ZHPVC, or 0150 otherwise.
                            // PadLeft never truncates longer numbers.
                            width = Convert.ToInt32(tbsize).ToString().PadLeft(2, '0');
                            if (tubeAssign.Alias.Equals("ZHPVC")) //C형
                                cutLength = tblength.ToString().PadLeft(5, '0'); //3+5=8
                            else //일반 PVC
                                cutLength = tblength.ToString().PadLeft(4, '0'); //3+4=7
                        }
                        ins.SizeStr = Convert.ToInt32(tbsize).ToString();
                        // The internal number is the tube's alias followed by the padded width and
                        // cut length, so a non-ZHPVC tube of width 8 and length 150 ends in
                        // 080150.
                        ins.InternalNumber = tube.Alias + width + cutLength;
                        ins.ManufacturerNumber = tube.Description + " " + Convert.ToInt32(tbsize).ToString() + "X" + tblength.ToString();
                    }

                    insulationList.Add(ins);
                    break;
                }
            }
            if (m_wireList != null && m_wireList.Count > 0)
            {
                foreach (var wire in m_wireList)
                {
                    int wireLength = 0;
                    //주의: %,#은 차후에 처리할 파트엔 생성되지 않도록 한다.
                    if (!wire.WireName.Contains("#") && !wire.WireName.Contains("%") && !wire.WireName.Contains("@"))
                    {
                        var tmpWire = new Management.WireList(wire);

                        // Only the first routed circuit found for the wire name is used; its
                        // length and its two circuit references supply the length, connectors and
                        // pins. Without a route the endpoints stay empty and wireLength stays 0.
                        var ciL = FindHelper.GetRouteCircuitListByCircuitNameforMFG(pnDesign, wire.WireName);
                        tmpWire.FromConnectorId = "";
                        tmpWire.FromPinId = "";
                        tmpWire.ToConnectorId = "";
                        tmpWire.ToPinId = "";
                        if (ciL != null && ciL.Count > 0)
                        {
                            tmpWire.AdditionLength = ciL.First().Length;
                            wireLength = Convert.ToInt32(tmpWire.AdditionLength);
                            var fromCav = FindHelper.GetCavityModelByCircuitModel(pnDesign, ciL.First().FirstCircuitReference);
                            var toCav = FindHelper.GetCavityModelByCircuitModel(pnDesign, ciL.First().SecondCircuitReference);

                            var fromConn = FindHelper.GetConnectorModelByCircuitModel(pnDesign, ciL.First().FirstCircuitReference);
                            var toConn = FindHelper.GetConnectorModelByCircuitModel(pnDesign, ciL.First().SecondCircuitReference);

                            tmpWire.FromConnectorId = fromConn.Name;
                            tmpWire.FromPinId = fromCav.Name;
                            tmpWire.ToConnectorId = toConn.Name;
                            tmpWire.ToPinId = toCav.Name;
                        }

                        dsiWireList.Add(tmpWire);
                    }

                    // This runs for every selected wire, marked ones included, but only the first
                    // wire of each pair id creates the multicore entry.
                    if (string.IsNullOrEmpty(wire.PairId)) continue;
                    if (multicoreMap.ContainsKey(wire.PairId)) continue;
                    DSI_multicore mc = new DSI_multicore();
                    string pairId = wire.PairId;
                    int mccount = 0;
                    string mcwireinfo = "";
                    var wireReList = m_wireList.Where(w => w.PairId == pairId);
                    // The prefix is T unless any wire of the pair carries #, % or @, which makes
                    // it M; only unmarked wires are counted. Example: unmarked wires 0.5 B and 0.5
                    // W with MAT Y and material X give name T2-Y and info X2X0.50B+0.50W.
                    string mcKey = "T";
                    foreach (var wi in wireReList)
                    {
                        if (wi.WireName.Contains("#") || wi.WireName.Contains("%") || wi.WireName.Contains("@"))
                        {
                            mcKey = "M";
                        }
                        else
                        {
                            mccount++;
                            if (!string.IsNullOrEmpty(mcwireinfo)) mcwireinfo += "+";
                            mcwireinfo += string.Format("{0:0.00}", wi.CrossSectionAreaVal) + wi.Color;
                        }
                    }

                    mc.MulticoreName = mcKey + mccount.ToString() + "-" + wire.MAT;
                    mc.IncludeBOM = "Yes";
                    mc.Material = wire.Material;
                    mc.Sheathed = wire.Wiretype == "Twist" ? "No" : "Yes";
                    // Length is the routed length of the wire that created the entry, or 0 when
                    // that wire was marked or had no route.
                    mc.Length = wireLength;
                    mc.WireInfo = wire.Material + mccount.ToString() + "X" + mcwireinfo;
                    multicoreMap.Add(wire.PairId, mc);
                }
            }

            //Option
            if (rev.PartList != null && rev.PartList.Count > 0)
            {
                // Keys come only from the first part's first option set. Duplicates are ignored,
                // and the order of first appearance is kept.
                var parts = rev.PartList[0].OptionFair[0];
                foreach (string opt in parts.Keys)
                {
                    if (!CompositeOptMap.ContainsKey(opt))
                    {
                        CompositeOptMap.Add(opt, "");
                    }
                }
            }

        }

        /// <summary>
        /// 연결된 Connector, Clip, or 기타 이름을 구해옴. 다만 nodeId로 구함.
        /// </summary>
        /// <param name="nodeId">connector or clip or 기타 id</param>
        /// <param name="sqNo">없다면 새로 부여되는 MAP Node 번호</param>
        /// <returns></returns>
        private string GetNodeName(string nodeId, int sqNo)
        {
            // The name comes from the figures attached to the node. The first figure of category
            // -9998 whose connector is in connNameMap, or of category -9997 with a clip
            // assignment, gives the name. Otherwise the name is N plus sqNo, for example N5401.
            // DsiMapSetting fills both name maps before nodes are named, which this lookup depends
            // on.
            string name = "";

            var etcLayer = AppHelper.GetLayer(pnDesign, HarnessLayerType.Others);
            var figList = FindHelper.GetChildFigureListByParentId(pnDesign, nodeId);
            bool hasName = false;
            foreach (IFigure fig in figList)
            {
                if (fig.Category == -9998)
                {
                    var connModel = dsn_connList.First(c => c.Id == fig.UniqueName);
                    if (connModel is null) continue;
                    if (!connNameMap.ContainsKey(connModel.Id)) continue;
                    if (hasName == false)
                    {
                        hasName = true;
                        name = connNameMap[connModel.Id];
                    }
                }
                if (fig.Category == -9997)
                {
                    var clip = pnDesign.Document.PartAssignments.FindItem<ClipAssignment>(fig.UniqueName);
                    if (clip is null) continue;
                    if (hasName == false)
                    {
                        hasName = true;
                        name = clipNameMap[clip.Id];
                    }
                }
            }
            if (hasName)
                return name;
            else
            {
                name = "N" + sqNo.ToString();
                return name;
            }

        }
        #endregion
    }
}

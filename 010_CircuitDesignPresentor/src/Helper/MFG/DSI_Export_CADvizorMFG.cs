/*
 * Builds a DSI text export of a harness design and writes it to a file. The constructor calls
 * exportToDSI at once, which collects the wires, the connector, clip and other components, the
 * node names and the branch segments into fields. Export then writes the fixed sequence of "%"
 * sections from those fields and shows a splash form while it writes. Node names depend on
 * connNameMap and clipNameMap, so getNodeName works only after the component loops in exportToDSI
 * have filled them.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraSplashScreen;
using Lemonade;
using Lemonade.Mathmatics;
using ZenbeNex;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
using NetDataPkg.LibBaseData;
using CircuitDesignPackage;
using CircuitDesignPresentor.Gui;

namespace CircuitDesignPresentor.Helper.MFG
{
    public class DSI_Export_CADvizorMFG
    {
        #region Properties
        /// <summary>
        /// These refer to the shared cached library dictionaries, keyed by LibraryId. Export reads
        /// part data from them for connectors and clips.
        /// </summary>
        private Dictionary<string, LibraryBasis> _dbs_Conn = MFGMemCachedLib.LibConn;
        private Dictionary<string, LibraryBasis> _dbs_Clip = MFGMemCachedLib.LibClip;
        private Dictionary<string, LibraryBasis> _dbs_Tube = MFGMemCachedLib.LibTube;

        private string _itemName = "";
        private string _stepName = "";
        private string _prjName = "";
        private string _clientName = "";
        private string _createDate = "";
        private string _revPtn = "";

        public string fileName;

        private string fullName;
        /// <summary>
        /// This is written as a field of the harness name line and of every connector line. The
        /// constructor sets it to "back".
        /// </summary>
        private string _datum;           //selected Datum

        private string selPtn;          //selected design pattern name
        private string orgDsnId;            //source design pattern name
        private string m_userID;
        private List<MFGWireData> _wireList = new List<MFGWireData>();

        /// <summary>
        /// This maps each top-layer figure's UniqueName to its exported node name. The name is a
        /// connector name, a clip name or "N" plus a sequence number.
        /// </summary>
        public Dictionary<string, string> nodeNameMap;
        public Dictionary<string, string> connNameMap;
        public Dictionary<string, string> clipNameMap;
        public Dictionary<string, string> etcNameMap;
        private Dictionary<string, string> CompositeOptMap;
        private Dictionary<string, DSI_multicore> multicoreMap;
        private Dictionary<string, PointD> nodePointMap;
        /// <summary>
        /// Connector part numbers are looked up here. A value of "W" or "P" sets the wire or pin
        /// flag on that connector's line.
        /// </summary>
        private Dictionary<string, string> wpConnDic;   //WIRE/PIN 연결정보. value: "W", "P"

        List<EntityPack> connModelList;
        List<EntityPack> clipModelList;
        List<EntityPack> etcModelList;
        bool isSealConn;

        DSI_NameInfo nameInfo;
        List<DSI_Segment> segmentList;
        List<DSI_insulation> insulationList;

        private ICircuitDesign pnDesign;

        #endregion


        /// <summary>
        /// Construction does all the data collection through exportToDSI, so each instance holds
        /// the state of the design when it was created. Export only writes that state.
        /// </summary>
        public DSI_Export_CADvizorMFG(CircuitDesignPackage.Document.ICircuitDesign design, string _dsnId, string userID)
        {
            selPtn = design.Id;
            _itemName = design.Name;
            _stepName = "";
            _prjName = "";
            _clientName = "";
            _createDate = "";
            _revPtn = "";
            pnDesign = design;
            pnDesign.Id = selPtn;
            orgDsnId = _dsnId;
            m_userID = userID;
            _datum = "back";

            // This must run after pnDesign is assigned, because every query in exportToDSI reads
            // it.
            exportToDSI();
        }


        /// <summary>
        /// Writes the whole file in one pass and returns true when it reaches the end. It has no
        /// other return path. An exception from a lookup or from I/O leaves the method before
        /// sw.Close.
        /// </summary>
        public bool Export(string filePath)
        {

            // Any open splash form is closed first, so the progress form shown next is the only
            // one.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("DSI file export");

            string opt = _itemName;


            fileName = _prjName + "_" + _revPtn;
            fullName = filePath;

            // FileMode.OpenOrCreate does not truncate an existing file. Deleting it first stops a
            // shorter export from leaving the tail of an older, longer file behind.
            File.Delete(fullName);
            StreamWriter sw = new StreamWriter(new FileStream(fullName, FileMode.OpenOrCreate, FileAccess.Write), Encoding.Default);

            // The header states the format rules the rest of the file follows: "!" marks comments,
            // "%" starts a section and ":" separates fields.
            sw.WriteLine("! ************************************************************");
            sw.WriteLine("! * DSI Export File:     " + fullName);
            sw.WriteLine("! *      Created by:     CADVizor MFG Module");
            sw.WriteLine("! *   Creation Date:     " + DateTime.Now.ToString());
            sw.WriteLine("! *            User:     " + m_userID);
            sw.WriteLine("! ************************************************************");
            sw.WriteLine("! * Comment Marker    =  !");
            sw.WriteLine("! * Section Separator =  %");
            sw.WriteLine("! * Field Delimiter   =  :");
            sw.WriteLine("! * Export Spot Tape & Breakout Tape as components =  no");
            sw.WriteLine("! ************************************************************");
            sw.WriteLine("!");



            nameInfo.HarnessName1 = selPtn;
            nameInfo.HarnessName2 = opt;
            nameInfo.CustomerName = _clientName;
            nameInfo.Range = _prjName + " " + _stepName + " " + _revPtn;
            nameInfo.SealedConnectors = isSealConn ? "true" : "false";


            sw.WriteLine("! Harness name information");
            // Fields are found by position, so every run of empty colons matters. Adding or
            // removing one colon shifts every later field on this line.
            sw.WriteLine(
                nameInfo.HarnessName1 + ":" + nameInfo.HarnessIssue1 + ":" + nameInfo.HarnessDate1 + ":" + nameInfo.FileVersion + ":" + //line#1
                nameInfo.CustomerName + ":" + nameInfo.HarnessName2 + ":" + nameInfo.HarnessIssue2 + ":" + nameInfo.HarnessDate2 + //line#2
                ":::::" +
                nameInfo.Site + ":" + nameInfo.Range + ":::" + _datum + //line#3 dsn site, Range
                "::::::::::::::::" +
                nameInfo.TubeAddOnType + ":" + nameInfo.TubeAddOnFactor + //line#4 shrink
                ":" + nameInfo.ManualTerminal + ":" + nameInfo.SealedConnectors + //line#5 
                "::::::");  //line #6



            sw.WriteLine("% Harness note information");
            sw.WriteLine("! None");
            sw.WriteLine("!");

            sw.WriteLine("% Harness branch configuration");
            // Each branch becomes one line with both end nodes and their scaled points, z fixed at
            // 0.00. For example, a segment from N5401 at (30, 13.5) gives
            // "N5401::x30.00y13.50z0.00:". Length is already an int, so 12 prints as 12.00.
            if (segmentList.Count > 0)
            {
                foreach (DSI_Segment seg in segmentList)
                    sw.WriteLine(seg.fr_node + "::x" + string.Format("{0:0.00}", seg.fr_Point.X) + "y" + string.Format("{0:0.00}", seg.fr_Point.Y) + "z0.00:" +
                            seg.to_node + "::x" + string.Format("{0:0.00}", seg.to_Point.X) + "y" + string.Format("{0:0.00}", seg.to_Point.Y) + "z0.00:" +
                            string.Format("{0:0.00}", seg.Length) + "::::::::::::::");
            }
            else
                sw.WriteLine("! None");
            sw.WriteLine("!");

            sw.WriteLine("% Harness wire specification");
            if (_wireList.Count > 0)
            {
                foreach (MFGWireData wd in _wireList)
                {
                    string SHIELD_TYPE = "";
                    string MULTICORE = "";
                    // Only wires with an empty Pair get a generated multicore name. With COL "B",
                    // SQUA 0.5 and MAT "X", the name is "WIRE_B_0.5_X". The format "0.0#" keeps
                    // one or two decimals, so 2 gives "2.0" and 0.35 gives "0.35".
                    if (string.IsNullOrEmpty(wd.Pair))
                    {
                        MULTICORE = "WIRE_" + wd.COL + "_" + string.Format("{0:0.0#}", wd.SQUA) + "_" + wd.MAT;
                    }

                    // Terminal letter codes G, V, T and B map to the metal codes shown. Any other
                    // value, including null, leaves the field empty.
                    string Metal1 = wd.T1 == "G" ? "AU" : wd.T1 == "V" ? "AG" : wd.T1 == "T" ? "SN" : wd.T1 == "B" ? "CU" : "";
                    string Metal2 = wd.T2 == "G" ? "AU" : wd.T2 == "V" ? "AG" : wd.T2 == "T" ? "SN" : wd.T2 == "B" ? "CU" : "";
                    string status = "false";
                    // Rewrites the application code's operators into the export's syntax. APPCODE
                    // must not be null, because operatorConvert calls Replace on it.
                    string operCode = this.operatorConvert(wd.APPCODE);


                    string FROM_CONNECTOR = wd.FROM_CONNECTOR;
                    string TO_CONNECTOR = wd.TO_CONNECTOR;

                    // The wire line carries two size formats: "0.00" after the material, and
                    // "0.0#" as its own field. AddLen is written into both length fields.
                    sw.WriteLine(wd.WIRE + ":" + operCode + ":" + wd.MAT + " " + string.Format("{0:0.00}", wd.SQUA) + ":" +
                        wd.COL + ":" + string.Format("{0:0.0#}", wd.SQUA) + ":" + wd.MAT + "::"//single wire
                        + SHIELD_TYPE + ":" + FROM_CONNECTOR + "::" + wd.PIN_ID1 + ":" + Metal1 + ":" +
                        TO_CONNECTOR + "::" + wd.PIN_ID2 + ":" + Metal2 + ":" + status //pin info
                        + "::::::::" + wd.AddLen + ":" + wd.AddLen +//length
                        "::::" + MULTICORE + ":::");//multicore:link
                }
            }
            else
                sw.WriteLine("! None");
            sw.WriteLine("!");




            sw.WriteLine("% Harness main node components");
            // Connector lines come first in this section. Clip lines and other-component lines
            // follow under the same "%" heading, each with its own "!" label. "! None" is written
            // only when there are no connectors.
            if (connModelList.Count > 0)
            {
                foreach (EntityPack conn in connModelList)
                {
                    var modelInfo = conn;
                    string CP = "", CPD = "", CPS = "";
                    if (!string.IsNullOrEmpty(modelInfo.LibraryId))
                    {
                        // A non-empty LibraryId must exist in the connector cache, or the indexer
                        // throws KeyNotFoundException. An empty LibraryId leaves CP empty, so the
                        // line has no part data.
                        LibraryBasis lib = _dbs_Conn[modelInfo.LibraryId];
                        CP = lib.PARTNo;
                        CPD = lib.Description;
                        CPS = lib.SerialNo;
                    }
                    string type = "CONNECTOR";
                    string isWire = "false";
                    string isPin = "false";
                    // The lookup uses CP, the library part number, not the entity id. Connectors
                    // that share a part number therefore share these flags.
                    if (wpConnDic.ContainsKey(CP))
                    {
                        if (wpConnDic[CP] == "W")
                            isWire = "true";
                        if (wpConnDic[CP] == "P")
                            isPin = "true";
                    }
                    string component_base = "None";

                    sw.WriteLine(modelInfo.Name + "::::" + type + "::::" +
                         CP + ":1::" + CPD + ":" + CPS + ":FALSE:" +
                         isWire + ":" + isPin + ":::::" + component_base + ":::::" + _datum + "::::false::");
                }
            }
            else
                sw.WriteLine("! None");


            //! clips
            if (clipModelList.Count > 0)
            {
                sw.WriteLine("! clips");
                foreach (EntityPack conn in clipModelList)
                {
                    var modelInfo = conn;
                    string CP = "", CPD = "", CPS = "";
                    // The part number comes from the Whpa entity. Manufacturer and customer number
                    // come from the clip library, in the serial and description positions that
                    // connectors fill from Description and SerialNo.
                    Whpa mif = modelInfo as Whpa;
                    if (mif != null)
                        CP = mif.PartNumber;
                    if (!string.IsNullOrEmpty(modelInfo.LibraryId))
                    {
                        // The lookup by LibraryId throws if the id is absent.
                        LibraryBasis lib = _dbs_Clip[modelInfo.LibraryId];
                        if (_dbs_Clip.ContainsKey(modelInfo.LibraryId))
                        {
                            CPS = lib.Manufacturer;
                            CPD = lib.CustomerNo;
                        }
                    }

                    // The generated clip name, such as "CLIP3201", fills both the name field and
                    // the next one. The entity's numeric Type is written near the end of the line.
                    sw.WriteLine(clipNameMap[modelInfo.Id] + "::::CLIP::" + clipNameMap[modelInfo.Id] + "::" + CP + ":1::" + CPD + ":" + CPS + "::::::" + 
                        modelInfo.Type + ":::::::::::::");
                }
            }

            if (etcModelList.Count > 0)
            {
                sw.WriteLine("! other components");
                foreach (EntityPack conn in etcModelList)
                {
                    var modelInfo = conn;
                    string CP = "", CPD = "", CPS = "";
                    Whpa mif = modelInfo as Whpa;
                    if (mif != null)
                    {
                        CP = mif.PartNumber;
                    }
                    // CPS and CPD start empty in this loop, so both always take the part number. A
                    // non-Whpa entity writes empty part fields.
                    if (string.IsNullOrEmpty(CPS)) CPS = CP;
                    if (string.IsNullOrEmpty(CPD)) CPD = CP;

                    // Names come from etcNameMap, built in exportToDSI, for example "OTH04101".
                    // The "0" is part of the prefix, not padding.
                    sw.WriteLine(etcNameMap[modelInfo.Id] + "::::ASSEMBLYITEM::" + etcNameMap[modelInfo.Id] + "::" + CP + ":1::" + CPD + ":" + CPS + ":::::::::::::::::::");
                }
            }


            sw.WriteLine("!");

            sw.WriteLine("% Harness branch insulations");
            if (insulationList.Count > 0)
            {
                foreach (DSI_insulation wire in insulationList)
                {
                    // Lengths here are whole numbers ("0:0"), unlike the two-decimal branch
                    // lengths. The last four fields switch on isTube: a tube writes "Fixed",
                    // "0.0", "no", "no", and anything else writes "", "", "false", "false".
                    sw.WriteLine(wire.fr_node + "::" + wire.to_node + "::::" + wire.sizeStr + "::" + wire.protection +
                            ":::" + wire.moduleFrom + "::" + string.Format("{0:0}", wire.Length) + "::::" + wire.layer.ToString() +
                                 ":" + wire.protection + ":" + wire.internalNumber + ":" + wire.oemNumber + ":" + wire.manufacturerNumber +
                                 ":::" + wire.category + "::0.1:" + string.Format("{0:0}", wire.cat_int) + "::::::" +
                                 (wire.isTube ? "Fixed" : "") + ":" + (wire.isTube ? "0.0" : "") + "::" +
                                 (wire.isTube ? "no" : "false") + ":" + (wire.isTube ? "no" : "false")   //tube property
                        );
                }
            }
            else
                sw.WriteLine("! None");
            sw.WriteLine("!");


            sw.WriteLine("% Harness center strips");
            // Sections with no data are still written with "! None", so the section sequence stays
            // complete.
            sw.WriteLine("! None");
            sw.WriteLine("!");

            sw.WriteLine("% Harness multicores");
            if (multicoreMap.Count > 0)
            {
                foreach (DSI_multicore mcore in multicoreMap.Values)
                {
                    // Writes one line per map value in the dictionary's enumeration order.
                    // wireInfo is written as a single already-built field.
                    sw.WriteLine(mcore.multicoreName + ":" + mcore.includeBOM + ":::::::::::" + mcore.material + "::" + mcore.sheathed + "::::::" + mcore.length + "::" + mcore.wireInfo + "::");
                }
            }
            else
                sw.WriteLine("! None");
            sw.WriteLine("!");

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
            if (CompositeOptMap.Count > 0)
            {
                // Only the keys are exported, each followed by two empty fields. The values are
                // not written.
                foreach (KeyValuePair<string, string> composite in CompositeOptMap)
                    sw.WriteLine(composite.Key + "::");
            }
            else
                sw.WriteLine("! None");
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

            // Closing the writer flushes the buffered text to disk. The splash form is closed only
            // after that, so it stays up for the whole write.
            sw.Close();
            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();

            return true;
        }

        /// <summary>
        /// Applies three text replacements in order. For example, "A*B+-C" becomes "A$$B||!C". None
        /// of the replacement texts contains a character that a later step targets, so each input
        /// character is converted once.
        /// </summary>
        private string operatorConvert(string opt)
        {
            string ret = opt.Replace("*", "$$");
            ret = ret.Replace("+", "||");
            ret = ret.Replace("-", "!");
            return ret;
        }

        /// <summary>
        /// Rebuilds every map and list from scratch, so nothing from an earlier call carries over.
        /// Order matters: connectors and clips must be named before nodes, and nodes before
        /// segments, because each step reads the maps filled by the earlier ones.
        /// </summary>
        private void exportToDSI()
        {
            nodeNameMap = new Dictionary<string, string>();
            connNameMap = new Dictionary<string, string>();
            clipNameMap = new Dictionary<string, string>();
            etcNameMap = new Dictionary<string, string>();
            multicoreMap = new Dictionary<string, DSI_multicore>();
            CompositeOptMap = new Dictionary<string, string>();
            nodePointMap = new Dictionary<string, PointD>();

            connModelList = new List<EntityPack>();
            clipModelList = new List<EntityPack>();
            etcModelList = new List<EntityPack>();
            segmentList = new List<DSI_Segment>();
            insulationList = new List<DSI_insulation>();

            wpConnDic = new Dictionary<string, string>();
            isSealConn = false;

            nameInfo = new DSI_NameInfo();
            nameInfo.HarnessIssue1 = _revPtn;
            nameInfo.HarnessIssue2 = _revPtn;
            // These are fixed defaults for the harness name line. Export later fills the names,
            // range and sealed flag.
            nameInfo.FileVersion = 12;
            nameInfo.Site = "BRATAVIK";
            nameInfo.BoardLength = 99;
            nameInfo.BoardWidth = 99;
            nameInfo.TubeAddOnType = "Percentage";
            nameInfo.TubeAddOnFactor = "";
            nameInfo.ManualTerminal = "false";

            // The wires come from the design report query and are written as they are in the wire
            // section.
            _wireList = ReportQueries.FindWireList<MFGWireData>(pnDesign).ToList();
            // Figures on the Base layer become nodes, and segment figures on the Wire layer become
            // branches between them.
            ILayer topLayer = AppHelper.GetLayer(pnDesign, MfgLayerCategory.Base);
            ILayer bottomLayer = AppHelper.GetLayer(pnDesign, MfgLayerCategory.Wire);

            #region connectors

            foreach (var item in pnDesign.CDocument.EntityMgr.Entities.Values)
            {
                var modelInfo = (EntityPack)item;
                if (modelInfo == null)
                    continue;

                // Entities of this Type are exported as connectors. Connectors are unique by Name:
                // a later entity with a name already in the map is skipped, so the first one
                // enumerated wins. ContainsValue scans the whole map each time.
                if (modelInfo.Type == -8000)
                {
                    if (connNameMap.ContainsValue(modelInfo.Name))
                        continue;
                    connNameMap.Add(modelInfo.Id, modelInfo.Name);
                    connModelList.Add(modelInfo);
                }
            }

            // Clips are numbered in enumeration order from 3201, giving CLIP3201, CLIP3202 and so
            // on. Entities of Type -9991 start at 4101 instead.
            int sq_no = 3201;
            foreach (var item in pnDesign.CDocument.EntityMgr.Entities.Values)
            {
                var modelInfo = (EntityPack)item;
                if (modelInfo == null)
                    continue;

                if (modelInfo.Type == -7998)//clip
                {
                    clipNameMap.Add(modelInfo.Id, "CLIP" + sq_no.ToString());
                    clipModelList.Add(modelInfo);
                    sq_no++;
                }
            }


            sq_no = 4101;
            foreach (var item in pnDesign.CDocument.EntityMgr.Entities.Values)
            {
                var modelInfo = (EntityPack)item;
                if (modelInfo == null)
                    continue;

                if (modelInfo.Type == -9991)//etc
                {
                    etcModelList.Add(modelInfo);
                    etcNameMap.Add(modelInfo.Id, "OTH0" + sq_no.ToString());
                    sq_no++;
                }
            }

            #endregion

            // The counter advances for every node figure, even one named after a connector or
            // clip. If the first figure holds connector "J1" and the second holds nothing, the
            // names are "J1" and "N5402".
            sq_no = 5401;
            foreach (var fig in topLayer.Figures)
            {
                IFigure figure = fig;
                string nodeName = getNodeName(figure.UniqueName, sq_no);
                nodeNameMap.Add(figure.UniqueName, nodeName);

                // The node point is the figure's fit-box centre times 3.0. For example, a centre
                // of (10, 4.5) becomes (30, 13.5).
                nodePointMap.Add(figure.UniqueName, new PointD(figure.FitBox.CenterX * 3.0, figure.FitBox.CenterY * 3.0));
                sq_no++;
            }

            foreach (var fig in bottomLayer.Figures)
            {
                IFigure figure = fig;
                var seg = figure as SegmentFigure;
                if (seg == null)
                    continue;

                // Both end ids must be top-layer figures. Otherwise nodeNameMap throws, or a null
                // figure fails at FitBox.
                Pair<SchmConn, SchmConn> startEnd = MFGHelper.GetStartEndNodeBySegment(pnDesign, seg);
                var fr = topLayer.FindFigure(startEnd.FirstItem.Id);
                var to = topLayer.FindFigure(startEnd.SecondItem.Id);

                DSI_Segment dSeg = new DSI_Segment();
                dSeg.fr_node = nodeNameMap[startEnd.FirstItem.Id];
                dSeg.fr_Point = new PointD(fr.FitBox.CenterX * 3.0, fr.FitBox.CenterY * 3.0);
                dSeg.to_node = nodeNameMap[startEnd.SecondItem.Id];
                dSeg.to_Point = new PointD(to.FitBox.CenterX * 3.0, to.FitBox.CenterY * 3.0);
                // Convert.ToInt32 rounds to the nearest even integer at .5, so 12.5 becomes 12 and
                // 13.5 becomes 14.
                dSeg.Length = Convert.ToInt32(seg.Length);
                segmentList.Add(dSeg);
            }
        }

        /// <summary>
        /// A node takes the name of a connector or clip whose schematic parent is the node figure.
        /// Otherwise it gets "N" plus sqNo. Each call scans all entities twice, so the cost grows
        /// with nodes times entities.
        /// </summary>
        private string getNodeName(string nodeId, int sqNo)
        {
            string ret = "";
            bool isConn = false;
            foreach (var item in pnDesign.CDocument.EntityMgr.Entities.Values)
            {
                var modelInfo = (EntityPack)item;
                if (modelInfo == null)
                    continue;

                if (modelInfo.Type != -8000)
                    continue;

                var sc = FindQueries.Schm(pnDesign, modelInfo.Id);
                if (sc == null)
                    continue;
                if (string.IsNullOrEmpty(sc.ParentId))
                    continue;

                if (nodeId == sc.ParentId)
                {
                    // Connectors dropped as duplicate names are not in connNameMap, so they cannot
                    // name a node. The scan moves on to other connectors.
                    if (!connNameMap.ContainsKey(modelInfo.Id))
                        continue;
                    isConn = true;
                    ret = connNameMap[modelInfo.Id];
                    break;
                }
            }

            bool isClip = false;
            foreach (var item in pnDesign.CDocument.EntityMgr.Entities.Values)
            {
                var modelInfo = (EntityPack)item;
                if (modelInfo == null)
                    continue;

                if (modelInfo.Type != -7998)
                    continue;

                var sc = FindQueries.Schm(pnDesign, modelInfo.Id);
                if (sc == null)
                    continue;
                if (string.IsNullOrEmpty(sc.ParentId))
                    continue;

                // This search runs even after a connector has matched. When a clip shares the
                // node, its name overwrites the connector's.
                if (nodeId == sc.ParentId)
                {
                    isClip = true;
                    ret = clipNameMap[modelInfo.Id];
                    break;
                }
            }


            if (isConn || isClip)
                return ret;
            return "N" + sqNo.ToString();
        }
    }
}

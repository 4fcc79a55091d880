/*
 * Imports a harness drawing from a DWG file into an IHarnessDesign, passing progress between steps
 * through static fields that each step reads and overwrites. GetDrawingDxfDrawing is the full
 * path: it reads the DWG into dxfModel and iFigureList, loads the DBF files beside it into the
 * revision's wire list, part list and settings, builds nodes and segments in convertTopology, then
 * resets the assignment maps and hands over to convertObjectModel. GetLayoutByDxfDrawing runs only
 * the DWG read and the topology step. convertTopology needs blockLengthMap, segmentMLineList and
 * dRat filled before it runs, and it reads defaultTape, which the EZ_SET1 settings may change
 * after it is set to "B". Because all of this state is static, overlapping imports would overwrite
 * each other's data.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Lemonade;
using ZenbeNex;
// using Lemonade.MobileInterface.Msg; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
using MongoDB.Driver.Builders;
using MongoRepository;
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex.Kernel;
// using ZenbeNex.Layout; (no file declares this namespace)
using Lemonade.Mathmatics;
using WW.Cad.IO;
using WW.Cad.Model.Entities;
using WW.Cad.Drawing;
using WW.Cad.Drawing.GDI;
using WW.Cad.Model;
using WW.Cad.Model.Tables;
using WW.Math;
// using WiringSystem.Presentor.Property; (no file declares this namespace)
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.Management;
using UserAuthMgr = WiringSystem.Presentor.Management.UserAuthMgr;
// using WiringSystem.Presentor.DataBaseAccess; (no file declares this namespace)
using WiringSystem.Model;
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Topology;
using WiringSystem.Model.Foundation;
using WiringSystem.Presentor.Tool;
using WiringSystem.Presentor.Report;
// using WiringSystem.Presentor.Assembly; (no file declares this namespace)
// using ConvexHullAlgorithm; (no file declares this namespace)
// using LemonadeUndoEngine; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)

namespace WiringSystem.Presentor.Helper
{
    public partial class ConvertHelper
    {
        /// <summary>
        /// Runs the full import and returns the same design object it was given, now holding the
        /// converted figures. It returns null when the file name is empty, the DWG cannot be read,
        /// regConnChecker rejects the drawing or GetConnAddLength yields null. The user is kept in
        /// static state, and the two trees are passed to dbfEcdUpLoad so the circuit and BOM views
        /// can be reloaded.
        /// </summary>
        public static IHarnessDesign GetDrawingDxfDrawing(IHarnessDesign design, string fileName, UserAuthMgr.UserMgr_M userInfo, DevExpress.XtraTreeList.TreeList cirTree, DevExpress.XtraTreeList.TreeList ptnTree)
        {
            if (string.IsNullOrEmpty(fileName)) return null;
            // Static state for the later steps; isGroupSave is cleared so a value from a previous
            // import does not carry over.
            m_user = userInfo;
            m_Design = design;
            isGroupSave = false;

            // Cached statically because convertTopology puts new node circles on this layer with
            // this radius.
            nodeLyr = AppHelper.GetLayer(design, HarnessLayerType.Node);
            nRadius = AppHelper.GetNodeRadius(m_Design);
            m_bySlash = HarnessProjectHelper.GetWireCodeBySlash(design.Id);

            // Closes any wait form left open so the loading panel shown next is the only one.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null) DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(Gui.LoadingPanelForm), true, true);
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormCaption("DWG Convert");
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("DWG Load...");

            // Fills dxfModel and iFigureList. If the read fails, dxfModel stays null, and the
            // check below turns that into a null result.
            DwgRead(design, fileName);

            // The panel is closed before the DBF step, which shows message boxes of its own.
            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();

            if (dxfModel == null) return null;

            if (!regConnChecker()) return null;

            // Set before dbfEcdUpLoad so that an FS_7 column in EZ_SET1 can replace it;
            // convertTopology later puts this value on segments that give only DIM_R.
            defaultTape = "B";

            dbfEcdUpLoad(fileName, cirTree, ptnTree);
            // A null here ends the import, even though dbfEcdUpLoad has already written the DBF
            // data to the revision.
            cavityAddLengthMap = GetConnAddLength();
            if (cavityAddLengthMap == null) return null;

            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null) DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(Gui.LoadingPanelForm), true, true);
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormCaption("DWG Convert");
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Converting...");

            // Nodes and segments are built from the DWG blocks alone, before the maps below are
            // reset for the object-model step.
            convertTopology();
            string revPath = HarnessAppSettings.ProjectAddress;
            // The revision is looked up by the design's parent id; its TapeConfigSetName selects
            // which tape configuration set is used below.
            Revision rev = new MongoRepository<Revision>(revPath).GetById(design.ParentRevisionId);
            IList<MFGTapeManager> tplist = HarnessAppSettings.BomManagerDB.Items<MFGTapeManager>();
            MongoRepository<Tape> tapeDB = new MongoRepository<Tape>(HarnessAppSettings.LibraryAddress);

            tubeDB = HarnessAppSettings.PartDB.Parts<Tube>();

            Dictionary<string, string> tapedic = new Dictionary<string, string>();
            // Takes only the first tape manager whose name matches. When none matches, tapedic
            // stays empty and so does the colour map.
            foreach (var itm in tplist.Where(tp => tp.name.Equals(rev.TapeConfigSetName))) { tapedic = itm.segmentTapeList; break; }

            tapeColorDic = new Dictionary<string, System.Drawing.Color>();
            // Keys are tape ids looked up in the library, and values are the material codes used
            // as colour keys. Tapes that are not found are skipped. When two tapes share a code,
            // the first one's colour is kept: entries t1→B and t2→B give B the colour of t1.
            foreach (var item in tapedic)
            {
                var tape = tapeDB.GetById(item.Key);
                if (tape == null) continue;
                if (tapeColorDic.ContainsKey(item.Value)) continue;
                tapeColorDic.Add(item.Value, System.Drawing.Color.FromArgb(tape.IntARGB));
            }

            // New maps are made for every import so that entries from an earlier design are not
            // carried into the object-model step.
            connectorMap = new Dictionary<string, ConnectorAssignment>();
            circuitMap = new Dictionary<string, Dictionary<string, List<CircuitReference>>>();
            conSubMap = new Dictionary<string, List<string>>();
            unAddConSubMap = new Dictionary<string, List<string>>();
            jointMap = new Dictionary<string, StripSplitJointAssignment>();

            groupCirMap = new Dictionary<string, string>();
            groupConMap = new Dictionary<string, string>();
            groupTubMap = new Dictionary<string, string>();

            // Read after dbfEcdUpLoad has updated the revision, so a wire list loaded from the DBF
            // files has already been saved by this point.
            wireList = FindHelper.GetDbWireListByIHarnessDesign(m_Design, null);

            convertObjectModel();

            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
            return m_Design;
        }

        /// <summary>
        /// Loads the DBF set stored beside the DWG. The *-CIR.DBF file becomes the wire list, the
        /// *-OPT.DBF and *-PTN.DBF files together become the part list, and EZ_SET1.DBF supplies
        /// revision settings. All of it is written to the design's revision in one repository
        /// update, after which ptnMaterialList is rebuilt and both trees are reloaded.
        /// </summary>
        private static void dbfEcdUpLoad(string fileName, DevExpress.XtraTreeList.TreeList cirTree, DevExpress.XtraTreeList.TreeList ptnTree)
        {
            string direc = Path.GetDirectoryName(fileName);
            // Only the DWG's own folder is searched. When several files match a pattern, the first
            // one returned is used.
            string[] cirSearched = Directory.GetFiles(direc, "*-CIR.DBF", SearchOption.TopDirectoryOnly);
            string[] optSearched = Directory.GetFiles(direc, "*-OPT.DBF", SearchOption.TopDirectoryOnly);
            string[] ptnSearched = Directory.GetFiles(direc, "*-PTN.DBF", SearchOption.TopDirectoryOnly);
            string[] ezSetSearched = Directory.GetFiles(direc, "EZ_SET1.DBF", SearchOption.TopDirectoryOnly);
            // Reset before the file checks, so if a file is missing the import goes on with an
            // empty material list.
            ptnMaterialList = new List<string>();

            // A missing file shows a Korean notice telling the user to enter that data separately,
            // then leaves this method without changing the revision. The import itself continues.
            if (cirSearched.Count() == 0) { DevExpress.XtraEditors.XtraMessageBox.Show("WireList 파일을 찾을 수 없습니다.(*-CIR.DBF)  \n도면변환 후 WireList를 별도 등록하세요."); return; }
            if (optSearched.Count() == 0) { DevExpress.XtraEditors.XtraMessageBox.Show("Option 파일을 찾을 수 없습니다.(*-OPT.DBF)  \n도면변환 후 PartList를 별도 등록하세요."); return; }
            if (ptnSearched.Count() == 0) { DevExpress.XtraEditors.XtraMessageBox.Show("PartList 파일을 찾을 수 없습니다.(*-PTN.DBF)  \n도면변환 후 PartList를 별도 등록하세요."); return; }
            if (ezSetSearched.Count() == 0) { DevExpress.XtraEditors.XtraMessageBox.Show("EZ_SET1.DBF 파일을 찾을 수 없습니다.  \n리비젼 설정을 별도 진행하세요."); return; }

            // DbfFile를 로드해 wirelist로 변환
            string wireFileName = Path.GetFileName(cirSearched[0]);
            DataTable wirelistData = GetDBFData(direc, wireFileName);
            //1) WireList
            IList<WireList> wireList = DesignDataExcelInput.DataTableToWireList(wirelistData, "DBF", m_bySlash);
            // Each finished stage is confirmed with a modal message box, so the user acknowledges
            // it before the next file is read.
            DevExpress.XtraEditors.XtraMessageBox.Show("WireList 변환 완료");

            string optFileName = Path.GetFileName(optSearched[0]);
            DataTable optData = GetDBFData(direc, optFileName);
            string ptnFileName = Path.GetFileName(ptnSearched[0]);
            DataTable ptnData = GetDBFData(direc, ptnFileName);
            //2) PartList
            IList<PartList> partlist = DesignDataExcelInput.XlsReadPartNumberList(optData, ptnData);
            DevExpress.XtraEditors.XtraMessageBox.Show("PartList 변환 완료");

            string ezSetFileName = Path.GetFileName(ezSetSearched[0]);
            DataTable ezSetData = GetDBFData(direc, ezSetFileName);
            //3) Revision
            Revision curRev = FindHelper.GetDbRevisionModelByIHarnessDesign(m_Design, null);
            // Writes the settings straight into curRev and may also change the static defaultTape.
            ezSetConvert(curRev, ezSetData);

            //4) PartList.NumberOfCircuit
            foreach (var ptn in partlist)
            {
                int cnt = 0;
                cnt += wireList.Count(wire => ptn.Pass(wire.OptionExpression, true) && !wire.WireName.Contains("#"));
                ptn.NumberOfCircuits = cnt;
            }

            curRev.WireList = wireList;
            curRev.PartList = partlist;

            MongoRepository<Revision> mRepository;
            mRepository = new MongoRepository<Revision>(HarnessAppSettings.ProjectAddress);
            // One update stores the wire list, the part list and the EZ_SET1 settings together.
            mRepository.Update(curRev);

            // Needs the parsed part list, because each PTN row is matched to its PartList by part
            // number.
            ptnMaterialList = getPtnMaterial(ptnData, partlist);

            // The trees are rebuilt from curRev in memory, so they show the new lists without a
            // database reload.
            HarnessProjectHelper.InitCircuitTree(cirTree, m_Design, curRev);
            HarnessProjectHelper.InitBomTree(ptnTree, curRev);
        }

        /// <summary>
        /// Reads only the first row of EZ_SET1 and matches each column by its upper-cased name;
        /// ignored or unknown columns leave the revision as it was. Flags compare exact strings:
        /// FS_2 must be "YES", FS_3 "1", and DIMSET and TENDRIL "True". Any other value chooses
        /// HIDE, false or EXCLUDE.
        /// </summary>
        private static void ezSetConvert(Revision mRevision, DataTable ezSetData)
        {
            DataRow row = ezSetData.Rows[0];
            Dictionary<string, Pair<double, double>> tapedic = new Dictionary<string, Pair<double, double>>();
            Pair<double, double> tape = new Pair<double, double>();

            for (int i = 0; i < ezSetData.Columns.Count; i++)
            {
                switch (ezSetData.Columns[i].ColumnName.ToUpper())
                {
                    case "FS_1": break;
                    case "FS_2": mRevision.TapCalcOption = (row[i].ToString().Equals("YES")) ? (int)ResultOption.SHOW : (int)ResultOption.HIDE; break;
                    case "FS_3": mRevision.ConfigTwistSpot = (row[i].ToString().Equals("1")); break;
                    case "FS_4": break;
                    // This ratio belongs to the default tape material. It is held until after the
                    // loop because FS_7, which picks that material, may come later in the columns.
                    case "FS_5": tape = getTapeRatio(row[i].ToString()); break;
                    case "FS_6": break;
                    // "1" gives O, "2" gives Y and anything else gives B. The choice also becomes
                    // the static defaultTape used by convertTopology.
                    case "FS_7": mRevision.DefaultTapeMaterial = (row[i].ToString().Equals("1")) ? "O" : (row[i].ToString().Equals("2")) ? "Y" : "B"; defaultTape = mRevision.DefaultTapeMaterial; break;
                    case "FS_8": tapedic.Add("P", getTapeRatio(row[i].ToString())); break;
                    case "FS_9": tapedic.Add("H", getTapeRatio(row[i].ToString())); break;
                    case "DIMSET": mRevision.ConnectorAdj = (row[i].ToString().Equals("True")) ? (int)ConnectorAdj.INCLUDE : (int)ConnectorAdj.EXCLUDE; break;
                    case "M_STR": break;
                    case "TENDRIL": mRevision.TwistTendril = (row[i].ToString().Equals("True")); break;
                    case "CONFIGFILE": break;
                    default: break;
                }
            }
            // Added last, keyed by the default material. If FS_5 was absent, the pair is the one
            // constructed at the top. If FS_7 was absent, the revision's stored material is the
            // key. A key equal to P or H would be rejected by Add as a duplicate.
            tapedic.Add(mRevision.DefaultTapeMaterial, tape);
            mRevision.TapeRatios = tapedic;
        }

        /// <summary>
        /// Maps a ratio code to a pair of fractions using a fixed table: "37" gives 0.7 and 0.3,
        /// and "100" gives 0.0 and 1.0. Any code not listed returns the pair as newly constructed.
        /// </summary>
        private static Pair<double, double> getTapeRatio(string ratioStr)
        {
            Pair<double, double> resTape = new Pair<double, double>();
            switch (ratioStr)
            {
                case "11": resTape.FirstItem = 1.0; resTape.SecondItem = 0.0; break;
                case "19": resTape.FirstItem = 0.9; resTape.SecondItem = 0.1; break;
                case "28": resTape.FirstItem = 0.8; resTape.SecondItem = 0.2; break;
                case "37": resTape.FirstItem = 0.7; resTape.SecondItem = 0.3; break;
                case "46": resTape.FirstItem = 0.6; resTape.SecondItem = 0.4; break;
                case "55": resTape.FirstItem = 0.5; resTape.SecondItem = 0.5; break;
                case "64": resTape.FirstItem = 0.4; resTape.SecondItem = 0.6; break;
                case "73": resTape.FirstItem = 0.3; resTape.SecondItem = 0.7; break;
                case "82": resTape.FirstItem = 0.2; resTape.SecondItem = 0.8; break;
                case "91": resTape.FirstItem = 0.1; resTape.SecondItem = 0.9; break;
                case "100": resTape.FirstItem = 0.0; resTape.SecondItem = 1.0; break;
            }
            return resTape;
        }

        /// <summary>
        /// Builds one "option|recipe" string for each PTN row that names a loom or a wire; the
        /// result becomes ptnMaterialList.
        /// </summary>
        private static List<string> getPtnMaterial(DataTable ptnData, IList<PartList> partlist)
        {
            List<string> retList = new List<string>();
            foreach (var obj in ptnData.Rows)
            {
                DataRow row = obj as DataRow;
                // A part number whose third character from the end is a dash loses its last three
                // characters before lookup, so "ABC-01" becomes "ABC". The check needs a value at
                // least three characters long.
                string ptn = row[0].ToString().Trim();
                int length = ptn.Length;
                if (ptn.Substring(length - 3, 1).Equals("-"))
                {
                    ptn = row[0].ToString().Trim().Substring(0, length - 3);
                }
                string optExpr = "";
                // First needs a PartList with that number and throws when there is none.
                PartList pl = (partlist.Where(pt => pt.PartNumber.Equals(ptn))).First();
                // Only the first option set is used. Entries are joined with '*', and a false
                // entry gets a '-' prefix, so {A: true, B: false} gives "A*-B".
                foreach (var dic in pl.OptionFair[0])
                {
                    string tmpStr = (dic.Value) ? dic.Key : "-" + dic.Key;
                    if (!string.IsNullOrEmpty(optExpr)) optExpr += "*";
                    optExpr += tmpStr;
                }

                string recipeStr = "";
                // Columns 205 to 208 are read by position: loom name and size come first, then
                // wire name and AWG, all joined by '|'. With only a wire, the recipe begins with
                // '|', so option "A" and wire W1 of AWG 0.5 give "A||W1|0.5".
                if (!string.IsNullOrEmpty(row[205].ToString().Trim())) //Loom
                {
                    recipeStr += row[205].ToString().Trim(); //Loom Name
                    recipeStr += "|" + row[206].ToString().Trim(); //Loom Size
                }
                if (!string.IsNullOrEmpty(row[207].ToString().Trim())) //wire name
                {
                    recipeStr += "|" + row[207].ToString().Trim(); //Wire Name
                    recipeStr += "|" + row[208].ToString().Trim(); //Wire Awg
                }
                // Rows that name neither a loom nor a wire add nothing.
                if (string.IsNullOrEmpty(recipeStr)) continue;
                retList.Add(optExpr + "|" + recipeStr);
            }
            return retList;
        }

        /// <summary>
        /// Layout-only import: it reads the DWG and builds nodes and segments, skipping the DBF
        /// files, the connection check and the object-model step. It returns the design it was
        /// given, or null when the file name is empty or the DWG cannot be read. The user, the
        /// slash flag and isGroupSave keep whatever values a previous call left.
        /// </summary>
        public static IHarnessDesign GetLayoutByDxfDrawing(IHarnessDesign design, string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return null;
            nodeLyr = AppHelper.GetLayer(design, HarnessLayerType.Node);
            nRadius = AppHelper.GetNodeRadius(design);
            DwgRead(design, fileName);
            if (dxfModel == null) return null;
            // Reset because a previous full import may have left an EZ_SET1 value in this static
            // field.
            defaultTape = "B";
            convertTopology();
            return m_Design;
        }

        #region DWG
        static Lemonade.Mathmatics.PointD pnt;
        static ZenbeNex.Kernel.IRectangle2D orgFitBox;
        /// <summary>
        /// Scale applied to every DWG coordinate before it becomes a design point; DwgRead resets
        /// it to 2.8 on each read.
        /// </summary>
        static double dRat = 2.8;
        static bool isGroupSave = false;
        /// <summary>
        /// Tape material code put on DIM_F when a LENGTH block gives only DIM_R.
        /// </summary>
        static string defaultTape;
        static ZenbeNex.ILayer nodeLyr;
        static double nRadius;
        static bool m_bySlash;

        private static IHarnessDesign m_Design;
        private static DxfModel dxfModel;

        private static Dictionary<string, Dictionary<string, List<CircuitReference>>> circuitMap;
        private static Dictionary<string, Dictionary<string, int>> cavityAddLengthMap;
        private static Dictionary<string, List<string>> blockModelMap; //entid + om + values
        /// <summary>
        /// Attribute lists keyed by figure unique name, each entry a "name|value" string read
        /// through getBlockEntity. convertTopology removes entries as it turns them into segment
        /// properties.
        /// </summary>
        private static Dictionary<string, List<string>> blockLengthMap;
        private static Dictionary<string, List<string>> conSubMap;
        private static Dictionary<string, List<string>> unAddConSubMap;
        private static Dictionary<string, StripSplitJointAssignment> jointMap;
        private static Dictionary<string, ConnectorAssignment> connectorMap;
        /// <summary>
        /// MLines that can supply a segment's polyline; one is matched to a node pair when its
        /// scaled end points equal the pair exactly.
        /// </summary>
        private static Dictionary<string, DxfMLine> segmentMLineList;
        private static Dictionary<string, Lemonade.Mathmatics.PointD> blockPointMap;

        private static Dictionary<string, System.Drawing.Color> tapeColorDic;

        private static Dictionary<string, string> groupCirMap;
        private static Dictionary<string, string> groupConMap;
        private static Dictionary<string, string> groupTubMap;

        private static IList<WireList> wireList;
        private static IList<DxfOle> oleList;
        private static IList<Tube> tubeDB;
        private static IList<ZenbeNex.IFigure> iFigureList;
        private static List<string> ptnMaterialList;
        private static UserAuthMgr.UserMgr_M m_user;

        /// <summary>
        /// Clears the shared state for a new read, then loads the DWG. If the read fails, dxfModel
        /// stays null and the rest is skipped; callers check for that. On success, the entities go
        /// through getDwgModel and the model is converted into figures for the design's presenter.
        /// </summary>
        private static void DwgRead(IHarnessDesign Design, string fileName)
        {
            m_Design = Design;
            dRat = 2.8;
            dxfModel = null;

            try
            {
                dxfModel = WW.Cad.IO.DwgReader.Read(fileName);
            }
            catch
            {
                return; //null
            }

            getDwgModel(dxfModel.Entities);

            ZenbeNex.IO.AutoCadFileToFigureConverter fileConverter = new ZenbeNex.IO.AutoCadFileToFigureConverter(m_Design.Presentor, dxfModel);

            iFigureList = fileConverter.Convert();

            return;
        }

        /// <summary>
        /// blockattribute에서 이름이 Ent와 일치하는 항목의 값을 찾아 리턴
        /// </summary>
        private static string getBlockEntity(List<string> blkAtt, string Ent)
        {
            // Matching is exact and case-sensitive, and the first match wins: for Ent "LEN_L", the
            // entry "LEN_L|C12" returns "C12". An empty string means no entry matched.
            foreach (string entityview in blkAtt)
            {
                string[] param = entityview.Split('|');
                if (param[0].Equals(Ent))
                {
                    return param[1];
                }
            }
            return "";
        }
        /// <summary>
        /// Classifies a block by name and layer using case-insensitive tests in a fixed order, so
        /// the first test that holds decides. SW_CLIP51 becomes ETC because it is checked before
        /// the broader SW_CLIP test that would give CLIP. A block named CON_SUB2 on layer CONNECTOR
        /// becomes CONNECTOR. Blocks that match no test are FIGURE, unless they do not have exactly
        /// two attributes and one of them contains "ETC_OPT|", which makes them ETC.
        /// </summary>
        private static string getBlockType(List<string> blkAtt, string bLayer, string bName)
        {
            string retStr = "FIGURE";
            if (bName.ToUpper().Equals("LINK")) return "PASS_";
            if (bName.ToUpper().Equals("LENGTH")) return "PASS_";
            if (bName.ToUpper().Equals("BUM")) return "PASS_";
            if (bName.ToUpper().Equals("CIRCUIT")) return "CIRCUIT";
            if (bName.ToUpper().Equals("EZ_BL_JOINT7")) return "JOINT";
            if (bLayer.ToUpper().Equals("CONNECTOR")) return "CONNECTOR";
            if (bName.ToUpper().Equals("CON_SUB2")) return "CON_SUB2";
            if (bLayer.ToUpper().Equals("SUB")) return "CON_SUB";
            if (bName.ToUpper().Contains("CON_ETC")) return "CON_SUB";
            if (bLayer.ToUpper().Equals("TUBE")) return "TUBE";
            if (bName.ToUpper().Contains("EZ_TAPE")) return "M_TAPE";
            if (bName.ToUpper().Contains("SW_ATT_OPT_")) return "OPT_TAPE";
            if (bName.ToUpper().Equals("SW_CLIP51")) return "ETC";
            if (bName.ToUpper().Contains("SW_CLIP")) return "CLIP";
            if (bName.ToUpper().Contains("SW_S-OIL")) return "S-OIL";
            if (bName.ToUpper().Equals("ETC")) return "ETC_TEMPLATE";
            if (bName.ToUpper().Equals("TITLE")) return "TITLE_TEMPLATE";
            if (bName.ToUpper().Equals("REVISIONS")) return "REVISION";
            if (blkAtt.Count == 2) return "FIGURE";
            foreach (string res in blkAtt)
            {
                if (res.Contains("ETC_OPT|")) retStr = "ETC";
            }
            return retStr;
        }

        /// <summary>
        /// Turns each imported figure that has a LENGTH block with a non-empty length into a
        /// segment between the ids named by LEN_L and LEN_R. Each end is resolved to a node figure
        /// and a topology Node, creating either one when the design lacks it. The segment is then
        /// added through NodeWithSegmentCreation.
        /// </summary>
        private static void convertTopology()
        {
            foreach (var fig in iFigureList)
            {
                // Used entries are removed further down, so a figure whose block was already
                // merged into an earlier segment is skipped here.
                if (!blockLengthMap.ContainsKey(fig.UniqueName)) continue;
                var blockList = blockLengthMap[fig.UniqueName];

                if (getBlockEntity(blockList, "Name") != "LENGTH") continue;
                if (string.IsNullOrEmpty(getBlockEntity(blockList, "LENGTH"))) continue;

                string startCavId = getBlockEntity(blockList, "LEN_L");
                string endCavId = getBlockEntity(blockList, "LEN_R");


                Pair<Lemonade.Mathmatics.PointD, ZenbeNex.IFigure> startF;


                // An id already present as a node keeps that figure's centre, which is in design
                // units and is not scaled again.
                ZenbeNex.IFigure startFigure = GetFigureInDesignByNodeId(m_Design, startCavId); //Id가 Design내에 있을 때

                if (startFigure != null)
                {
                    startF = new Pair<PointD, IFigure>(new PointD(startFigure.FitBox.CenterX, startFigure.FitBox.CenterY), startFigure);
                }
                else
                {
                    ZenbeNex.IFigure startItem = GetFigureByUniqueName(iFigureList, startCavId); //Id가 Design에 없을 때
                    if (startItem == null) continue;
                    // Imported figure centres are in DWG units and are scaled by dRat, so a centre
                    // at (10, 5) becomes (28, 14).
                    Lemonade.Mathmatics.PointD startPnt = new PointD(startItem.FitBox.CenterX * dRat, startItem.FitBox.CenterY * dRat);
                    // Reuses a design node within 0.5 of the scaled point before creating a new
                    // circle, so ends that meet at one spot share a node.
                    var fig2 = GetFigureInDesignByNodePt(m_Design, startPnt, 0.5, false);
                    ZenbeNex.IFigure figN;
                    if (fig2 != null)
                    {
                        figN = fig2;
                    }
                    else
                    {
                        figN = new FillCircleFigure(new PointD(startPnt.X, startPnt.Y), nRadius, System.Drawing.Color.MediumTurquoise);
                        // The new node takes the imported figure's unique name, which becomes the
                        // topology Node id below.
                        figN.UniqueName = startItem.UniqueName;
                        figN.Category = (int)HarnessCategory.Node;

                        nodeLyr.AddFigure(figN);
                    }
                    startF = new Pair<PointD, IFigure>(startPnt, figN);


                }

                Pair<Lemonade.Mathmatics.PointD, ZenbeNex.IFigure> endF;
                ZenbeNex.IFigure endFigure = GetFigureInDesignByNodeId(m_Design, endCavId);
                if (endFigure != null)
                {
                    endF = new Pair<PointD, IFigure>(new PointD(endFigure.FitBox.CenterX, endFigure.FitBox.CenterY), endFigure);
                }
                else
                {
                    var endItem = GetFigureByUniqueName(iFigureList, endCavId);
                    if (endItem == null) continue;
                    Lemonade.Mathmatics.PointD endPnt = new PointD(endItem.FitBox.CenterX * dRat, endItem.FitBox.CenterY * dRat);
                    var fig2 = GetFigureInDesignByNodePt(m_Design, endPnt, 0.5, false);
                    ZenbeNex.IFigure figN;
                    if (fig2 != null)
                    {
                        figN = fig2;
                    }
                    else
                    {
                        figN = new FillCircleFigure(new PointD(endPnt.X, endPnt.Y), nRadius, System.Drawing.Color.MediumTurquoise);
                        figN.UniqueName = endItem.UniqueName;
                        figN.Category = (int)HarnessCategory.Node;

                        nodeLyr.AddFigure(figN);
                    }

                    endF = new Pair<PointD, IFigure>(endPnt, figN);
                }


                // A Node model is created for each end figure that lacks one, keyed by the
                // figure's unique name, so figure and model stay paired by id.
                WiringSystem.Model.Topology.Node startNode = GetNodeModelByNodeId(m_Design, startF.SecondItem.UniqueName);
                if (startNode == null)
                {
                    startNode = new WiringSystem.Model.Topology.Node
                    {
                        Id = startF.SecondItem.UniqueName,
                        Category = (int) HarnessCategory.Node
                    };
                    m_Design.Document.Topologies.AddItem(startNode);

                }

                WiringSystem.Model.Topology.Node endNode = GetNodeModelByNodeId(m_Design, endF.SecondItem.UniqueName);
                if (endNode == null)
                {
                    endNode = new WiringSystem.Model.Topology.Node
                    {
                        Id = endF.SecondItem.UniqueName,
                        Category = (int)HarnessCategory.Node
                    };
                    m_Design.Document.Topologies.AddItem(endNode);
                }



                // Looks for an MLine whose scaled first point and last segment position equal the
                // two end points, in either direction. The comparison is exact, so nearby points
                // do not count and the straight-line figure is used instead.
                DxfMLine mLine = null;
                foreach (var ent in segmentMLineList)
                {
                    Lemonade.Mathmatics.PointD mlineStart = new Lemonade.Mathmatics.PointD(ent.Value.StartPoint.X * dRat, ent.Value.StartPoint.Y * dRat);
                    int lastOne = ent.Value.Segments.Count - 1;
                    Lemonade.Mathmatics.PointD mlineEnd = new Lemonade.Mathmatics.PointD(ent.Value.Segments[lastOne].Position.X * dRat, ent.Value.Segments[lastOne].Position.Y * dRat);
                    if ((startF.FirstItem.X == mlineStart.X && startF.FirstItem.Y == mlineStart.Y && endF.FirstItem.X == mlineEnd.X && endF.FirstItem.Y == mlineEnd.Y)
                        || (startF.FirstItem.X == mlineEnd.X && startF.FirstItem.Y == mlineEnd.Y && endF.FirstItem.X == mlineStart.X && endF.FirstItem.Y == mlineStart.Y))
                    {
                        mLine = ent.Value;
                        break;
                    }
                }
                WiringSystem.Model.Topology.Segment segment = new WiringSystem.Model.Topology.Segment();

                // Gathers every LENGTH block that joins the same two ids, in either order, as one
                // property each. The found flag restarts the scan after each removal because a
                // dictionary cannot change while it is being enumerated. For example, two blocks
                // for C1–C2 with different LEN_OPT give one segment with two properties.
                bool found = true;
                while (found)
                {
                    found = false;
                    foreach (var ent in blockLengthMap)
                    {
                        List<string> blockAtt = ent.Value;
                        if (getBlockEntity(blockAtt, "Name") != "LENGTH") continue;
                        string LEN = getBlockEntity(blockAtt, "LENGTH");
                        string LEN_L = getBlockEntity(blockAtt, "LEN_L");
                        string LEN_R = getBlockEntity(blockAtt, "LEN_R");
                        if (string.IsNullOrEmpty(LEN)) continue;
                        if ((startCavId == LEN_L && endCavId == LEN_R) || (startCavId == LEN_R && endCavId == LEN_L))
                        {
                            string DIM_F = getBlockEntity(blockAtt, "DIM_F");
                            string DIM_R = getBlockEntity(blockAtt, "DIM_R");
                            string LEN_OPT = getBlockEntity(blockAtt, "LEN_OPT");

                            // A missing DIM_F takes defaultTape and a missing DIM_R takes "B", but
                            // only when the other one is set; when both are empty, both stay
                            // empty.
                            if (string.IsNullOrEmpty(DIM_F) && !string.IsNullOrEmpty(DIM_R)) DIM_F = defaultTape;
                            if (string.IsNullOrEmpty(DIM_R) && !string.IsNullOrEmpty(DIM_F)) DIM_R = "B";
                            SegmentProperty prop = new SegmentProperty
                            {
                                VirtualLength = new HarnessLength(new NumericalValue(Convert.ToDouble(LEN))),
                                TappingMaterial = new Material(DIM_F.ToUpper()),
                                TappingMethod = new Method(DIM_R.ToUpper()),
                                OptionExpression = { Content = LEN_OPT.ToUpper() },
                            };

                            segment.Properties.Add(prop);

                            blockLengthMap.Remove(ent.Key);
                            found = true;
                            break;
                        }
                    }
                }

                segment.StartNodeId = startF.SecondItem.UniqueName;

                segment.EndNodeId = endF.SecondItem.UniqueName;

                if (mLine != null)
                {
                    List<Lemonade.Mathmatics.PointD> mLineList = new List<PointD>();
                    int entCnt = mLine.Segments.Count;
                    WW.Math.Point3D mSegStart = mLine.Segments[0].Position;
                    // The polyline is built starting from the start node. The MLine points are
                    // reversed when its first point is not the start point, so the figure runs in
                    // the same direction as StartNodeId to EndNodeId.
                    if (startF.FirstItem.X == (mSegStart.X * dRat) && startF.FirstItem.Y == ((mSegStart.Y * dRat)))
                    {
                        for (int i = 0; i < entCnt; i++)
                        {
                            mLineList.Add(new Lemonade.Mathmatics.PointD(mLine.Segments[i].Position.X * dRat, mLine.Segments[i].Position.Y * dRat));
                        }
                    }
                    else
                    {
                        for (int i = entCnt - 1; i >= 0; i--)
                        {
                            mLineList.Add(new Lemonade.Mathmatics.PointD(mLine.Segments[i].Position.X * dRat, mLine.Segments[i].Position.Y * dRat));
                        }
                    }
                    IFigure segFig = new PolylineFigure(mLineList.ToArray());

                    // Both branches pass the same end pairs and segment to
                    // NodeWithSegmentCreation; only the figure differs.
                    WiringSystem.Presentor.CompositeAction.NodeWithSegmentCreation comAct = new NodeWithSegmentCreation(m_Design, startF, endF, segment, segFig);
                    comAct.Execute();

                }
                else
                {
                    // With no matching MLine, the segment is drawn as a straight white line of
                    // width 1 between the two end points.
                    IFigure segFig = new SegmentFigure(startF.FirstItem, endF.FirstItem);

                    segFig.StrokeColor = System.Drawing.Color.White;
                    segFig.StrokeThickness = 1f;
                    segFig.Category = (int)HarnessCategory.Segment;

                    WiringSystem.Presentor.CompositeAction.NodeWithSegmentCreation comAct = new NodeWithSegmentCreation(m_Design, startF, endF, segment, segFig);
                    comAct.Execute();

                }
            }
        }
        #endregion
    }
}

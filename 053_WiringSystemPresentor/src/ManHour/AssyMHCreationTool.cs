/*
 * Computes sub-assembly and assembly man-hour results for every part number in a man-hour data
 * pool, all from inside the constructor. Create walks the pool's part list and, for each part,
 * loads its design, BOM and sub list. It assigns sub group numbers to the sub list wires,
 * optionally gathers airbag connector counts, and hands everything to SUBASS_MH_Analist. Fields
 * such as bandedConnList, InSubTubeList, LeverCoverNodeIDs, normalConnItems and airbagItem are
 * overwritten for each part before that call, so they only describe the part currently being
 * analysed. Library errors from all parts are collected in one dictionary and shown together once
 * the loop ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;

using WiringSystem.Model.Parts;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Helper;
// using Lemonade.Geometry; (no file declares this namespace)
using MongoDB.Driver.Builders;
// using WiringSystem.Model.Attributes; (no file declares this namespace)
using Lemonade.Mathmatics;

using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using WiringSystem.Presentor.Gui;
using ZenbeNex;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Report;
using WiringSystem.Presentor.Report.Data;
// using Lemonade.CadSytemInterface; (no file declares this namespace)

namespace WiringSystem.Presentor.ManHour
{
    public partial class AssyMHCreationTool
    {
        /// <summary>
        /// One entry is added per part whose analysis returned a non-null result, in part list
        /// order.
        /// </summary>
        public IList<ResultMhAssy> ResultMH;
        private List<string> InSubTubeList;
        private List<string> bandedConnList;
        private List<string> LeverCoverNodeIDs;

        private List<string> _GrpList;

        #region Alreay Load list
        private ManHourDataPool mMHDP;

        private IList<Part> LibAllMaterial;
        private IList<ConnectorHousing> LibConnList;
        private IList<ConnectorHousing> LibEarthList;
        private IList<CavitySeal> LibCavitySeal;
        private IList<Cavity> LibCavity;
        private IList<MarkingTapeAssignment> _allMTape;
        private IEnumerable<ConnectorAssignment> normalConnItems;

        #region Check Sub attribute
        int itemClass; bool clipChecker; 
        int StrChkType;
        bool handPress;
        bool ERJB;
        bool vinylPack;
        bool battItem; int airbagItem; bool airbagSub;
        bool epbWheelsnsr;
        bool mesScan;
        bool visnNomalChk;
        bool visnRobotChk;
        bool visnComboChk;
        #endregion

        string UHBOX_MAT;
        string BOLT_MAT;
        string NUT_MAT;
        string LAMP_MAT;
        #endregion

        /// <summary>
        /// All the work happens during construction. The material type strings are assigned before
        /// Create runs because getAirBagData compares against UHBOX_MAT.
        /// </summary>
        public AssyMHCreationTool(ManHourDataPool mhdp)
        {
            mMHDP = mhdp;
            getLibrary();

            UHBOX_MAT = "A_HOUSING_BODY_U/H";
            BOLT_MAT = "A_BOLT_NORMAL_M";
            NUT_MAT = "A_NUT_NORMAL_M";
            LAMP_MAT = "A_HOUSING_LAMP_TURNSIG";

            ResultMH = new List<ResultMhAssy>();
            _GrpList = new List<string>();
            Create();
        }

        public void Create()
        {
            // Any wait form that is already open is closed first, so only one loading panel
            // reports progress.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("서브/조립 원수산출");

            IList<STUserLevel> stullist = HarnessAppSettings.ManHourManagerDB.Items<STUserLevel>();
            int cnt = 0; int allCnt = mMHDP.PartListAssy.partList.Count;

            double lotCnt = mMHDP.PartListAssy.LotCount;
            IList<SubGroupingDbModel> subGrpList = HarnessAppSettings.SubGroupingDB.Items<SubGroupingDbModel>();
            // The level lookup is skipped for an empty part list, which gives 0. Otherwise First
            // throws if no STUserLevel matches the pool's user level.
            double userLevel = allCnt > 0 ? stullist.First(ul => ul.Level.Equals(mMHDP.PartListAssy.UserLevel)).Value : 0;

            // This dictionary is shared by reference across every part's drawing build, so errors
            // from all parts accumulate and are reported once after the loop.
            Dictionary<string, LibErrInfo> dicLibErr = new Dictionary<string, LibErrInfo>();
            foreach (ManHourPartList ptn in mMHDP.PartListAssy.partList)
            {
                // The counter is incremented after the text is set, so the first part shows as
                // "(0/N)".
                SplashScreenManager.Default.SetWaitFormDescription("서브/조립 원수 산출...(" + cnt + "/" + allCnt + ")");   cnt++;

                CadControl cad = new CadControl();
                Design currDesign = HarnessAppSettings.ProjectDB.Find<Design>(cd => cd.ParentRevisionId.Equals(ptn.RevId));
                // A part with no design only gets a message and is skipped; no result is added for
                // it.
                if (currDesign == null) { XtraMessageBox.Show("도면이 존재하지 않습니다. \n" + ptn.PartNumber + "-" + ptn.RevNo); continue; }

                IHarnessDesign design = new DesignLoader(cad, currDesign.Id, null).Create();
                IHarnessDesign curAssDesign = PartNumberDrawingBuilder.Build(ptn.PartNumber, design, ref dicLibErr);
                MFGBomDataPool mfgData = new MFGBomDataPool();
                MFGSubDataPool subData = new MFGSubDataPool();

                #region Get BOM Data & Reset SubGroup No.
                // The BOM is looked up by "PartNumber-RevNo" (e.g. "ABC" and "01" give "ABC-01")
                // and then narrowed by RevisionId. Both an exception and a null result skip the
                // part, and the sub list below is handled the same way.
                try { mfgData = HarnessAppSettings.BomManagerDB.FindQuery<MFGBomDataPool>(Query.EQ("ManufacturingPartNumber", ptn.PartNumber + "-" + ptn.RevNo)).Find(m => m.RevisionId == ptn.RevId); }
                catch { XtraMessageBox.Show("BOM Data가 생성되지 않은 품번입니다. \n" + ptn.PartNumber + "-" + ptn.RevNo); continue; }
                if (mfgData == null) { XtraMessageBox.Show("BOM Data를 찾을 수 없습니다. \n" + ptn.PartNumber + "-" + ptn.RevNo); continue; }
                try { subData = HarnessAppSettings.BomManagerDB.FindQuery<MFGSubDataPool>(Query.EQ("ManufacturingPartNumber", ptn.PartNumber + "-" + ptn.RevNo)).Find(m => m.RevisionId == ptn.RevId); }
                catch { XtraMessageBox.Show("SUBLIST가 생성되지 않은 품번입니다. \n" + ptn.PartNumber + "-" + ptn.RevNo); continue; }
                if (subData == null) { XtraMessageBox.Show("SUBLIST를 찾을 수 없습니다. \n" + ptn.PartNumber + "-" + ptn.RevNo); continue; }
                SubGroupingDbModel curGrp = null;
                // Virtual connectors are excluded. The query is deferred, so it is re-evaluated on
                // every Any call below.
                normalConnItems = curAssDesign.Document.PartAssignments.GetItems<ConnectorAssignment>().Where(c => c.IsVirtual == false);

                // When no grouping is stored for the design, every wire gets group "0101". An
                // end's connector group is set only if that end has a connector id and its
                // location names a non-virtual connector.
                if (!subGrpList.Any(gp => gp.DesignID.Equals(currDesign.Id)))
                {
                    XtraMessageBox.Show("그룹핑이 완료되지 않은 품번입니다. \n  " + ptn.PartNumber + "-" + ptn.RevNo + "\n기본값으로 생성됩니다.");
                    foreach (WireSubRecordDX wire in subData.SubList)
                    {
                        wire.grpno = "0101";
                        if (!string.IsNullOrEmpty(wire.l_c_id)) { if (normalConnItems.Any(c => c.Name.Equals(wire.l_c_loc))) wire.l_c_grp = "0101"; }
                        if (!string.IsNullOrEmpty(wire.r_c_id)) { if (normalConnItems.Any(c => c.Name.Equals(wire.r_c_loc))) wire.r_c_grp = "0101"; }
                    }
                }
                else
                {
                    // If several grouping records exist for the design, the last one is used.
                    curGrp = subGrpList.Last(gp => gp.DesignID.Equals(currDesign.Id));
                    foreach (string grp in curGrp.Data)
                    {
                        // Each record is comma-separated: field 0 is the kind, field 1 the group,
                        // field 2 the circuit number for CIR and field 3 the connector location
                        // for CON. A group keeps at most its first four characters and falls back
                        // to "0101" when empty. For example, "CIR,010203,C5" gives wires with
                        // cir_no "C5" the grpno "0102".
                        string[] grpArry = grp.Split(',');
                        if (grpArry[0].Equals("CIR")) { foreach (WireSubRecordDX wire in subData.SubList.Where(wire => wire.cir_no.Equals(grpArry[2]))) wire.grpno = string.IsNullOrEmpty(grpArry[1]) ? "0101" : grpArry[1].Substring(0, Math.Min(4, grpArry[1].Length)); }
                        // A CON record sets the left group on wires whose left location matches
                        // and the right group on wires whose right location matches.
                        if (grpArry[0].Equals("CON")) { foreach (WireSubRecordDX wire in subData.SubList.Where(wire => wire.l_c_loc.Equals(grpArry[3]))) wire.l_c_grp = string.IsNullOrEmpty(grpArry[1]) ? "0101" : grpArry[1].Substring(0, Math.Min(4, grpArry[1].Length)); foreach (WireSubRecordDX wire in subData.SubList.Where(wire => wire.r_c_loc.Equals(grpArry[3]))) wire.r_c_grp = string.IsNullOrEmpty(grpArry[1]) ? "0101" : grpArry[1].Substring(0, Math.Min(4, grpArry[1].Length)); }
                    }
                }
                #endregion

                SectionItem dbSection = FindHelper.GetDbSectionItemModelByIHarnessDesign(curAssDesign);
                // These lists are rebuilt for every part before the analysis reads them.
                bandedConnList = getBandedConnList(curAssDesign);
                InSubTubeList = new List<string>();
                LeverCoverNodeIDs = new List<string>();

                List<UsgMattList> calMatList = getMattList(mfgData.UsageList);

                #region ↓↓Aribag 데이터 생성
                // If there is no airbag part number, or its design is missing, the empty default
                // list is passed to the analysis, which still runs.
                AirbagConnList abConnList = new AirbagConnList();
                if (!string.IsNullOrEmpty(ptn.AirBagPartNumber))
                {// Airbag 도면
                    CadControl sCad = new CadControl();
                    Design sCurrDesign = HarnessAppSettings.ProjectDB.Find<Design>(cd => cd.ParentRevisionId.Equals(ptn.AirBagRevId));
                    if (sCurrDesign == null) { XtraMessageBox.Show("Airbag 도면이 존재하지 않습니다.(Airbag 정보는 생략됩니다) \n" + ptn.AirBagPartNumber + "-" + ptn.AirBagRevId);}
                    else
                    {
                        IHarnessDesign sDesign = new DesignLoader(sCad, sCurrDesign.Id, null).Create();
                        IHarnessDesign sCurAssDesign = PartNumberDrawingBuilder.Build(ptn.AirBagPartNumber, sDesign, ref dicLibErr);
                        IList<WireList> wireList = FindHelper.GetDbWireListByIHarnessDesignId(sCurrDesign.Id);
                        abConnList = getAirBagData(sCurAssDesign, wireList);
                    }
                }
                #endregion

                // A part number starting with "9170" gives 1, one starting with "917" otherwise
                // gives 2, and anything else gives 0. Substring throws on part numbers shorter
                // than four characters.
                airbagItem = ptn.PartNumber.Substring(0, 4).Equals("9170") ? 1 : ptn.PartNumber.Substring(0, 3).Equals("917") ? 2 : 0;
                Dictionary<string, double> result = SUBASS_MH_Analist(calMatList, subData, mfgData, curAssDesign, curGrp, ptn, abConnList);
                // A null result stops the whole loop, not just this part. Results already added
                // are kept, and the wait form is still closed below.
                if (result == null) break; else { ResultMhAssy rslt = new ResultMhAssy() { Project = ptn.Project, Item = ptn.Item,PartNumber = ptn.PartNumber, RevNumber = ptn.RevNo, UserLevel = userLevel, LotCnt = lotCnt, Plan_Y = ptn.Plan_Y, Plan_M = ptn.Plan_M, Plan_D = ptn.Plan_D, ResultMH = result }; ResultMH.Add(rslt); }
            }
            SplashScreenManager.CloseForm();
            // The error dialog is modal and appears only when at least one library error was
            // recorded.
            if (dicLibErr.Keys.Count > 0) { var lib = new FrmBomError(); lib.SetLibErrInfoInListView(dicLibErr); lib.ShowDialog(); }
            return;
        }

        /// <summary>
        /// Counts the airbag design's connectors and terminals by type and totals its segment
        /// lengths. The counts from virtual connectors go into the sub fields, and physical
        /// connectors are tallied by housing kind.
        /// </summary>
        private AirbagConnList getAirBagData(IHarnessDesign design, IList<WireList> wireList)
        {
            AirbagConnList abconn = new AirbagConnList();
            //wiring
            IList<ConnectorAssignment> connlist = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            foreach (ConnectorAssignment connM in connlist)
            {
                if (connM.IsVirtual)//가상커넥터
                {
                    Dictionary<string, CircuitReference> circuitConnMap = FindHelper.GetCircuitModelMapByConnectorModel(design, connM);
                    // Keying by cavity Id removes cavities reached through several circuits, so
                    // AssInsPt counts distinct cavities.
                    Dictionary<string, CavityAssignment> cavityList = new Dictionary<string, CavityAssignment>();
                    foreach (KeyValuePair<string, CircuitReference> crPair in circuitConnMap)
                    {
                        CavityAssignment cavity = FindHelper.GetCavityModelByCircuitModel(design, crPair.Value);
                        if (!cavityList.ContainsKey(cavity.Id)) { cavityList.Add(cavity.Id, cavity); }
                    }
                    abconn.AssInsPt += cavityList.Count();//가상커넥터 단자갯수

                    Dictionary<string, CircuitReference> resultConnMap = FindHelper.GetCircuitModelMapByConnectorId(design, connM.Id);
                    abconn.subPoints += resultConnMap.Count();//전체 단자갯수 that inculed attached circuit

                    // U/H box virtual connectors add all of their circuits to subUHBOX. Other
                    // virtual connectors classify each circuit by its wire's cross-section.
                    if (getMattypeByInternalNumber(connM.InternalNumber).Equals(UHBOX_MAT)) abconn.subUHBOX += resultConnMap.Count();
                    else
                    {
                        foreach (KeyValuePair<string, CircuitReference> cir in resultConnMap)
                        {
                            // Only the first wire whose name matches the circuit is counted,
                            // because of the break, and a circuit with no matching wire adds
                            // nothing. A 0.22 wire counts as small; a 0.35 wire counts as normal.
                            foreach (WireList wl in wireList.Where(wl => wl.WireName.Equals(cir.Value.CircuitName)))
                            {
                                if (wl.CrossSectionAreaVal <= 0.22) abconn.subSmall += 1;
                                else { CavityAssignment cavity = FindHelper.GetCavityModelByCircuitModel(design, cir.Value); var cav = LibCavity.Where(db => db.Id.Equals(cavity.PartId)); abconn.subNormal += 1; }
                                break;
                            }
                        }
                    }
                }
                else//물리적 커넥터
                {
                    // Physical connectors missing from the library are skipped. Earth is checked
                    // first, so a 40-cavity Multi housing counts as ECU while a 20-cavity Multi
                    // counts as normal.
                    ConnectorHousing lib = LibConnList.FirstOrDefault(lc => lc.InternalNumber.Equals(connM.InternalNumber));
                    if (lib == null) continue;
                    if (lib.SubType.Equals("Earth")) abconn.ConnEarth++;
                    else if (lib.NumberOfCavities >= 30 && lib.SubType.Equals("Multi")) abconn.ConnECU++;
                    else abconn.ConnNormal++;
                }
            }

            #region Wire Length 총합 구하기
            IList<Segment> segmentList = design.Document.Topologies.GetItems<Segment>();
            foreach (Segment seg in segmentList)
            {
                // Each segment property's virtual length is converted with Convert.ToInt32 before
                // being added, so the total is a sum of converted whole numbers.
                foreach (SegmentProperty segProp in seg.Properties) { abconn.sumOfSegLength += Convert.ToInt32(segProp.VirtualLength.Value.Component); }
            }
            #endregion
            return abconn;
        }
    }
}

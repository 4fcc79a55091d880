/*
 * Lets the user check part numbers of the current harness revision and then build a BOM, generate
 * crimp diagrams, or hand the checked list back to the caller for drawing viewing. The caller adds
 * items with AddPartNumberList before showing the form. The result maps given to the main
 * constructor belong to the caller and are changed in place. GenerateBomExtraction and GetpnList
 * drop and re-add the entries for each checked part number. Every selection change goes through
 * setSelectedPtnCnt, so the "Selected" label stays current. Pressing PUSH makes the BOM and crimp
 * paths send mobile notices through MobilePushProcessor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using ErrorMessage;
using Lemonade;
using MongoRepository;
using Npgsql;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Management.UserAuthMgr;
using WiringSystem.Presentor.Report.Data;
using WiringSystem.Presentor.Report.Processor;
using MongoDB.Driver.Builders;

namespace WiringSystem.Presentor.Report
{
    public partial class FrmPnSelect : XtraForm
    {
        private IHarnessDesign m_currDesign;
        private Revision m_currRevision;
        /// <summary>
        /// Per-part-number results shared with the caller. For each checked part, its entries here
        /// and in m_sumTubeDic and m_tubeBySum are replaced together, so the three maps are
        /// expected to hold the same keys.
        /// </summary>
        private Dictionary<string, Pair<RemoveFigureContainer, PartNumberDesingOutput>> m_outputDesigns;
        private Dictionary<string, int> m_viewTubeData;
        private Dictionary<string, Dictionary<string, double>> m_sumTubeDic;
        private Dictionary<string, Dictionary<string, List<string>>> m_tubeBySum;
        /// <summary>
        /// The outer key is a design id. GetpnList edits only the inner map under m_currDesign.Id,
        /// so that key must already exist or the indexer throws.
        /// </summary>
        private Dictionary<string, Dictionary<string, Pair<RemoveFigureContainer, PartNumberDesingOutput>>> m_EachDesign_OutputDesings;
        private Dictionary<string, SegmentContainCicuitInfo> m_SegmentContainCircuitInfoMap;
        private TabbedView TabView;
        private UserMgr_M m_User;
        /// <summary>
        /// Filled by GetpnList with the checked parts found in the revision, and read by
        /// CreateCrimpDrawing.
        /// </summary>
        private List<PartList> pnList { get; set; }
        private TreeList BomTree { get; set; }
        /// <summary>
        /// True when the user's team equals "MD001". It is only forwarded to FrmBomProgress.
        /// </summary>
        private bool m_isMD001;
        /// <summary>
        /// Mirrors chk_Push. It decides whether the current user receives a push notice after BOM
        /// or crimp diagram creation.
        /// </summary>
        private bool m_isPush;
        /// <summary>
        /// Tag value on a figure in the Others layer. Any figure carrying it blocks BOM creation.
        /// </summary>
        private const string CREATE_BOM_DATA_ERROR = "BOM DATA DON'T CREATE";

        /// <summary>
        /// Stores references to the caller's maps, not copies, so every change made here is visible
        /// to the caller. The designer hides the PUSH box, and only this constructor makes it
        /// visible.
        /// </summary>
        public FrmPnSelect(IHarnessDesign design, Revision revision, Dictionary<string, Pair<RemoveFigureContainer, PartNumberDesingOutput>> outputDesigns, Dictionary<string, int> viewTubeData, Dictionary<string, Dictionary<string, double>> sumTubeDic, Dictionary<string, Dictionary<string, List<string>>> tubeBySum, Dictionary<string, Dictionary<string, Pair<RemoveFigureContainer, PartNumberDesingOutput>>> eachDesignOutputDesigns, Dictionary<string, SegmentContainCicuitInfo> segmentContainCircuitInfoMap, TabbedView tabbview, TreeList tlBomTree, bool[] isExistPartNumberDrawing, UserMgr_M userInfo)
        {
            InitializeComponent();
            m_currDesign = design;
            m_currRevision = revision;
            m_outputDesigns = outputDesigns;
            m_viewTubeData = viewTubeData;
            m_sumTubeDic = sumTubeDic;
            m_tubeBySum = tubeBySum;
            m_EachDesign_OutputDesings = eachDesignOutputDesigns;
            m_SegmentContainCircuitInfoMap = segmentContainCircuitInfoMap;
            TabView = tabbview;
            BomTree = tlBomTree;
            m_User = userInfo;
            m_isPush = false;
            m_isMD001 = m_User.UserTeam == "MD001";

            chk_Push.Visible = true;
        }

        /// <summary>
        /// Leaves all design fields unset. button_reload_Click then takes its branch that only
        /// unchecks items, and button_selPtnListSave_Click returns at once.
        /// </summary>
        public FrmPnSelect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// BOM 생성 버튼 클릭
        /// </summary>
        private void BtnExtractBomClick(object sender, EventArgs e)
        {
            if (PN_CheckListBox.CheckedItemsCount == 0)
            {
                XtraMessageBox.Show("Please select partNumber");
                return;
            }

            // The Others layer is read several times. BOM proceeds only when that layer has at
            // least one figure and none of them is tagged CREATE_BOM_DATA_ERROR. A tagged figure
            // is reported before an empty layer is.
            if (m_currDesign.Presentor.FigureContainer.GetLayer(HarnessLayerType.Others.ToString()).Figures != null &&
                m_currDesign.Presentor.FigureContainer.GetLayer(HarnessLayerType.Others.ToString()).Figures.Where(f => (string)f.Tag == CREATE_BOM_DATA_ERROR).Any())
            {
                XtraMessageBox.Show("Virtual material is exist");
                return;
            }

            if (m_currDesign.Presentor.FigureContainer.GetLayer(HarnessLayerType.Others.ToString()).Figures == null || 
                  !m_currDesign.Presentor.FigureContainer.GetLayer(HarnessLayerType.Others.ToString()).Figures.Any())
            {
                XtraMessageBox.Show("Please open a harnessdesign again");
                return;
            }
            
            // 파일 저장 경로(윈도우 리소스) 잔여 용량 체크
            string saveDrive = DirectoryHelper.getSaveDrive();
            DriveInfo di = new DriveInfo(saveDrive);

            long availableFeeSpace = di.AvailableFreeSpace;    //사용 가능한 Byte           
            // Reserves 1,048,576 bytes per checked part number. For example, 3 checked items need
            // 3,145,728 bytes.
            double capacity = Math.Round(PN_CheckListBox.CheckedItemsCount * 1.048576000 * 1000000);     //Byte단위의 1:1로 사용

            if (capacity > availableFeeSpace)
            {
                // Free space is shown in whole mebibytes through integer division, and the
                // estimate in millions of bytes. For 3 items the estimate is 3.145728, which
                // formats as "3".
                XtraMessageBox.Show(saveDrive + "드라이브 저장공간이 부족합니다. (" + string.Format("{0:#,###}", availableFeeSpace / 1048576) + "MB 사용 가능)\n\nBOM 파일 사이즈 : " +
                                        string.Format("{0:#,###}", capacity / 1000000) + "MB", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            // The form is hidden before generation and stays hidden if generation fails. The
            // designer gives this button DialogResult OK, so a modal form closes once the handler
            // returns.
            Hide();
            string filePath = string.Empty;
            bool bomResult = GenerateBomExtraction(filePath);
            if (!bomResult)
                return;

            // Null-conditional access passes null to GetUserinfoByUserID when the sheet or its
            // creator is missing. In that case bomUserInfo may be null and no creator notice is
            // sent.
            UserMgr_M bomUserInfo = FindHelper.GetUserinfoByUserID(m_currDesign.SheetInformation?.Creator?.UserId);
            string revPath = HarnessProjectHelper.GetRevisionInfoByRevID(m_currRevision.Id,"/");
            string pnPushMsg = "[fenviVo] BOM 생성 알림";
            string resultMsg = "\n하기 도면의 BOM 생성이 완료되었습니다.";
            string revMsg = "\n\n도면정보 : " + revPath;
            string workerMsg = "\n\n작 업 자 : " + m_User.UserNm;
            // The current user is notified only when PUSH is checked. Notices go out only when
            // bomResult is true.
            if (m_isPush)
            {
                string msg1 = resultMsg + revMsg;
                MobilePushProcessor.request(m_User.OrgUserId, pnPushMsg, msg1);
            }

            // Ids are compared so a creator who ran the BOM personally is not sent a second
            // notice. The creator's message adds the worker's name.
            if (bomUserInfo != null && bomUserInfo.Id != m_User.Id)
            {
                string msg2 = resultMsg + revMsg + workerMsg;
                MobilePushProcessor.request(bomUserInfo.OrgUserId, pnPushMsg, msg2);
            }
            
        }

        /// <summary>
        /// Loads reference data, marks and persists the checked parts, and resets their per-part
        /// entries. It then reads the newest subgrouping, runs ReportBom, and shows progress and
        /// any library errors. Finally it rebuilds the BOM tree and saves the design. Returns false
        /// when ReportBom.Do or the design save fails.
        /// </summary>
        private bool GenerateBomExtraction(string filePath)
        {
            BomReferenceInfo bri = GetReferenceDataForBom();
            int count = PN_CheckListBox.CheckedItemsCount;
            
            // A local list handed to ReportBom. It is separate from the pnList property.
            List<PartList> pnList = new List<PartList>();

            // 선택품번
            for (int i = 0; i < PN_CheckListBox.ItemCount; i++)
            {
                CheckedListBoxItem ptnItem = PN_CheckListBox.Items[i];
                // This lookup runs before the checked test, so every item, checked or not, must
                // match a part number in the revision. Otherwise First throws.
                PartList selPN = m_currRevision.PartList.First(t => t.PartNumber == ptnItem.ToString());

                bool check = ptnItem.CheckState.Equals(CheckState.Checked);
                if (!check)
                    continue;

                // Only checked parts get Selected set to true. Unchecked parts keep their earlier
                // value, and the whole revision is stored after the loop.
                selPN.Selected = true;
                pnList.Add(selPN);


                // 기존 선택된 품번을 가진 값을 모두 지우고 다시 리스트를 만든다.
                if (m_outputDesigns.ContainsKey(PN_CheckListBox.Items[i].ToString()))
                {
                    m_outputDesigns.Remove(PN_CheckListBox.Items[i].ToString());
                    m_sumTubeDic.Remove(PN_CheckListBox.Items[i].ToString());
                    m_tubeBySum.Remove(PN_CheckListBox.Items[i].ToString());
                }

                m_outputDesigns.Add(PN_CheckListBox.Items[i].ToString(), new Pair<RemoveFigureContainer, PartNumberDesingOutput>());
                m_sumTubeDic.Add(PN_CheckListBox.Items[i].ToString(), new Dictionary<string, double>());
                m_tubeBySum.Add(PN_CheckListBox.Items[i].ToString(), new Dictionary<string, List<string>>());
            }
            
            HarnessAppSettings.ProjectDB.Update<Revision>(m_currRevision);

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SubGroupingDbModel subGroupData = new SubGroupingDbModel();
            Dictionary<string, string> assyGroupMap = new Dictionary<string, string>(); ;

            MongoRepository<MFGHeatTubeDataPool> pool = new MongoRepository<MFGHeatTubeDataPool>(HarnessAppSettings.BomManagerAddress);

            MongoRepository<MFGSequenceSubPool> wmPool = new MongoRepository<MFGSequenceSubPool>(HarnessAppSettings.BomManagerAddress);
            MongoRepository<MFGSequenceJntPool> wmjPool = new MongoRepository<MFGSequenceJntPool>(HarnessAppSettings.BomManagerAddress);

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            // Any open wait form is closed first, then a new one reports the subgrouping read.
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Bill Of Material");
            SplashScreenManager.Default.SetWaitFormDescription("Getting SubGroupingData");
            
            IQueryable<SubGroupingDbModel> temp =
                  new MongoRepository<SubGroupingDbModel>(HarnessAppSettings.SubGroupingAddress).
                      Where(d => d.DesignID == m_currDesign.Id);
            
            // When several subgrouping records exist for this design, the one with the latest
            // SavedDate is used. With none, an empty SubGroupingDbModel and an empty group map are
            // passed on.
            if (temp.LastOrDefault() != null)
            {
                subGroupData = temp.OrderBy(g => g.SavedDate).Last();
                assyGroupMap = getAssyGroupDic(subGroupData.Data);
            }
            temp = null;

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            // The compression map and the reference data travel together in DataProcessor, which
            // both ReportBom and FrmBomProgress receive.
            Dictionary<string, CompressBom> compDic = BOMHelper.GetCompressDic(m_currDesign, bri);

            DataProcessor dp = new DataProcessor
            {
                _Bri = bri,
                _CompBomMap = compDic,
            };

            ReportBom tr = new ReportBom(m_currDesign, m_currRevision, m_viewTubeData, m_sumTubeDic, m_tubeBySum, m_outputDesigns, pnList, dp)
            {
                SubGroupData = subGroupData,
                AssyGroupMap = assyGroupMap
            };

            bool result = tr.Do();

            if (!result)
                return false;

            // The progress dialog is modal, so the error form, tree refresh and save below wait
            // until it closes.
            FrmBomProgress frm = new FrmBomProgress(dp, m_currRevision, m_currDesign.Id, filePath, m_isMD001);
            frm.ShowDialog();
            frm.Dispose();
           
            // 에러 리스트 있을경우에만 폼 보여줌.
            if(tr.LibErrMap.Keys.Count >0)
            {
                FrmBomError errFrm = new FrmBomError();
                errFrm.SetLibErrInfoInListView(tr.LibErrMap);
                errFrm.ShowDialog();
            }

            // The tree is rebuilt from the updated revision. The stored Design is then fetched and
            // saved together with the in-memory design through DesignSaver.
            HarnessProjectHelper.InitBomTree(BomTree, m_currRevision);

            Design currDesign = HarnessAppSettings.ProjectDB.Find<Design>(m_currDesign.Id);
            DesignSaver currDesignSaver = new DesignSaver(currDesign, m_currDesign);
            bool ret = currDesignSaver.Save(true);
            if (ret == false)
                return false;

            return true;
        }

        /// <summary>
        /// Maps a part key to a group name. Each entry is a comma list of kind, name and id. For
        /// example, "GROMMET,Front,g7" finds GrommetAssignment g7 and maps its InternalNumber, or
        /// its PartNumber when that is empty, to "Front". CIR and CON entries are skipped, and only
        /// GROMMET and ETC can produce an entry. Any other entry must still have three fields, or
        /// indexing throws.
        /// </summary>
        private Dictionary<string, string> getAssyGroupDic(List<string> grouplist)
        {
            Dictionary<string, string> map = new Dictionary<string, string>();
            foreach(string group in grouplist)
            {
                string[] group_split = group.Split(',');
                if (group_split[0] == "CIR" || group_split[0] == "CON")
                    continue;

                string group_id = group_split[2];
                string group_name = group_split[1];

                PartAssignment pa = null;
                if(group_split[0] == "GROMMET")
                {
                    if (m_currDesign.Document.PartAssignments.FindItem<GrommetAssignment>(group_id) == null)
                        continue;
                    pa = m_currDesign.Document.PartAssignments.FindItem<GrommetAssignment>(group_id);
                }

                if (group_split[0] == "ETC")
                {
                    if (m_currDesign.Document.PartAssignments.FindItem<EtcAssignment>(group_id) == null)
                        continue;
                    pa = m_currDesign.Document.PartAssignments.FindItem<EtcAssignment>(group_id);
                }

                if (pa == null)
                    continue;

                string key_part = !string.IsNullOrEmpty(pa.InternalNumber)? pa.InternalNumber : !string.IsNullOrEmpty(pa.PartNumber)? pa.PartNumber : "";
                if (string.IsNullOrEmpty(key_part))
                    continue;

                // The first group seen for a part key wins, and later duplicates are ignored.
                if (map.ContainsKey(key_part))
                    continue;

                map.Add(key_part, group_name);
            }


            return map;
        }


        /// <summary>
        /// BOM 추출을 하는 데 있어 필요한 레퍼런스 데이터를 받아옴
        /// </summary>
        /// <returns></returns>
        private BomReferenceInfo GetReferenceDataForBom()
        {
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof (LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Bill Of Material");
            SplashScreenManager.Default.SetWaitFormDescription("Getting LibraryData From DB.");

            //bomData를 얻어옴
            BomDBHelper bHelper = new BomDBHelper();
            BomReferenceInfo bri = new BomReferenceInfo();

            bHelper.SetInitData(m_currRevision);
            bHelper.SetConnLib(m_currDesign, bri.ConnDic, bri.GroupConnDic);
            bHelper.SetTubeLib(bri.TubeDicFromId, bri.TubeDic);

            bri.SpotTape = bHelper.GetSpotTape();
            bri.TapesFromUserSetting = bHelper.GetTapesFromUserSettings();

            bri.TubeMap = bHelper.GetTubeLibs();
            bri.CavitySealDic = bHelper.GetCavitySeal();
            bri.ShrinkTubeDic = bHelper.GetShrinkTubeLib();
            // The user tape setting read above is an input to the tape, minimum, maximum and user
            // tape part lookups, so it is fetched before them.
            bri.TapeDic = bHelper.GetTapeLib(bri.TapesFromUserSetting);
            bri.MinTapeDic = bHelper.GetMinTapeLib(bri.TapesFromUserSetting);
            bri.MaxTapeDic = bHelper.GetMaxTapeLib(bri.TapesFromUserSetting);

            bri.CavityDic = bHelper.GetCavityLib(m_currDesign);
            bri.GroupCavityDic = bHelper.GetGroupCavityLib(m_currDesign);

            bri.TapePartDic = bHelper.GetTapePartByLib();
            bri.TapePartDicFromUser = bHelper.GetTapePartByUser(bri.TapesFromUserSetting);

            bri.TerminalPartDic = bHelper.GetTerminalPartLib();
            bri.EtcPartDic = bHelper.GetEtcPartLib();
            bri.SealPartDic = bHelper.GetSealLib();
            bri.GeneralwirePartDic = bHelper.GetGeneralWireLib();
            bri.SpecialwirePartDic = bHelper.GetSpecialWireLib();

            bri.TwistFomulaDic = bHelper.GetTwistFomula();

            //설계값의 Connectivity로부터 얻어옴.
            IList<CircuitReference> circuits = m_currDesign.Document.Connectivities.GetItems<CircuitReference>();

            foreach (CircuitReference circuit in circuits)
            {
                // Circuits are keyed by name, so only the first circuit with a given name is kept.
                if (bri.CircuitMap.ContainsKey(circuit.CircuitName))
                    continue;
                bri.CircuitMap.Add(circuit.CircuitName, circuit);
            }

            bri.circuitPerCircuitPointsMap = BOMHelper.CircuitPerCircuitContactPointsMap(m_currDesign);
            bri.parentHangOnAnnoMap = BOMHelper.ParentHangOnAnnotationsMap(m_currDesign);
            bri.perSlotParts = BOMHelper.GetPerSlotAttachedParts(m_currDesign);
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            return bri;
        }

        /// <summary>
        /// BOM 인사이드 바디 부분 (병렬 처리)
        /// </summary>

        private void ParallelBody(PartList partNum, int idx, Dictionary<string, int> circuitPerCircuitPointsMap, Dictionary<string, List<string>> parentHangOnAnnoMap, Dictionary<string, List<Pair<string, Type>>> perSlotParts, Pair<RemoveFigureContainer, PartNumberDesingOutput>[] OutPutContainer)
        {
            Dictionary<string, string> except = BOMHelper.ExceptCircuitNamesOnPartNumber(m_currRevision, partNum);
            PartNumberDesingOutput outputDesign = new PartNumberDesingOutput(m_currDesign.Id, m_currRevision.Id);
            PartDesignGenerator ptnDG = new PartDesignGenerator(null, m_currDesign, partNum, outputDesign.Id, circuitPerCircuitPointsMap, parentHangOnAnnoMap, except, perSlotParts);
            Pair<RemoveFigureContainer, RemovePartIdContainer> pResult = ptnDG.Create();

            RemoveFigureContainer figContainer = pResult.FirstItem;
            RemovePartIdContainer idContainer = pResult.SecondItem;

            outputDesign.SetRemoveIds(idContainer);

            OutPutContainer[idx] = new Pair<RemoveFigureContainer, PartNumberDesingOutput>(figContainer, outputDesign);
        }

        private void PartNumberSelectFormLoad(object sender, EventArgs e)
        {
            // Items added through AddPartNumberList before the form shows are counted here.
            label_Parts.Text = "Parts : " + PN_CheckListBox.ItemCount;

            setSelectedPtnCnt();
        }

        /// <summary>
        /// 품번 리스트 Item 추가
        /// </summary>
        public void AddPartNumberList(string partNumber)
        {
            this.PN_CheckListBox.Items.Add(partNumber);
        }

        /// <summary>
        /// 품번 리스트 Inverting 버튼 클릭
        /// </summary>
        private void button_InvertSelect_Click(object sender, EventArgs e)
        {
            // Every item flips; for example, 3 of 10 checked becomes 7 of 10.
            this.PN_CheckListBox.InvertCheckState();

            setSelectedPtnCnt();
        }

        /// <summary>
        /// 품번 전체 선택/선택취소 버튼 클릭
        /// </summary>
        private void button_SelectAll_Click(object sender, EventArgs e)
        {
            // Acts as a toggle. With 5 of 5 checked, all are unchecked; with 4 of 5, all are
            // checked. An empty list takes the uncheck branch and nothing changes.
            if (this.PN_CheckListBox.Items.Count == this.PN_CheckListBox.CheckedItemsCount)
                this.PN_CheckListBox.UnCheckAll();
            else
                this.PN_CheckListBox.CheckAll();

            setSelectedPtnCnt();
        }

        /// <summary>
        /// 목록 초기화 버튼 클릭
        /// </summary>
        private void button_reload_Click(object sender, EventArgs e)
        {
            // With a design, the list is rebuilt from the revision stored in the database,
            // discarding any unsaved checks. Without one, the existing items are only unchecked.
            if (m_currDesign != null)
            {
                this.PN_CheckListBox.Items.Clear();

                Revision dbRev = FindHelper.GetDbRevisionModelByIHarnessDesign(m_currDesign, null);

                foreach (var item in dbRev.PartList)
                {
                    // Parts listed in the revision's CreatedBomList come back checked.
                    bool check = dbRev.CreatedBomList.Contains(item.PartNumber);

                    this.PN_CheckListBox.Items.Add(item.PartNumber, check);
                }
            }
            else
            {
                for (int i = 0; i < this.PN_CheckListBox.Items.Count; i++)
                    this.PN_CheckListBox.SetItemChecked(i, false);
            }

            setSelectedPtnCnt();
        }

        /// <summary>
        /// 선택 품번 저장 버튼 클릭
        /// </summary>
        private void button_selPtnListSave_Click(object sender, EventArgs e)
        {
            if (m_currRevision == null)
                return;

            List<string> calSelectedCnt = new List<string>();
            // Collects the text of each checked item by position in CheckedItems.
            for (int i = 0; i < this.PN_CheckListBox.CheckedItemsCount; i++)
            {
                calSelectedCnt.Add(this.PN_CheckListBox.CheckedItems[i].ToString());
            }

            foreach (var item in m_currRevision.PartList)
            {
                // Every part in the revision is set: true when checked, false otherwise. The
                // revision is then persisted.
                item.Selected = calSelectedCnt.Contains(item.PartNumber);
            }

            HarnessAppSettings.ProjectDB.Update<Revision>(m_currRevision);

            setSelectedPtnCnt();
        }

        /// <summary>
        /// 선택 품번의 결속도를 생성
        /// </summary>
        private void JointdwgClick(object sender, EventArgs e)
        {
            if (this.PN_CheckListBox.CheckedItemsCount == 0)
            {
                XtraMessageBox.Show("Please select partNumber.");
                return;
            }

            // GetpnList fills pnList before its parallel step, so CreateCrimpDrawing runs over
            // those parts even after GetpnList returns on its error message. The form then closes.
            GetpnList();
            CreateCrimpDrawing();
            Close();
        }

        /// <summary>
        /// 결속도 생성
        /// </summary>
        private void CreateCrimpDrawing()
        {
            // Walks from revision to section item, step, model year and project to obtain the
            // project and section names given to CrimpDiagram.
            Revision dbRev = HarnessProjectHelper.GetRevision(m_currDesign);
            SectionItem si = HarnessProjectHelper.GetSectionItemBySectionItemId(dbRev.ParentSectionItemId);
            ProjectStep ps = HarnessProjectHelper.GetProjectStepByProjectStepId(si.ParentStepId);
            ProjectModelYear pmy = HarnessProjectHelper.GetProjectModelYearByProjectModelYearId(ps.ParentModelYearId);
            Project pj = HarnessProjectHelper.GetProjectByProjectId(pmy.ParentProjectId);

            if (dbRev == null) return;
            bool ifAny = false;

            foreach (var item in pnList)
            {
                // The manufacturing part number joins part number and manufacturing revision with
                // a dash, e.g. "P100" and "B" give "P100-B". Matches are then narrowed to this
                // revision id.
                MFGSubDataPool dataPool = HarnessAppSettings.BomManagerDB
                    .FindQuery<MFGSubDataPool>(
                        Query.EQ("ManufacturingPartNumber", item.PartNumber + "-" + dbRev.ManufacturingRevision), null)
                    .Find(m => m.RevisionId == dbRev.Id);

                // Parts with no stored sub data are skipped and produce no diagram.
                if (dataPool == null)
                    continue;

                List<WireSubRecordDX> wireSubRecordDXs = dataPool.SubList.ToList();

                WiringSystem.Presentor.Bom.CrimpDiagram cd = new WiringSystem.Presentor.Bom.CrimpDiagram(wireSubRecordDXs, pj.Name, si.Name, item.PartNumber + "-" + dbRev.ManufacturingRevision);

                cd.Create();
                ifAny = true;
            }

            // A notice is sent only when at least one diagram was created and PUSH is checked.
            if (ifAny && m_isPush)
            {
                string userId = m_User.Id;
                string revPath = HarnessProjectHelper.GetRevisionInfoByRevID(m_currRevision.Id, "/");
                string pnPushMsg = "[fenviVo] 결속도 생성 완료";
                string resultMsg = "\n하기 도면의 결속도 생성이 완료되었습니다.";
                string revMsg = "\n\n도면정보 : " + revPath;
                string msg1 = resultMsg + revMsg;
                MobilePushProcessor.request(m_User.OrgUserId, pnPushMsg, msg1);
            }
        }

        /// <summary>
        /// Resolves the checked items to revision parts, generates their output designs in
        /// parallel, and then replaces their entries in the shared maps. Any slot left empty shows
        /// error 301 and stops before the maps change.
        /// </summary>
        private void GetpnList()
        {
            int checkedCount = this.PN_CheckListBox.CheckedItemsCount;
            Pair<RemoveFigureContainer, PartNumberDesingOutput>[] containerResult = new Pair<RemoveFigureContainer, PartNumberDesingOutput>[checkedCount];

            pnList = new List<PartList>();
           
            Dictionary<string, int> circuitPerCircuitPointsMap = BOMHelper.CircuitPerCircuitContactPointsMap(m_currDesign);
            Dictionary<string, List<string>> parentHangOnAnnoMap = BOMHelper.ParentHangOnAnnotationsMap(m_currDesign);
            Dictionary<string, List<Pair<string, Type>>> perSlotParts = BOMHelper.GetPerSlotAttachedParts(m_currDesign);
            
            PartList[] slotParts = new PartList[checkedCount];
            for (int i = 0; i < checkedCount; i++)
            {
                // Each slot holds the part whose number equals CheckedItems[i], or null when none
                // matches, so slotParts[i] lines up with CheckedItems[i] in the loop below.
                slotParts[i] = m_currRevision.PartList.FirstOrDefault(t => t.PartNumber == this.PN_CheckListBox.CheckedItems[i].ToString());
                if (slotParts[i] != null)
                    pnList.Add(slotParts[i]);
            }

            // Allows up to one worker per logical processor.
            ParallelOptions poption = new ParallelOptions() { MaxDegreeOfParallelism = System.Environment.ProcessorCount };

            try
            {
                // Unmatched slots are skipped and stay null. Exceptions thrown by bodies surface
                // as one AggregateException after the loop, which is only written to debug output.
                // The failed slots stay null for the check below.
                Parallel.For(0, checkedCount, poption, i => { if (slotParts[i] != null) ParallelBody(slotParts[i], i, circuitPerCircuitPointsMap, parentHangOnAnnoMap, perSlotParts, containerResult); });
            }
            catch (AggregateException e)
            {
                Debug.WriteLine(e.Message);
            }

            // Every slot is tested for a failed generation. Any null slot stops before the maps
            // below are changed.
            if (containerResult.Any(c => c == null))
            {
                ErrorMessage.Message msg = HarnessAppSettings.ErrorMessageLib.MFG.Message(301);
                MessageBox.Show(msg.Content, msg.Section, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Index i pairs CheckedItems[i] with containerResult[i], because slots were filled in
            // that same order. Each checked part's entry is replaced in the per-part map, the
            // current design's inner map and both tube maps.
            for (int i = 0; i < checkedCount; i++)
            {
                if (m_outputDesigns.ContainsKey(this.PN_CheckListBox.CheckedItems[i].ToString()))
                {
                    m_outputDesigns.Remove(this.PN_CheckListBox.CheckedItems[i].ToString());

                    m_EachDesign_OutputDesings[m_currDesign.Id].Remove(this.PN_CheckListBox.CheckedItems[i].ToString());
                    m_sumTubeDic.Remove(this.PN_CheckListBox.CheckedItems[i].ToString());
                    m_tubeBySum.Remove(PN_CheckListBox.CheckedItems[i].ToString());

                }

                m_outputDesigns.Add(this.PN_CheckListBox.CheckedItems[i].ToString(), containerResult[i]);

                m_EachDesign_OutputDesings[m_currDesign.Id].Add(this.PN_CheckListBox.CheckedItems[i].ToString(), containerResult[i]);
                m_sumTubeDic.Add(PN_CheckListBox.CheckedItems[i].ToString(), new Dictionary<string, double>());
                m_tubeBySum.Add(PN_CheckListBox.CheckedItems[i].ToString(), new Dictionary<string, List<string>>());
            }
        }

        /// <summary>
        /// Set by V_Drawings_Click to the checked part numbers, for the caller to read after the
        /// dialog closes.
        /// </summary>
        public List<string> jgpPnList { get; set; }

        /// <summary>
        /// Becomes true only in V_Drawings_Click, which lets the caller tell that path from the
        /// others.
        /// </summary>
        public bool v_DrawingJudgment { get; set; }

        private void PN_CheckListBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            setSelectedPtnCnt();
        }

        private void PN_CheckListBox_MouseClick(object sender, MouseEventArgs e)
        {
            setSelectedPtnCnt();
        }

        /// <summary>
        /// Called after every change to the checks so the label matches CheckedItemsCount.
        /// </summary>
        private void setSelectedPtnCnt() 
        {
            label_SelCnt.Text = "Selected : " + PN_CheckListBox.CheckedItemsCount;
        }

        private void WorkEndPush_CheckedChanged(object sender, EventArgs e)
        {
            // Updates the push flag as soon as the box changes.
            m_isPush = chk_Push.Checked;
        }

        private void V_Drawings_Click(object sender, EventArgs e)
        {
            if (this.PN_CheckListBox.CheckedItemsCount == 0)
            {
                XtraMessageBox.Show("Please select partNumber.");
                return;
            }

            // A new list is built on each click, holding only the currently checked texts in list
            // order.
            jgpPnList = new List<string>();
            for (int i = 0; i < this.PN_CheckListBox.CheckedItemsCount; i++)
            {
                jgpPnList.Add(this.PN_CheckListBox.CheckedItems[i].ToString());
            }
            v_DrawingJudgment = true;
            // Setting DialogResult closes a modal form and returns OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        #region CopyandPaste

        /// <summary>
        /// Wired to KeyDown on both the form and the list, so the shortcuts work from either.
        /// Ctrl+V replaces the checks from the clipboard, and Ctrl+C copies the checked items.
        /// </summary>
        private void form_KeyDown_Event(object sender, KeyEventArgs e)
        {
            if (e.Control && (e.KeyCode == Keys.V))
            {
                Cursor.Current = Cursors.WaitCursor;
                PasteClipboard();
                PN_CheckListBox.Refresh();
                Cursor.Current = Cursors.Default;
            }
            if (e.Control && (e.KeyCode == Keys.C))
            {
                Cursor.Current = Cursors.WaitCursor;
                CopyClipboard();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Joins the checked item texts with CRLF; e.g. checked "A" and "B" give "A\r\nB". Any
        /// exception is swallowed, so a clipboard failure shows nothing to the user.
        /// </summary>
        private void CopyClipboard()
        {
            try
            {
                string tabdelimited = "";

                for (int i = 0; i < PN_CheckListBox.Items.Count; i++)
                {
                    if (!PN_CheckListBox.GetItemChecked(i))
                    {
                        continue;
                    }
                    else
                    {
                        string colText = PN_CheckListBox.GetItemText(i);

                        if (!string.IsNullOrEmpty(tabdelimited)) tabdelimited += "\r\n";
                        tabdelimited += colText;
                    }
                }
                Clipboard.SetText(tabdelimited);
            }
            catch (Exception)
            {

            }

        }

        private void PasteClipboard()
        {

            int countPasted = 0;

            try
            {
                string s = Clipboard.GetText();
                // Splits on newline, then on tab, dropping empty pieces and any CR. For example,
                // "A\tB\r\nC" gives A, B and C, so both Excel-style rows and columns can be
                // pasted.
                string[] lines = s.Split('\n');

                List<string> clipBoardSplit = new List<string>();

                foreach (string line in lines)
                {
                    string[] lineNumbers = line.Split('\t');
                    foreach (string captNum in lineNumbers)
                    {
                        if (string.IsNullOrEmpty(captNum))
                            continue;
                        else
                            clipBoardSplit.Add(captNum.Replace("\r", ""));
                    }
                }

                // All checks are cleared first, so after a paste only the items named on the
                // clipboard remain checked. List.Contains matches the exact, case-sensitive text.
                PN_CheckListBox.UnCheckAll();
                for (int i = 0; i < PN_CheckListBox.Items.Count; i++)
                {
                    CheckedListBoxItem ptnItem = PN_CheckListBox.Items[i];

                    if (!clipBoardSplit.Contains(ptnItem.ToString()))
                        continue;

                    PN_CheckListBox.SetItemChecked(i, true);
                    countPasted = countPasted + 1;
                }
            }
            catch (FormatException)
            {
                // Only FormatException is caught here; it returns without showing the count
                // message.
                return;
            }

            // No message appears when nothing on the clipboard matched an item.
            if (countPasted > 0)
            {
                XtraMessageBox.Show(countPasted.ToString() + " items have been checked.");
            }

        }

        #endregion
    }
}

/*
 * Runs design rule checks on the open harness drawing and lists them in two linked grids: a
 * summary row per check with error and exception counts, and the items of the selected check. The
 * constructor loads the revision wire list, builds shared wire and connector maps, then picks a
 * check set from a substring of the drawing name. Each check's items go into _errorList under a
 * fresh ObjectId, which is also its summary row Id and each detail item's ParentId. The exception
 * menu uses that Id to move counts, double-click zooms to an item's figure, and Refresh reruns
 * everything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ZenbeNex;
using ZenbeNex.Action;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.CreationTool;
using WiringSystem.Presentor.Gui.FBD_UI;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using MongoDB.Bson;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    /// <summary>
    /// Panel state is filled only by the three-argument constructor. The parameterless one builds
    /// the controls alone, so the grids stay unbound and _design and the maps stay null.
    /// </summary>
    public class DesignRuleCheckPanel : DevExpress.XtraEditors.XtraUserControl
    {
        //설계
        private IHarnessDesign _design = null;

        //DRC 팝업 에러 목록
        private Dictionary<string, Dictionary<string, DRCErrorListDataGrid>> _errorList = null;

        //EtcMap comp_no 포함
        private Dictionary<string, EtcPart> _etcMap = null;

        //작도 모드
        private bool _designType = false;

        //DRC Control Right MenuStrip
        private ContextMenu cxtMenu;

        //DRC Main Data Grid Data
        public BindingList<DRCMainDataGrid> _bindingDRCData = null;

        //리비전
        private Revision _revision = null;

        //connector 정보 map
        private Dictionary<string, Dictionary<string, CavityAssignment>> _ccmMap = null;

        //arrangement wire list 데이타
        private Dictionary<string, WireList> _arrangeWireMap = null;

        /// <summary>
        /// Connector symbol location names tied to the kept wires, passed to DRCCircuit2 in the
        /// 조립도면DRC set only.
        /// </summary>
        private List<string> _connLocationNameList = null;

        /// <summary>
        /// Left pane: one row per check, bound to _bindingDRCData.
        /// </summary>
        private DevExpress.XtraGrid.GridControl drcMainGridcontrol;
        private DevExpress.XtraGrid.Views.Grid.GridView drcMainGridview;
        /// <summary>
        /// Right pane: copies of the items of the check selected on the left, rebuilt by
        /// DrcErrorData on each selection.
        /// </summary>
        private DevExpress.XtraGrid.GridControl drcErrorListGridcontrol;
        private DevExpress.XtraGrid.Views.Grid.GridView drcErrorListGridview;
        /// <summary>
        /// Owns the top toolbar. Only the preview and refresh buttons are linked into bar2, so only
        /// those two show on it.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        /// <summary>
        /// Caption "preview"; its click handler opens a print preview of the summary grid.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barButtonItem_preview;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_print;
        /// <summary>
        /// Caption "Refresh"; its click handler reruns drcMainData and empties the detail grid.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barButtonItem_refresh;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraBars.BarHeaderItem barHeaderItem1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem1;
        /// <summary>
        /// Container released in Dispose. Nothing in InitializeComponent adds to it, so it can stay
        /// null, which Dispose checks for.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the controls only, leaving the grids unbound and the design fields null.
        /// </summary>
        public DesignRuleCheckPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the design, the part map used by the library registration check and the flag
        /// passed to DRCCircuit24, then runs all checks at once so the panel is filled when shown.
        /// InitializeComponent must run first because drcMainData binds to the grids it creates.
        /// </summary>
        public DesignRuleCheckPanel(IHarnessDesign design, Dictionary<string, EtcPart> etcMap, bool designType)
        {
            InitializeComponent();
            _design = design;

            _etcMap = etcMap;

            _designType = designType;

            drcMainData();
        }

        //DRC Main Data grid View
        private void drcMainData()
        {
            // The drawing name picks the check set below. A missing database record or an empty
            // name falls back to "조립", so such drawings get the 조립도면DRC set.
            string name = string.Empty;

            //도면명 가져오기
            var dbDesign = FindHelper.GetDbDesignModelByIHarnessDesign(_design);
            if (dbDesign != null)
                name = dbDesign.Name;

            if (string.IsNullOrEmpty(name))
                name = "조립";
            //
            _bindingDRCData = new BindingList<DRCMainDataGrid>();

            //재배치 아티스트 와이어 정보
            _arrangeWireMap = new Dictionary<string, WireList>();

            //리비전 찾기
            _revision = FindHelper.GetDbRevisionByIHarnessDesignId(_design.Id);

            // Without a revision there is nothing to check; the grids keep whatever they showed
            // before.
            if (_revision == null)
                return;

            // Both lists must be non-empty. The wire list is tested first, and each missing list
            // stops the run with its own prompt.
            if (_revision.WireList.Count == 0)
            {
                XtraMessageBox.Show("Please Register wirelist.");
                return;
            }

            if (_revision.PartList.Count == 0)
            {
                XtraMessageBox.Show("Please Register partlist.");
                return;
            }

            // Builds the name-keyed wire map that the checks share. Rows with empty names and
            // names flagged by isSpecialWire are skipped, and for a repeated name the first row
            // wins: rows W1, W1, W2 give a map of W1 (the first row) and W2.
            foreach (var wireList in _revision.WireList)
            {
                if (string.IsNullOrEmpty(wireList.WireName))
                    continue;

                //Exception
                //PSWITCH, KACC
                if (HarnessAppSettings.isSpecialWire(wireList.WireName))
                    continue;

                if (!_arrangeWireMap.ContainsKey(wireList.WireName))
                    _arrangeWireMap.Add(wireList.WireName, wireList);
            }

            //connector 심볼도 가지고 오기
            _ccmMap = FBDHelper.ConnectorCavityModelMap(_design, _revision.WireList, _arrangeWireMap);

            //재배치 아티스트에 잇는 커넥터 심볼 dgn location name
            _connLocationNameList = FBDHelper.ConnectorListByWireList(_design, _revision.WireList, _arrangeWireMap);

            // An empty connector cavity map stops the run before any check and before the grid is
            // rebound.
            if (_ccmMap.Count == 0)
            {
                XtraMessageBox.Show("Please Check wirelist.");
                return;
            }

            //조립도
            if (name.Contains("조립"))
            {
                // Name tests run in this order, so a name containing both "조립" and "회로" gets the
                // 조립도면DRC set. Each builder replaces _errorList before filling it.
                _bindingDRCData = 조립도면DRC();
            }
            //구조도
            else if (name.Contains("구조"))
            {
                _bindingDRCData = 구조도면DRC();
            }
            //후취도
            else if (name.Contains("후취"))
            {
                _bindingDRCData = 후취도면DRC();
            }
            //회로도
            else if (name.Contains("회로"))
            {
                _bindingDRCData = 회로도면DRC();
            }
            else
            {
                // No keyword matched: _bindingDRCData stays the empty list made above, so the
                // summary grid is bound to an empty list, while _errorList keeps its previous
                // contents.
                XtraMessageBox.Show("Please check the name of the drawing.");
            }

            // Every builder here returns a new list, so the binding below runs whenever a set was
            // chosen and also when the name matched none.
            if (_bindingDRCData == null)
                return;

            this.drcMainGridcontrol.DataSource = _bindingDRCData;

            // Columns are generated from DRCMainDataGrid's properties on binding, so Id exists
            // only after DataSource is set. It is hidden because it holds the ObjectId key into
            // _errorList.
            drcMainGridview.Columns["Id"].Visible = false;
            drcMainGridview.BestFitColumns();

            // Widens the row header so the row numbers drawn by the indicator handler fit.
            this.drcMainGridview.IndicatorWidth = 40;
            this.drcMainGridview.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(drcMainGridview_CustomDrawRowIndicator);
            drcMainGridview.ShowingEditor += new CancelEventHandler(drcMainGridview_ShowingEditor);

            // Redraws both views. The detail grid keeps its old rows until a summary row is
            // selected or focused.
            drcMainGridview.RefreshData();
            drcErrorListGridview.RefreshData();
        }

        /// <summary>
        /// Cancelling every editor request keeps the summary grid read-only, so counts change only
        /// through the exception menu handlers.
        /// </summary>
        private void drcMainGridview_ShowingEditor(object sender, CancelEventArgs e)
        {
            //Row Editor Not Use
            e.Cancel = true;
        }

        /// <summary>
        /// Numbers rows from one: row handle 0 shows 1 and handle 4 shows 5. Handles the view
        /// reports as invalid keep their default text.
        /// </summary>
        private void drcMainGridview_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            if (drcMainGridview.IsValidRowHandle(e.RowHandle))
            {
                int _RowNumber = e.RowHandle + 1;
                e.Info.DisplayText = _RowNumber.ToString();
            }
        }

        //조립도면
        private BindingList<DRCMainDataGrid> 조립도면DRC()
        {
            // Runs the full check set. Each check follows one pattern: a new ObjectId string
            // becomes the summary row Id and, only when the check found items, the key of its item
            // dictionary in _errorList. The row is added either way, with the item count and an
            // exception count of 0. A check with no items therefore shows 0 and an empty detail
            // grid when selected.
            _errorList = new Dictionary<string, Dictionary<string, DRCErrorListDataGrid>>();
            BindingList<DRCMainDataGrid> returnObject = new BindingList<DRCMainDataGrid>();
            string Id = string.Empty;

            //회로DRC
            Id = ObjectId.GenerateNewId().ToString();
            // The circuit checks in this group read the revision wire list and the maps built in
            // drcMainData, so this set depends on that method's earlier steps. The later checks
            // read only the design, or _etcMap.
            var tmp1 = FBDHelper.DRCCircuit1(_design, _revision.WireList, _arrangeWireMap, _ccmMap);
            if (tmp1.Count > 0)
                _errorList.Add(Id, tmp1);

            returnObject.Add(new DRCMainDataGrid(Id, "회로", "와이어리스트 대비 도면 내 회로 상이 체크", tmp1.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            // Same check name as the first call in 구조도면DRC, but here it is also given the revision
            // wire list.
            var tmp2 = FBDHelper.DRCCircuit22(_design, _revision.WireList);
            if (tmp2.Count > 0)
                _errorList.Add(Id, tmp2);

            returnObject.Add(new DRCMainDataGrid(Id, "회로", "도면 대비 와이어리스트 내 회로 상이 체크", tmp2.Count, 0));


            Id = ObjectId.GenerateNewId().ToString();
            var tmp3 = FBDHelper.DRCCircuit2(_design, _revision.WireList, _connLocationNameList);
            if (tmp3.Count > 0)
                _errorList.Add(Id, tmp3);

            returnObject.Add(new DRCMainDataGrid(Id, "회로", "회로리스트 대비 커넥터 심볼(부위명) 누락/차이 체크", tmp3.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp4 = FBDHelper.DRCCircuit3(_design, _arrangeWireMap);
            if (tmp4.Count > 0)
                _errorList.Add(Id, tmp4);

            returnObject.Add(new DRCMainDataGrid(Id, "회로", "도면상 동일회로 3개 이상 적용시 체크", tmp4.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp5 = FBDHelper.DRCCircuit4(_design);
            if (tmp5.Count > 0)
                _errorList.Add(Id, tmp5);

            returnObject.Add(new DRCMainDataGrid(Id, "회로", "커넥터 범위 밖에 링크되어있는 회로 유무 체크", tmp5.Count, 0));

            //지그DRC
            Id = ObjectId.GenerateNewId().ToString();
            var tmp6 = FBDHelper.DRCCircuit5(_design);
            if (tmp6.Count > 0)
                _errorList.Add(Id, tmp6);

            returnObject.Add(new DRCMainDataGrid(Id, "지그", "지그 수동 삽입 부 체크 → 자동 배치 시 삽입되는 지그와 확인", tmp6.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp7 = FBDHelper.DRCCircuit6(_design);
            if (tmp7.Count > 0)
                _errorList.Add(Id, tmp7);

            returnObject.Add(new DRCMainDataGrid(Id, "지그", "지그간의 간섭 체크", tmp7.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp8 = FBDHelper.DRCCircuit7(_design);
            if (tmp8.Count > 0)
                _errorList.Add(Id, tmp8);

            returnObject.Add(new DRCMainDataGrid(Id, "지그", "직각을 이루는 세그먼트 노드간(분기간)의 U자 지그 사용 시 체크", tmp8.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp9 = FBDHelper.DRCCircuit8(_design);
            if (tmp9.Count > 0)
                _errorList.Add(Id, tmp9);

            returnObject.Add(new DRCMainDataGrid(Id, "지그", "끝단, 분기부(3개이상 부위), 꺽임직 지그(유/무) 지그 누락 체크", tmp9.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp10 = FBDHelper.DRCCircuit9(_design);
            if (tmp10.Count > 0)
                _errorList.Add(Id, tmp10);

            returnObject.Add(new DRCMainDataGrid(Id, "지그", "성형지그, 끝단지그, 링 지그류 이격 거리 디폴트 값 적용 부 체크", tmp10.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp11 = FBDHelper.DRCCircuit10(_design);
            if (tmp11.Count > 0)
                _errorList.Add(Id, tmp11);

            returnObject.Add(new DRCMainDataGrid(Id, "지그", "해당 지그 핏 박스 센터 포인트 기준점과 하늘색 라인 간섭 체크(천공 위치 이탈)", tmp11.Count, 0));

            //자재DRC
            Id = ObjectId.GenerateNewId().ToString();
            var tmp12 = FBDHelper.DRCCircuit11(_design);
            if (tmp12.Count > 0)
                _errorList.Add(Id, tmp12);

            returnObject.Add(new DRCMainDataGrid(Id, "자재", "밴드케이블/클립 사진 누락 체크", tmp12.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            // The only check in any set that is given _etcMap, the part map from the constructor.
            var tmp13 = FBDHelper.DRCCircuit12(_design, _etcMap);

            if (tmp13.Count > 0)
                _errorList.Add(Id, tmp13);

            returnObject.Add(new DRCMainDataGrid(Id, "자재", "라이브러리 미등록 자재 체크 (밴드케이블/클립 등)", tmp13.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp14 = FBDHelper.DRCCircuit13(_design);
            if (tmp14.Count > 0)
                _errorList.Add(Id, tmp14);

            returnObject.Add(new DRCMainDataGrid(Id, "자재", "그로멧/프로텍터 선택 세그먼트와 연결 유무 확인", tmp14.Count, 0));

            //L/OUT
            Id = ObjectId.GenerateNewId().ToString();
            var tmp15 = FBDHelper.DRCCircuit14(_design);
            if (tmp15.Count > 0)
                _errorList.Add(Id, tmp15);

            returnObject.Add(new DRCMainDataGrid(Id, "L/OUT", "분기 끝단부 무 테이핑 누락 체크", tmp15.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp16 = FBDHelper.DRCCircuit15(_design);
            if (tmp16.Count > 0)
                _errorList.Add(Id, tmp16);

            returnObject.Add(new DRCMainDataGrid(Id, "L/OUT", "링크 미 연결 분기 체크", tmp16.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp17 = FBDHelper.DRCCircuit16(_design);
            if (tmp17.Count > 0)
                _errorList.Add(Id, tmp17);

            returnObject.Add(new DRCMainDataGrid(Id, "L/OUT", "링크 미 연결 심볼도(커넥터) 체크", tmp17.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp18 = FBDHelper.DRCCircuit17(_design);
            if (tmp18.Count > 0)
                _errorList.Add(Id, tmp18);

            returnObject.Add(new DRCMainDataGrid(Id, "L/OUT", "노드와 세그먼트간의 간섭 체크", tmp18.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp19 = FBDHelper.DRCCircuit18(_design);
            if (tmp19.Count > 0)
                _errorList.Add(Id, tmp19);

            returnObject.Add(new DRCMainDataGrid(Id, "L/OUT", "꺾임 지그(SL) 기준으로 연결 된 세그먼트가 50mm 미만일 경우 체크", tmp19.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp20 = FBDHelper.DRCCircuit19(_design);
            if (tmp20.Count > 0)
                _errorList.Add(Id, tmp20);

            returnObject.Add(new DRCMainDataGrid(Id, "L/OUT", "꺾임 지그(SL) 기준으로 연결 된 좌우분기 콜게이트 적용 유무 체크(작업성 검토용)", tmp20.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            // Grid row order follows this call order rather than the method number, so
            // DRCCircuit28 lands after DRCCircuit19.
            var tmp21 = FBDHelper.DRCCircuit28(_design);
            if (tmp21.Count > 0)
                _errorList.Add(Id, tmp21);

            returnObject.Add(new DRCMainDataGrid(Id, "L/OUT", "치수와 세그먼트 간섭 체크", tmp21.Count, 0));

            //커넥터
            Id = ObjectId.GenerateNewId().ToString();
            var tmp22 = FBDHelper.DRCCircuit20(_design);
            if (tmp22.Count > 0)
                _errorList.Add(Id, tmp22);

            returnObject.Add(new DRCMainDataGrid(Id, "옵션", "커넥터 옵션 체크", tmp22.Count, 0));

            //표제란
            Id = ObjectId.GenerateNewId().ToString();
            var tmp23 = FBDHelper.DRCCircuit21(_design);
            if (tmp23.Count > 0)
                _errorList.Add(Id, tmp23);

            returnObject.Add(new DRCMainDataGrid(Id, "유틸", "표제란, 범례 누락", tmp23.Count, 0));

            return returnObject;
        }

        //구조도면
        private BindingList<DRCMainDataGrid> 구조도면DRC()
        {
            // Same per-check pattern as 조립도면DRC over a smaller list that reads only the design.
            // DRCCircuit24 also gets _designType and the kind string "구조".
            _errorList = new Dictionary<string, Dictionary<string, DRCErrorListDataGrid>>();
            BindingList<DRCMainDataGrid> returnObject = new BindingList<DRCMainDataGrid>();
            string Id = string.Empty;

            Id = ObjectId.GenerateNewId().ToString();
            var tmp1 = FBDHelper.DRCCircuit22(_design);
            if (tmp1.Count > 0)
                _errorList.Add(Id, tmp1);

            returnObject.Add(new DRCMainDataGrid(Id, "지그", "성형지그 누락 체크(커넥터 성형 정보는 있지만 성형 지그 미 적용 시)", tmp1.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp2 = FBDHelper.DRCCircuit6(_design);
            if (tmp2.Count > 0)
                _errorList.Add(Id, tmp2);

            returnObject.Add(new DRCMainDataGrid(Id, "지그", "지그간의 간섭 체크", tmp2.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp3 = FBDHelper.DRCCircuit23(_design);
            if (tmp3.Count > 0)
                _errorList.Add(Id, tmp3);

            returnObject.Add(new DRCMainDataGrid(Id, "지그", "클립 적용 부 검출지그 누락 체크", tmp3.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp4 = FBDHelper.DRCCircuit10(_design);
            if (tmp4.Count > 0)
                _errorList.Add(Id, tmp4);

            returnObject.Add(new DRCMainDataGrid(Id, "지그", "해당 지그 핏 박스 센터 포인트 기준점과 하늘색 라인 간섭 체크(천공 위치 이탈)", tmp4.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp5 = FBDHelper.DRCCircuit11(_design);
            if (tmp5.Count > 0)
                _errorList.Add(Id, tmp5);

            returnObject.Add(new DRCMainDataGrid(Id, "자재", "밴드케이블/클립 사진 누락 체크", tmp5.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp6 = FBDHelper.DRCCircuit15(_design);
            if (tmp6.Count > 0)
                _errorList.Add(Id, tmp6);

            returnObject.Add(new DRCMainDataGrid(Id, "L/OUT", "링크 미 연결 분기 체크", tmp6.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp7 = FBDHelper.DRCCircuit16(_design);
            if (tmp7.Count > 0)
                _errorList.Add(Id, tmp7);

            returnObject.Add(new DRCMainDataGrid(Id, "L/OUT", "링크 미 연결 심볼도(커넥터) 체크", tmp7.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp8 = FBDHelper.DRCCircuit17(_design);
            if (tmp8.Count > 0)
                _errorList.Add(Id, tmp8);

            returnObject.Add(new DRCMainDataGrid(Id, "L/OUT", "노드와 세그먼트간의 간섭 체크", tmp8.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp9 = FBDHelper.DRCCircuit18(_design);
            if (tmp9.Count > 0)
                _errorList.Add(Id, tmp9);

            returnObject.Add(new DRCMainDataGrid(Id, "L/OUT", "꺾임 지그(SL) 기준으로 연결 된 세그먼트가 50mm 미만일 경우 체크", tmp9.Count, 0));

            //표제란
            Id = ObjectId.GenerateNewId().ToString();
            var tmp10 = FBDHelper.DRCCircuit21(_design);
            if (tmp10.Count > 0)
                _errorList.Add(Id, tmp10);

            returnObject.Add(new DRCMainDataGrid(Id, "유틸", "표제란, 범례 누락", tmp10.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp11 = FBDHelper.DRCCircuit24(_design, _designType, "구조");
            if (tmp11.Count > 0)
                _errorList.Add(Id, tmp11);

            returnObject.Add(new DRCMainDataGrid(Id, "유틸", "(소물류 회로구조)회로검사지그, 인터페이스 모듈, 멀티 커넥터 누락 체크", tmp11.Count, 0));

            return returnObject;
        }
        //후취도면
        private BindingList<DRCMainDataGrid> 후취도면DRC()
        {
            // Design-only checks. Starting from a fresh _errorList drops any items left from an
            // earlier run.
            _errorList = new Dictionary<string, Dictionary<string, DRCErrorListDataGrid>>();
            BindingList<DRCMainDataGrid> returnObject = new BindingList<DRCMainDataGrid>();
            string Id = string.Empty;

            // DRCCircuit10 runs before DRCCircuit6 here, the reverse of 구조도면DRC, and the rows
            // appear in that order.
            Id = ObjectId.GenerateNewId().ToString();
            var tmp10 = FBDHelper.DRCCircuit10(_design);
            if (tmp10.Count > 0)
                _errorList.Add(Id, tmp10);

            returnObject.Add(new DRCMainDataGrid(Id, "지그", "해당 지그 핏 박스 센터 포인트 기준점과 하늘색 라인 간섭 체크(천공 위치 이탈)", tmp10.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp6 = FBDHelper.DRCCircuit6(_design);
            if (tmp6.Count > 0)
                _errorList.Add(Id, tmp6);

            returnObject.Add(new DRCMainDataGrid(Id, "지그", "지그간의 간섭 체크", tmp6.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp11 = FBDHelper.DRCCircuit11(_design);
            if (tmp11.Count > 0)
                _errorList.Add(Id, tmp11);

            returnObject.Add(new DRCMainDataGrid(Id, "자재", "밴드케이블/클립 사진 누락 체크", tmp11.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp17 = FBDHelper.DRCCircuit17(_design);
            if (tmp17.Count > 0)
                _errorList.Add(Id, tmp17);

            returnObject.Add(new DRCMainDataGrid(Id, "L/OUT", "노드와 세그먼트간의 간섭 체크", tmp17.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp18 = FBDHelper.DRCCircuit18(_design);
            if (tmp18.Count > 0)
                _errorList.Add(Id, tmp18);

            returnObject.Add(new DRCMainDataGrid(Id, "L/OUT", "꺾임 지그(SL) 기준으로 연결 된 세그먼트가 50mm 미만일 경우 체크", tmp18.Count, 0));

            //표제란
            Id = ObjectId.GenerateNewId().ToString();
            var tmp21 = FBDHelper.DRCCircuit21(_design);
            if (tmp21.Count > 0)
                _errorList.Add(Id, tmp21);

            returnObject.Add(new DRCMainDataGrid(Id, "유틸", "표제란, 범례 누락", tmp21.Count, 0));
            return returnObject;
        }
        //회로도면
        private BindingList<DRCMainDataGrid> 회로도면DRC()
        {
            // Like 후취도면DRC, but with DRCCircuit27 in place of DRCCircuit18, plus DRCCircuit24 with
            // the kind string "회로" and the same _designType flag.
            _errorList = new Dictionary<string, Dictionary<string, DRCErrorListDataGrid>>();
            BindingList<DRCMainDataGrid> returnObject = new BindingList<DRCMainDataGrid>();
            string Id = string.Empty;

            Id = ObjectId.GenerateNewId().ToString();
            var tmp10 = FBDHelper.DRCCircuit10(_design);
            if (tmp10.Count > 0)
                _errorList.Add(Id, tmp10);

            returnObject.Add(new DRCMainDataGrid(Id, "지그", "해당 지그 핏 박스 센터 포인트 기준점과 하늘색 라인 간섭 체크(천공 위치 이탈)", tmp10.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp6 = FBDHelper.DRCCircuit6(_design);
            if (tmp6.Count > 0)
                _errorList.Add(Id, tmp6);

            returnObject.Add(new DRCMainDataGrid(Id, "지그", "지그간의 간섭 체크", tmp6.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp11 = FBDHelper.DRCCircuit11(_design);
            if (tmp11.Count > 0)
                _errorList.Add(Id, tmp11);

            returnObject.Add(new DRCMainDataGrid(Id, "자재", "밴드케이블/클립 사진 누락 체크", tmp11.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp17 = FBDHelper.DRCCircuit17(_design);
            if (tmp17.Count > 0)
                _errorList.Add(Id, tmp17);

            returnObject.Add(new DRCMainDataGrid(Id, "L/OUT", "노드와 세그먼트간의 간섭 체크", tmp17.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp24 = FBDHelper.DRCCircuit27(_design);
            if (tmp24.Count > 0)
                _errorList.Add(Id, tmp24);

            returnObject.Add(new DRCMainDataGrid(Id, "L/OUT", "회로검사지그 간섭 체크", tmp24.Count, 0));

            //표제란
            Id = ObjectId.GenerateNewId().ToString();
            var tmp21 = FBDHelper.DRCCircuit21(_design);
            if (tmp21.Count > 0)
                _errorList.Add(Id, tmp21);

            returnObject.Add(new DRCMainDataGrid(Id, "유틸", "표제란, 범례 누락", tmp21.Count, 0));

            Id = ObjectId.GenerateNewId().ToString();
            var tmp26 = FBDHelper.DRCCircuit24(_design, _designType, "회로");
            if (tmp26.Count > 0)
                _errorList.Add(Id, tmp26);

            returnObject.Add(new DRCMainDataGrid(Id, "유틸", "(소물류 회로구조)회로검사지그, 인터페이스 모듈, 멀티 커넥터 누락 체크", tmp26.Count, 0));

            return returnObject;
        }

        //error grid view
        private void DrcErrorData(DRCMainDataGrid row)
        {
            // Builds a fresh list of copies instead of binding the stored values. Each copy
            // carries the summary row Id as ParentId, which the context menu handlers need to find
            // the summary row and the stored entry. Notes are copied from the stored entries, so
            // exception marks survive switching between summary rows.
            BindingList<DRCErrorListDataGrid> returnData = new BindingList<DRCErrorListDataGrid>();

            // A check with no items stored no key, which leaves the list empty.
            if (_errorList.ContainsKey(row.Id))
            {
                Dictionary<string, DRCErrorListDataGrid> errorDatas = _errorList[row.Id];

                foreach (KeyValuePair<string, DRCErrorListDataGrid> data in errorDatas)
                {
                    var addData = new DRCErrorListDataGrid(data.Value.Id, data.Value.Type, data.Value.Name, data.Value.Pin, data.Value.ErrorList, data.Value.Color, row.Id, data.Value.Note);
                    returnData.Add(addData);
                }
            }

            this.drcErrorListGridcontrol.DataSource = null;
            this.drcErrorListGridcontrol.DataSource = returnData;

            // These columns exist only after binding. They hold keys and the color value; RowStyle
            // still reads the hidden Color column.
            drcErrorListGridview.Columns["Id"].Visible = false;
            drcErrorListGridview.Columns["Type"].Visible = false;
            drcErrorListGridview.Columns["Color"].Visible = false;
            drcErrorListGridview.Columns["ParentId"].Visible = false;

            //이탈부위 multi line
            drcErrorListGridview.Columns["ErrorList"].ColumnEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();

            drcErrorListGridview.BestFitColumns();

            // Same one-based row numbering as the summary grid.
            this.drcErrorListGridview.IndicatorWidth = 40; 
            this.drcErrorListGridview.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(drcErrorListGridview_CustomDrawRowIndicator);

            drcErrorListGridview.RowStyle += new RowStyleEventHandler(drcErrorListGridview_RowStyle);

            drcErrorListGridview.ShowingEditor += new CancelEventHandler(drcErrorListGridview_ShowingEditor);
        }

        private void drcErrorListGridview_ShowingEditor(object sender, CancelEventArgs e)
        {
            //Row Editor Not Use
            e.Cancel = true;
        }

        /// <summary>
        /// Colors each data row by its Color text: "Blue" gives AliceBlue, "Red" gives OrangeRed,
        /// and any other text keeps the default look. Negative handles are skipped before the
        /// lookup.
        /// </summary>
        private void drcErrorListGridview_RowStyle(object sender, RowStyleEventArgs e)
        {
            var view = sender as GridView;

            if (e.RowHandle >= 0)
            {
                // The Color column is hidden, but its display text can still be read by row
                // handle.
                String category = view.GetRowCellDisplayText(e.RowHandle, view.Columns["Color"]);

                switch (category)
                {
                    case "Blue":
                        e.Appearance.BackColor = System.Drawing.Color.AliceBlue;
                        break;
                    case "Red":
                        e.Appearance.BackColor = System.Drawing.Color.OrangeRed;
                        break;
                }
            }
        }
        
        private void drcErrorListGridview_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            if (drcErrorListGridview.IsValidRowHandle(e.RowHandle))
            {
                int _RowNumber = e.RowHandle + 1;
                e.Info.DisplayText = _RowNumber.ToString();
            }
        }
        //Mouse Right Click
        private void drcErrorListGridcontrol_MouseClick(object sender, MouseEventArgs e)
        {
            // Acts on the focused row, not on the row under the pointer. With no focused item
            // nothing happens.
            var view = this.drcErrorListGridcontrol.FocusedView as ColumnView;

            DRCErrorListDataGrid dataGrid = view.GetFocusedRow() as DRCErrorListDataGrid;

            if (dataGrid == null)
                return;

                switch (e.Button)
                {
                    case MouseButtons.Right:

                        // A new menu is built on each right click and shown at the click point in
                        // grid coordinates.
                        InitControls(dataGrid);
                        
                        //context menu show
                        this.cxtMenu.Show((Control)drcErrorListGridcontrol, new Point(e.X, e.Y));
                        break;
                }
         }

        private void InitControls(DRCErrorListDataGrid errorData)
        {
            // Replaces cxtMenu with a two-item menu: "예외처리 등록" runs CxtMenu_Register_Click and
            // "예외처리 취소" runs CxtMenu_Cancel_Click. Both read the focused row again when clicked.
            cxtMenu = new ContextMenu();
            cxtMenu.MenuItems.Add("예외처리 등록", new EventHandler(CxtMenu_Register_Click));
            cxtMenu.MenuItems.Add("예외처리 취소", new EventHandler(CxtMenu_Cancel_Click));
        }

        //예외처리등록
        private void CxtMenu_Register_Click(object sender, EventArgs e)
        {
            // Marks the focused item as an exception. It finds the summary row whose Id equals the
            // item's ParentId and moves one from Count to ExceptionCount, so 3 and 0 become 2 and
            // 1. It then sets Note to "예외처리" on both the stored entry and the displayed copy, so
            // the mark survives reselecting the summary row.
            var view = this.drcErrorListGridcontrol.FocusedView as ColumnView;

            DRCErrorListDataGrid dataGrid = view.GetFocusedRow() as DRCErrorListDataGrid;

            if(dataGrid != null)
            {
                int selectedRowIndex = -1;

                string pId = dataGrid.ParentId;

                int[] rows = view.GetSelectedRows();

                foreach (int i in rows)
                {
                    selectedRowIndex = i;
                }

                // Returning here also skips the RefreshData calls at the end.
                if (string.IsNullOrEmpty(pId))
                    return;

                foreach (DRCMainDataGrid mainRow in this._bindingDRCData)
                {
                    if (mainRow.Id.Equals(pId))
                    {
                        //이미 예외처리가 되어 있을 경우
                        if (dataGrid.Note.Equals("예외처리"))
                        {
                            // An already marked item leaves the counts as they are. Summary Ids
                            // are distinct ObjectIds, so no later row matches, and the handler
                            // ends with only a refresh.
                            continue;
                        }

                        // Counts move only while Count is above zero, so Count never drops below
                        // zero through this menu.
                        if (mainRow.Count > 0)
                        {
                            mainRow.Count = mainRow.Count - 1;

                            mainRow.ExceptionCount = mainRow.ExceptionCount + 1;
                        }

                        // The key is present because an item reaches the detail grid only when its
                        // check stored a dictionary under that Id.
                        Dictionary<string, DRCErrorListDataGrid> errorDatas = _errorList[pId];

                        if(errorDatas.ContainsKey(dataGrid.Id))
                        {
                            errorDatas[dataGrid.Id].Note = "예외처리";
                            dataGrid.Note = "예외처리";
                        }

                        // Ids are unique, so the search stops at the first match.
                        break;
                    }
                }
            }
            // Redraws the changed counts and note in both grids.
            this.drcMainGridview.RefreshData();
            this.drcErrorListGridview.RefreshData();
        }

        //예외처리취소
        private void CxtMenu_Cancel_Click(object sender, EventArgs e)
        {
            // Reverses the register handler for an item whose Note is "예외처리": one count moves back
            // from ExceptionCount to Count, so 2 and 1 become 3 and 0, and the note is cleared on
            // the stored entry and on the copy.
            var view = this.drcErrorListGridcontrol.FocusedView as ColumnView;

            DRCErrorListDataGrid dataGrid = view.GetFocusedRow() as DRCErrorListDataGrid;

            if (dataGrid != null)
            {

                string pId = dataGrid.ParentId;

                if (string.IsNullOrEmpty(pId))
                    return;

                foreach (DRCMainDataGrid mainRow in this._bindingDRCData)
                {
                    if (mainRow.Id.Equals(pId))
                    {
                        //예외처리가 되어 있지 않을 경우
                        if (!dataGrid.Note.Equals("예외처리"))
                        {
                            // An unmarked item leaves the counts unchanged.
                            continue;
                        }

                        // Counts start at a check's item count and the register handler keeps them
                        // non-negative, so this test passes for every marked item.
                        if (mainRow.Count > -1)
                        {
                            mainRow.Count = mainRow.Count + 1;

                            mainRow.ExceptionCount = mainRow.ExceptionCount - 1;
                        }

                        Dictionary<string, DRCErrorListDataGrid> errorDatas = _errorList[pId];

                        if (errorDatas.ContainsKey(dataGrid.Id))
                        {
                            errorDatas[dataGrid.Id].Note = string.Empty;
                            dataGrid.Note = string.Empty;
                        }

                        break;
                    }
                }
            }
            this.drcMainGridview.RefreshData();
            this.drcErrorListGridview.RefreshData(); 
        }
        //Mouse Double Click Error 1개 클릭 시 확인용 줌
        private void drcErrorListGridcontrol_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            //Connector, Node, Segement, 지그, Cavity, Protector, Clip(?), Text
            var segmentlayer = AppHelper.GetLayer(_design, HarnessLayerType.Segment);
            // All four layers are looked up before the focused row is checked, even if no zoom
            // follows.
            var nodelayer = AppHelper.GetLayer(_design, HarnessLayerType.Node);
            var othlayer = AppHelper.GetLayer(_design, HarnessLayerType.Others);
            var anolayer = AppHelper.GetLayer(_design, HarnessLayerType.Annotation);
            
            var view = this.drcErrorListGridcontrol.FocusedView as ColumnView;

            DRCErrorListDataGrid dataGrid = view.GetFocusedRow() as DRCErrorListDataGrid;

            if (dataGrid == null)
                return;

            // Dispatches on the item's Type string. Connector, Clip, Jig, Protector and Grommet
            // are searched in the Others layer, Node and Segment in their own layers, and Cavity
            // and Text in Annotation. A found figure is zoomed with ZoomToFiguresAction using a
            // third argument that depends on the type: 2 for Connector, Jig, Protector and
            // Grommet, 10 for Node, 1 for Segment, 4 for Cavity, 3 for Clip and 30 for Text.
            if (dataGrid.Type.Equals("Connector"))
            {
                List<IFigure> listFigures = new List<IFigure>();
                IFigure fig = othlayer.FindFigure(dataGrid.Id);
                if (fig != null)
                {
                    listFigures.Add(fig);

                    ZoomToFiguresAction action = new ZoomToFiguresAction(_design.Presentor.View, listFigures, 2);
                    action.Run();
                }
            }
            else if (dataGrid.Type.Equals("Node"))
            {
                List<IFigure> listFigures = new List<IFigure>();
                IFigure fig = nodelayer.FindFigure(dataGrid.Id);
                if (fig != null)
                {
                    listFigures.Add(fig);

                    ZoomToFiguresAction action = new ZoomToFiguresAction(_design.Presentor.View, listFigures, 10);
                    action.Run();
                }
            }
            else if (dataGrid.Type.Equals("Segment"))
            {
                List<IFigure> listFigures = new List<IFigure>();
                IFigure fig = segmentlayer.FindFigure(dataGrid.Id);
                if (fig != null)
                {
                    listFigures.Add(fig);

                    ZoomToFiguresAction action = new ZoomToFiguresAction(_design.Presentor.View, listFigures, 1);
                    action.Run();
                }
            }
            else if (dataGrid.Type.Equals("Cavity"))
            {
                List<IFigure> listFigures = new List<IFigure>();
                IFigure fig = anolayer.FindFigure(dataGrid.Id);
                if (fig != null)
                {
                    listFigures.Add(fig);

                    ZoomToFiguresAction action = new ZoomToFiguresAction(_design.Presentor.View, listFigures, 4);
                    action.Run();
                }
            }
            else if (dataGrid.Type.Equals("Clip"))
            {
                List<IFigure> listFigures = new List<IFigure>();
                IFigure fig = othlayer.FindFigure(dataGrid.Id);
                if (fig != null)
                {
                    listFigures.Add(fig);

                    ZoomToFiguresAction action = new ZoomToFiguresAction(_design.Presentor.View, listFigures, 3);
                    action.Run();
                }
            }
            else if (dataGrid.Type.Equals("Jig"))
            {
                List<IFigure> listFigures = new List<IFigure>();
                IFigure fig = othlayer.FindFigure(dataGrid.Id);
                if (fig != null)
                {
                    listFigures.Add(fig);

                    ZoomToFiguresAction action = new ZoomToFiguresAction(_design.Presentor.View, listFigures, 2);
                    action.Run();
                }
            }
            else if (dataGrid.Type.Equals("Text"))
            {
                List<IFigure> listFigures = new List<IFigure>();
                IFigure fig = anolayer.FindFigure(dataGrid.Id);

                if (fig != null)
                {
                    listFigures.Add(fig);

                    ZoomToFiguresAction action = new ZoomToFiguresAction(_design.Presentor.View, listFigures, 30);
                    action.Run();
                }
                else
                {
                    // Text with no figure under that Id falls back to a search by name: if the
                    // item has a name, the design's controller becomes a FindTextTool for it,
                    // replacing the active tool.
                    if (!string.IsNullOrEmpty(dataGrid.Name))
                        _design.Presentor.Controller = new FindTextTool(_design, dataGrid.Name, false);
                }
            }
            else if (dataGrid.Type.Equals("Protector"))
            {
                List<IFigure> listFigures = new List<IFigure>();
                IFigure fig = othlayer.FindFigure(dataGrid.Id);
                if (fig != null)
                {
                    listFigures.Add(fig);

                    ZoomToFiguresAction action = new ZoomToFiguresAction(_design.Presentor.View, listFigures, 2);
                    action.Run();
                }
            }
            else if (dataGrid.Type.Equals("Grommet"))
            {
                List<IFigure> listFigures = new List<IFigure>();
                IFigure fig = othlayer.FindFigure(dataGrid.Id);
                if (fig != null)
                {
                    listFigures.Add(fig);

                    ZoomToFiguresAction action = new ZoomToFiguresAction(_design.Presentor.View, listFigures, 2);
                    action.Run();
                }
            }
            else if (dataGrid.Type.Equals(string.Empty))
            {
                // An empty Type returns here. Any other unmatched Type ends the same way because
                // no branch runs.
                return;
            }
        }

        //Main gride mouse click Error Data Show
        private void drcMainGridcontrol_MouseClick(object sender, MouseEventArgs e)
        {
            // Left click reloads the detail grid even when focus did not change, which
            // FocusedRowChanged alone would not do. Clicking the already focused row again
            // rebuilds its items from the stored entries.
            var view = this.drcMainGridcontrol.FocusedView as ColumnView;

            DRCMainDataGrid dataGrid = view.GetFocusedRow() as DRCMainDataGrid;

            if (dataGrid == null)
                return;
            
            switch (e.Button)
            {
                case MouseButtons.Left:
                    // error data Show
                    DrcErrorData(dataGrid);
                    break;
            }

        }

        //main grid focus row change event
        private void drcMainGridview_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Covers focus moves that come without a left click, such as keyboard navigation.
            var view = this.drcMainGridcontrol.FocusedView as ColumnView;

            DRCMainDataGrid dataGrid = view.GetFocusedRow() as DRCMainDataGrid;

            if (dataGrid == null)
                return;

            DrcErrorData(dataGrid);
        }

        //preview button item
        private void barButtonItem_exceldownload_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Previews only the summary grid; the detail grid is not included.
            drcMainGridview.ShowPrintPreview();
        }
        //BarButtonItem_Refresh
        private void barButtonItem_refresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Reruns the whole pipeline. The new check run creates new Ids and dictionaries, so
            // items still on the right would carry ParentIds that match no summary row, and
            // exception marks made in this panel go with the old dictionaries.
            drcMainData();

            // Only a detail grid that was bound before gets an empty list.
            if (drcErrorListGridcontrol.DataSource != null)
                this.drcErrorListGridcontrol.DataSource = new BindingList<DRCErrorListDataGrid>();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the container's components, then lets the base control dispose its child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a top toolbar from barManager1 holding the preview and refresh
        /// buttons, and a split container with the summary grid on the left and the detail grid on
        /// the right. The click, double-click and focus-change handlers are wired here, while the
        /// numbering, read-only and row style handlers are attached later at binding time.
        /// BeginInit and EndInit bracket the setup so the grids and the bar manager apply their
        /// settings together.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesignRuleCheckPanel));
            this.drcMainGridcontrol = new DevExpress.XtraGrid.GridControl();
            this.drcMainGridview = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.drcErrorListGridcontrol = new DevExpress.XtraGrid.GridControl();
            this.drcErrorListGridview = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barButtonItem_preview = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_refresh = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem_print = new DevExpress.XtraBars.BarButtonItem();
            this.barHeaderItem1 = new DevExpress.XtraBars.BarHeaderItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barLargeButtonItem1 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.drcMainGridcontrol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drcMainGridview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drcErrorListGridcontrol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drcErrorListGridview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // drcMainGridcontrol
            // 
            this.drcMainGridcontrol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drcMainGridcontrol.Location = new System.Drawing.Point(0, 0);
            this.drcMainGridcontrol.MainView = this.drcMainGridview;
            this.drcMainGridcontrol.Name = "drcMainGridcontrol";
            this.drcMainGridcontrol.Size = new System.Drawing.Size(441, 182);
            this.drcMainGridcontrol.TabIndex = 0;
            this.drcMainGridcontrol.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.drcMainGridview});
            this.drcMainGridcontrol.MouseClick += new System.Windows.Forms.MouseEventHandler(this.drcMainGridcontrol_MouseClick);
            // 
            // drcMainGridview
            // 
            this.drcMainGridview.GridControl = this.drcMainGridcontrol;
            this.drcMainGridview.Name = "drcMainGridview";
            this.drcMainGridview.OptionsView.ShowGroupPanel = false;
            this.drcMainGridview.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.drcMainGridview_FocusedRowChanged);
            // 
            // drcErrorListGridcontrol
            // 
            this.drcErrorListGridcontrol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drcErrorListGridcontrol.Location = new System.Drawing.Point(0, 0);
            this.drcErrorListGridcontrol.MainView = this.drcErrorListGridview;
            this.drcErrorListGridcontrol.Name = "drcErrorListGridcontrol";
            this.drcErrorListGridcontrol.Size = new System.Drawing.Size(438, 182);
            this.drcErrorListGridcontrol.TabIndex = 1;
            this.drcErrorListGridcontrol.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.drcErrorListGridview});
            this.drcErrorListGridcontrol.MouseClick += new System.Windows.Forms.MouseEventHandler(this.drcErrorListGridcontrol_MouseClick);
            this.drcErrorListGridcontrol.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.drcErrorListGridcontrol_MouseDoubleClick);
            // 
            // drcErrorListGridview
            // 
            this.drcErrorListGridview.GridControl = this.drcErrorListGridcontrol;
            this.drcErrorListGridview.Name = "drcErrorListGridview";
            this.drcErrorListGridview.OptionsView.ShowGroupPanel = false;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem_preview,
            this.barButtonItem_print,
            this.barButtonItem_refresh,
            this.barHeaderItem1,
            this.barStaticItem1,
            this.barEditItem1,
            this.barLargeButtonItem1});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 7;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_preview),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_refresh)});
            this.bar2.OptionsBar.DrawBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // barButtonItem_preview
            // 
            this.barButtonItem_preview.Caption = "preview";
            this.barButtonItem_preview.Id = 0;
            this.barButtonItem_preview.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Blue;
            this.barButtonItem_preview.ItemAppearance.Normal.Options.UseForeColor = true;
            this.barButtonItem_preview.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_preview.LargeGlyph")));
            this.barButtonItem_preview.Name = "barButtonItem_preview";
            this.barButtonItem_preview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_exceldownload_ItemClick);
            // 
            // barButtonItem_refresh
            // 
            this.barButtonItem_refresh.Caption = "Refresh";
            this.barButtonItem_refresh.Id = 2;
            this.barButtonItem_refresh.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Blue;
            this.barButtonItem_refresh.ItemAppearance.Normal.Options.UseForeColor = true;
            this.barButtonItem_refresh.Name = "barButtonItem_refresh";
            this.barButtonItem_refresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_refresh_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(883, 21);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 203);
            this.barDockControlBottom.Size = new System.Drawing.Size(883, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 21);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 182);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(883, 21);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 182);
            // 
            // barButtonItem_print
            // 
            this.barButtonItem_print.Caption = "Print";
            this.barButtonItem_print.Id = 1;
            this.barButtonItem_print.Name = "barButtonItem_print";
            // 
            // barHeaderItem1
            // 
            this.barHeaderItem1.Caption = "barHeaderItem1";
            this.barHeaderItem1.Id = 3;
            this.barHeaderItem1.Name = "barHeaderItem1";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = "barStaticItem1";
            this.barStaticItem1.Id = 4;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "aaaaaa";
            this.barEditItem1.Description = "dfsddfsdf";
            this.barEditItem1.Edit = this.repositoryItemTextEdit1;
            this.barEditItem1.Id = 5;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // barLargeButtonItem1
            // 
            this.barLargeButtonItem1.Caption = "barLargeButtonItem1";
            this.barLargeButtonItem1.Id = 6;
            this.barLargeButtonItem1.Name = "barLargeButtonItem1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 21);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.drcMainGridcontrol);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.drcErrorListGridcontrol);
            this.splitContainer1.Size = new System.Drawing.Size(883, 182);
            this.splitContainer1.SplitterDistance = 441;
            this.splitContainer1.TabIndex = 9;
            // 
            // DesignRuleCheckPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "DesignRuleCheckPanel";
            this.Size = new System.Drawing.Size(883, 203);
            ((System.ComponentModel.ISupportInitialize)(this.drcMainGridcontrol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drcMainGridview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drcErrorListGridcontrol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drcErrorListGridview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

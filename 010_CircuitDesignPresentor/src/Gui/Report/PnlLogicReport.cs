/*
 * Lets the user pick one of the open projects, see its designs in a checkable tree, save groups of
 * checked designs as named build lists on the server, and run a design rule check or a report over
 * the selected build list. The constructor fills the project combo box through SetProjectComboBox,
 * which sets `_project` and then calls SetDesignTreeList, SetDrcTreeList and SetBuildList in that
 * order. That order matters because SetBuildList reads `_designMap`, which SetDesignTreeList
 * fills. SetBuildList rebuilds `_buildListDbs` and `_designsPerBuildList` (keyed by build list
 * name), and every build list action reads them back by the name shown in the list box. Both the
 * rule check and the report first save edited live designs through SaveDesigns and stop if a save
 * fails.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraSplashScreen;

using CommPackage;

using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;

using Lemonade;

using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Gui.Editor;
using CircuitDesignPresentor.DesignRuleCheck;
using CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport;

using NetDataPkg;
using NetDataAccess;

using MongoRepository;

using Localization;
using LocalizationPackage;

namespace CircuitDesignPresentor.Gui.Report
{
    public partial class PnlLogicReport : XtraUserControl
    {
        #region 생성자 및 초기화 이벤트

        //앱.
        private IApp _app;

        //도킹 패널.
        private DockPanel _dock;

        //Xml 메뉴파일에 기입되어진 내용에 해당하는 언어를 가져와서 여기에 대입함.
        private MenuLocalizer _loc;

        //프로젝트 DB.
        private ProjectDB _project;

        //도면 ID와 도면 DB를 묶어놓은 맵.
        private Dictionary<string, DesignDB> _designMap;

        //빌드리스트(키값) 대로 도면 아이디, 도면 이름 쌍(튜플 벨류값)을 담아놓는 맵.
        private Dictionary<string, Pair<List<string>, List<string>>> _designsPerBuildList;

        //빌드리스트 DB들
        private List<BuildListDB> _buildListDbs;


        /// <summary>
        /// The order of the steps matters here: SetEvent calls `_loc.GetCaption`, so `_loc` must be
        /// assigned first. SetBuildList clears both build list collections, so they must exist
        /// before SetProjectComboBox runs.
        /// </summary>
        public PnlLogicReport(IApp app, DockPanel dock)
        {
            // 디자인 시, 필요한 초기화.
            InitializeComponent();

            _app = app;
            _dock = dock;

            _loc = LocalizerUtil.GetMenuLocalizer();

            _designsPerBuildList = new Dictionary<string, Pair<List<string>, List<string>>>();

            _buildListDbs = new List<BuildListDB>();

            // Selects the first of the two company entries that the designer loads from resources,
            // so `doc.Company` in ExecuteReport is never blank by default.
            companyComboBox.SelectedIndex = 0;
            SetEvent();
            // Passes the project selected in the application's project tree. When that id is
            // empty, SetProjectComboBox falls back to the first key of the open project map.
            SetProjectComboBox(app.ProjectTree.SelectedProjectId);
        }
        //event 등록.
        private void SetEvent()
        {
            //우클릭 -> "갱신"
            ContextMenuStrip menuStrip = new ContextMenuStrip();

            // Builds the combo box's right-click menu, which has a single refresh entry that
            // rebuilds the whole panel through RefreshItem_Click.
            ToolStripMenuItem refresh = new ToolStripMenuItem();
            refresh.Text = _loc.GetCaption(MenuStrings.Refresh);
            refresh.Click += new EventHandler(RefreshItem_Click);
            // Index 3 of `imgCollection` is the refresh gallery image that InitializeComponent
            // inserts at position 3.
            refresh.Image = imgCollection.Images[3];

            menuStrip.Items.AddRange(new ToolStripItem[] { refresh });

            // This menu is not opened automatically by a plain assignment here;
            // Cb_project_MouseDown shows it explicitly at the cursor on a right click.
            Cb_project.ContextMenuStrip = menuStrip;

            //우클릭 -> "이름 변경", "삭제"
            ContextMenuStrip menu = new ContextMenuStrip();

            // Builds the rename and delete entries for the build list box. These are the mouse
            // equivalents of F2 and Delete in Lsb_BuildList_KeyDown.
            ToolStripMenuItem change = new ToolStripMenuItem();
            change.Text = _loc.GetCaption(MenuStrings.ChangeObjName_BuildList);
            change.Click += new EventHandler(ChangeBuildListName_Click);

            ToolStripMenuItem delete = new ToolStripMenuItem();
            delete.Text = _loc.GetCaption(MenuStrings.DeleteBuildList);
            delete.Click += new EventHandler(DeleteBuildList_Click);

            menu.Items.AddRange(new ToolStripItem[] { change, delete });

            // Lsb_BuildList_MouseDown opens this menu at the cursor position on a right click.
            Lsb_BuildList.ContextMenuStrip = menu;
        }

        //프로젝트 콤보박스 SET.
        private void SetProjectComboBox(string selectProjectId = "")
        {
            //프로젝트 콤보박스 초기화.
            Cb_project.Properties.Items.Clear();

            //현재 프로젝트 트리에 열려져있는 프로젝트 데이터를 가져옴.
            var projectMap = _app.ProjectTree.OpenProjectMap();

            // With no open projects the combo box stays empty, `_project` keeps its previous value
            // and none of the trees are rebuilt.
            if (projectMap == null || projectMap.Count == 0)
                return;

            //프로젝트명 순으로 오름차순 정렬해서 리스트에 대입함.
            var listData = new List<ProjectDB>(projectMap.Values);

            // SortProject orders the entries by the first number in each name where both names
            // have one. For example, "Plan 10" comes after "Plan 9" instead of before it.
            listData.Sort(SortProject);

            foreach (var project in listData)
            {
                // ProjectInfo entries are required here. Both the index search below and
                // Cb_project_SelectedIndexChanged cast the items back to ProjectInfo to read their
                // Id.
                Cb_project.Properties.Items.Add(new ProjectInfo(project.Id, project.Name));
            }

            //셀렉트(프로젝트) Id 초기값은 "".
            string selId = selectProjectId;

            //셀렉트 Id가 ""라면 첫번째 프로젝트를 초기값으로 설정.
            if (string.IsNullOrEmpty(selId))
                selId = projectMap.Keys.First();

            // If the requested id is not an open project, `_project` is left unchanged and the
            // trees and build list are not refreshed.
            if (!projectMap.ContainsKey(selId))
                return;

            _project = projectMap[selId];

            //콤보박스 하이라이트용 인덱스.
            int idx = 0;

            // Walks the sorted items to find the position of `selId`. The ContainsKey check above
            // guarantees a match, so `idx` stays below the item count.
            foreach (ProjectInfo o in Cb_project.Properties.Items)
            {
                if (o.Id.Equals(selId))
                    break;

                idx++;
            }

            // When this changes the index, Cb_project_SelectedIndexChanged also runs and repeats
            // the design tree, rule tree and build list setup for the same project.
            Cb_project.SelectedIndex = idx;

            //도면 디자인 트리리스트 SET.
            SetDesignTreeList();

            //디자인 룰체크 트리리스트 SET.
            SetDrcTreeList();

            //빌드리스트 SET.
            SetBuildList(0);
        }
        /// <summary>
        /// This comparison is used only by the List.Sort call in SetProjectComboBox.
        /// </summary>
        private int SortProject(ProjectDB p1, ProjectDB p2)
        {
            Regex rx = new Regex(@"-?\d+");
            Match m1 = rx.Match(p1.Name);
            Match m2 = rx.Match(p2.Name);

            if (m1.Success && m2.Success)
            {
                string name1 = string.Empty;
                string name2 = string.Empty;

                // The pattern has no capture groups, so Groups holds only the whole match, and
                // `name1` ends up as the matched text itself. For "Proj 42a", `name1` is "42".
                foreach (var m in m1.Groups)
                {
                    name1 += m;
                }

                foreach (var m in m2.Groups)
                {
                    name2 += m;
                }
                // Only the numbers are compared, and the text around them is ignored. "B2" sorts
                // before "A10" because 2 < 10.
                return double.Parse(name1).CompareTo(double.Parse(name2));
            }
            else
                return p1.Name.CompareTo(p2.Name);
        }
        //도면 디자인 트리리스트 SET.
        private void SetDesignTreeList()
        {
            //선택된 프로젝트와 관련된 도면아이템(들)을 가져오기 전에 유효성 확인.
            if (_project == null)
                return;

            //도면 맵 가져옴.
            _designMap = NetObjGetter.FindRelationDocuments<DesignDB>(Tables.Document, _project.Id, "DesignDB", Apps.CircuitDesignPresentor.ToString());

            //도면 맵 유효성 확인.
            if (_designMap == null)
                return;

            //디자인 트리리스트를 초기화.
            if (TreeList_Designs.Nodes.Count != 0)
                TreeList_Designs.ClearNodes();

            //프로젝트(최상위노드:계층1).
            TreeListNode parent = TreeList_Designs.AppendNode(null, null);

            // The project becomes the single root node. Its "Parent" tag is how
            // GetCheckDataOnTreeList, SetTreeListCheckState and DeleteNameWithBuildList find it
            // again.
            parent.SetValue("ID", _project.Id);
            parent.SetValue("Name", _project.Name);
            parent.Tag = "Parent";

            //프로젝트 ID로 도면(하위노드:계층2).
            var list =
                (from c in _designMap
                 where _designMap.ContainsKey(c.Key)
                 select c.Value).ToList();

            // The designs are ordered by ProjectManagerUtil.SortDiagram before they are appended,
            // so the child order follows that sort and not the map order.
            ProjectManagerUtil.SortDiagram(list);

            foreach (var d in list)
            {
                // Each design becomes a child of the project root. The "ID" cell holds the design
                // id, which build lists store and SetTreeListCheckState compares against.
                TreeListNode child = TreeList_Designs.AppendNode(null, parent);

                child.SetValue("ID", d.Id);
                child.SetValue("Name", d.Name);
                child.Tag = "Child";
            }

            // Column widths are fitted after all rows exist, so both the id and the name columns
            // fit the longest value.
            TreeList_Designs.BestFitColumns();

            parent.ExpandAll();
            // Every design starts checked, so pressing the build list button straight away groups
            // all designs of the project.
            parent.CheckAll();
        }
        //디자인 룰체크 트리리스트 SET.
        private void SetDrcTreeList()
        {
            //트리리스트_보드리스트들 재초기화 방지를 위한 유효성 확인.
            if (TreeList_DesignRules.Nodes.Count != 0)
                return;

            //상위노드, 하위노드 아이콘 대입.
            TreeList_DesignRules.StateImageList = imgCollection;

            //디자인 룰체크에 대한 맵 가져옴.
            var drcMap = GetDrcMap();

            // The tree gets one parent node per DrcResultType value, with its rule names as
            // children. A type that GetDrcMap gives no rules still appears, as a parent with no
            // children.
            foreach (var key in drcMap.Keys)
            {
                TreeListNode parent = TreeList_DesignRules.AppendNode(null, null);
                // The "ID" cell stores the enum value itself, not text. GetDrcCheckMap casts it
                // back to DrcResultType, and only the "Item" cell shows the string form.
                parent.SetValue("ID", key);
                parent.SetValue("Item", key.ToString());
                parent.Tag = "Parent";

                // The state images come from `imgCollection`, which was set as StateImageList
                // above. Parents use index 0.
                parent.StateImageIndex = 0;

                TreeListNode child = null;
                foreach (var v in drcMap[key])
                {
                    child = TreeList_DesignRules.AppendNode(null, parent);
                    child.SetValue("ID", v);
                    child.SetValue("Item", v);
                    child.Tag = "Child";

                    // UseObsoleteOpt gets image index 1, and every other rule gets index 2, so
                    // that rule is drawn differently from the rest.
                    if (v == DrcList.UseObsoleteOpt)
                        child.StateImageIndex = 1;
                    else
                        child.StateImageIndex = 2;
                }
                parent.ExpandAll();
                // Every rule starts checked, so a rule check run without changes covers all
                // categories.
                parent.CheckAll();
            }

            // ForceInitialize is called before BestFitColumns so that the widths are measured on
            // the rows just added.
            TreeList_DesignRules.ForceInitialize();
            TreeList_DesignRules.BestFitColumns();
        }
        //디자인 룰체크의 항목들을 가져오는 함수.
        private Dictionary<DrcResultType, List<string>> GetDrcMap()
        {
            // The map gets an entry for every DrcResultType value, even one that matches none of
            // the branches below. Such an entry keeps an empty list.
            var drcItemMap = new Dictionary<DrcResultType, List<string>>();

            foreach (var obj in Enum.GetValues(typeof(DrcResultType)))
            {
                DrcResultType key = (DrcResultType)obj;

                // The key is added before the branch checks, so each type is guaranteed to have a
                // list to append its rule names to.
                drcItemMap.Add(key, new List<string>());

                if (key == DrcResultType.Unconn)
                {
                    drcItemMap[key].Add(DrcList.UnConnPlug);
                    drcItemMap[key].Add(DrcList.UnConnSplice);
                    drcItemMap[key].Add(DrcList.UnConnWire);
                }
                if (key == DrcResultType.Connector)
                {
                    drcItemMap[key].Add(DrcList.NotSetUpNumberInLibrary);
                    drcItemMap[key].Add(DrcList.UseObsoleteOpt);
                    drcItemMap[key].Add(DrcList.InCompatibleConn);
                    drcItemMap[key].Add(DrcList.NotExistLibrary);
                }
                if (key == DrcResultType.Wire)
                {
                    // The Wire category has the most rules, nine, which cover connector-to-harness
                    // checks, inline wire attributes and splice wire consistency.
                    drcItemMap[key].Add(DrcList.ConnWireHarnessCompare);
                    drcItemMap[key].Add(DrcList.ConnWireHarnessSetUp);
                    drcItemMap[key].Add(DrcList.InlineWireColorCsa);
                    drcItemMap[key].Add(DrcList.InlineWireMaterial);
                    drcItemMap[key].Add(DrcList.InlinePinToPin);
                    drcItemMap[key].Add(DrcList.SpliceWireDiffHarness);
                    drcItemMap[key].Add(DrcList.SpliceWireDiffColor);
                    drcItemMap[key].Add(DrcList.SpliceWireOptionRange);
                    drcItemMap[key].Add(DrcList.SpliceWireSquareRange);
                }
                if (key == DrcResultType.DuplicatedObjectNames)
                {
                    drcItemMap[key].Add(DrcList.DupNames);
                }
                if (key == DrcResultType.ElectricDevice)
                {
                    drcItemMap[key].Add(DrcList.DuplicateElectricDevPinName);
                    drcItemMap[key].Add(DrcList.DuplicateElectricDevLocation);
                    drcItemMap[key].Add(DrcList.ElectricDevPinMapping);
                    drcItemMap[key].Add(DrcList.ElectricDevPinToWireNetConnection);
                    drcItemMap[key].Add(DrcList.ElectricDevPinToPowerGroundConnection);
                    drcItemMap[key].Add(DrcList.ElectricDevToLibraryConnection);
                }
                if (key == DrcResultType.Net)
                {
                    drcItemMap[key].Add(DrcList.DuplicateNetName);
                    drcItemMap[key].Add(DrcList.NetToDrivingSourceConnection);
                    drcItemMap[key].Add(DrcList.NetToPinConnection);
                    drcItemMap[key].Add(DrcList.NetUnconnected);
                    drcItemMap[key].Add(DrcList.NetDifferentThickness);
                }
            }

            return drcItemMap;
        }

        #endregion

        #region 트리리스트 이벤트

        //(트리리스트_보드리스트들의) CheckNode가 발생하기 직전 이벤트.
        private void TreeLists_BeforeCheckNode(object sender, CheckNodeEventArgs e)
        {
            //상태 초기화.
            //체크_False ↔ 체크_True.
            e.State = e.PrevState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
        }

        //(트리리스트_보드리스트들의) CheckNode이벤트 발생이 끝난 이후.
        private void TreeLists_AfterCheckNode(object sender, NodeEventArgs e)
        {
            //체크_0-1 : 부모노드->자식노드 전파.
            SetCheckedChildNodes(e.Node);
            //체크_0-2 : 자식노드->부모노드 전파.
            SetCheckedParentNodes(e.Node);
        }

        //체크_1. 자식 노드에 대한 전파(상위->하위).
        private void SetCheckedChildNodes(TreeListNode node)
        {
            // Copies the node's new state to every descendant, depth first. Checking the project
            // root in the design tree checks all of its designs.
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].CheckState = node.CheckState;
                SetCheckedChildNodes(node.Nodes[i]);
            }
        }
        //체크_2. 부모 노드에 대한 전파(하위->상위).
        private void SetCheckedParentNodes(TreeListNode node)
        {
            // Walks upward to the root. At each level it compares all siblings, including the node
            // itself, with the node's own state.
            if (node.ParentNode != null)
            {
                bool _b = false;
                CheckState _state;

                for (int i = 0; i < node.ParentNode.Nodes.Count; i++)
                {
                    _state = node.ParentNode.Nodes[i].CheckState;

                    // A single sibling in a different state is enough. `_b` flips from false to
                    // true and the loop stops, because the parent can only become Indeterminate.
                    if (!node.CheckState.Equals(_state))
                    {
                        _b = !_b; break;
                    }
                }
                //자식노드들의 상태를 비교하여 부모노드를 불확설/current 노드상태로 처리.
                node.ParentNode.CheckState = _b ? CheckState.Indeterminate : node.CheckState;

                //재귀함수.
                SetCheckedParentNodes(node.ParentNode);
            }
        }

        #endregion

        #region checkEdit관련 이벤트

        //체크에디트 마우스 무브 이벤트.
        private void CheckEdits_MouseMove(object sender, MouseEventArgs e)
        {
            CheckEdit chk = sender as CheckEdit;

            // While the pointer moves over a report option, the option is highlighted with a pale
            // green background and a 12-point font of the panel's font family.
            chk.BackColor = Color.FromArgb(199, 230, 200);
            chk.Font = new Font(this.Font.FontFamily, 12);
        }

        //체크에디트 마우스 리브 이벤트.
        private void CheckEdits_MouseLeave(object sender, EventArgs e)
        {
            CheckEdit chk = sender as CheckEdit;

            chk.BackColor = System.Drawing.Color.Transparent;
            // Restores the transparent background and a 9-point font when the pointer leaves the
            // option.
            chk.Font = new Font(this.Font.FontFamily, 9);
        }

        #endregion

        #region 빌드리스트.

        //빌드리스트 로드시, 하이라이트된 인덱스/값에 대한 디자인 트리리스트 재설정.
        private void Lsb_BuildList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting a build list rewrites the design tree checks so that they show that list's
            // designs.
            ListBoxControl lsb = sender as ListBoxControl;
            if (lsb == null)
                return;

            // SelectedIndex is -1 when the list has no selection, for example right after
            // SetBuildList clears its items.
            int idx = lsb.SelectedIndex;
            if (idx == -1)
                return;

            //체크 상태 설정.
            SetTreeListCheckState(idx);
        }

        //빌드리스트 삭제/이름 변경 처리(key event).
        private void Lsb_BuildList_KeyDown(object sender, KeyEventArgs e)
        {
            // A key is ignored unless an item is selected. Delete removes the list and F2 renames
            // it, using the same handlers as the context menu.
            ListBoxControl lsb = sender as ListBoxControl;
            if (lsb == null || lsb.SelectedItem == null || lsb.SelectedIndex == -1)
                return;

            string temp = lsb.SelectedItem.ToString();
            int idx = lsb.SelectedIndex;

            if (e.KeyCode == Keys.Delete)
                DeleteNameWithBuildList(idx, temp);
            else if (e.KeyCode == Keys.F2)
                ChangeNameWithBuildList(idx, temp);
        }

        //우클릭 마우스 다운 이벤트(삭제, 이름바꾸기 메뉴.)
        private void Lsb_BuildList_MouseDown(object sender, MouseEventArgs e)
        {
            ListBoxControl lsb = sender as ListBoxControl;
            // Any button other than the right one falls through to the list box's normal handling.
            if (lsb == null || e.Button != MouseButtons.Right)
                return;

            //우클릭_메뉴(삭제, 이름 변경)
            lsb.ContextMenuStrip.Show(lsb, lsb.PointToClient(MousePosition));
        }

        //삭제.
        private void DeleteBuildList_Click(object sender, EventArgs e)
        {
            // The menu acts on the current selection. With nothing selected it does nothing.
            int selIdx = Lsb_BuildList.SelectedIndex;
            object selObj = Lsb_BuildList.SelectedItem;

            if (selIdx == -1)
                return;
            if (selObj == null)
                return;

            //삭제처리.
            DeleteNameWithBuildList(selIdx, selObj.ToString());
        }
        //삭제처리(쿼리)
        private void DeleteNameWithBuildList(int index, string selName)
        {
            //선택된 이름에 해당하는 빌드리스트의 아이디.
            int mapIdx = FindBuildListMapIndex(selName);
            // The displayed name is resolved to a position in `_project.BuildListMap` through
            // `_buildListDbs`, and that position is resolved to the stored document id.
            string id = mapIdx == -1 ? null : _project.FindIdInBuildListMap(mapIdx);

            if (string.IsNullOrEmpty(id))
                return;

            //설계 맵에서 키값에 대한 쌍(맵) 제거.
            _designsPerBuildList.Remove(selName);

            //프로젝트 맵에서 빌드리스트 ID제거.
            _project.RemoveBuildListMap(mapIdx);

            //빌드리스트 삭제 쿼리.
            NetDeleteInfo delInfo = new NetDeleteInfo();
            // The build list document is deleted and the project document is updated in the same
            // NetObjUtil.Send call.
            delInfo.DelPairs.Add(new Pair<string, Tables>(id, Tables.Document));

            //프로젝트 업데이트 쿼리.
            List<NetUpdateInfo> updateInfos = new List<NetUpdateInfo>();
            updateInfos.Add(new NetUpdateInfo(_project, Tables.Document));

            // A non-null message is treated as success, and only then is the panel refreshed.
            NetMessage message = NetObjUtil.Send(true, delInfo, updateInfos, null);

            if (message != null)
            {
                //남은 빌드리스트가 없는 상황.
                if (_designsPerBuildList.Count == 0)
                {
                    // With no build lists left, -1 tells SetBuildList not to apply any list's
                    // checks. Instead, every design under the project root is checked.
                    index = -1;

                    //디자인 트리리스트(좌측 상단 윈도우)의 계층1 노드(0번인덱스, 프로젝트)를 찾아옴.
                    var parents = TreeList_Designs.Nodes.Where(c => c.Tag.Equals("Parent"));

                    if (parents == null) return;

                    TreeListNode tln = parents.First();

                    //계층1 노드를 대상으로 모든 자식(하위)노드를 체크 처리.
                    tln.CheckAll();
                }

                //빌드리스트 디비 재구성.
                BuildListDBRefresh();

                //빌드리스트 셋팅.
                SetBuildList(index);
            }
        }

        //표시된 빌드리스트명에 해당하는 프로젝트 맵 인덱스.
        private int FindBuildListMapIndex(string selName)
        {
            // The first loaded build list with the displayed name wins. Returns -1 when no loaded
            // list has that name, when the project has no map, or when the id is missing from the
            // map.
            BuildListDB db = _buildListDbs.FirstOrDefault(b => b.Name == selName);
            if (db == null || _project.BuildListMap == null)
                return -1;
            return _project.BuildListMap.IndexOf(db.Id);
        }

        //빌드리스트 디비 설정 및 재설정.
        private void BuildListDBRefresh()
        {
            //빌드리스트 목록이 null이라면 새로 빌드.
            if (_buildListDbs == null)
                _buildListDbs = new List<BuildListDB>();

            // The list is always emptied. If the project has no build list map, it stays empty.
            _buildListDbs.Clear();

            //프로젝트안의 빌드리스트목록(id).
            var builds = _project.BuildListMap;

            if (builds == null)
                return;

            BuildListDB db;

            //빌드리스트목록안의 id로 몽고DB 테이블에서 Row를 가져옴.
            foreach (var b in builds)
            {
                //몽고에 해당하는 빌드 아이템을 가져오는 쿼리.
                db = NetObjGetter.FindOneDocument<BuildListDB>(Tables.Document, b, Apps.CircuitDesignPresentor.ToString());

                // Ids whose document cannot be found are skipped, so this list can be shorter than
                // BuildListMap.
                if (db == null) continue;

                _buildListDbs.Add(db);
            }
        }

        //이름 변경.
        private void ChangeBuildListName_Click(object sender, EventArgs e)
        {
            int selIdx = Lsb_BuildList.SelectedIndex;
            object selObj = Lsb_BuildList.SelectedItem;

            if (selIdx == -1)
                return;
            if (selObj == null)
                return;

            //이름 변경 처리.
            ChangeNameWithBuildList(selIdx, selObj.ToString());
        }

        //이름 변경 처리(쿼리).
        private void ChangeNameWithBuildList(int index, string selName)
        {
            //선택된 이름에 해당하는 빌드리스트의 아이디.
            int mapIdx = FindBuildListMapIndex(selName);
            // The same name-to-id lookup as in the delete path. A name that cannot be resolved
            // ends the rename before any dialog is shown.
            string id = mapIdx == -1 ? null : _project.FindIdInBuildListMap(mapIdx);

            if (string.IsNullOrEmpty(id))
                return;

            // FrmNameEditor gets the other build lists, leaving out the one being renamed,
            // together with its current name.
            var buildList = _buildListDbs.Where(b => b.Name != selName);

            if (buildList == null) return;

            //빌드리스트 이름변경 폼 
            FrmNameEditor frm = new FrmNameEditor(selName, buildList.ToList());

            frm.ShowDialog();

            // An empty ChgName after the dialog closes leaves the build list unchanged and sends
            // nothing.
            if (string.IsNullOrEmpty(frm.ChgName)) return;

            // The build list document is fetched fresh from the server, and the new name is set on
            // that copy rather than on the entry in `_buildListDbs`.
            BuildListDB db = NetObjGetter.FindOneDocument<BuildListDB>(Tables.Document, id, Apps.CircuitDesignPresentor.ToString());
            if (db == null) return;

            db.Name = frm.ChgName;

            List<NetUpdateInfo> updateInfos = new List<NetUpdateInfo>();
            updateInfos.Add(new NetUpdateInfo(_project, Tables.Document));
            updateInfos.Add(new NetUpdateInfo(db, Tables.Document));

            // The project and the renamed build list are sent together. SetBuildList then reloads
            // the names from the server, so the list box shows the new name.
            NetMessage message = NetObjUtil.Send(true, null, updateInfos, null);

            if (message != null)
            {
                //빌드리스트 셋팅.
                SetBuildList(index);
            }
        }

        //빌드리스트 생성.
        private void Btn_BuildList_Click(object sender, EventArgs e)
        {
            string projId = _project.Id;

            //트리리스트에서 선택(체크)된 노드들을 가져옴.
            var selDesignNodes = GetCheckDataOnTreeList();

            // Null means the design tree has no project root node, for example when no project is
            // loaded.
            if (selDesignNodes == null)
                return;

            //선택된 도면조차 없는 경우 알림처리.
            if (selDesignNodes.Count == 0)
            {
                XtraMessageBox.Show(
                    _app.Localizer.GetCaption(MenuStrings.SelectDesigns),
                    _app.Localizer.GetCaption(MenuStrings.Information), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Refuses to create a list whose designs exactly match an existing one, and shows that
            // list's name instead.
            string name = IsExistSameBuildList(_buildListDbs, selDesignNodes);

            if (!string.IsNullOrEmpty(name))
            {
                XtraMessageBox.Show(_app.Localizer.GetCaption(MenuStrings.BuildListItem_AlreadyExists) + " ['" + name + "']",
                    _app.Localizer.GetCaption(MenuStrings.Information), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            BuildListDB buildList = new BuildListDB(projId);
            string _id;

            foreach (TreeListNode tln in selDesignNodes)
            {
                // Reads the design id from the "ID" column of the checked node. Nodes without an
                // id are left out of the new list.
                _id = (string)tln[tln.TreeList.Columns["ID"]];

                if (_id == null)
                    continue;

                buildList.DesignIds.Add(_id.ToString());
            }

            // The sequence number is one more than the highest existing one, not the count.
            // Existing numbers 1, 2 and 5 give "BuildList 6", and an empty project starts at 1.
            int sq = 1;
            if (_buildListDbs.Count != 0)
                sq = _buildListDbs.Max(c => c.SequenceNumber) + 1;

            buildList.Name = "BuildList " + sq;
            buildList.SequenceNumber = sq;
            // The new id is added to the project's map before sending, so the project update below
            // includes it.
            _project.AddBuildListMap(buildList.Id);

            List<NetUpdateInfo> updateInfos = new List<NetUpdateInfo>();
            updateInfos.Add(new NetUpdateInfo(buildList, Tables.Document));
            updateInfos.Add(new NetUpdateInfo(_project, Tables.Document));

            //쿼리수행.
            NetMessage message = NetObjUtil.Send(true, null, updateInfos, null);

            // -1 reloads the list box without changing the current checks in the design tree.
            if (message != null)
                SetBuildList(-1);
        }

        #endregion

        #region 우하단 버튼(실시간/실시간x) 이벤트.

        //디자인 룰체크 쿼리.
        private void Btn_RuleCheck_Click(object sender, EventArgs e)
        {
            //선택된 빌드리스트 유효성 확인.
            if (Lsb_BuildList.SelectedItem == null)
            {
                // Each of these guards is checked again inside ExecuteDesignRuleCheck. This
                // handler adds the output message for an empty build list.
                XtraMessageBox.Show(_app.Localizer.GetCaption(MenuStrings.PleaseSelectBuildListItem),
                    _app.Localizer.GetCaption(MenuStrings.Information), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            //선택된 빌드리스트명.
            string selectBuildName = Lsb_BuildList.SelectedItem.ToString();

            //선택된 빌드리스트에 해당하는 설계들을 가져오는 키워드.
            if (!_designsPerBuildList.ContainsKey(selectBuildName))
                return;

            //선택된 빌드리스트에 해당하는 설계들의 ID들.
            var designIds = _designsPerBuildList[selectBuildName].FirstItem;

            if (designIds == null || designIds.Count == 0)
            {
                // A build list can be empty here when none of its stored designs still belong to
                // the current project. SetBuildList drops such ids.
                _app.AppendOutputTxt(MenuStrings.CannotCheckDesignRuleWithoutDesigns);
                return;
            }

            // The rule check uses whatever is checked in the rule tree at this moment. The design
            // tree checks play no part, because the designs come from the selected build list.
            ExecuteDesignRuleCheck();
        }

        //리포트 쿼리 수행.
        private void Btn_Report_Click(object sender, EventArgs e)
        {
            //선택된 빌드리스트 유효성 확인.
            if (Lsb_BuildList.SelectedItem == null)
            {
                XtraMessageBox.Show(_app.Localizer.GetCaption(MenuStrings.PleaseSelectBuildListItem),
                    _app.Localizer.GetCaption(MenuStrings.Information), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            //선택된 빌드리스트명.
            string selectBuildName = Lsb_BuildList.SelectedItem.ToString();

            //선택된 빌드리스트에 해당하는 설계들을 가져오는 키워드.
            if (!_designsPerBuildList.ContainsKey(selectBuildName))
                return;

            //선택된 빌드리스트에 해당하는 설계들의 ID들.
            var designIds = _designsPerBuildList[selectBuildName].FirstItem;

            if (designIds == null || designIds.Count == 0)
            {
                _app.AppendOutputTxt(MenuStrings.CannotCheckDesignRuleWithoutDesigns);
                return;
            }

            //선택된 리포트 항목에 대한 값들의 리스트.
            List<ReportType> excuteReportTypes = new List<ReportType>();

            // Each checked report option adds one ReportType. The list order has no bearing on
            // which options are included.
            if (ChkE_ConnectorList.Checked)
                excuteReportTypes.Add(ReportType.Connector);

            if (ChkE_NetList.Checked)
                excuteReportTypes.Add(ReportType.Net);

            if (ChkE_ElectricDevice.Checked)
                excuteReportTypes.Add(ReportType.ElectricDevice);

            if (ChkE_OptionList.Checked)
                excuteReportTypes.Add(ReportType.Option);

            if (ChkE_SymbolDrawing.Checked)
                excuteReportTypes.Add(ReportType.Symbol);

            if (ChkE_WireList.Checked)
                excuteReportTypes.Add(ReportType.Wire);

            if (ChkE_WireListWithDevice.Checked)
                excuteReportTypes.Add(ReportType.WireWithDevice);

            //체크박스가 기본적으로 선택되어 있어야 리포트를 수행해야 함.
            if (excuteReportTypes.Count != 0)
            {
                // Edited designs are saved before the question below is asked, so an answer of
                // Cancel still leaves them saved.
                var ret = SaveDesigns(designIds);

                //설계 저장이 실패한 경우 함수 탈출.
                if (ret == false)
                    return;
            }
            else
            {
                XtraMessageBox.Show(_app.Localizer.GetCaption(MenuStrings.CheckReportTypes),
                    _app.Localizer.GetCaption(MenuStrings.Information), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return;
            }

            //보드리스트가 null이거나 리포트체크목록이 null이면 리포트 수행할 필요 없이 탈출.
            if (string.IsNullOrEmpty(_project.Id) || excuteReportTypes.Count == 0 || designIds == null || designIds.Count == 0)
                return;

            //수행 중, 설계 디자인 룰체크 여부 확인.
            string qmsg = _app.Localizer.GetCaption(MenuStrings.DesignRuleCheckForReportQuestion);

            //res : Yes-디자인 룰체크 수행, No-리포트 수행, Cancel-수행 안함.
            var res = XtraMessageBox.Show(qmsg, string.Empty, MessageBoxButtons.YesNoCancel,
                                            MessageBoxIcon.Question);

            // Yes runs only the rule check, and the report is not run on that path. No runs the
            // report. Cancel does nothing.
            if (res == DialogResult.Yes)
                ExecuteDesignRuleCheck();
            else if (res == DialogResult.No)
                ExecuteReport(selectBuildName, designIds, excuteReportTypes);
        }

        /// <summary>
        /// The build list name and design ids come from `_designsPerBuildList`. The report types
        /// come from the checked report options.
        /// </summary>
        private void ExecuteReport(string _buildName, List<string> designIds, List<ReportType> excuteReportTypes)
        {
            //작업중 UI.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            // Any open splash form is closed first, so only one loading form is ever shown.
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription(_loc.GetCaption(MenuStrings.GettingReportData));

            //리포트 생성.
            ReportDocument doc = new ReportDocument(_app, _project.Id, _buildName, designIds, excuteReportTypes);

            //OPTION,SYMBOL은 쿼리가 아니라 파일로부터 정보를 읽어다가 만드는 리스트.
            ReportFindHelper.GetReportDocument(doc);

            if (doc == null)
            {
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm(false);

                return;
            }

            // The company, cross-section, sort and background choices come from the options panel
            // and are copied onto the document after it is filled.
            doc.Company = companyComboBox.Text;

            object _obj;
            // Reads the Value of the selected radio item, not its caption. The three radio groups
            // each have two items loaded from resources.
            _obj = squareGroup.Properties.Items[squareGroup.SelectedIndex].Value;
            if (_obj != null)
                doc.SquareValue = _obj.ToString();

            _obj = sortGroup.Properties.Items[sortGroup.SelectedIndex].Value;
            if (_obj != null)
                doc.SortValue = _obj.ToString();

            _obj = colorGroup.Properties.Items[colorGroup.SelectedIndex].Value;
            if (_obj != null)
                doc.BackgroundValue = _obj.ToString();

            // The loading form is closed before StandardReport.Run, so it does not stay over the
            // report's own UI.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm(false);

            StandardReport sr = new StandardReport();

            sr.Run(_app, doc);
        }

        private void ExecuteDesignRuleCheck()
        {
            //선택된 빌드리스트.
            object selBuildData = Lsb_BuildList.SelectedItem;

            if (selBuildData == null)
            {
                XtraMessageBox.Show(_app.Localizer.GetCaption(MenuStrings.PleaseSelectBuildListItem),
                    _app.Localizer.GetCaption(MenuStrings.Information), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            //선택된 빌드리스트명.
            string selectBuildName = selBuildData.ToString();

            //선택된 빌드리스트에 해당하는 설계들을 가져오는 키워드.
            if (!_designsPerBuildList.ContainsKey(selectBuildName))
                return;

            //선택된 빌드리스트에 해당하는 설계들의 ID들.
            var designIds = _designsPerBuildList[selectBuildName].FirstItem;

            if (designIds == null || designIds.Count == 0)
                return;

            //설계 저장이 실패한 경우 함수 탈출.
            var ret = SaveDesigns(designIds);
            if (ret == false)
                return;

            //트리리스트(보드 리스트들)에서 체크된 항목들의 목록(키워드들) 가져옴.
            var drcMap = GetDrcCheckMap();

            // An empty map means no category is checked in the rule tree. A checked category with
            // no rules still counts as an entry.
            if (drcMap == null || drcMap.Count == 0)
            {
                XtraMessageBox.Show(_app.Localizer.GetCaption(MenuStrings.CheckDesignRuleList),
                    _app.Localizer.GetCaption(MenuStrings.Information), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            //작업중 UI.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription(_loc.GetCaption(MenuStrings.GettingReportData));

            //디자인 룰체크 쿼리 수행.
            DrcDocument doc = ReportFindHelper.GetDrcDocument(_app, _project.Id, designIds);

            if (doc == null)
            {
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm(false);

                return;
            }

            //퍼센트 계산하여 프로그래스바에 적용.
            doc.progressVal = (double)(100 / drcMap.Keys.Count);

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm(false);

            DrcExecutor executor = new DrcExecutor(doc, drcMap, _dock, _app);

            executor.Type = ReportType.Drc;

            //리포트 수행 시, 1차 DRC(쿼리) 수행_구현함수.
            FrmDrcProgress frm = new FrmDrcProgress(_app, null);

            // The progress dialog runs the executor while it is shown modally.
            frm._reports = new List<AboveReport>() { executor };

            frm.ShowDialog();

            // Create is called only after the progress dialog closes, and it produces the rule
            // check results from the same executor.
            executor.Create();
        }

        //디자인 트리리스트에서 checkNode가 체크된 항목들의 리스트를 가져옴.
        private List<TreeListNode> GetCheckDataOnTreeList()
        {
            // Only the project root is looked for. BuildListTreeProcessor then collects the
            // checked designs under it.
            var parents = TreeList_Designs.Nodes.Where(c => c.Tag.Equals("Parent"));

            if (parents == null || parents.Count() == 0)
                return null;

            TreeListNode tln = parents.First();

            BuildListTreeProcessor btp = new BuildListTreeProcessor(tln);

            //비쥬얼리스트의 내부에 접근하기 위해, operation처리.
            TreeList_Designs.NodesIterator.DoOperation(btp);

            // The processor is run over every node through NodesIterator, and its CheckedNodes
            // list is returned as it stands.
            return btp.CheckedNodes;
        }

        //디자인 트리리스트에서 checkNode 체크된 항목(들)을 2차키(도면아이디)의 리스트로 변환하고 기존의 빌드리스트, 도면리스트와 비교 후 같은 값이 있으면 해당 빌드리스트명 반환(없으면 "").
        private string IsExistSameBuildList(IList<BuildListDB> buildDBs, List<TreeListNode> selDesignNodes)
        {
            //1) 체크된 빌드리스트가 이미 데이터 베이스에 저장된 빌드리스트와 일치하는지 확인.
            //1-1) 결과 _이름 (확보).
            //1-2) 체크용 키셋 (확보).
            //1-3) 체크용 커운터 (확보).
            Dictionary<string, string> nameKey = new Dictionary<string, string>();
            // `nameKey` stops a name from being examined twice. For each candidate list,
            // `checkCnt` collects one true per selected design id that the list contains.
            Dictionary<string, List<bool>> checkCnt = new Dictionary<string, List<bool>>();

            int selCount = selDesignNodes.Count;

            //1-4) 몽고DB에 있는 설계들이, 새로 만든 설계들과 일치하는지 확인.
            foreach (var buildDB in buildDBs)
            {
                //설계가 없거나, 이미 체크된 키셋에 포함되어 있거나, 카운터가 불일치 할 경우 continue.
                if (buildDB.DesignIds == null || buildDB.DesignIds.Count == 0)
                    continue;

                //1-3) 한번더 방지.
                if (nameKey.ContainsKey(buildDB.Name) || selCount != buildDB.DesignIds.Count)
                    continue;

                //1-1) 이건 결과값. -> 초기에는 키로 구분. -> 체크루프마다 count만 추가.
                nameKey.Add(buildDB.Name, buildDB.Name);

                foreach (TreeListNode node in selDesignNodes)
                {
                    var id = node.GetValue("ID");

                    // The cell value is boxed, so Contains<object> compares it with each stored id
                    // through Equals. Matching string ids are found even though they are different
                    // instances.
                    if (buildDB.DesignIds.Contains<object>(id))
                    {
                        //1-4 : 키가 없으면 카운터를 초기값으로 한 셋을 만들고 true를 리스트로 생성.
                        if (!checkCnt.ContainsKey(buildDB.Name))
                            checkCnt.Add(buildDB.Name, new List<bool>() { true });
                        else
                            checkCnt[buildDB.Name].Add(true);
                    }
                }
            }
            //2) 일치항목이 있는지 확인.
            string strName = string.Empty;

            int bufGetCnt;
            foreach (string k in checkCnt.Keys)
            {
                // Only true is ever added, so this count is the number of selected ids found in
                // the list. Example: the selection {A, B} and the list {B, A} give 2, which
                // matches.
                bufGetCnt = checkCnt[k].Where(b => b).Count();

                //카운트 값이 일치하면 strName에 키(빌드리스트명) 넣어주고 탈출.
                if (bufGetCnt == selCount)
                {
                    strName = k;
                    break;
                }
            }
            // Returns an empty string when no list contains all the selected designs.
            return strName;
        }

        //빌드리스트 항목 셋팅_메뉴(콤보박스, 갱신).
        private void SetBuildList(int idx)
        {
            // Without a loaded project, the current lists and the list box are left as they are.
            if (_project == null)
                return;

            //빌드리스트 맵, 빌드리스트 DB 목록 초기화.
            _designsPerBuildList.Clear();
            _buildListDbs.Clear();

            // Clearing the list box is marshalled to the UI thread when needed. This also raises
            // its selection change with index -1, which does nothing.
            if (Lsb_BuildList.InvokeRequired)
                Lsb_BuildList.Invoke(new MethodInvoker(() => { Lsb_BuildList.Items.Clear(); }));
            else
                Lsb_BuildList.Items.Clear();

            //프로젝트가 가지고 있는 모든 빌드리스트 목록 가져옴.
            List<string> builds = _project.BuildListMap;

            BuildListDB db;
            string splitPath;

            foreach (var b in builds)
            {
                //몽고에 해당하는 빌드 아이템을 가져오는 쿼리.
                db = NetObjGetter.FindOneDocument<BuildListDB>(Tables.Document, b, Apps.CircuitDesignPresentor.ToString());

                // Build lists whose document can no longer be found are dropped from the list box.
                if (db == null)
                    continue;

                // Lists with an empty or repeated name are still added to `_buildListDbs`. They
                // take part in the duplicate check and the next sequence number, but they get no
                // list box entry.
                _buildListDbs.Add(db);

                if (string.IsNullOrEmpty(db.Name) || _designsPerBuildList.ContainsKey(db.Name))
                    continue;

                // FirstItem holds the design ids and SecondItem the bracketed design names, kept
                // in the same order.
                _designsPerBuildList.Add(db.Name, new Pair<List<string>, List<string>>() { FirstItem = new List<string>(), SecondItem = new List<string>() });

                foreach (string d in db.DesignIds)
                {
                    // Ids of designs that are not in the current project's `_designMap` are
                    // skipped, so a stored list can end up here with no designs.
                    if (_designMap.ContainsKey(d))
                    {
                        //빌드리스트 경로 값 초기화.
                        splitPath = "[" + _designMap[d].Name + "]";

                        //설계들 목록에 제1아이템에 ID제2아이템에 ([도면명]) 대입.
                        _designsPerBuildList[db.Name].FirstItem.Add(d);
                        // For example, a design named "Door" is stored here as "[Door]".
                        _designsPerBuildList[db.Name].SecondItem.Add(splitPath);
                    }
                }

                //빌드리스트 아이템을 Lsb(좌측 상단 윈도우)에서 추가함.
                Lsb_BuildList.Items.Add(db.Name);
            }

            //체크 상태 설정.
            SetTreeListCheckState(idx);
        }
        //체크 상태 설정.
        private void SetTreeListCheckState(int idx)
        {
            if (idx == -1)
                return;

            // The index refers to a list box entry, whose text is the key into
            // `_designsPerBuildList`.
            string name = Lsb_BuildList.GetItem(idx) as string;

            if (string.IsNullOrEmpty(name))
                return;

            if (!_designsPerBuildList.ContainsKey(name))
                return;

            //인덱스에 해당하는 설계 목록들.
            List<string> designIds = _designsPerBuildList[name].FirstItem;

            //디자인 트리리스트(좌측 상단 윈도우)의 계층1 노드(0번인덱스)를 찾아옴.
            //가로축 계층1의 TreeListNode에 기입된 값을 순회하여 루트노드를 찾아옴.

            var parents = TreeList_Designs.Nodes.Where(c => c.Tag.Equals("Parent"));

            if (parents == null || parents.Count() == 0) return;

            TreeListNode tln = parents.First();

            //계층2 노드와 대상 설계에 해당하는 목록(빌드리스트 인덱스에 해당하는 아이템)을 비교 후 체크 상태처리.
            for (int i = 0; i < tln.Nodes.Count; i++)
            {
                // Each design node is checked exactly when its id is in the selected build list,
                // and unchecked otherwise.
                object nodeId = tln.Nodes[i].GetValue("ID");

                if (nodeId == null)
                    continue;

                if (designIds.Contains(nodeId.ToString()))
                    tln.Nodes[i].CheckState = CheckState.Checked;
                else
                    tln.Nodes[i].CheckState = CheckState.Unchecked;
            }

            //계층1 노드의 자식 노드들의 체크 상태를 확인하여 부모 노드의 체크상태를 설정해줌.
            var temp = tln.Nodes.Where(c => c.CheckState == CheckState.Checked);

            // The root's state is set directly from the results. With three of five designs
            // checked, it becomes Indeterminate.
            if (temp.Count() == 0)
                tln.CheckState = CheckState.Unchecked;
            else if (temp.Count() == tln.Nodes.Count)
                tln.CheckState = CheckState.Checked;
            else
                tln.CheckState = CheckState.Indeterminate;
        }
        //체크 루프 순회하여 값을 디자인 룰체크Map 생성하여 반환.
        private Dictionary<DrcResultType, List<string>> GetDrcCheckMap()
        {
            // Only parent nodes are examined, and their children are read inside the loop below.
            var parents = TreeList_DesignRules.Nodes.Where(c => c.Tag.Equals("Parent"));

            if (parents == null)
                return null;

            var retMap = new Dictionary<DrcResultType, List<string>>();

            object key;
            foreach (TreeListNode tln in parents)
            {
                key = null;
                // A category is included when it is fully or partly checked. Its list then
                // receives the ids of its checked rules.
                if (tln.CheckState == CheckState.Checked || tln.CheckState == CheckState.Indeterminate)
                {
                    key = tln.GetValue("ID");
                    retMap.Add((DrcResultType)key, new List<string>());
                }

                for (int i = 0; i < tln.Nodes.Count; i++)
                {
                    object nodeId = tln.Nodes[i].GetValue("ID");

                    if (nodeId == null)
                        continue;

                    if (tln.Nodes[i].CheckState == CheckState.Checked)
                    {
                        // The rule id is stored as the string shown in the tree, which is the same
                        // DrcList value that SetDrcTreeList put in the cell.
                        retMap[(DrcResultType)key].Add(tln.Nodes[i].GetValue("ID").ToString());
                    }
                }
            }
            return retMap;
        }

        //설계들 저장하는 함수(리포트 실행, 디자인 룰체크 실행).
        private bool SaveDesigns(List<string> dgnIdsPerBuildList)
        {
            // With no designs to save, the result stays true, so an empty or fully saved build
            // list never blocks the report or the rule check.
            bool ret = true;

            ICircuitDesign design;
            bool b1, b2;

            //빌드리스트 인덱스에 해당하는 설계들의 ID들을 순회 후 변경된 설계 저장 처리.
            foreach (var _id in dgnIdsPerBuildList)
            {
                // Only designs currently open in the application are considered. Designs that are
                // not open are already stored and are skipped.
                if (!_app.LiveDesigns.ContainsKey(_id))
                    continue;

                design = _app.LiveDesigns[_id];

                if (design == null)
                    continue;

                b1 = design.ActionManager.CanUndo;
                b2 = design.EnableSaveDirty;
                // A design is saved when it has undoable actions or is flagged as needing a save.
                if (b1 || b2)
                {
                    // The first failed save ends the loop and the method returns false. The
                    // remaining designs are not saved.
                    ret = design.App.SaveDiagramFromOtherProcess(design);

                    //서버 쿼리 수행에 오류가 있을 경우.
                    if (!ret)
                        break;
                }
            }
            return ret;
        }

        #endregion

        #region 상단 버튼(콤보박스, 갱신) 이벤트.

        //콤보 박스 마우스 우클릭 이벤트.
        private void Cb_project_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click on the project combo box opens the refresh menu at the cursor.
            ComboBoxEdit txtBox = sender as ComboBoxEdit;
            if (txtBox == null || e.Button != MouseButtons.Right)
                return;

            txtBox.ContextMenuStrip.Show(txtBox, txtBox.PointToClient(MousePosition));
        }

        //프로젝트 콤보박스 아이템 변경시.
        private void Cb_project_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 while the items are being cleared during a refresh. The handler
            // ignores that state.
            int idx = Cb_project.SelectedIndex;

            if (idx == -1)
                return;

            // Reads the ProjectInfo placed in the combo box by SetProjectComboBox and looks it up
            // again in the currently open project map.
            var sInfo = Cb_project.Properties.Items[idx] as ProjectInfo;

            var map = _app.ProjectTree.OpenProjectMap();

            //프로젝트 ID(선택된 콤보박스 인덱스) 대입.
            _project = map[sInfo.Id];

            SetDesignTreeList();
            // After the first build, SetDrcTreeList returns immediately, because the rule tree is
            // the same for every project.
            SetDrcTreeList();

            // Reloads the new project's build lists and applies the first one's checks to the
            // freshly built design tree.
            SetBuildList(0);
        }

        //새로고침 클릭.
        private void RefreshItem_Click(object sender, EventArgs e)
        {
            // An empty id makes SetProjectComboBox fall back to the first open project rather than
            // the one selected before the refresh.
            SetProjectComboBox("");
        }

        //툴팁.
        private void _ToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            //대상 컨트롤이 트리리스트라면 처리.
            if (e.SelectedControl is TreeList)
            {
                TreeList tree = (TreeList)e.SelectedControl;
                TreeListHitInfo hitInfo = tree.CalcHitInfo(e.ControlMousePosition);

                if (hitInfo.HitInfoType == HitInfoType.Cell)
                {
                    TreeListNode node = hitInfo.Node;

                    TreeListColumn column = hitInfo.Column;
                }
            }
        }

        #endregion
    }
}

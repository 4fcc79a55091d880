/*
 * Lets the user pick an open project, group its designs into named build lists stored on the
 * server, choose rule categories and report types, and then run a design rule check or produce
 * reports for the selected build list. Choosing a project does three things: it loads the
 * project's designs into a tree under a single root, fills the rule tree once, and reloads the
 * build lists. Selecting a build list then re-checks the design tree to match it. Creating,
 * renaming or deleting a build list sends a NetMessage to the CadIntegrationReport database and
 * then rebuilds the list from the server. _designMap, _designsPerBuildList and _buildListDbs are
 * caches that SetBuildList rebuilds, and it filters against _designMap, so designs must be loaded
 * before build lists. Both the check and the report first offer to save open designs that have
 * pending changes, and they stop if that save is refused.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.DesignRuleCheck;
using LocalizationPackage;
// using Lemonade.Util; (no file declares this namespace)

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.Gui.Editor;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport;
using NetDataAccess;
using NetDataPkg;
using AccessConfigService;
using Localization;
using CommPackage;
// using CircuitDesignPackage.Document.DB; (no file declares this namespace)
using System.Xml.Linq;

namespace CircuitDesignPresentor.Gui.Report
{
	/// <summary>
	/// Panel hosting four columns, from left to right: project and build list, design selection,
	/// design rules, and report options with the report button.
	/// </summary>
	public class PnlLogicReport : XtraUserControl
	{
		private IApp _app;
		private DockPanel _dock;
		private MenuLocalizer _loc;

		/// <summary>
		/// The project that every tree, build list and network call works on; it is replaced
		/// whenever the project combo box changes.
		/// </summary>
		public ProjectDB _project;
		/// <summary>
		/// Maps design id to design for the current project; SetBuildList keeps only the build list
		/// ids found here.
		/// </summary>
		private Dictionary<string, DesignDB> _designMap;
		/// <summary>
		/// Maps build list name to a pair of design ids (FirstItem) and bracketed design names
		/// (SecondItem); list box text is used as the key, so names act as identifiers.
		/// </summary>
		public Dictionary<string, Lemonade.Pair<List<string>, List<string>>> _designsPerBuildList;
		/// <summary>
		/// Every build list fetched for the project, including those skipped from the list box
		/// because of an empty or repeated name.
		/// </summary>
		private List<BuildListDB> _buildListDbs;

		public System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		public PanelControl Panel_Options;
		public LabelControl Lb_Reports;

		public PanelControl Panel_DesignRules;
		private TreeList TreeList_DesignRules;
		private LabelControl Lb_DesingRules;

		public PanelControl Panel_SelectDesign;
		private TreeList TreeList_Designs;
		private LabelControl Lb_SelectDesign;

		private PanelControl Panel_BuildList;
		private ComboBoxEdit Cb_project;
		public ListBoxControl Lsb_BuildList;

		private ImageList _ImgList;
		private TreeListColumn drcColId;
		private TreeListColumn drcColItem;
		private TreeListColumn dgnColId;
		private TreeListColumn dgnColName;

		public SimpleButton btn_BuildList;
		public SimpleButton btn_Report;
		private SimpleButton btn_RuleCheck;
		private ImageCollection imgCollection;
		public DevExpress.XtraLayout.LayoutControl layoutControl1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private LabelControl Lb_Settings;
		public CheckEdit ChkE_NetList;
		public CheckEdit ChkE_WireListWithDevice;
		public CheckEdit ChkE_WireList;
		public CheckEdit ChkE_ConnectorList;
		public CheckEdit ChkE_OptionList;
		public CheckEdit ChkE_SymbolDrawing;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
		private RadioGroup colorGroup;
		private DevExpress.XtraLayout.LayoutControlItem 배경;
		private RadioGroup sortGroup;
		private DevExpress.XtraLayout.LayoutControlItem 정렬;
		private RadioGroup squareGroup;
		private DevExpress.XtraLayout.LayoutControlItem 단면적;
		private LabelControl labelControl2;
		private LabelControl labelControl1;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
		public CheckEdit ChkE_ElectricDevice;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
		private ComboBoxEdit companyComboBox;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraLayout.LayoutControlItem Commpany;
		private System.ComponentModel.IContainer components = null;


		public PnlLogicReport(IApp app, DockPanel dock)
		{
			// Runs before anything else because SetEvent and SetProjectComboBox use the controls
			// and imgCollection created here.
			this.InitializeComponent();

			this._app = app;
			this._dock = dock;

			this._loc = LocalizerUtil.GetMenuLocalizer();

			// Created before SetProjectComboBox, which clears and refills it through SetBuildList.
			this._designsPerBuildList = new Dictionary<string, Lemonade.Pair<List<string>, List<string>>>();
			this._buildListDbs = new List<BuildListDB>();


			// The designer adds one item from resources, so the domain becomes the second item and
			// index 1 selects it; rptDoc.Company later takes the combo box text.
			this.companyComboBox.Properties.Items.Add(AccessConfiguration.Domain);
			this.companyComboBox.SelectedIndex = 1;

			this.SetEvent();

			this.SetProjectComboBox(app.ProjectTree.SelectedProjectId);
		}

		private void SetEvent()
		{
			// Right-click menus are built in code: a refresh entry on the project combo box and
			// rename and delete entries on the build list box.
			ContextMenuStrip cb_project_contextMenu = new ContextMenuStrip();

			ToolStripMenuItem cb_project_item_refresh = new ToolStripMenuItem();
			cb_project_item_refresh.Text = this._loc.GetCaption(MenuStrings.Refresh);
			cb_project_item_refresh.Click += new EventHandler(this.RefreshItem_Click);
			// Index 3 is the refresh image that InitializeComponent inserts into imgCollection.
			cb_project_item_refresh.Image = this.imgCollection.Images[3];

			cb_project_contextMenu.Items.AddRange(new ToolStripItem[] { cb_project_item_refresh });

			this.Cb_project.ContextMenuStrip = cb_project_contextMenu;

			ContextMenuStrip lsb_contextMenu = new ContextMenuStrip();

			ToolStripMenuItem lsb_item_ChangeName = new ToolStripMenuItem();
			lsb_item_ChangeName.Text = this._loc.GetCaption(MenuStrings.Rename);
			lsb_item_ChangeName.Click += new EventHandler(this.ChangeBuildListName_Click);

			ToolStripMenuItem lsb_item_Delete = new ToolStripMenuItem();
			lsb_item_Delete.Text = this._loc.GetCaption(MenuStrings.Delete);
			lsb_item_Delete.Click += new EventHandler(this.DeleteBuildList_Click);

			lsb_contextMenu.Items.AddRange(new ToolStripItem[] { lsb_item_ChangeName, lsb_item_Delete});

			this.Lsb_BuildList.ContextMenuStrip = lsb_contextMenu;
		}

		/// <summary>
		/// Refills the project combo box from the open projects and selects selectProjectId, or the
		/// map's first key when none is given. It then loads designs, rules and build lists for
		/// that project. When no project is open it returns after clearing the items and leaves
		/// _project as it was.
		/// </summary>
		private void SetProjectComboBox(string selectProjectId = "")
		{
			this.Cb_project.Properties.Items.Clear();

			Dictionary<string, ProjectDB> projectMap = this._app.ProjectTree.OpenProjectMap();
			if (projectMap == null || projectMap.Count == 0) return;

			List<ProjectDB> projectDBs = new List<ProjectDB>(projectMap.Values);
			// Orders the combo box by SortProject; the selected index is found afterwards by id
			// because sorting moves items.
			projectDBs.Sort(new Comparison<ProjectDB>(this.SortProject));

			foreach (ProjectDB projectDB in projectDBs)
			{
				this.Cb_project.Properties.Items.Add(new ProjectInfo(projectDB.Id, projectDB.Name));
			}

			string prjId = selectProjectId;
			if (string.IsNullOrEmpty(prjId)) prjId = projectMap.Keys.First();
			// An id that is not among the open projects leaves the combo box unselected and the
			// trees untouched.
			if (!projectMap.ContainsKey(prjId)) return;

			this._project = projectMap[prjId];

			int selIdx = 0;
			foreach (ProjectInfo info in this.Cb_project.Properties.Items)
			{
				if (info.Id.Equals(prjId)) { break; }
				else { selIdx++; }
			}

			this.Cb_project.SelectedIndex = selIdx;

			this.SetDesignTreeList();
			this.SetDrcTreeList();
			// Selects the first build list, if any, and re-checks the design tree to match it.
			this.SetBuildList(0);
		}

		/// <summary>
		/// 두 project 의 이름에 모두 숫자가 포함되어 있는 경우에는, 첫 번째 숫자로 크기를 비교한다.
		/// 그렇지 않은 경우에는 C#의 String method 함수(compare: Return Value - 0, -1, 1)를 태워 크기를 비교한다.
		/// </summary>
		/// <param name="p1"></param>
		/// <param name="p2"></param>
		/// <returns></returns>
		private int SortProject(ProjectDB p1, ProjectDB p2)
		{
			// The pattern has no capture groups, so Groups holds only the whole match and
			// str1/str2 end up as the first signed integer in each name. For example, "Car-12"
			// against "Car 3" compares -12 with 3, so "Car-12" sorts first. If only one name holds
			// a number, the names are compared as plain strings.
			Regex regex = new Regex(@"-?\d+");

			Match m1 = regex.Match(p1.Name);
			Match m2 = regex.Match(p2.Name);

			if (m1.Success && m2.Success)
			{
				string str1 = string.Empty;
				string str2 = string.Empty;

				foreach (var v in m1.Groups) str1 += v;
				foreach (var v in m2.Groups) str2 += v;

				double val1 = double.Parse(str1);

				return val1.CompareTo(double.Parse(str2));
			}
			else return p1.Name.CompareTo(p2.Name);
		}

		/// <summary>
		/// Reads the current project's designs into _designMap and shows them as children of one
		/// root node whose Tag is "Parent". Other methods find this root by that tag. All designs
		/// start checked.
		/// </summary>
		private void SetDesignTreeList()
		{
			if (this._project == null) return;

			bool isAccessFail = false;
			// The designs are read where the diagram commands store them: the project's collection of the active module's database.
			string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
			this._designMap = NetObjGetter.FindDocuments<DesignDB>(dbName, NetDataPkg.CollectionNames.Project, this._project.Id, "DesignDB", out isAccessFail);

			// On access failure the tree is left as it was.
			if (isAccessFail) return;
			if (this.TreeList_Designs.Nodes.Count != 0) this.TreeList_Designs.ClearNodes();

			TreeListNode parentNode = this.TreeList_Designs.AppendNode(null, null);

			parentNode.SetValue("ID", this._project.Id);
			parentNode.SetValue("Name", this._project.Name);
			parentNode.Tag = "Parent";

			// The filter keeps every entry, so this is the full list of designs, which
			// ProjectManagerUtil.SortDiagram then orders in place.
			List<DesignDB> designDBs = this._designMap.Where(c => this._designMap.ContainsKey(c.Key)).Select(d => d.Value).ToList();

			ProjectManagerUtil.SortDiagram(designDBs);

			foreach (DesignDB designDB in designDBs)
			{
				TreeListNode childNode = this.TreeList_Designs.AppendNode(null, parentNode);

				childNode.SetValue("ID", designDB.Id);
				childNode.SetValue("Name", designDB.Name);
				// Tags "Parent" and "Child" are what GetCheckDataOnTreeList, SetTreeListCheckState
				// and DeleteNameWithBuildList search for.
				childNode.Tag = "Child";
			}

			this.TreeList_Designs.BestFitColumns();
			parentNode.ExpandAll();
			parentNode.CheckAll();
		}

		/// <summary>
		/// Built only once. Because of the early return, switching projects keeps the existing rule
		/// nodes and whatever the user checked.
		/// </summary>
		private void SetDrcTreeList()
		{
			if (this.TreeList_DesignRules.Nodes.Count != 0) return;

			// State images come from imgCollection: index 0 for category nodes, 1 for
			// UseObsoleteOpt and 2 for every other rule.
			this.TreeList_DesignRules.StateImageList = this.imgCollection;

			Dictionary<DrcResultType, List<string>> drcMap = this.GetDrcMap();

			foreach (DrcResultType resultType in drcMap.Keys)
			{
				TreeListNode parentNode = this.TreeList_DesignRules.AppendNode(null, null);

				parentNode.SetValue("ID", resultType);
				parentNode.SetValue("Item", resultType.ToString());
				parentNode.Tag = "Parent";
				parentNode.StateImageIndex = 0;

				TreeListNode childNode = null;
				foreach (string interferenceRule in drcMap[resultType])
				{
					childNode = this.TreeList_DesignRules.AppendNode(null, parentNode);

					childNode.SetValue("ID", interferenceRule);
					childNode.SetValue("Item", interferenceRule);
					childNode.Tag = "Child";

					if (interferenceRule == DrcList.UseObsoleteOpt) childNode.StateImageIndex = 1;
					else childNode.StateImageIndex = 2;
				}

				parentNode.ExpandAll();
				parentNode.CheckAll();
			}

			// Forces the tree to finish initializing so that BestFitColumns can measure the added
			// nodes.
			this.TreeList_DesignRules.ForceInitialize();
			this.TreeList_DesignRules.BestFitColumns();
		}

		/// <summary>
		/// One entry for every DrcResultType value, in enum order; a value matched by none of the
		/// branches below still gets an empty list and shows as a category with no rules.
		/// </summary>
		private Dictionary<DrcResultType, List<string>> GetDrcMap()
		{
			Dictionary<DrcResultType, List<string>> drcMap = new Dictionary<DrcResultType, List<string>>();

			foreach (DrcResultType enumProp in Enum.GetValues(typeof(DrcResultType)))
			{
				drcMap.Add(enumProp, new List<string>());

				if (enumProp == DrcResultType.Connectivity)
				{
					drcMap[enumProp].Add(DrcList.UnConnPlug);
					drcMap[enumProp].Add(DrcList.UnConnSplice);
					drcMap[enumProp].Add(DrcList.UnConnWire);
				}

				if (enumProp == DrcResultType.Consistency)
				{
					drcMap[enumProp].Add(DrcList.NotSetUpNumberInLibrary);
					drcMap[enumProp].Add(DrcList.UseObsoleteOpt);
					drcMap[enumProp].Add(DrcList.InCompatibleConn);
					drcMap[enumProp].Add(DrcList.NotExistLibrary);
				}

				if (enumProp == DrcResultType.Custom)
				{
					drcMap[enumProp].Add(DrcList.ConnWireHarnessCompare);
					drcMap[enumProp].Add(DrcList.ConnWireHarnessSetUp);
					drcMap[enumProp].Add(DrcList.InlineWireColorCsa);
					drcMap[enumProp].Add(DrcList.InlineWireMaterial);
					drcMap[enumProp].Add(DrcList.InlinePinToPin);
					drcMap[enumProp].Add(DrcList.SpliceWireDiffHarness);
					drcMap[enumProp].Add(DrcList.SpliceWireDiffColor);
					drcMap[enumProp].Add(DrcList.SpliceWireOptionRange);
					drcMap[enumProp].Add(DrcList.SpliceWireSquareRange);
				}

				if (enumProp == DrcResultType.Naming)
				{
					drcMap[enumProp].Add(DrcList.DupNames);
				}
				if (enumProp == DrcResultType.ElectricDevice)
				{
					drcMap[enumProp].Add(DrcList.DuplicateElectricDevPinName);
					drcMap[enumProp].Add(DrcList.DuplicateElectricDevLocation);
					drcMap[enumProp].Add(DrcList.ElectricDevPinMapping);
					drcMap[enumProp].Add(DrcList.ElectricDevPinToWireNetConnection);
					drcMap[enumProp].Add(DrcList.ElectricDevPinToPowerGroundConnection);
					drcMap[enumProp].Add(DrcList.ElectricDevToLibraryConnection);
				}
				if (enumProp == DrcResultType.Net)
				{
					drcMap[enumProp].Add(DrcList.DuplicateNetName);
					drcMap[enumProp].Add(DrcList.NetToDrivingSourceConnection);
					drcMap[enumProp].Add(DrcList.NetToPinConnection);
					drcMap[enumProp].Add(DrcList.NetUnconnected);
					drcMap[enumProp].Add(DrcList.NetDifferentThickness);
				}
			}

			return drcMap;
		}

		/// <summary>
		/// Toggles between Checked and Unchecked only; a node that was Indeterminate becomes
		/// Checked.
		/// </summary>
		private void TreeLists_BeforeCheckNode(object sender, CheckNodeEventArgs e)
		{
			e.State = e.PrevState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
		}

		/// <summary>
		/// Shared by both tree lists: pushes the new state down to all descendants, then recomputes
		/// each ancestor up to the root.
		/// </summary>
		private void TreeLists_AfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
		{
			this.SetCheckedChildNodes(e.Node);
			this.SetCheckedParentNodes(e.Node);
		}

		/// <summary>
		/// Recursive, depth first; every descendant ends with exactly the clicked node's state.
		/// </summary>
		private void SetCheckedChildNodes(TreeListNode node)
		{
			for (int i = 0; i < node.Nodes.Count; i++)
			{
				node.Nodes[i].CheckState = node.CheckState;
				this.SetCheckedChildNodes(node.Nodes[i]);
			}
		}

		/// <summary>
		/// A parent becomes Indeterminate as soon as one child differs from the node's state;
		/// otherwise it takes that state. For example, checking the last unchecked child of three
		/// makes the parent Checked. The step repeats upward until a node with no parent is
		/// reached.
		/// </summary>
		private void SetCheckedParentNodes(TreeListNode node)
		{
			if (node.ParentNode != null)
			{
				bool b = false;
				CheckState checkState;

				for (int i = 0; i < node.ParentNode.Nodes.Count; i++)
				{
					checkState = node.ParentNode.Nodes[i].CheckState;

					if (!node.CheckState.Equals(checkState))
					{
						b = !b;
						break;
					}
				}

				node.ParentNode.CheckState = b ? CheckState.Indeterminate : node.CheckState;

				this.SetCheckedParentNodes(node.ParentNode);
			}
		}

		/// <summary>
		/// Hover highlight for the report check boxes: a green background and 12 point font while
		/// the mouse moves over them, restored to transparent and 9 point on leave.
		/// </summary>
		private void CheckEdits_MouseMove(object sender, MouseEventArgs e)
		{
			CheckEdit c = sender as CheckEdit;

			c.BackColor = Color.FromArgb(199, 230, 200);
			c.Font = new Font(this.Font.FontFamily, 12);
		}

		private void CheckEdits_MouseLeave(object sender, EventArgs e)
		{
			CheckEdit c = sender as CheckEdit;

			c.BackColor = Color.Transparent;
			c.Font = new Font(this.Font.FontFamily, 9);
		}

		/// <summary>
		/// Selecting a build list rewrites the design tree's checks to that list's designs.
		/// </summary>
		private void Lsb_BuildList_SelectedIndexChanged(object sender, EventArgs e)
		{
			ListBoxControl lsb = sender as ListBoxControl;
			if (lsb == null) return;

			int selIdx = lsb.SelectedIndex;
			if (selIdx == -1) return;

			this.SetTreeListCheckState(selIdx);
		}

		/// <summary>
		/// Delete removes the selected build list and F2 renames it, the same actions as the
		/// context menu.
		/// </summary>
		private void Lsb_BuildList_KeyDown(object sender, KeyEventArgs e)
		{
			ListBoxControl lsb = sender as ListBoxControl;
			if (lsb != null && lsb.SelectedItem != null && lsb.SelectedIndex != -1)
			{
				string selName = lsb.SelectedItem.ToString();
				int idx = lsb.SelectedIndex;

				if (e.KeyCode == Keys.Delete) this.DeleteNameWithBuildList(idx, selName);
				else if (e.KeyCode == Keys.F2) this.ChangeNameWithBuildList(idx, selName);
			}
		}

		/// <summary>
		/// Shows the context menu at the cursor on right click.
		/// </summary>
		private void Lsb_BuildList_MouseDown(object sender, MouseEventArgs e)
		{
			ListBoxControl lsb = sender as ListBoxControl;
			if (lsb == null) return;

			if (e.Button == MouseButtons.Right)
				lsb.ContextMenuStrip.Show(lsb, lsb.PointToClient(Cursor.Position));
		}

		private void DeleteBuildList_Click(object sender, EventArgs e)
		{
			int selIdx = this.Lsb_BuildList.SelectedIndex;
			object selItem = this.Lsb_BuildList.SelectedItem;

			if (selIdx == -1) return;
			if (selItem == null) return;

			this.DeleteNameWithBuildList(selIdx, selItem.ToString());
		}

		/// <summary>
		/// index is the list box position, and selName is the key into _designsPerBuildList and
		/// names the list whose position in the project's build list map is removed. The local project is changed before sending, and the build
		/// list delete and project update go out in one message.
		/// </summary>
		private void DeleteNameWithBuildList(int index, string selName)
		{
			// The name is turned into a position in the project's build list map through the
			// cached _buildListDbs; an unknown name gives -1.
			int mapIdx = this.FindBuildListMapIndex(selName);
			string buildListId = this._project.FindIdInBuildListMap(mapIdx);
			if (string.IsNullOrEmpty(buildListId)) return;

			// The local map and project are changed before the message is sent.
			this._designsPerBuildList.Remove(selName);
			this._project.RemoveBuildListMap(mapIdx);

			NetMessage msg = new NetMessage(AccessConfiguration.User);
			// Build lists and the project record go to the CadIntegrationReport database's Designs
			// collection, which is not the place designs are read from.
			string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfiguration.Domain, Apps.CadIntegrationReport.ToString());

			// 빌드리스트 삭제
			NetObjAdder.AddDeleteDoc(msg, dbName, NetDataPkg.CollectionNames.Designs, buildListId);

			// 프로젝트 갱신
			NetObjAdder.AddUpdateContent(msg, dbName, NetDataPkg.CollectionNames.Designs, this._project);

			bool isAccessFail = false;
			NetMessage resultMsg = NetObjUtil.Send(msg, true, out isAccessFail);

			if (resultMsg != null)
			{
				// After the last build list is gone, nothing is selected and every design is
				// checked again, as on first load.
				if (this._designsPerBuildList.Count == 0)
				{
					index = -1;

					var parentNodes = this.TreeList_Designs.Nodes.Where(c => c.Tag.Equals("Parent"));
					if (parentNodes == null) return;

					TreeListNode parentNode = parentNodes.First();
					parentNode.CheckAll();
				}

				// Refreshes _buildListDbs from the server and then rebuilds the list box at the
				// old position, or with no selection when none remain.
				this.BuildListDBRefresh();
				this.SetBuildList(index);
			}
		}

		// Position in the project's build list map of the list shown under selName.
		private int FindBuildListMapIndex(string selName)
		{
			// The first cached build list with that name is used; -1 when none matches.
			BuildListDB buildListDb = this._buildListDbs.FirstOrDefault(b => b.Name == selName);
			if (buildListDb == null) return -1;
			return this._project.BuildListIds.IndexOf(buildListDb.Id);
		}

		/// <summary>
		/// Replaces _buildListDbs with the build lists currently listed in the project, fetched
		/// from the server.
		/// </summary>
		private void BuildListDBRefresh()
		{
			if (this._buildListDbs == null) this._buildListDbs = new List<BuildListDB>();

			string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfiguration.Domain, Apps.CadIntegrationReport.ToString());
			var buildListMap = NetObjGetter.FindDocuments<BuildListDB>(dbName, NetDataPkg.CollectionNames.Designs, this._project.BuildListIds);

			this._buildListDbs = new List<BuildListDB>(buildListMap.Values);
		}

		private void ChangeBuildListName_Click(object sender, EventArgs e)
		{
			int selIdx = this.Lsb_BuildList.SelectedIndex;
			object selItem = this.Lsb_BuildList.SelectedItem;

			if (selIdx == -1) return;
			if (selItem == null) return;

			this.ChangeNameWithBuildList(selIdx, selItem.ToString());
		}

		private void ChangeNameWithBuildList(int index, string selName)
		{
			string buildListId = this._project.FindIdInBuildListMap(this.FindBuildListMapIndex(selName));
			if (string.IsNullOrEmpty(buildListId)) return;

			// The editor receives every other build list, leaving out the one being renamed.
			var buildLists = this._buildListDbs.Where(b => b.Name != selName);
			if (buildLists == null) return;

			FrmNameEditor nameEditor = new FrmNameEditor(selName, buildLists.ToList());
			nameEditor.ShowDialog();

			// 변경이 없을 경우 빈 문자열
			if (string.IsNullOrEmpty(nameEditor.ChgName)) return;

			string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfiguration.Domain, Apps.CadIntegrationReport.ToString());
			// The build list is fetched again from the server and renamed there, instead of
			// renaming the cached copy.
			var buildListDb = NetObjGetter.FindDocument<BuildListDB>(dbName, NetDataPkg.CollectionNames.Designs, buildListId);

			if (buildListDb == null) return;

			buildListDb.Name = nameEditor.ChgName;

			NetMessage msg = new NetMessage(AccessConfiguration.User);
			NetObjAdder.AddUpdateContent(msg, dbName, NetDataPkg.CollectionNames.Designs, buildListDb);

			bool isAccessFail = false;
			NetMessage resultMsg = NetObjUtil.Send(msg, true, out isAccessFail);

			if (resultMsg != null)
			{
				// Rebuilds the list box and keeps the same position selected.
				this.SetBuildList(index);
			}
		}

		/// <summary>
		/// Creates a new build list from the checked designs unless an existing list has the same
		/// set of designs. The new list and the project's updated id list are saved in one message.
		/// </summary>
		private void Btn_BuildList_Click(object sender, EventArgs e)
		{
			string prjId = this._project.Id;

			List<TreeListNode> selDesignNodes = this.GetCheckDataOnTreeList();
			// Null means the design tree has no root node.
			if (selDesignNodes == null) return;

			if (selDesignNodes.Count == 0)
			{
				XtraMessageBox.Show(
					this._app.Localizer.GetCaption(MenuStrings.OutputSelectDesignListMessage),
					this._app.Localizer.GetCaption(MenuStrings.Notice),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);

				return;
			}

			// BuildList의 ChildList가 동일할 경우, 새로운 BuildList 생성 불가능
			string distName = this.IsExistSameBuildList(this._buildListDbs, selDesignNodes);

			if (!string.IsNullOrEmpty(distName))
			{
				XtraMessageBox.Show(
						this._app.Localizer.GetCaption(MenuStrings.OutputSameBuildListNameGenerateError) + " " + "['" + distName + "']",
						this._app.Localizer.GetCaption(MenuStrings.Notice),
						MessageBoxButtons.OK, MessageBoxIcon.Warning);

				return;
			}

			// BuildList 하나만 따로 뽑아서 클래스 정의
			BuildListDB addBuildListDb = new BuildListDB(prjId);

			foreach (TreeListNode node in selDesignNodes)
			{
				// The ID column holds design ids as strings; nodes without one are skipped.
				string designId = (string)node[node.TreeList.Columns["ID"]];
				if (designId == null) continue;

				addBuildListDb.DesignIds.Add(designId.ToString());
			}

			int seqNum = 1;
			// Numbers continue from the highest existing sequence number, not from the count. For
			// example, lists numbered 1 and 3 give "BuildList 4"; with no lists the name is
			// "BuildList 1".
			if (this._buildListDbs.Count != 0) seqNum = this._buildListDbs.Max(c => c.SequenceNumber) + 1;
			addBuildListDb.Name = "BuildList " + seqNum.ToString();
			addBuildListDb.SequenceNumber = seqNum;

			// 생성한 Id를 ProjectDB의 BuildListId에 Add
			this._project.AddBuildListMap(addBuildListDb.Id);

			NetMessage msg = new NetMessage(AccessConfiguration.User);
			string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfiguration.Domain, Apps.CadIntegrationReport.ToString());

			// Save - BuildListDB
			NetObjAdder.AddSaveSzDoc(msg, dbName, NetDataPkg.CollectionNames.Designs, addBuildListDb, "BuildListDB", prjId);

			// Update - ProjectDB(BuildListId Add)
			NetObjAdder.AddUpdateContent(msg, dbName, NetDataPkg.CollectionNames.Designs, this._project);

			bool isAccessFail = false;
			NetMessage resultMsg = NetObjUtil.Send(msg, true, out isAccessFail);

			// Rebuilds the list box without selecting anything, so the design tree keeps the
			// user's current checks.
			if (resultMsg != null) this.SetBuildList(-1);
		}

		/// <summary>
		/// Runs the rule check only when the selected build list holds at least one known design;
		/// otherwise a message goes to the output window.
		/// </summary>
		private void Btn_RuleCheck_Click(object sender, EventArgs e)
		{
			if (this.Lsb_BuildList.SelectedItem == null)
			{
				XtraMessageBox.Show(
					this._app.Localizer.GetCaption(MenuStrings.OutputSelectBuildListMessage),
					this._app.Localizer.GetCaption(MenuStrings.Notice),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);

				return;
			}

			string selBuildName = this.Lsb_BuildList.SelectedItem.ToString();

			// The list box text is the key into _designsPerBuildList.
			if (!this._designsPerBuildList.ContainsKey(selBuildName)) return;
			List<string> dgnIdsPerBuildList = this._designsPerBuildList[selBuildName].FirstItem;

			if (dgnIdsPerBuildList == null) this._app.AppendOutputTxt(MenuStrings.OutputSelectBuildListZeroDesign);
			else if (dgnIdsPerBuildList.Count == 0) this._app.AppendOutputTxt(MenuStrings.OutputSelectBuildListZeroDesign);
			else this.ExecuteDesignRuleCheck();
		}

		/// <summary>
		/// Builds the list of report types from the check boxes and offers to save changed open
		/// designs. It then asks a Yes/No/Cancel question: Yes runs the design rule check instead,
		/// No generates the reports, and Cancel does nothing.
		/// </summary>
		private void Btn_Report_Click(object sender, EventArgs e)
		{
			if (this.Lsb_BuildList.SelectedItem == null)
			{
				XtraMessageBox.Show(
					this._app.Localizer.GetCaption(MenuStrings.OutputSelectBuildListMessage),
					this._app.Localizer.GetCaption(MenuStrings.Notice),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);

				return;
			}

			string selBuildName = this.Lsb_BuildList.SelectedItem.ToString();

			if (!this._designsPerBuildList.ContainsKey(selBuildName)) return;
			List<string> dgnIdsPerBuildList = this._designsPerBuildList[selBuildName].FirstItem;

			if (dgnIdsPerBuildList == null || dgnIdsPerBuildList.Count == 0)
			{
				this._app.AppendOutputTxt(MenuStrings.OutputSelectBuildListZeroDesign);
				return;
			}

			List<ReportType> execReportTypes = new List<ReportType>();
			if (this.ChkE_ConnectorList.Checked) execReportTypes.Add(ReportType.ConnectorList);
			if (this.ChkE_NetList.Checked) execReportTypes.Add(ReportType.NetList);
			if (this.ChkE_ElectricDevice.Checked) execReportTypes.Add(ReportType.ElectricDeviceList);
			if (this.ChkE_OptionList.Checked) execReportTypes.Add(ReportType.OptionList);
			if (this.ChkE_SymbolDrawing.Checked) execReportTypes.Add(ReportType.SymbolDrawing);
			if (this.ChkE_WireList.Checked) execReportTypes.Add(ReportType.WireList);
			if (this.ChkE_WireListWithDevice.Checked) execReportTypes.Add(ReportType.WireListWithDevice);

			if (execReportTypes.Count != 0)
			{
				// The save prompt comes before the report so the report reads stored design data;
				// a refused save stops here.
				bool isPostProcess = this.SaveDesigns(dgnIdsPerBuildList);
				if (!isPostProcess) return;
			}
			else
			{
				XtraMessageBox.Show(
					this._app.Localizer.GetCaption(MenuStrings.OutputSelectReportTypeMessage),
					this._app.Localizer.GetCaption(MenuStrings.Notice),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);

				return;
			}

			if (string.IsNullOrEmpty(this._project.Id) || execReportTypes.Count == 0 || dgnIdsPerBuildList == null || dgnIdsPerBuildList.Count == 0) return;

			string str = this._app.Localizer.GetCaption(MenuStrings.DisplayPreviewDocumentMessage);

			DialogResult result = XtraMessageBox.Show(
				str, string.Empty,
				MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

			if (result == DialogResult.Yes) this.ExecuteDesignRuleCheck();
			else if (result == DialogResult.No) this.ExecuteReport(selBuildName, dgnIdsPerBuildList, execReportTypes);
		}

		private void ExecuteReport(string _buildName, List<string> designIds, List<ReportType> excuteReportTypes)
		{
			// Any splash form already open is closed first, because only one can be shown at a
			// time.
			if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
			SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);

			SplashScreenManager.Default.SetWaitFormDescription(this._loc.GetCaption(MenuStrings.ReportMessage));

			ReportDocument rptDoc = new ReportDocument(this._app, this._project.Id, _buildName, designIds, excuteReportTypes);

			// Fills rptDoc through ReportFindHelper before the option values below are set on it.
			ReportFindHelper.GetReportDocument(rptDoc);

			if (rptDoc == null)
			{
				if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false);
				return;
			}

			rptDoc.Company = this.companyComboBox.Text;
			// The settings taken from each radio group are the Value of its selected item, not its
			// caption; a null Value leaves that rptDoc setting unchanged.
			var sz =  this.squareGroup.Properties.Items[this.squareGroup.SelectedIndex].Value;
			if (sz != null)	rptDoc.SquareValue = sz.ToString();

			var srt = this.sortGroup.Properties.Items[this.sortGroup.SelectedIndex].Value;
			if (srt != null) rptDoc.SortValue = srt.ToString();

			var bck = this.colorGroup.Properties.Items[this.colorGroup.SelectedIndex].Value;
			if (bck != null) rptDoc.BackgroundValue = bck.ToString();

			// The splash is closed before StandardReport.Run so that the report UI is not covered
			// by the wait form.
			if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false);
			StandardReport cmd = new StandardReport();
			cmd.Run(this._app, rptDoc);
		}

		/// <summary>
		/// Public entry for the rule check on the selected build list, also reached from the report
		/// dialog's Yes answer. It saves changed designs, collects checked rules by category, loads
		/// the design data and runs a DrcExecutor behind a progress dialog.
		/// </summary>
		public void ExecuteDesignRuleCheck()
		{
			object selBuildName = this.Lsb_BuildList.SelectedItem;

			if (selBuildName == null)
			{
				XtraMessageBox.Show(
					this._app.Localizer.GetCaption(MenuStrings.OutputSelectBuildListMessage),
					this._app.Localizer.GetCaption(MenuStrings.Notice),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);

				return;
			}

			string buildName = selBuildName.ToString();

			if (!this._designsPerBuildList.ContainsKey(buildName)) return;
			List<string> designIdsPerBuildList = this._designsPerBuildList[buildName].FirstItem;

			if (designIdsPerBuildList == null || designIdsPerBuildList.Count == 0) return;

			bool isPostProcess = this.SaveDesigns(designIdsPerBuildList);
			if (!isPostProcess) return;

			// Only categories that are checked or partly checked appear, each with its checked
			// rules.
			Dictionary<DrcResultType, List<string>> drcMap = this.GetDrcCheckMap();

			if (drcMap == null || drcMap.Count == 0)
			{
				XtraMessageBox.Show(
					this._app.Localizer.GetCaption(MenuStrings.OutputSelectDrcMessage),
					this._app.Localizer.GetCaption(MenuStrings.Notice),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);

				return;
			}

			if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
			SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
			SplashScreenManager.Default.SetWaitFormDescription(this._loc.GetCaption(MenuStrings.ReportMessage));

			DrcDocument document = ReportFindHelper.GetDrcDocument(this._app, this._project.Id, designIdsPerBuildList);
			if (document == null) return;

			// Integer division runs first, so each category's share of 100 is rounded down. For
			// example, with 3 categories the value is 33.0, and with 6 categories it is 16.0.
			document.progressVal = (double)(100 / drcMap.Keys.Count);

			if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false);

			DrcExecutor drcExec = new DrcExecutor(document, drcMap, this._dock, this._app) { Type = ReportType.DRC };
			// The progress dialog gets the executor as its only report and is shown modally;
			// Create runs once the dialog closes.
			FrmDrcProgress progress = new FrmDrcProgress(this._app, null) { _reports = new List<AboveReport>() { drcExec } };

			progress.ShowDialog();

			drcExec.Create();
		}

		private void Cb_project_MouseDown(object sender, MouseEventArgs e)
		{
			ComboBoxEdit cb = sender as ComboBoxEdit;

			if (cb == null) return;

			if (e.Button == MouseButtons.Right)
				cb.ContextMenuStrip.Show(cb, cb.PointToClient(Cursor.Position));
		}

		/// <summary>
		/// Reloads designs, rules and build lists for the chosen project. The project is looked up
		/// again in the open project map by the item's id.
		/// </summary>
		private void Cb_project_SelectedIndexChanged(object sender, EventArgs e)
		{
			int selIdx = this.Cb_project.SelectedIndex;
			if (selIdx == -1) return;

			ProjectInfo prjInfo = this.Cb_project.Properties.Items[selIdx] as ProjectInfo;

			Dictionary<string, ProjectDB> projectMap = this._app.ProjectTree.OpenProjectMap();
			this._project = projectMap[prjInfo.Id];

			this.SetDesignTreeList();
			this.SetDrcTreeList();
			this.SetBuildList(0);
		}

		private void RefreshItem_Click(object sender, EventArgs e)
		{
			this.SetProjectComboBox();
		}

		private void _ToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			if (e.SelectedControl is TreeList)
			{
				TreeList ctrl = (TreeList)e.SelectedControl;
				TreeListHitInfo hi = ctrl.CalcHitInfo(e.ControlMousePosition);

				if (hi.HitInfoType == HitInfoType.Cell)
				{
					TreeListNode node = hi.Node;
					TreeListColumn col = hi.Column;
				}
			}
		}

        /// <summary>
        /// Runs a BuildListTreeProcessor over every design node and returns the nodes it collected
        /// as checked; returns null when there is no root.
        /// </summary>
        private List<TreeListNode> GetCheckDataOnTreeList()
        {
            var nodes = this.TreeList_Designs.Nodes.Where(c => c.Tag.Equals("Parent"));
            if (nodes == null || nodes.Count() == 0) return null;

            var rootNode = nodes.First();

            BuildListTreeProcessor treeProcessor = new BuildListTreeProcessor(rootNode);
            this.TreeList_Designs.NodesIterator.DoOperation(treeProcessor);
            return treeProcessor.CheckedNodes;
        }

        /// <summary>
        /// Returns the name of the first existing build list whose designs exactly match the
        /// selected ones, or an empty string when none does. Only lists with the same design count
        /// are considered. For example, selecting A and B matches a list holding B and A, because
        /// both ids are found and the count of 2 equals the selection.
        /// </summary>
        private string IsExistSameBuildList(IList<BuildListDB> buildDBs, List<TreeListNode> selDesignNodes)
        {
            Dictionary<string, string> tempNames = new Dictionary<string, string>();
            Dictionary<string, List<bool>> tempCheck = new Dictionary<string, List<bool>>();

            int dgnCount = selDesignNodes.Count;

            foreach (BuildListDB buildDB in buildDBs)
            {
                if (buildDB.DesignIds == null || buildDB.DesignIds.Count == 0) continue;
                // A list whose name has already been seen is not examined again.
                if (tempNames.ContainsKey(buildDB.Name) || dgnCount != buildDB.DesignIds.Count) continue;

                tempNames.Add(buildDB.Name, buildDB.Name);

                foreach (TreeListNode node in selDesignNodes)
                {
                    var dgnId = node.GetValue("ID");

                    if (buildDB.DesignIds.Contains<object>(dgnId))
                    {
                        if (!tempCheck.ContainsKey(buildDB.Name)) tempCheck.Add(buildDB.Name, new List<bool>() { true });
                        else tempCheck[buildDB.Name].Add(true);
                    }
                }
            }

            var distName = string.Empty;

            foreach (string key in tempCheck.Keys)
            {
                // A list qualifies when every selected design id is among its ids; since the
                // counts are equal, the sets are then the same.
                int trueCount = tempCheck[key].Where(b => b == true).Count();

                if (trueCount == dgnCount)
                {
                    distName = key;
                    break;
                }
            }

            return distName;
        }

        /// <summary>
        /// Rebuilds _buildListDbs, _designsPerBuildList and the list box from the project's build
        /// list ids, then applies position idx to the design tree. An idx of -1 leaves the tree's
        /// checks alone.
        /// </summary>
        private void SetBuildList(int idx)
		{
			if (this._project == null) return;

			this._designsPerBuildList.Clear();
			this._buildListDbs.Clear();

            // Clearing is marshalled to the UI thread when called from another thread.
            if (this.Lsb_BuildList.InvokeRequired)
                this.Lsb_BuildList.Invoke(new MethodInvoker(() => {
					this.Lsb_BuildList.Items.Clear();
				}));
            else
                this.Lsb_BuildList.Items.Clear();

            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfiguration.Domain, Apps.CadIntegrationReport.ToString());
			var buildListMap = NetObjGetter.FindDocuments<BuildListDB>(dbName, NetDataPkg.CollectionNames.Designs, this._project.BuildListIds);

			foreach (KeyValuePair<string, BuildListDB> item in buildListMap)
			{
				BuildListDB uiBuildList = item.Value;
				this._buildListDbs.Add(uiBuildList);

				// A list with an empty or already used name is cached in _buildListDbs but gets no
				// map entry and no list box item.
				if (string.IsNullOrEmpty(uiBuildList.Name) || this._designsPerBuildList.ContainsKey(uiBuildList.Name)) continue;

				this._designsPerBuildList.Add(uiBuildList.Name, new Lemonade.Pair<List<string>, List<string>>
				{
					//FirstItem means an firstkey of DesignIds and SecondItem means a designName
					FirstItem = new List<string>(),
					SecondItem = new List<string>()
				});

				foreach (string dgnId in uiBuildList.DesignIds)
				{
					// Ids of designs not in the current project's _designMap are dropped. A design
					// named "Main" is shown as "[Main]".
					if (this._designMap.ContainsKey(dgnId))
					{
						string dgnName = "[" + this._designMap[dgnId].Name + "]";

						this._designsPerBuildList[uiBuildList.Name].FirstItem.Add(dgnId);
						this._designsPerBuildList[uiBuildList.Name].SecondItem.Add(dgnName);
					}
				}

				this.Lsb_BuildList.Items.Add(uiBuildList.Name);
			}

            this.SetTreeListCheckState(idx);
        }

		/// <summary>
		/// Checks exactly the root's children whose ids belong to build list position idx, unchecks
		/// the rest, then sets the root from the result. With 2 of 5 checked the root becomes
		/// Indeterminate.
		/// </summary>
		private void SetTreeListCheckState(int idx)
		{
            if (idx == -1) return;

            var item = this.Lsb_BuildList.GetItem(idx) as string;
            
            if (string.IsNullOrEmpty(item)) return;
			if (!this._designsPerBuildList.ContainsKey(item)) return;

			List<string> dgnIdsPerBuildList = this._designsPerBuildList[item].FirstItem;

			var parentNodes = this.TreeList_Designs.Nodes.Where(c => c.Tag.Equals("Parent"));
			if (parentNodes == null || parentNodes.Count() == 0) return;

			TreeListNode parentNode = parentNodes.First();

			for (int i = 0; i < parentNode.Nodes.Count; i++)
			{
				object val = parentNode.Nodes[i].GetValue("ID");
				if (val == null) continue;

				if (dgnIdsPerBuildList.Contains(val.ToString()))
				{
					parentNode.Nodes[i].CheckState = CheckState.Checked;
				}
				else
				{
					parentNode.Nodes[i].CheckState = CheckState.Unchecked;
				}
			}

			var checkedNodes = parentNode.Nodes.Where(c => c.CheckState == CheckState.Checked);

			//하나라도 없으면 parent 노드 Uncheck
			if (checkedNodes.Count() == 0) parentNode.CheckState = CheckState.Unchecked;

			//모주 체크한 경우 parent 노드 check
			else if (checkedNodes.Count() == parentNode.Nodes.Count) parentNode.CheckState = CheckState.Checked;
			//check 되어있거나 되어있지 않은거 ½ 일 경우 
			else parentNode.CheckState = CheckState.Indeterminate;
		}

		/// <summary>
		/// Produces the category-to-rules map for DrcExecutor from the rule tree. A category is
		/// included when checked or partly checked, and it lists only its checked rules.
		/// </summary>
		private Dictionary<DrcResultType, List<string>> GetDrcCheckMap()
		{
			var parentNodes = this.TreeList_DesignRules.Nodes.Where(c => c.Tag.Equals("Parent"));
			if (parentNodes == null) return null;

			var drcMap = new Dictionary<DrcResultType, List<string>>();

			foreach (TreeListNode pNode in parentNodes)
			{
				object key = null;

				if (pNode.CheckState == CheckState.Checked || pNode.CheckState == CheckState.Indeterminate)
				{
					key = pNode.GetValue("ID");
					drcMap.Add((DrcResultType)key, new List<string>());
				}

				for (int i = 0; i < pNode.Nodes.Count; i++)
				{
					object val = pNode.Nodes[i].GetValue("ID");
					if (val == null) continue;

					if (pNode.Nodes[i].CheckState == CheckState.Checked)
					{
						drcMap[(DrcResultType)key].Add(pNode.Nodes[i].GetValue("ID").ToString());
					}
				}
			}

			return drcMap;
		}

		/// <summary>
		/// 매개변수로 주어진 디자인 ID들에 대해 수정이 진행되었는지 체크하고 User의 의견을 물어봄
		/// Save를 진행할 경우에는 OverWrite로 진행됨
		/// </summary>
		/// <param name="dgnIdsPerBuildList"></param>
		private bool SaveDesigns(List<string> dgnIdsPerBuildList)
		{
			// Starts true so that a list with no open or unchanged designs passes.
			bool isPostProcess = true;
			foreach (string dgnId in dgnIdsPerBuildList)
			{
				// Designs that are not open in LiveDesigns are not checked or saved.
				if (!this._app.LiveDesigns.ContainsKey(dgnId)) continue;

				ICircuitDesign design = this._app.LiveDesigns[dgnId];
				if (design == null) continue;

				// A design counts as changed when it has undo history or its save-dirty flag is
				// set.
				bool hasUndo = design.ActionManager.CanUndo;
				bool hasChangedValue = design.EnableSaveDirty;

				if (hasUndo || hasChangedValue)
				{
					isPostProcess = design.App.SaveDiagramFromOtherProcess(design);

					// The first refused save stops the loop, and false tells the caller to abort
					// the check or report.
					if (!isPostProcess)
                    {
						break;
                    }
				}
			}

			return isPostProcess;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlLogicReport));
			this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			this.companyComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
			this.ChkE_SymbolDrawing = new DevExpress.XtraEditors.CheckEdit();
			this.ChkE_OptionList = new DevExpress.XtraEditors.CheckEdit();
			this.ChkE_ElectricDevice = new DevExpress.XtraEditors.CheckEdit();
			this.ChkE_ConnectorList = new DevExpress.XtraEditors.CheckEdit();
			this.ChkE_NetList = new DevExpress.XtraEditors.CheckEdit();
			this.ChkE_WireListWithDevice = new DevExpress.XtraEditors.CheckEdit();
			this.ChkE_WireList = new DevExpress.XtraEditors.CheckEdit();
			this.Lb_Reports = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.Lb_Settings = new DevExpress.XtraEditors.LabelControl();
			this.squareGroup = new DevExpress.XtraEditors.RadioGroup();
			this.sortGroup = new DevExpress.XtraEditors.RadioGroup();
			this.colorGroup = new DevExpress.XtraEditors.RadioGroup();
			this.btn_Report = new DevExpress.XtraEditors.SimpleButton();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.배경 = new DevExpress.XtraLayout.LayoutControlItem();
			this.정렬 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
			this.단면적 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.Commpany = new DevExpress.XtraLayout.LayoutControlItem();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.Panel_Options = new DevExpress.XtraEditors.PanelControl();
			this.Panel_DesignRules = new DevExpress.XtraEditors.PanelControl();
			this.btn_RuleCheck = new DevExpress.XtraEditors.SimpleButton();
			this.TreeList_DesignRules = new DevExpress.XtraTreeList.TreeList();
			this.drcColId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.drcColItem = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.Lb_DesingRules = new DevExpress.XtraEditors.LabelControl();
			this.Panel_SelectDesign = new DevExpress.XtraEditors.PanelControl();
			this.btn_BuildList = new DevExpress.XtraEditors.SimpleButton();
			this.TreeList_Designs = new DevExpress.XtraTreeList.TreeList();
			this.dgnColId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.dgnColName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.Lb_SelectDesign = new DevExpress.XtraEditors.LabelControl();
			this.Panel_BuildList = new DevExpress.XtraEditors.PanelControl();
			this.Cb_project = new DevExpress.XtraEditors.ComboBoxEdit();
			this.Lsb_BuildList = new DevExpress.XtraEditors.ListBoxControl();
			this._ImgList = new System.Windows.Forms.ImageList(this.components);
			this.imgCollection = new DevExpress.Utils.ImageCollection(this.components);
			this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
			this.layoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.companyComboBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ChkE_SymbolDrawing.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ChkE_OptionList.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ChkE_ElectricDevice.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ChkE_ConnectorList.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ChkE_NetList.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ChkE_WireListWithDevice.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ChkE_WireList.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.squareGroup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sortGroup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorGroup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.배경)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.정렬)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.단면적)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Commpany)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Panel_Options)).BeginInit();
			this.Panel_Options.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Panel_DesignRules)).BeginInit();
			this.Panel_DesignRules.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TreeList_DesignRules)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Panel_SelectDesign)).BeginInit();
			this.Panel_SelectDesign.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TreeList_Designs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Panel_BuildList)).BeginInit();
			this.Panel_BuildList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Cb_project.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Lsb_BuildList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgCollection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl1
			// 
			resources.ApplyResources(this.layoutControl1, "layoutControl1");
			this.layoutControl1.Controls.Add(this.companyComboBox);
			this.layoutControl1.Controls.Add(this.ChkE_SymbolDrawing);
			this.layoutControl1.Controls.Add(this.ChkE_OptionList);
			this.layoutControl1.Controls.Add(this.ChkE_ElectricDevice);
			this.layoutControl1.Controls.Add(this.ChkE_ConnectorList);
			this.layoutControl1.Controls.Add(this.ChkE_NetList);
			this.layoutControl1.Controls.Add(this.ChkE_WireListWithDevice);
			this.layoutControl1.Controls.Add(this.ChkE_WireList);
			this.layoutControl1.Controls.Add(this.Lb_Reports);
			this.layoutControl1.Controls.Add(this.labelControl2);
			this.layoutControl1.Controls.Add(this.labelControl1);
			this.layoutControl1.Controls.Add(this.Lb_Settings);
			this.layoutControl1.Controls.Add(this.squareGroup);
			this.layoutControl1.Controls.Add(this.sortGroup);
			this.layoutControl1.Controls.Add(this.colorGroup);
			this.layoutControl1.Controls.Add(this.btn_Report);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(726, 219, 493, 632);
			this.layoutControl1.Root = this.layoutControlGroup1;
			// 
			// companyComboBox
			// 
			resources.ApplyResources(this.companyComboBox, "companyComboBox");
			this.companyComboBox.Name = "companyComboBox";
			this.companyComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("companyComboBox.Properties.Buttons"))))});
			this.companyComboBox.Properties.Items.AddRange(new object[] {
            resources.GetString("companyComboBox.Properties.Items")});
			this.companyComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.companyComboBox.StyleController = this.layoutControl1;
			// 
			// ChkE_SymbolDrawing
			// 
			resources.ApplyResources(this.ChkE_SymbolDrawing, "ChkE_SymbolDrawing");
			this.ChkE_SymbolDrawing.Name = "ChkE_SymbolDrawing";
			this.ChkE_SymbolDrawing.Properties.Caption = resources.GetString("ChkE_SymbolDrawing.Properties.Caption");
			this.ChkE_SymbolDrawing.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
			this.ChkE_SymbolDrawing.Properties.DisplayValueChecked = resources.GetString("ChkE_SymbolDrawing.Properties.DisplayValueChecked");
			this.ChkE_SymbolDrawing.Properties.DisplayValueGrayed = resources.GetString("ChkE_SymbolDrawing.Properties.DisplayValueGrayed");
			this.ChkE_SymbolDrawing.Properties.DisplayValueUnchecked = resources.GetString("ChkE_SymbolDrawing.Properties.DisplayValueUnchecked");
			this.ChkE_SymbolDrawing.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("ChkE_SymbolDrawing.Properties.GlyphVerticalAlignment")));
			this.ChkE_SymbolDrawing.Properties.ImageOptions.ImageChecked = ((System.Drawing.Image)(resources.GetObject("ChkE_SymbolDrawing.Properties.ImageOptions.ImageChecked")));
			this.ChkE_SymbolDrawing.Properties.ImageOptions.ImageUnchecked = ((System.Drawing.Image)(resources.GetObject("ChkE_SymbolDrawing.Properties.ImageOptions.ImageUnchecked")));
			this.ChkE_SymbolDrawing.StyleController = this.layoutControl1;
			this.ChkE_SymbolDrawing.MouseLeave += new System.EventHandler(this.CheckEdits_MouseLeave);
			this.ChkE_SymbolDrawing.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CheckEdits_MouseMove);
			// 
			// ChkE_OptionList
			// 
			resources.ApplyResources(this.ChkE_OptionList, "ChkE_OptionList");
			this.ChkE_OptionList.Name = "ChkE_OptionList";
			this.ChkE_OptionList.Properties.Caption = resources.GetString("ChkE_OptionList.Properties.Caption");
			this.ChkE_OptionList.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
			this.ChkE_OptionList.Properties.DisplayValueChecked = resources.GetString("ChkE_OptionList.Properties.DisplayValueChecked");
			this.ChkE_OptionList.Properties.DisplayValueGrayed = resources.GetString("ChkE_OptionList.Properties.DisplayValueGrayed");
			this.ChkE_OptionList.Properties.DisplayValueUnchecked = resources.GetString("ChkE_OptionList.Properties.DisplayValueUnchecked");
			this.ChkE_OptionList.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("ChkE_OptionList.Properties.GlyphVerticalAlignment")));
			this.ChkE_OptionList.Properties.ImageOptions.ImageChecked = ((System.Drawing.Image)(resources.GetObject("ChkE_OptionList.Properties.ImageOptions.ImageChecked")));
			this.ChkE_OptionList.Properties.ImageOptions.ImageUnchecked = ((System.Drawing.Image)(resources.GetObject("ChkE_OptionList.Properties.ImageOptions.ImageUnchecked")));
			this.ChkE_OptionList.StyleController = this.layoutControl1;
			this.ChkE_OptionList.MouseLeave += new System.EventHandler(this.CheckEdits_MouseLeave);
			this.ChkE_OptionList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CheckEdits_MouseMove);
			// 
			// ChkE_ElectricDevice
			// 
			resources.ApplyResources(this.ChkE_ElectricDevice, "ChkE_ElectricDevice");
			this.ChkE_ElectricDevice.Name = "ChkE_ElectricDevice";
			this.ChkE_ElectricDevice.Properties.Caption = resources.GetString("ChkE_ElectricDevice.Properties.Caption");
			this.ChkE_ElectricDevice.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
			this.ChkE_ElectricDevice.Properties.DisplayValueChecked = resources.GetString("ChkE_ElectricDevice.Properties.DisplayValueChecked");
			this.ChkE_ElectricDevice.Properties.DisplayValueGrayed = resources.GetString("ChkE_ElectricDevice.Properties.DisplayValueGrayed");
			this.ChkE_ElectricDevice.Properties.DisplayValueUnchecked = resources.GetString("ChkE_ElectricDevice.Properties.DisplayValueUnchecked");
			this.ChkE_ElectricDevice.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("ChkE_ElectricDevice.Properties.GlyphVerticalAlignment")));
			this.ChkE_ElectricDevice.Properties.ImageOptions.ImageChecked = ((System.Drawing.Image)(resources.GetObject("ChkE_ElectricDevice.Properties.ImageOptions.ImageChecked")));
			this.ChkE_ElectricDevice.Properties.ImageOptions.ImageUnchecked = ((System.Drawing.Image)(resources.GetObject("ChkE_ElectricDevice.Properties.ImageOptions.ImageUnchecked")));
			this.ChkE_ElectricDevice.StyleController = this.layoutControl1;
			this.ChkE_ElectricDevice.MouseLeave += new System.EventHandler(this.CheckEdits_MouseLeave);
			this.ChkE_ElectricDevice.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CheckEdits_MouseMove);
			// 
			// ChkE_ConnectorList
			// 
			resources.ApplyResources(this.ChkE_ConnectorList, "ChkE_ConnectorList");
			this.ChkE_ConnectorList.Name = "ChkE_ConnectorList";
			this.ChkE_ConnectorList.Properties.Caption = resources.GetString("ChkE_ConnectorList.Properties.Caption");
			this.ChkE_ConnectorList.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
			this.ChkE_ConnectorList.Properties.DisplayValueChecked = resources.GetString("ChkE_ConnectorList.Properties.DisplayValueChecked");
			this.ChkE_ConnectorList.Properties.DisplayValueGrayed = resources.GetString("ChkE_ConnectorList.Properties.DisplayValueGrayed");
			this.ChkE_ConnectorList.Properties.DisplayValueUnchecked = resources.GetString("ChkE_ConnectorList.Properties.DisplayValueUnchecked");
			this.ChkE_ConnectorList.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("ChkE_ConnectorList.Properties.GlyphVerticalAlignment")));
			this.ChkE_ConnectorList.Properties.ImageOptions.ImageChecked = ((System.Drawing.Image)(resources.GetObject("ChkE_ConnectorList.Properties.ImageOptions.ImageChecked")));
			this.ChkE_ConnectorList.Properties.ImageOptions.ImageUnchecked = ((System.Drawing.Image)(resources.GetObject("ChkE_ConnectorList.Properties.ImageOptions.ImageUnchecked")));
			this.ChkE_ConnectorList.StyleController = this.layoutControl1;
			this.ChkE_ConnectorList.MouseLeave += new System.EventHandler(this.CheckEdits_MouseLeave);
			this.ChkE_ConnectorList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CheckEdits_MouseMove);
			// 
			// ChkE_NetList
			// 
			resources.ApplyResources(this.ChkE_NetList, "ChkE_NetList");
			this.ChkE_NetList.Name = "ChkE_NetList";
			this.ChkE_NetList.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.ChkE_NetList.Properties.Appearance.Options.UseBackColor = true;
			this.ChkE_NetList.Properties.Caption = resources.GetString("ChkE_NetList.Properties.Caption");
			this.ChkE_NetList.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
			this.ChkE_NetList.Properties.DisplayValueChecked = resources.GetString("ChkE_NetList.Properties.DisplayValueChecked");
			this.ChkE_NetList.Properties.DisplayValueGrayed = resources.GetString("ChkE_NetList.Properties.DisplayValueGrayed");
			this.ChkE_NetList.Properties.DisplayValueUnchecked = resources.GetString("ChkE_NetList.Properties.DisplayValueUnchecked");
			this.ChkE_NetList.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("ChkE_NetList.Properties.GlyphVerticalAlignment")));
			this.ChkE_NetList.Properties.ImageOptions.ImageChecked = ((System.Drawing.Image)(resources.GetObject("ChkE_NetList.Properties.ImageOptions.ImageChecked")));
			this.ChkE_NetList.Properties.ImageOptions.ImageUnchecked = ((System.Drawing.Image)(resources.GetObject("ChkE_NetList.Properties.ImageOptions.ImageUnchecked")));
			this.ChkE_NetList.StyleController = this.layoutControl1;
			this.ChkE_NetList.MouseLeave += new System.EventHandler(this.CheckEdits_MouseLeave);
			this.ChkE_NetList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CheckEdits_MouseMove);
			// 
			// ChkE_WireListWithDevice
			// 
			resources.ApplyResources(this.ChkE_WireListWithDevice, "ChkE_WireListWithDevice");
			this.ChkE_WireListWithDevice.Name = "ChkE_WireListWithDevice";
			this.ChkE_WireListWithDevice.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.ChkE_WireListWithDevice.Properties.Appearance.Options.UseBackColor = true;
			this.ChkE_WireListWithDevice.Properties.Caption = resources.GetString("ChkE_WireListWithDevice.Properties.Caption");
			this.ChkE_WireListWithDevice.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
			this.ChkE_WireListWithDevice.Properties.DisplayValueChecked = resources.GetString("ChkE_WireListWithDevice.Properties.DisplayValueChecked");
			this.ChkE_WireListWithDevice.Properties.DisplayValueGrayed = resources.GetString("ChkE_WireListWithDevice.Properties.DisplayValueGrayed");
			this.ChkE_WireListWithDevice.Properties.DisplayValueUnchecked = resources.GetString("ChkE_WireListWithDevice.Properties.DisplayValueUnchecked");
			this.ChkE_WireListWithDevice.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("ChkE_WireListWithDevice.Properties.GlyphVerticalAlignment")));
			this.ChkE_WireListWithDevice.Properties.ImageOptions.ImageChecked = ((System.Drawing.Image)(resources.GetObject("ChkE_WireListWithDevice.Properties.ImageOptions.ImageChecked")));
			this.ChkE_WireListWithDevice.Properties.ImageOptions.ImageUnchecked = ((System.Drawing.Image)(resources.GetObject("ChkE_WireListWithDevice.Properties.ImageOptions.ImageUnchecked")));
			this.ChkE_WireListWithDevice.StyleController = this.layoutControl1;
			this.ChkE_WireListWithDevice.MouseLeave += new System.EventHandler(this.CheckEdits_MouseLeave);
			this.ChkE_WireListWithDevice.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CheckEdits_MouseMove);
			// 
			// ChkE_WireList
			// 
			resources.ApplyResources(this.ChkE_WireList, "ChkE_WireList");
			this.ChkE_WireList.Name = "ChkE_WireList";
			this.ChkE_WireList.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.ChkE_WireList.Properties.Appearance.Options.UseBackColor = true;
			this.ChkE_WireList.Properties.Caption = resources.GetString("ChkE_WireList.Properties.Caption");
			this.ChkE_WireList.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
			this.ChkE_WireList.Properties.DisplayValueChecked = resources.GetString("ChkE_WireList.Properties.DisplayValueChecked");
			this.ChkE_WireList.Properties.DisplayValueGrayed = resources.GetString("ChkE_WireList.Properties.DisplayValueGrayed");
			this.ChkE_WireList.Properties.DisplayValueUnchecked = resources.GetString("ChkE_WireList.Properties.DisplayValueUnchecked");
			this.ChkE_WireList.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("ChkE_WireList.Properties.GlyphVerticalAlignment")));
			this.ChkE_WireList.Properties.ImageOptions.ImageChecked = global::CircuitDesignPresentor.Properties.Resources.check_green_36;
			this.ChkE_WireList.Properties.ImageOptions.ImageUnchecked = global::CircuitDesignPresentor.Properties.Resources.uncheck_green_36;
			this.ChkE_WireList.StyleController = this.layoutControl1;
			this.ChkE_WireList.MouseLeave += new System.EventHandler(this.CheckEdits_MouseLeave);
			this.ChkE_WireList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CheckEdits_MouseMove);
			// 
			// Lb_Reports
			// 
			resources.ApplyResources(this.Lb_Reports, "Lb_Reports");
			this.Lb_Reports.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("Lb_Reports.Appearance.Font")));
			this.Lb_Reports.Appearance.Options.UseFont = true;
			this.Lb_Reports.Name = "Lb_Reports";
			this.Lb_Reports.StyleController = this.layoutControl1;
			// 
			// labelControl2
			// 
			resources.ApplyResources(this.labelControl2, "labelControl2");
			this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
			this.labelControl2.Appearance.Options.UseFont = true;
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.StyleController = this.layoutControl1;
			// 
			// labelControl1
			// 
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.StyleController = this.layoutControl1;
			// 
			// Lb_Settings
			// 
			resources.ApplyResources(this.Lb_Settings, "Lb_Settings");
			this.Lb_Settings.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("Lb_Settings.Appearance.Font")));
			this.Lb_Settings.Appearance.Options.UseFont = true;
			this.Lb_Settings.Name = "Lb_Settings";
			this.Lb_Settings.StyleController = this.layoutControl1;
			// 
			// squareGroup
			// 
			resources.ApplyResources(this.squareGroup, "squareGroup");
			this.squareGroup.Name = "squareGroup";
			this.squareGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("squareGroup.Properties.Items"), resources.GetString("squareGroup.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("squareGroup.Properties.Items2"), resources.GetString("squareGroup.Properties.Items3"))});
			this.squareGroup.StyleController = this.layoutControl1;
			// 
			// sortGroup
			// 
			resources.ApplyResources(this.sortGroup, "sortGroup");
			this.sortGroup.Name = "sortGroup";
			this.sortGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("sortGroup.Properties.Items"), resources.GetString("sortGroup.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("sortGroup.Properties.Items2"), resources.GetString("sortGroup.Properties.Items3"))});
			this.sortGroup.StyleController = this.layoutControl1;
			// 
			// colorGroup
			// 
			resources.ApplyResources(this.colorGroup, "colorGroup");
			this.colorGroup.Name = "colorGroup";
			this.colorGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("colorGroup.Properties.Items"), resources.GetString("colorGroup.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("colorGroup.Properties.Items2"), resources.GetString("colorGroup.Properties.Items3"))});
			this.colorGroup.StyleController = this.layoutControl1;
			// 
			// btn_Report
			// 
			resources.ApplyResources(this.btn_Report, "btn_Report");
			this.btn_Report.Name = "btn_Report";
			this.btn_Report.StyleController = this.layoutControl1;
			this.btn_Report.Click += new System.EventHandler(this.Btn_Report_Click);
			// 
			// layoutControlGroup1
			// 
			resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.배경,
            this.정렬,
            this.emptySpaceItem4,
            this.layoutControlItem9,
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem12,
            this.emptySpaceItem2,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.layoutControlItem8,
            this.layoutControlItem13,
            this.emptySpaceItem5,
            this.layoutControlItem11,
            this.단면적,
            this.emptySpaceItem1,
            this.Commpany});
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.Size = new System.Drawing.Size(193, 550);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// 배경
			// 
			resources.ApplyResources(this.배경, "배경");
			this.배경.Control = this.colorGroup;
			this.배경.Location = new System.Drawing.Point(0, 166);
			this.배경.MaxSize = new System.Drawing.Size(0, 29);
			this.배경.MinSize = new System.Drawing.Size(77, 29);
			this.배경.Name = "배경";
			this.배경.Size = new System.Drawing.Size(173, 29);
			this.배경.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.배경.TextSize = new System.Drawing.Size(48, 14);
			// 
			// 정렬
			// 
			resources.ApplyResources(this.정렬, "정렬");
			this.정렬.Control = this.sortGroup;
			this.정렬.Location = new System.Drawing.Point(0, 137);
			this.정렬.MaxSize = new System.Drawing.Size(0, 29);
			this.정렬.MinSize = new System.Drawing.Size(77, 29);
			this.정렬.Name = "정렬";
			this.정렬.Size = new System.Drawing.Size(173, 29);
			this.정렬.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.정렬.TextSize = new System.Drawing.Size(48, 14);
			// 
			// emptySpaceItem4
			// 
			this.emptySpaceItem4.AllowHotTrack = false;
			resources.ApplyResources(this.emptySpaceItem4, "emptySpaceItem4");
			this.emptySpaceItem4.Location = new System.Drawing.Point(0, 109);
			this.emptySpaceItem4.MaxSize = new System.Drawing.Size(0, 10);
			this.emptySpaceItem4.MinSize = new System.Drawing.Size(10, 10);
			this.emptySpaceItem4.Name = "emptySpaceItem4";
			this.emptySpaceItem4.Size = new System.Drawing.Size(173, 10);
			this.emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem9
			// 
			resources.ApplyResources(this.layoutControlItem9, "layoutControlItem9");
			this.layoutControlItem9.Control = this.btn_Report;
			this.layoutControlItem9.Location = new System.Drawing.Point(0, 503);
			this.layoutControlItem9.MaxSize = new System.Drawing.Size(0, 27);
			this.layoutControlItem9.MinSize = new System.Drawing.Size(69, 27);
			this.layoutControlItem9.Name = "layoutControlItem9";
			this.layoutControlItem9.Size = new System.Drawing.Size(173, 27);
			this.layoutControlItem9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem9.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
			this.layoutControlItem1.Control = this.Lb_Settings;
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(173, 18);
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
			this.layoutControlItem2.Control = this.labelControl1;
			this.layoutControlItem2.Location = new System.Drawing.Point(0, 119);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(173, 18);
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextVisible = false;
			// 
			// layoutControlItem12
			// 
			resources.ApplyResources(this.layoutControlItem12, "layoutControlItem12");
			this.layoutControlItem12.Control = this.Lb_Reports;
			this.layoutControlItem12.Location = new System.Drawing.Point(0, 205);
			this.layoutControlItem12.Name = "layoutControlItem12";
			this.layoutControlItem12.Size = new System.Drawing.Size(173, 18);
			this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem12.TextVisible = false;
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.AllowHotTrack = false;
			resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
			this.emptySpaceItem2.Location = new System.Drawing.Point(0, 195);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(173, 10);
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem3
			// 
			resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
			this.layoutControlItem3.Control = this.ChkE_WireList;
			this.layoutControlItem3.Location = new System.Drawing.Point(0, 223);
			this.layoutControlItem3.MaxSize = new System.Drawing.Size(0, 40);
			this.layoutControlItem3.MinSize = new System.Drawing.Size(90, 40);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new System.Drawing.Size(173, 40);
			this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem3.TextVisible = false;
			// 
			// layoutControlItem4
			// 
			resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
			this.layoutControlItem4.Control = this.ChkE_WireListWithDevice;
			this.layoutControlItem4.Location = new System.Drawing.Point(0, 263);
			this.layoutControlItem4.MaxSize = new System.Drawing.Size(0, 40);
			this.layoutControlItem4.MinSize = new System.Drawing.Size(90, 40);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(173, 40);
			this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem4.TextVisible = false;
			// 
			// layoutControlItem5
			// 
			resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
			this.layoutControlItem5.Control = this.ChkE_NetList;
			this.layoutControlItem5.Location = new System.Drawing.Point(0, 303);
			this.layoutControlItem5.MaxSize = new System.Drawing.Size(0, 40);
			this.layoutControlItem5.MinSize = new System.Drawing.Size(90, 40);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new System.Drawing.Size(173, 40);
			this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem5.TextVisible = false;
			// 
			// layoutControlItem6
			// 
			resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
			this.layoutControlItem6.Control = this.ChkE_ConnectorList;
			this.layoutControlItem6.Location = new System.Drawing.Point(0, 343);
			this.layoutControlItem6.MaxSize = new System.Drawing.Size(0, 40);
			this.layoutControlItem6.MinSize = new System.Drawing.Size(90, 40);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new System.Drawing.Size(173, 40);
			this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem6.TextVisible = false;
			// 
			// layoutControlItem7
			// 
			resources.ApplyResources(this.layoutControlItem7, "layoutControlItem7");
			this.layoutControlItem7.Control = this.ChkE_ElectricDevice;
			this.layoutControlItem7.Location = new System.Drawing.Point(0, 383);
			this.layoutControlItem7.MaxSize = new System.Drawing.Size(0, 40);
			this.layoutControlItem7.MinSize = new System.Drawing.Size(90, 40);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Size = new System.Drawing.Size(173, 40);
			this.layoutControlItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem7.TextVisible = false;
			// 
			// layoutControlItem8
			// 
			resources.ApplyResources(this.layoutControlItem8, "layoutControlItem8");
			this.layoutControlItem8.Control = this.ChkE_OptionList;
			this.layoutControlItem8.Location = new System.Drawing.Point(0, 423);
			this.layoutControlItem8.MaxSize = new System.Drawing.Size(0, 40);
			this.layoutControlItem8.MinSize = new System.Drawing.Size(90, 40);
			this.layoutControlItem8.Name = "layoutControlItem8";
			this.layoutControlItem8.Size = new System.Drawing.Size(173, 40);
			this.layoutControlItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem8.TextVisible = false;
			// 
			// layoutControlItem13
			// 
			resources.ApplyResources(this.layoutControlItem13, "layoutControlItem13");
			this.layoutControlItem13.Control = this.ChkE_SymbolDrawing;
			this.layoutControlItem13.Location = new System.Drawing.Point(0, 463);
			this.layoutControlItem13.MaxSize = new System.Drawing.Size(0, 40);
			this.layoutControlItem13.MinSize = new System.Drawing.Size(90, 40);
			this.layoutControlItem13.Name = "layoutControlItem13";
			this.layoutControlItem13.Size = new System.Drawing.Size(173, 40);
			this.layoutControlItem13.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem13.TextVisible = false;
			// 
			// emptySpaceItem5
			// 
			this.emptySpaceItem5.AllowHotTrack = false;
			resources.ApplyResources(this.emptySpaceItem5, "emptySpaceItem5");
			this.emptySpaceItem5.Location = new System.Drawing.Point(0, 18);
			this.emptySpaceItem5.MaxSize = new System.Drawing.Size(0, 10);
			this.emptySpaceItem5.MinSize = new System.Drawing.Size(10, 10);
			this.emptySpaceItem5.Name = "emptySpaceItem5";
			this.emptySpaceItem5.Size = new System.Drawing.Size(173, 10);
			this.emptySpaceItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem11
			// 
			resources.ApplyResources(this.layoutControlItem11, "layoutControlItem11");
			this.layoutControlItem11.Control = this.labelControl2;
			this.layoutControlItem11.Location = new System.Drawing.Point(0, 62);
			this.layoutControlItem11.Name = "layoutControlItem11";
			this.layoutControlItem11.Size = new System.Drawing.Size(173, 18);
			this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem11.TextVisible = false;
			// 
			// 단면적
			// 
			resources.ApplyResources(this.단면적, "단면적");
			this.단면적.Control = this.squareGroup;
			this.단면적.Location = new System.Drawing.Point(0, 80);
			this.단면적.MaxSize = new System.Drawing.Size(0, 29);
			this.단면적.MinSize = new System.Drawing.Size(87, 29);
			this.단면적.Name = "단면적";
			this.단면적.Size = new System.Drawing.Size(173, 29);
			this.단면적.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.단면적.TextSize = new System.Drawing.Size(48, 14);
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.AllowHotTrack = false;
			resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
			this.emptySpaceItem1.Location = new System.Drawing.Point(0, 52);
			this.emptySpaceItem1.MaxSize = new System.Drawing.Size(0, 10);
			this.emptySpaceItem1.MinSize = new System.Drawing.Size(10, 10);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(173, 10);
			this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// Commpany
			// 
			resources.ApplyResources(this.Commpany, "Commpany");
			this.Commpany.Control = this.companyComboBox;
			this.Commpany.Location = new System.Drawing.Point(0, 28);
			this.Commpany.Name = "회사";
			this.Commpany.Size = new System.Drawing.Size(173, 24);
			this.Commpany.TextSize = new System.Drawing.Size(48, 14);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.Panel_Options, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.Panel_DesignRules, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.Panel_SelectDesign, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.Panel_BuildList, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// Panel_Options
			// 
			resources.ApplyResources(this.Panel_Options, "Panel_Options");
			this.Panel_Options.Controls.Add(this.layoutControl1);
			this.Panel_Options.Name = "Panel_Options";
			// 
			// Panel_DesignRules
			// 
			resources.ApplyResources(this.Panel_DesignRules, "Panel_DesignRules");
			this.Panel_DesignRules.Controls.Add(this.btn_RuleCheck);
			this.Panel_DesignRules.Controls.Add(this.TreeList_DesignRules);
			this.Panel_DesignRules.Controls.Add(this.Lb_DesingRules);
			this.Panel_DesignRules.Name = "Panel_DesignRules";
			// 
			// btn_RuleCheck
			// 
			resources.ApplyResources(this.btn_RuleCheck, "btn_RuleCheck");
			this.btn_RuleCheck.Name = "btn_RuleCheck";
			this.btn_RuleCheck.Click += new System.EventHandler(this.Btn_RuleCheck_Click);
			// 
			// TreeList_DesignRules
			// 
			resources.ApplyResources(this.TreeList_DesignRules, "TreeList_DesignRules");
			this.TreeList_DesignRules.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.drcColId,
            this.drcColItem});
			this.TreeList_DesignRules.Name = "TreeList_DesignRules";
			this.TreeList_DesignRules.OptionsView.AutoWidth = false;
			this.TreeList_DesignRules.OptionsView.CheckBoxStyle = DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check;
			this.TreeList_DesignRules.OptionsView.ShowIndicator = false;
			this.TreeList_DesignRules.BeforeCheckNode += new DevExpress.XtraTreeList.CheckNodeEventHandler(this.TreeLists_BeforeCheckNode);
			this.TreeList_DesignRules.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.TreeLists_AfterCheckNode);
			// 
			// drcColId
			// 
			resources.ApplyResources(this.drcColId, "drcColId");
			this.drcColId.FieldName = "ID";
			this.drcColId.Name = "drcColId";
			// 
			// drcColItem
			// 
			resources.ApplyResources(this.drcColItem, "drcColItem");
			this.drcColItem.FieldName = "Item";
			this.drcColItem.Name = "drcColItem";
			this.drcColItem.OptionsColumn.AllowEdit = false;
			// 
			// Lb_DesingRules
			// 
			resources.ApplyResources(this.Lb_DesingRules, "Lb_DesingRules");
			this.Lb_DesingRules.Name = "Lb_DesingRules";
			// 
			// Panel_SelectDesign
			// 
			resources.ApplyResources(this.Panel_SelectDesign, "Panel_SelectDesign");
			this.Panel_SelectDesign.Controls.Add(this.btn_BuildList);
			this.Panel_SelectDesign.Controls.Add(this.TreeList_Designs);
			this.Panel_SelectDesign.Controls.Add(this.Lb_SelectDesign);
			this.Panel_SelectDesign.Name = "Panel_SelectDesign";
			// 
			// btn_BuildList
			// 
			resources.ApplyResources(this.btn_BuildList, "btn_BuildList");
			this.btn_BuildList.Name = "btn_BuildList";
			this.btn_BuildList.Click += new System.EventHandler(this.Btn_BuildList_Click);
			// 
			// TreeList_Designs
			// 
			resources.ApplyResources(this.TreeList_Designs, "TreeList_Designs");
			this.TreeList_Designs.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.dgnColId,
            this.dgnColName});
			this.TreeList_Designs.Name = "TreeList_Designs";
			this.TreeList_Designs.OptionsView.CheckBoxStyle = DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check;
			this.TreeList_Designs.OptionsView.ShowIndicator = false;
			this.TreeList_Designs.BeforeCheckNode += new DevExpress.XtraTreeList.CheckNodeEventHandler(this.TreeLists_BeforeCheckNode);
			this.TreeList_Designs.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.TreeLists_AfterCheckNode);
			// 
			// dgnColId
			// 
			resources.ApplyResources(this.dgnColId, "dgnColId");
			this.dgnColId.FieldName = "ID";
			this.dgnColId.Name = "dgnColId";
			// 
			// dgnColName
			// 
			resources.ApplyResources(this.dgnColName, "dgnColName");
			this.dgnColName.FieldName = "Name";
			this.dgnColName.Name = "dgnColName";
			this.dgnColName.OptionsColumn.AllowEdit = false;
			// 
			// Lb_SelectDesign
			// 
			resources.ApplyResources(this.Lb_SelectDesign, "Lb_SelectDesign");
			this.Lb_SelectDesign.Name = "Lb_SelectDesign";
			// 
			// Panel_BuildList
			// 
			resources.ApplyResources(this.Panel_BuildList, "Panel_BuildList");
			this.Panel_BuildList.Controls.Add(this.Cb_project);
			this.Panel_BuildList.Controls.Add(this.Lsb_BuildList);
			this.Panel_BuildList.Name = "Panel_BuildList";
			// 
			// Cb_project
			// 
			resources.ApplyResources(this.Cb_project, "Cb_project");
			this.Cb_project.Name = "Cb_project";
			this.Cb_project.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("Cb_project.Properties.Buttons"))))});
			this.Cb_project.SelectedIndexChanged += new System.EventHandler(this.Cb_project_SelectedIndexChanged);
			this.Cb_project.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Cb_project_MouseDown);
			// 
			// Lsb_BuildList
			// 
			resources.ApplyResources(this.Lsb_BuildList, "Lsb_BuildList");
			this.Lsb_BuildList.Name = "Lsb_BuildList";
			this.Lsb_BuildList.SelectedIndexChanged += new System.EventHandler(this.Lsb_BuildList_SelectedIndexChanged);
			this.Lsb_BuildList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Lsb_BuildList_KeyDown);
			this.Lsb_BuildList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Lsb_BuildList_MouseDown);
			// 
			// _ImgList
			// 
			this._ImgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_ImgList.ImageStream")));
			this._ImgList.TransparentColor = System.Drawing.Color.Transparent;
			this._ImgList.Images.SetKeyName(0, "folder.png");
			this._ImgList.Images.SetKeyName(1, "Warning.png");
			this._ImgList.Images.SetKeyName(2, "Error.png");
			// 
			// imgCollection
			// 
			this.imgCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgCollection.ImageStream")));
			this.imgCollection.Images.SetKeyName(0, "folder.png");
			this.imgCollection.Images.SetKeyName(1, "folder.png");
			this.imgCollection.Images.SetKeyName(2, "error.png");
			this.imgCollection.InsertGalleryImage("refresh_16x16.png", "images/actions/refresh_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/refresh_16x16.png"), 3);
			this.imgCollection.Images.SetKeyName(3, "refresh_16x16.png");
			// 
			// layoutControlItem10
			// 
			resources.ApplyResources(this.layoutControlItem10, "layoutControlItem10");
			this.layoutControlItem10.Location = new System.Drawing.Point(88, 0);
			this.layoutControlItem10.Name = "layoutControlItem10";
			this.layoutControlItem10.Size = new System.Drawing.Size(89, 166);
			this.layoutControlItem10.TextSize = new System.Drawing.Size(50, 20);
			// 
			// emptySpaceItem3
			// 
			this.emptySpaceItem3.AllowHotTrack = false;
			resources.ApplyResources(this.emptySpaceItem3, "emptySpaceItem3");
			this.emptySpaceItem3.Location = new System.Drawing.Point(0, 158);
			this.emptySpaceItem3.Name = "emptySpaceItem3";
			this.emptySpaceItem3.Size = new System.Drawing.Size(183, 10);
			this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
			// 
			// PnlLogicReport
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "PnlLogicReport";
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
			this.layoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.companyComboBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ChkE_SymbolDrawing.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ChkE_OptionList.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ChkE_ElectricDevice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ChkE_ConnectorList.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ChkE_NetList.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ChkE_WireListWithDevice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ChkE_WireList.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.squareGroup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sortGroup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorGroup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.배경)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.정렬)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.단면적)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Commpany)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Panel_Options)).EndInit();
			this.Panel_Options.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Panel_DesignRules)).EndInit();
			this.Panel_DesignRules.ResumeLayout(false);
			this.Panel_DesignRules.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.TreeList_DesignRules)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Panel_SelectDesign)).EndInit();
			this.Panel_SelectDesign.ResumeLayout(false);
			this.Panel_SelectDesign.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.TreeList_Designs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Panel_BuildList)).EndInit();
			this.Panel_BuildList.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Cb_project.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Lsb_BuildList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgCollection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}

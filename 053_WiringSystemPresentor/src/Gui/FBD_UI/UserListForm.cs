/*
 * Shows a tool window with two tabs: a tree of teams and their registered users for sharing a
 * design, and a read-only grid of that design's past share records. The constructor stores the
 * design id and current user, wires the tree events and loads the share grid at once. The tree
 * stays empty until SetUserTree runs, which also fills _userMap for the double-click handler.
 * Double-clicking a user asks for confirmation and passes the design id, the chosen user and the
 * current user to DesignCopier. Selecting a grid row copies its approval and request details into
 * disabled editors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using MongoDB.Bson;

using MongoRepository;

// using WiringSystem.Presentor.Dao; (no file declares this namespace)
// using WiringSystem.Presentor.File; (no file declares this namespace)
using WiringSystem.Presentor.Gui.Cost_UI;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Management.UserAuthMgr;

namespace WiringSystem.Presentor.Gui.FBD_UI {
	public class UserListForm : XtraForm {
		/// <summary>
		/// Team Code to team Value. It is rebuilt on every AppendNodes call and used there to skip
		/// duplicate team codes.
		/// </summary>
		private Dictionary<string, string> _teamMap;
		/// <summary>
		/// Users keyed by Id. Entries are added only inside the team loop of AppendNodes, so with a
		/// null or empty team list it stays empty.
		/// </summary>
		private Dictionary<string, UserMgr_M> _userMap;
		/// <summary>
		/// Id of the design whose shares are listed and which DesignCopier copies.
		/// </summary>
		private string _currentNodeId = null;
		private UserMgr_M _userinfo = null;

		private DevExpress.Utils.ImageCollection treeNodeImgList;
		private TabPage tabPage2;
		private TableLayoutPanel tableLayoutPanel1;
		private GroupBox groupBox6;
		private GridControl ShareGridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView ShareGridView;
		private TableLayoutPanel tableLayoutPanel2;
		private GroupBox groupBox4;
		private MemoEdit memoEdit_description2;
		private TextEdit textEdit_department2;
		private LabelControl labelControl7;
		private TextEdit textEdit_username2;
		private LabelControl labelControl8;
		private LabelControl labelControl9;
		private GroupBox groupBox5;
		private MemoEdit memoEdit_description1;
		private TextEdit textEdit_department1;
		private TextEdit textEdit_username1;
		private LabelControl labelControl10;
		private LabelControl labelControl11;
		private LabelControl labelControl12;
		private TabPage tabPage1;
		private TreeList treeListUser;
		private TreeListColumn ID;
		private TreeListColumn Name2;
		private TreeListColumn Team;
		private TabControl tabControl1;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// _currentNodeId must be assigned before ShareGridSetting, which loads the design by that
		/// id.
		/// </summary>
		public UserListForm(string nodeId, UserMgr_M userInfo) {
			InitializeComponent();
			_currentNodeId = nodeId;
			_userinfo = userInfo;
			treeListUser.CustomDrawNodeCell += treeListUser_CustomDrawNodeCell;
			treeListUser.DoubleClick += treeListUser_DoubleClick;
			ShareGridSetting();
		}

		/// <summary>
		/// The record is an ArrayList in column order ID, Name2, Team, so r[2] is the team value.
		/// Team nodes store an empty Team and return here, as do users without a team. Team nodes
		/// also carry generated ids that match no _userMap key.
		/// </summary>
		void treeListUser_DoubleClick(object sender, EventArgs e) {
			var tl = sender as TreeList;
			var row = treeListUser.GetDataRecordByNode(tl.FocusedNode);

			var r = row as ArrayList;
			if (r == null) return;
			string id = r[0].ToString();
			if (string.IsNullOrEmpty(id)) return;
			string name = r[2].ToString();
			if (string.IsNullOrEmpty(name)) return;

			if(_userMap.ContainsKey(id)) {
				UserMgr_M user = _userMap[id];
				if(user != null) {
					YesNoBox yesno = new YesNoBox("도면 공유", user.UserNm + " 사용자에게 도면을 공유 하시겠습니까?", false);
					if(yesno.ShowDialog() == DialogResult.Yes) {
						DesignCopier design = new DesignCopier(_currentNodeId, user, _userinfo);
						design.Create();
					}
				}
			}
		}

		/// <summary>
		/// When the tree has lost focus, the focused cell is painted by hand with a focus
		/// rectangle. The descendant count is then drawn in goldenrod just right of the cell text,
		/// starting at the text width plus 1 pixel. A team with 3 users shows "3", and leaves with
		/// 0 show nothing.
		/// </summary>
		void treeListUser_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e) {
			TreeList tl = sender as TreeList;

			if(!tl.ContainsFocus && e.Node == tl.FocusedNode && e.Column == tl.FocusedColumn) {
				e.Cache.Paint.DrawFocusRectangle(e.Graphics, e.Bounds, e.Appearance.GetForeColor(), e.Appearance.GetBackColor());

				tl.Painter.DefaultPaintHelper.DrawNodeCell(e);

				e.Handled = true;
			}

			int counter = CountChildNodes(e.Node);
			int offset = Convert.ToInt32(e.Graphics.MeasureString(e.CellText, e.Appearance.Font).Width + 1);
			Rectangle rect = new Rectangle(e.EditViewInfo.ContentRect.Left + offset, e.EditViewInfo.ContentRect.Top,
				e.EditViewInfo.ContentRect.Width - offset,
				Convert.ToInt32(e.Graphics.MeasureString(e.CellText, e.Appearance.Font).Height));
			string cnt = counter.ToString();
			if(cnt == "0") cnt = "";
			e.Graphics.DrawString(cnt, e.Appearance.Font, Brushes.Goldenrod, rect);
		}

		/// <summary>
		/// Counts all descendants, not just direct children. For example, two children with one
		/// grandchild each gives 4.
		/// </summary>
		private int CountChildNodes(TreeListNode node) {
			if(node == null) return 0;
			else {
				int count = 0;
				foreach(TreeListNode tnode in node.Nodes) {
					count++;
					if(tnode.HasChildren) count += CountChildNodes(tnode);
				}
				return count;
			}
		}

		/// <summary>
		/// A null user list returns before ClearNodes, so the existing tree stays as it was.
		/// BeginUpdate/EndUpdate batch the rebuild into one redraw.
		/// </summary>
		public void SetUserTree() {
			IList<TeamMgr> teamM = HarnessAppSettings.UserAuthManagerDB.Items<TeamMgr>();
			IList<UserMgr_M> userM = HarnessAppSettings.UserAuthManagerDB.Items<UserMgr_M>();

			if(userM == null) return;

			treeListUser.BeginUpdate();
			treeListUser.ClearNodes();
			AppendNodes(teamM, userM);
			treeListUser.BestFitColumns();
			treeListUser.EndUpdate();
		}

		/// <summary>
		/// State image indexes follow the image keys set in InitializeComponent: 0 is a folder for
		/// teams, 1 is an admin user and 2 is a normal user.
		/// </summary>
		private void AppendNodes(IList<TeamMgr> teamM, IList<UserMgr_M> userM) {
			_teamMap = new Dictionary<string, string>();
			_userMap = new Dictionary<string, UserMgr_M>();

			if(teamM != null) {
				foreach(TeamMgr team in teamM) {
					// A repeated team Code is skipped whole, so its users are not listed twice.
					if(!_teamMap.ContainsKey(team.Code)) {
						_teamMap.Add(team.Code, team.Value);
						TreeListNode pNode = treeListUser.AppendNode(null, null);
						pNode.SetValue("ID", ObjectId.GenerateNewId().ToString());
						pNode.SetValue("Name2", team.Value);
						pNode.SetValue("Team", "");
						pNode.Tag = team.Value;
						pNode.StateImageIndex = 0;

						foreach(UserMgr_M user in userM) {
							// Users go into _userMap before the RegYn check, so unregistered users
							// are mapped but never shown.
							if(!_userMap.ContainsKey(user.Id)) _userMap.Add(user.Id, user);
							if(user.UserTeam == team.Code) {
								if(user.RegYn != "Y") {
									continue;
								}
								TreeListNode appendNode = treeListUser.AppendNode(null, pNode);
								appendNode.SetValue("ID", user.Id);
								appendNode.SetValue("Name2", user.UserNm);
								appendNode.SetValue("Team", user.UserTeam);
								appendNode.Tag = user.Id;
								if(user.UserAuth == "ADMIN") appendNode.StateImageIndex = 1;
								else appendNode.StateImageIndex = 2;
							}
						}
					}
				}
			}

			// Users with an empty team are added at root level. A user whose team code matches no
			// team gets no node at all.
			foreach(UserMgr_M user in userM) {
				if(!string.IsNullOrEmpty(user.UserTeam)) continue;
				if(user.RegYn != "Y") {
					continue;
				}
				TreeListNode appendNode = treeListUser.AppendNode(null, null);
				appendNode.SetValue("ID", user.Id);
				appendNode.SetValue("Name2", user.UserNm);
				appendNode.SetValue("Team", user.UserTeam);
				appendNode.Tag = user.Id;
				if(user.UserAuth == "ADMIN") appendNode.StateImageIndex = 1;
				else appendNode.StateImageIndex = 2;
			}
		}

		/// <summary>
		/// A missing design returns before DataSource is set, leaving the grid unbound. Each
		/// ShareInfo entry becomes one row, and the approval date is converted to local time and
		/// formatted with the current culture.
		/// </summary>
		private void ShareGridSetting() {
			MongoRepository<Design> dao = new MongoRepository<Design>(HarnessAppSettings.ProjectAddress);
			Design design = dao.GetById(_currentNodeId);

			if(design == null) return;

			System.ComponentModel.BindingList<ShareRevisionGrid> gridSource = new System.ComponentModel.BindingList<ShareRevisionGrid>();
			foreach(ShareInformation item in design.SheetInformation.ShareInfo) {
				string id = _currentNodeId;

				string approvalUserName = item.Approvalnfo.UserName;
				string approvalDepartment = item.Approvalnfo.Department;
				string approvalDescription = item.Approvalnfo.Description;

				string requestUserName = item.RequestInfo.UserName;
				string requestDepartment = item.RequestInfo.Department;
				string requestDescription = item.RequestInfo.Description;
				DateTime approvalDate = item.Approvalnfo.Date;
				approvalDate = approvalDate.ToLocalTime();
				var dateTime = approvalDate.ToString();

				ShareRevisionGrid source = new ShareRevisionGrid(id, approvalUserName, approvalDepartment, approvalDescription, requestUserName, requestDepartment, requestDescription,dateTime);



				gridSource.Add(source);
			}

			ShareGridControl.DataSource = gridSource;
			// These fields are hidden in the grid and shown instead in the Approval and Request
			// editors when a row is focused.
			ShareGridView.Columns["ID"].Visible = false;
			ShareGridView.Columns["AppUserName"].Visible = false;
			ShareGridView.Columns["AppDepartment"].Visible = false;
			ShareGridView.Columns["AppDescription"].Visible = false;
			ShareGridView.Columns["ReqUserName"].Visible = false;
			ShareGridView.Columns["ReqDepartment"].Visible = false;
			ShareGridView.Columns["ReqDescription"].Visible = false;

			ShareGridView.BestFitColumns();
		}

		/// <summary>
		/// The Approval group holds the *1 editors and the Request group holds the *2 editors.
		/// </summary>
		private void ShareGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
			DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)ShareGridControl.FocusedView;

			ShareRevisionGrid row = view.GetFocusedRow() as ShareRevisionGrid;

			if(row == null) return;

			textEdit_username1.Text = row.AppUserName;
			textEdit_department1.Text = row.AppDepartment;
			memoEdit_description1.Text = row.AppDescription;

			textEdit_username2.Text = row.ReqUserName;
			textEdit_department2.Text = row.ReqDepartment;
			memoEdit_description2.Text = row.ReqDescription;
		}

		/// <summary>
		/// Cancelling every editor keeps the share grid read-only.
		/// </summary>
		private void ShareGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e) {
			e.Cancel = true;
		}

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The order of the image keys must match the StateImageIndex values used in AppendNodes.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserListForm));
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.ShareGridControl = new DevExpress.XtraGrid.GridControl();
			this.ShareGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.memoEdit_description2 = new DevExpress.XtraEditors.MemoEdit();
			this.textEdit_department2 = new DevExpress.XtraEditors.TextEdit();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this.textEdit_username2 = new DevExpress.XtraEditors.TextEdit();
			this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.memoEdit_description1 = new DevExpress.XtraEditors.MemoEdit();
			this.textEdit_department1 = new DevExpress.XtraEditors.TextEdit();
			this.textEdit_username1 = new DevExpress.XtraEditors.TextEdit();
			this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.treeListUser = new DevExpress.XtraTreeList.TreeList();
			this.ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.Name2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.Team = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeNodeImgList = new DevExpress.Utils.ImageCollection();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			((System.ComponentModel.ISupportInitialize)(this.treeNodeImgList)).BeginInit();
			this.tabPage2.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ShareGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ShareGridView)).BeginInit();
			this.tableLayoutPanel2.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit_description2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit_department2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit_username2.Properties)).BeginInit();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit_description1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit_department1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit_username1.Properties)).BeginInit();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeListUser)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.tableLayoutPanel1);
			this.tabPage2.Location = new System.Drawing.Point(4, 23);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(370, 426);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Revision List";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.groupBox6, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 37.5F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 62.5F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(364, 420);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.ShareGridControl);
			this.groupBox6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox6.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox6.Location = new System.Drawing.Point(3, 3);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(358, 151);
			this.groupBox6.TabIndex = 6;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Revision";
			// 
			// ShareGridControl
			// 
			this.ShareGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ShareGridControl.Location = new System.Drawing.Point(3, 17);
			this.ShareGridControl.MainView = this.ShareGridView;
			this.ShareGridControl.Name = "ShareGridControl";
			this.ShareGridControl.Size = new System.Drawing.Size(352, 131);
			this.ShareGridControl.TabIndex = 0;
			this.ShareGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ShareGridView});
			// 
			// ShareGridView
			// 
			this.ShareGridView.GridControl = this.ShareGridControl;
			this.ShareGridView.Name = "ShareGridView";
			this.ShareGridView.OptionsView.ShowGroupPanel = false;
			this.ShareGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.ShareGridView_ShowingEditor);
			this.ShareGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.ShareGridView_FocusedRowChanged);
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 2;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel2.Controls.Add(this.groupBox4, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.groupBox5, 0, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 160);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(358, 257);
			this.tableLayoutPanel2.TabIndex = 0;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.memoEdit_description2);
			this.groupBox4.Controls.Add(this.textEdit_department2);
			this.groupBox4.Controls.Add(this.labelControl7);
			this.groupBox4.Controls.Add(this.textEdit_username2);
			this.groupBox4.Controls.Add(this.labelControl8);
			this.groupBox4.Controls.Add(this.labelControl9);
			this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox4.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox4.Location = new System.Drawing.Point(182, 3);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(173, 251);
			this.groupBox4.TabIndex = 9;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Request";
			// 
			// memoEdit_description2
			// 
			this.memoEdit_description2.Enabled = false;
			this.memoEdit_description2.Location = new System.Drawing.Point(6, 100);
			this.memoEdit_description2.Name = "memoEdit_description2";
			this.memoEdit_description2.Size = new System.Drawing.Size(161, 101);
			this.memoEdit_description2.TabIndex = 11;
			// 
			// textEdit_department2
			// 
			this.textEdit_department2.Enabled = false;
			this.textEdit_department2.Location = new System.Drawing.Point(86, 52);
			this.textEdit_department2.Name = "textEdit_department2";
			this.textEdit_department2.Size = new System.Drawing.Size(81, 20);
			this.textEdit_department2.TabIndex = 10;
			// 
			// labelControl7
			// 
			this.labelControl7.Location = new System.Drawing.Point(6, 30);
			this.labelControl7.Name = "labelControl7";
			this.labelControl7.Size = new System.Drawing.Size(67, 14);
			this.labelControl7.TabIndex = 6;
			this.labelControl7.Text = "User Name :";
			// 
			// textEdit_username2
			// 
			this.textEdit_username2.Enabled = false;
			this.textEdit_username2.Location = new System.Drawing.Point(86, 27);
			this.textEdit_username2.Name = "textEdit_username2";
			this.textEdit_username2.Size = new System.Drawing.Size(81, 20);
			this.textEdit_username2.TabIndex = 9;
			// 
			// labelControl8
			// 
			this.labelControl8.Location = new System.Drawing.Point(6, 55);
			this.labelControl8.Name = "labelControl8";
			this.labelControl8.Size = new System.Drawing.Size(74, 14);
			this.labelControl8.TabIndex = 7;
			this.labelControl8.Text = "Department :";
			// 
			// labelControl9
			// 
			this.labelControl9.Location = new System.Drawing.Point(6, 80);
			this.labelControl9.Name = "labelControl9";
			this.labelControl9.Size = new System.Drawing.Size(60, 14);
			this.labelControl9.TabIndex = 8;
			this.labelControl9.Text = "Description";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.memoEdit_description1);
			this.groupBox5.Controls.Add(this.textEdit_department1);
			this.groupBox5.Controls.Add(this.textEdit_username1);
			this.groupBox5.Controls.Add(this.labelControl10);
			this.groupBox5.Controls.Add(this.labelControl11);
			this.groupBox5.Controls.Add(this.labelControl12);
			this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox5.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox5.Location = new System.Drawing.Point(3, 3);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(173, 251);
			this.groupBox5.TabIndex = 8;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Approval";
			// 
			// memoEdit_description1
			// 
			this.memoEdit_description1.Enabled = false;
			this.memoEdit_description1.Location = new System.Drawing.Point(6, 100);
			this.memoEdit_description1.Name = "memoEdit_description1";
			this.memoEdit_description1.Size = new System.Drawing.Size(161, 101);
			this.memoEdit_description1.TabIndex = 5;
			// 
			// textEdit_department1
			// 
			this.textEdit_department1.Enabled = false;
			this.textEdit_department1.Location = new System.Drawing.Point(86, 52);
			this.textEdit_department1.Name = "textEdit_department1";
			this.textEdit_department1.Size = new System.Drawing.Size(81, 20);
			this.textEdit_department1.TabIndex = 4;
			// 
			// textEdit_username1
			// 
			this.textEdit_username1.Enabled = false;
			this.textEdit_username1.Location = new System.Drawing.Point(86, 27);
			this.textEdit_username1.Name = "textEdit_username1";
			this.textEdit_username1.Size = new System.Drawing.Size(81, 20);
			this.textEdit_username1.TabIndex = 3;
			// 
			// labelControl10
			// 
			this.labelControl10.Location = new System.Drawing.Point(6, 80);
			this.labelControl10.Name = "labelControl10";
			this.labelControl10.Size = new System.Drawing.Size(60, 14);
			this.labelControl10.TabIndex = 2;
			this.labelControl10.Text = "Description";
			// 
			// labelControl11
			// 
			this.labelControl11.Location = new System.Drawing.Point(6, 55);
			this.labelControl11.Name = "labelControl11";
			this.labelControl11.Size = new System.Drawing.Size(74, 14);
			this.labelControl11.TabIndex = 1;
			this.labelControl11.Text = "Department :";
			// 
			// labelControl12
			// 
			this.labelControl12.Location = new System.Drawing.Point(6, 30);
			this.labelControl12.Name = "labelControl12";
			this.labelControl12.Size = new System.Drawing.Size(67, 14);
			this.labelControl12.TabIndex = 0;
			this.labelControl12.Text = "User Name :";
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.treeListUser);
			this.tabPage1.Location = new System.Drawing.Point(4, 23);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(370, 426);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Share List";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// treeListUser
			// 
			this.treeListUser.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.ID,
            this.Name2,
            this.Team});
			this.treeListUser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeListUser.Location = new System.Drawing.Point(3, 3);
			this.treeListUser.Name = "treeListUser";
			this.treeListUser.StateImageList = this.treeNodeImgList;
			this.treeListUser.Size = new System.Drawing.Size(364, 420);
			this.treeListUser.TabIndex = 4;
			// 
			// ID
			// 
			this.ID.Caption = "ID";
			this.ID.FieldName = "ID";
			this.ID.MinWidth = 33;
			this.ID.Name = "ID";
			this.ID.Width = 92;
			// 
			// Name2
			// 
			this.Name2.Caption = "User";
			this.Name2.FieldName = "Name2";
			this.Name2.MinWidth = 33;
			this.Name2.Name = "Name2";
			this.Name2.OptionsColumn.AllowEdit = false;
			this.Name2.Visible = true;
			this.Name2.VisibleIndex = 0;
			// 
			// Team
			// 
			this.Team.Caption = "Team";
			this.Team.FieldName = "Team";
			this.Team.MinWidth = 33;
			this.Team.Name = "Team";
			this.Team.Width = 92;
			// 
			// treeNodeImgList
			// 
			this.treeNodeImgList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("treeNodeImgList.ImageStream")));
			this.treeNodeImgList.Images.SetKeyName(0, "folder.png");
			this.treeNodeImgList.Images.SetKeyName(1, "masteruser.png");
			this.treeNodeImgList.Images.SetKeyName(2, "user.png");
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(378, 453);
			this.tabControl1.TabIndex = 0;
			// 
			// UserListForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(378, 453);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "UserListForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			((System.ComponentModel.ISupportInitialize)(this.treeNodeImgList)).EndInit();
			this.tabPage2.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ShareGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ShareGridView)).EndInit();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit_description2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit_department2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit_username2.Properties)).EndInit();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit_description1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit_department1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit_username1.Properties)).EndInit();
			this.tabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeListUser)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}

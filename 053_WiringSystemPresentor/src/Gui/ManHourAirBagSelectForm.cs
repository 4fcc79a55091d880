/*
 * A modal picker that lets the user choose an airbag part number from a project revision. The
 * caller passes in the project tree data, which is bound to the tree list. Choosing an entry in
 * the combo box reloads the tree through MainFormTreeInit. Double-clicking a Revision node loads
 * that revision's part numbers from MongoDB into a one-column grid. The OK button copies the
 * focused part number into selPartNo and sets DialogResult to OK, leaving selRevId and selPartNo
 * in public fields.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

// using WiringSystem.Presentor.Communication; (no file declares this namespace)
using WiringSystem.Model;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Management.UserAuthMgr;
using WiringSystem.Presentor.Tool;

// using Lemonade.Utility.Dynamic; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)

using MongoRepository;
using MongoDB.Bson;
// using Lemonade.Utility.Extensions; (no file declares this namespace)
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.Gui
{
    public class ManHourAirBagSelectForm : Form
    {
        /// <summary>
        /// Bound as the tree's data source. Every handler casts node records to ProjectTreeItem, so
        /// the records must be of that type.
        /// </summary>
        Object pTreeData;
        /// <summary>
        /// Set when a Revision node is double-clicked, even if OK is never pressed. It is an empty
        /// string until then.
        /// </summary>
        public string selRevId;
        /// <summary>
        /// Set only by the OK handler, from the first cell of the focused grid row.
        /// </summary>
        public string selPartNo;

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraTreeList.TreeList tl_Project;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ProjectName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn Description;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraGrid.GridControl gridControlPartList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewPartList;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.Utils.ImageCollection projectImageCollection;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.ComboBox btnEditSelProject;
        private System.ComponentModel.IContainer components = null;

        public ManHourAirBagSelectForm(Object treeData)
        {
            pTreeData = treeData;
            selRevId = "";
            selPartNo = "";

            // Must run first, because the tree, grid and combo box are null until the designer
            // code creates them.
            InitializeComponent();
            InitDataProject();
            // Hands the combo box to MainFormTreeInit so it can be filled. Its
            // SelectedIndexChanged handler then drives later tree reloads.
            MainFormTreeInit.InitDataProject(btnEditSelProject);
        }

        private void InitDataProject()
        {
            tl_Project.DataSource = pTreeData;
            // Focuses the first node. If the data source is empty, FirstNode is null and nothing
            // is focused.
            tl_Project.FocusedNode = tl_Project.Nodes.FirstNode;
            tl_Project.BestFitColumns();
        }

        /// <summary>
        /// Picks each node's icon from projectImageCollection by record type. Indices 0–5 follow
        /// the key order set in InitializeComponent, from project.png to drawing.png. Unlisted
        /// types and null records keep the default image.
        /// </summary>
        private void TlProjectGetStateImage(object sender, DevExpress.XtraTreeList.GetStateImageEventArgs e)
        {
            ProjectTreeItem projectData = (ProjectTreeItem)tl_Project.GetDataRecordByNode(e.Node);
            if (projectData == null) return;
            switch (projectData.Type)
            {
                case "Project": e.NodeImageIndex = 0;
                    break;
                case "ModelYear": e.NodeImageIndex = 1;
                    break;
                case "Step": e.NodeImageIndex = 2;
                    break;
                case "SectionItem": e.NodeImageIndex = 3;
                    break;
                case "Revision": e.NodeImageIndex = 4;
                    break;
                case "Design": e.NodeImageIndex = 5;
                    break;
            }
        }
        private void tl_Project_KeyDown(object sender, KeyEventArgs e)
        {
            FindHelper.ProjectTree_KeyDown(sender, e);
        }

        /// <summary>
        /// AllowExpandOnDblClick is false, so a double-click only focuses the node and loads parts.
        /// Double-clicking empty space hits no node and returns early.
        /// </summary>
        private void tl_Project_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            TreeListHitInfo hi = tl_Project.CalcHitInfo(new Point(e.X, e.Y));
            TreeListNode node = null;

            if (hi != null) node = hi.Node;
            if (node == null) return;

            // Focus is set before addPartList because addPartList reads FocusedNode, not just its
            // argument.
            tl_Project.SetFocusedNode(node);
            
            addPartList(node);
        }

        /// <summary>
        /// Acts only on Revision nodes. Other node types return without touching the grid, so the
        /// previous part list stays shown.
        /// </summary>
        private void addPartList(TreeListNode node)
        {
            List<string> lstPartLists = new List<string>();
            ProjectTreeItem revData = (ProjectTreeItem)tl_Project.GetDataRecordByNode(node);
            if (revData == null) return;

            if (revData.Type == ProjectCategory.Revision.ToString())
            {
                TreeListNode selectNode = tl_Project.FocusedNode;
                ProjectTreeItem revItem = tl_Project.GetDataRecordByNode(selectNode) as ProjectTreeItem;
                selRevId = revItem.ID;

                // Walks up the parent chain: section, step, model year, project. Each lookup
                // dereferences the previous result, so if any ancestor is not found, the next line
                // throws NullReferenceException.
                SectionItem section = HarnessAppSettings.ProjectDB.Find<SectionItem>(si => si.Id.Equals(revItem.ParentID));
                ProjectStep parentStep = HarnessAppSettings.ProjectDB.Find<ProjectStep>(st => st.Id.Equals(section.ParentStepId));
                ProjectModelYear parentModelYear = HarnessAppSettings.ProjectDB.Find<ProjectModelYear>(my => my.Id.Equals(parentStep.ParentModelYearId));
                Project parentProject = HarnessAppSettings.ProjectDB.Find<Project>(cc => cc.Id.Equals(parentModelYear.ParentProjectId));

                // Reloads the full Revision document by ID from the database at
                // HarnessAppSettings.ProjectAddress. Part numbers are collected in stored order,
                // and duplicates are kept.
                MongoRepository<Revision> generalRepository = new MongoRepository<Revision>(HarnessAppSettings.ProjectAddress);
                Revision Rev = generalRepository.GetById(revItem.ID);

                foreach (PartList list in Rev.PartList) {

                    lstPartLists.Add(list.PartNumber);
                }
                #region PartList
                // Clearing first means repeated double-clicks rebuild the column set instead of
                // appending duplicate PartNumber columns.
                gridViewPartList.Columns.Clear();
                // fieldNames and captions are parallel arrays and must stay the same length. A new
                // column would also need matching DataRow filling below.
                string[] fieldNames = new string[] { "PartNumber" };
                string[] captions = new string[] { "PartNumber" };
                int columnCount = fieldNames.Length;
                GridColumn[] columns = new GridColumn[columnCount];
                for (int i = 0; i < columnCount; i++)
                {
                    //Field 생성
                    columns[i] = gridViewPartList.Columns.AddField(fieldNames[i]);
                    columns[i].Caption = captions[i];
                    setGridColumn(columns[i]);
                }

                DataTable dt_developTasks = new DataTable();
                // The DataTable columns copy the grid field names, so binding matches cells to
                // grid columns by name.
                foreach (var item in gridViewPartList.Columns)
                {
                    DevExpress.XtraGrid.Columns.GridColumn col = item as DevExpress.XtraGrid.Columns.GridColumn;
                    DataColumn dtCol = new DataColumn(col.FieldName);
                    dt_developTasks.Columns.Add(dtCol);
                }

                foreach (var item in lstPartLists)
                {
                    DataRow dr = dt_developTasks.NewRow();
                    dr["PartNumber"] = item;
                    dt_developTasks.Rows.Add(dr);
                }

                // Replacing the data source discards the previous revision's rows.
                gridControlPartList.DataSource = dt_developTasks;

                gridViewPartList.BestFitColumns();
                #endregion
            }
        }

        /// <summary>
        /// Centres and wraps header text. PartNumber enables merging, so with the view's
        /// AllowCellMerge on, adjacent identical part numbers show as one merged cell.
        /// </summary>
        private void setGridColumn(GridColumn column)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.Character;
            column.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            switch (column.FieldName)
            {
                case "PartNumber":
                    column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
                    column.BestFit();
                    break;
                default:
                    column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

                    column.BestFit();
                    break;
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // With no focused row, for example when the grid is empty or no revision has been
            // loaded, GetDataRow returns null and the prompt is shown.
            int selRowIndex = gridViewPartList.FocusedRowHandle;
            DataRow dr = gridViewPartList.GetDataRow(selRowIndex);
            if (dr==null)
            {
                XtraMessageBox.Show("품번을 선택하세요.");
                return;
            }
            else
            {
                // ItemArray[0] is the PartNumber value because the table has exactly one column.
                selPartNo = dr.ItemArray[0].ToString();
                if (!string.IsNullOrEmpty(selPartNo))
                {
                    // Setting DialogResult closes the form when it is shown modally.
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    XtraMessageBox.Show("품번을 선택하세요.");
                }
            }
        }

        /// <summary>
        /// Rebuilds the tree for the project named by the combo box text, replacing the data bound
        /// in InitDataProject.
        /// </summary>
        private void btnEditSelProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strVal = btnEditSelProject.Text.ToString();
            // The arguments here are DesignCategory.MAIN, a null user, and 5. Their meaning is
            // defined by MainFormTreeInit.
            MainFormTreeInit.InitDataProject(tl_Project, DesignCategory.MAIN.ToString(), (UserMgr_M)null, strVal, 5);
        }

        /// <summary>
        /// Releases the designer container, which owns projectImageCollection, then the base form's
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The image key order here must match the index switch in
        /// TlProjectGetStateImage. Only the Name column is visible in the tree.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManHourAirBagSelectForm));
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.tl_Project = new DevExpress.XtraTreeList.TreeList();
            this.ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ProjectName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.Description = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.projectImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.gridControlPartList = new DevExpress.XtraGrid.GridControl();
            this.gridViewPartList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnEditSelProject = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tl_Project)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPartList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPartList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.tl_Project);
            this.groupControl1.Controls.Add(this.panelControl1);
            this.groupControl1.Location = new System.Drawing.Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(240, 489);
            this.groupControl1.TabIndex = 3;
            this.groupControl1.Text = "Select Revision";
            // 
            // tl_Project
            // 
            this.tl_Project.ActiveFilterEnabled = false;
            this.tl_Project.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.tl_Project.Appearance.FocusedCell.Options.UseBackColor = true;
            this.tl_Project.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.tl_Project.Appearance.FocusedRow.Options.UseBackColor = true;
            this.tl_Project.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.tl_Project.Appearance.SelectedRow.Options.UseBackColor = true;
            this.tl_Project.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.ID,
            this.ProjectName,
            this.Description});
            this.tl_Project.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tl_Project.Location = new System.Drawing.Point(2, 54);
            this.tl_Project.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tl_Project.Name = "tl_Project";
            this.tl_Project.OptionsBehavior.AllowExpandOnDblClick = false;
            this.tl_Project.OptionsBehavior.Editable = false;
            this.tl_Project.OptionsPrint.PrintAllNodes = true;
            this.tl_Project.OptionsView.ShowColumns = false;
            this.tl_Project.OptionsView.ShowHorzLines = false;
            this.tl_Project.OptionsView.ShowIndentAsRowStyle = true;
            this.tl_Project.OptionsView.ShowIndicator = false;
            this.tl_Project.Size = new System.Drawing.Size(236, 433);
            this.tl_Project.StateImageList = this.projectImageCollection;
            this.tl_Project.TabIndex = 1;
            this.tl_Project.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.TlProjectGetStateImage);
            this.tl_Project.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tl_Project_KeyDown);
            this.tl_Project.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tl_Project_MouseDoubleClick);
            // 
            // ID
            // 
            this.ID.Caption = "ID";
            this.ID.FieldName = "ID";
            this.ID.MinWidth = 33;
            this.ID.Name = "ID";
            // 
            // ProjectName
            // 
            this.ProjectName.Caption = "Name";
            this.ProjectName.FieldName = "Name";
            this.ProjectName.MinWidth = 33;
            this.ProjectName.Name = "ProjectName";
            this.ProjectName.Visible = true;
            this.ProjectName.VisibleIndex = 0;
            this.ProjectName.Width = 81;
            // 
            // Description
            // 
            this.Description.Caption = "Description";
            this.Description.FieldName = "Description";
            this.Description.Name = "Description";
            this.Description.Width = 64;
            // 
            // projectImageCollection
            // 
            this.projectImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("projectImageCollection.ImageStream")));
            this.projectImageCollection.Images.SetKeyName(0, "project.png");
            this.projectImageCollection.Images.SetKeyName(1, "modelyear.png");
            this.projectImageCollection.Images.SetKeyName(2, "step.png");
            this.projectImageCollection.Images.SetKeyName(3, "item.png");
            this.projectImageCollection.Images.SetKeyName(4, "revision.png");
            this.projectImageCollection.Images.SetKeyName(5, "drawing.png");
            this.projectImageCollection.Images.SetKeyName(6, "5.gif");
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.gridControlPartList);
            this.groupControl2.Location = new System.Drawing.Point(258, 12);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(160, 437);
            this.groupControl2.TabIndex = 4;
            this.groupControl2.Text = "Select PartNumber";
            // 
            // gridControlPartList
            // 
            this.gridControlPartList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlPartList.Location = new System.Drawing.Point(2, 22);
            this.gridControlPartList.MainView = this.gridViewPartList;
            this.gridControlPartList.Name = "gridControlPartList";
            this.gridControlPartList.Size = new System.Drawing.Size(156, 413);
            this.gridControlPartList.TabIndex = 3;
            this.gridControlPartList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPartList});
            // 
            // gridViewPartList
            // 
            this.gridViewPartList.GridControl = this.gridControlPartList;
            this.gridViewPartList.Name = "gridViewPartList";
            this.gridViewPartList.OptionsView.AllowCellMerge = true;
            this.gridViewPartList.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewPartList.OptionsView.ShowGroupPanel = false;
            this.gridViewPartList.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewPartList.OptionsView.ShowIndicator = false;
            this.gridViewPartList.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(258, 459);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(160, 42);
            this.simpleButton1.TabIndex = 6;
            this.simpleButton1.Text = "OK";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnEditSelProject);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(2, 22);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(236, 32);
            this.panelControl1.TabIndex = 5;
            // 
            // btnEditSelProject
            // 
            this.btnEditSelProject.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.btnEditSelProject.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.btnEditSelProject.FormattingEnabled = true;
            this.btnEditSelProject.Location = new System.Drawing.Point(5, 5);
            this.btnEditSelProject.Name = "btnEditSelProject";
            this.btnEditSelProject.Size = new System.Drawing.Size(226, 22);
            this.btnEditSelProject.TabIndex = 2;
            this.btnEditSelProject.Text = "Select Project";
            this.btnEditSelProject.SelectedIndexChanged += new System.EventHandler(this.btnEditSelProject_SelectedIndexChanged);
            // 
            // ManHourAirBagSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(431, 518);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ManHourAirBagSelectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "  Airbag 품번 선택";
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tl_Project)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPartList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPartList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

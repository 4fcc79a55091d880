/*
 * A dialog for choosing two revisions from a project tree and opening a comparison window for
 * them. The constructor binds the tree data passed in by the caller, minus its Design items, and
 * fills the project combo; choosing a project in the combo or searching by P/No reloads the tree
 * through MainFormTreeInit or FindHelper. The arrow buttons or a double-click store a revision ID
 * in beforeRevID or afterRevID and show that revision's step/section/revision path. Compare then
 * opens CompareRevisionDataForm or CompareFullBOM, depending on the category string given to the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WiringSystem.Model;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Gui
{
    public partial class SelectRevCompareForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Category given at construction. "Rev" and "FullBOM" each pick a compare window; with any
        /// other value, Compare does nothing once both revisions are set.
        /// </summary>
        private string _cat;
        /// <summary>
        /// False only while findProjectPath writes the combo text, so that SelectedIndexChanged
        /// does not reload the tree the search has just loaded.
        /// </summary>
        bool canChangePrj;
        public string beforeRevID { get; set; }
        public string afterRevID { get; set; }

        public SelectRevCompareForm(object tData, string cat)
        {
            // An empty string means "not chosen yet", and simpleButton3_Click tests for exactly
            // that value.
            this.beforeRevID = "";
            this.afterRevID = "";
            this._cat = cat;
            this.canChangePrj = true;
            // Must run before InitDataProject, because it creates tl_Project and the combo.
            InitializeComponent();
            InitDataProject(tData);
            Presentor.Tool.MainFormTreeInit.InitDataProject(this.btnEditSelProject);
        }

        /// <summary>
        /// Binds only when the argument is an IEnumerable&lt;ProjectTreeItem&gt;; null or any other
        /// type leaves the tree unbound and returns quietly.
        /// </summary>
        private void InitDataProject(object tree)
        {
            if (tree == null) return;

            IEnumerable<ProjectTreeItem> iepjs = tree as IEnumerable<ProjectTreeItem>;
            if (iepjs == null) return;

            List<ProjectTreeItem> projects = new List<ProjectTreeItem>();
            foreach (ProjectTreeItem item in iepjs)
            {
                if (item.Type.Equals("Design") == false)
                    projects.Add(item);
            }

            this.tl_Project.DataSource = projects;
            // Focuses the first root node, so the Before arrow can be used at once without
            // clicking the tree.
            this.tl_Project.FocusedNode = this.tl_Project.Nodes.FirstNode;

            tl_Project.BestFitColumns();
        }

        /// <summary>
        /// Sets each node's icon from its item Type, using indices into projectImageCollection (0
        /// project through 7 approved drawing). An unlisted type keeps the default image.
        /// </summary>
        private void TlProjectGetStateImage(object sender, DevExpress.XtraTreeList.GetStateImageEventArgs e)
        {
            ProjectTreeItem treeItem = (ProjectTreeItem)tl_Project.GetDataRecordByNode(e.Node);
            if (treeItem == null) return;

            switch (treeItem.Type)
            {
                case "Project":
                    e.NodeImageIndex = 0;
                    break;
                case "ModelYear":
                    e.NodeImageIndex = 1;
                    break;
                case "Step":
                    e.NodeImageIndex = 2;
                    break;
                case "SectionItem":
                    e.NodeImageIndex = 3;
                    break;
                case "Revision":
                    // Image 5 marks an FBD revision and image 4 any other revision. The
                    // indices follow the order of projectImageCollection.
                    e.NodeImageIndex = treeItem.Category == DesignCategory.FBD.ToString() ? 5 : 4;
                    break;
                case "Design":
                    {
                        // Looks the Design record up by ID on every image request: image 7 when
                        // its sheet approval IsApprove, otherwise 6.
                        Design design = HarnessAppSettings.ProjectDB.Find<Design>(treeItem.ID);
                        e.NodeImageIndex = design.SheetInformation.Approval.IsApprove ? 7 : 6;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Accepts either a focused Revision node or a Design node; for a Design node its parent
        /// node is taken as the revision. Any other node type shows a prompt and changes nothing.
        /// </summary>
        private void regBeforeBtn_Click(object sender, EventArgs e)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode focusNode = this.tl_Project.FocusedNode;
            if (focusNode == null) return;

            ProjectTreeItem data = this.tl_Project.GetDataRecordByNode(focusNode) as ProjectTreeItem;

            if (data == null) return;

            DevExpress.XtraTreeList.Nodes.TreeListNode revNode = null;
            if (data.Type == ProjectCategory.Revision.ToString())
            {
                revNode = this.tl_Project.FocusedNode;
            }
            else if (data.Type == ProjectCategory.Design.ToString())
            {
                revNode = this.tl_Project.FocusedNode.ParentNode;
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Revision을 선택해주세요.");
                return;
            }

            ProjectTreeItem revData = this.tl_Project.GetDataRecordByNode(revNode) as ProjectTreeItem;
            // The label is built by walking upward: the revision's ParentID finds the SectionItem,
            // whose ParentStepId finds the ProjectStep. For example, step "S1", item "Body", and
            // revision "R02" give "S1/Body/R02".
            SectionItem sectionItem = HarnessAppSettings.ProjectDB.Find<SectionItem>(si => si.Id.Equals(revData.ParentID));
            ProjectStep projectStep = HarnessAppSettings.ProjectDB.Find<ProjectStep>(ps => ps.Id.Equals(sectionItem.ParentStepId));

            this.beforeRevID = revData.ID;
            this.textEditBefore.Text = projectStep.Name + "/" + sectionItem.Name + "/" + revData.Name;
        }

        /// <summary>
        /// Unlike the Before arrow, only a Revision node is accepted here; a focused Design node
        /// gets the prompt.
        /// </summary>
        private void regAfterBtn_Click(object sender, EventArgs e)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode focusNode = this.tl_Project.FocusedNode;
            ProjectTreeItem revData = this.tl_Project.GetDataRecordByNode(focusNode) as ProjectTreeItem;

            if (revData == null) return;

            if (!revData.Type.Equals("Revision"))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Revision을 선택해주세요.");
                return;
            }

            SectionItem sectionItem = HarnessAppSettings.ProjectDB.Find<SectionItem>(si => si.Id.Equals(revData.ParentID));
            ProjectStep projectStep = HarnessAppSettings.ProjectDB.Find<ProjectStep>(ps => ps.Id.Equals(sectionItem.ParentStepId));

            this.afterRevID = revData.ID;
            this.textEditAfter.Text = projectStep.Name + "/" + sectionItem.Name + "/" + revData.Name;

        }

        private void tl_Project_KeyDown(object sender, KeyEventArgs e)
        {
            // Key handling is shared with other project trees through FindHelper.
            Helper.FindHelper.ProjectTree_KeyDown(sender, e);
        }

        /// <summary>
        /// Before is checked first, so when both are missing only its message shows. Each
        /// successful click opens a new non-modal window and leaves this dialog open.
        /// </summary>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            if (this.beforeRevID == "")
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("변경전 개정번호를 선택하세요.");
            }
            else if (this.afterRevID == "")
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("변경후 개정번호를 선택하세요.");
            }
            else
            {
                if (_cat.Equals("Rev"))
                {
                    CompareRevisionDataForm compareForm = new CompareRevisionDataForm(this.beforeRevID, this.afterRevID);
                    compareForm.Show();
                }

                if (_cat.Equals("FullBOM"))
                {
                    CompareFullBOM compareForm = new CompareFullBOM(this.beforeRevID, this.afterRevID);
                    compareForm.Show();
                }
            }            
        }

        /// <summary>
        /// Resolves the revision the same way as the Before arrow, but ignores other node types
        /// without a message. It fills Before while textEditBefore is empty and After otherwise, so
        /// the first double-click sets Before and each later one replaces After.
        /// </summary>
        private void tl_Project_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode focusNode = this.tl_Project.FocusedNode;

            ProjectTreeItem data = this.tl_Project.GetDataRecordByNode(focusNode) as ProjectTreeItem;

            if (data == null) return;

            DevExpress.XtraTreeList.Nodes.TreeListNode revNode = null;
            if (data.Type == ProjectCategory.Revision.ToString())
            {
                revNode = this.tl_Project.FocusedNode;
            }
            else if (data.Type == ProjectCategory.Design.ToString())
            {
                revNode = this.tl_Project.FocusedNode.ParentNode;
            }
            else
            {
                return;
            }

            ProjectTreeItem revData = this.tl_Project.GetDataRecordByNode(revNode) as ProjectTreeItem;
            SectionItem sectionItem = HarnessAppSettings.ProjectDB.Find<SectionItem>(si => si.Id.Equals(revData.ParentID));
            ProjectStep projectStep = HarnessAppSettings.ProjectDB.Find<ProjectStep>(ps => ps.Id.Equals(sectionItem.ParentStepId));

            // The test reads the text box, not beforeRevID.
            if (string.IsNullOrEmpty(this.textEditBefore.Text))
            {
                this.beforeRevID = revData.ID;
                this.textEditBefore.Text = projectStep.Name + "/" + sectionItem.Name + "/" + revData.Name;
            }
            else
            {
                this.afterRevID = revData.ID;
                this.textEditAfter.Text = projectStep.Name + "/" + sectionItem.Name + "/" + revData.Name;
            }
        }

        /// <summary>
        /// Reloads tl_Project for the project named in the combo, with the same FullBOM category
        /// and the value 4 that the P/No search passes.
        /// </summary>
        private void btnEditSelProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!canChangePrj) return;

            string targetPrj = btnEditSelProject.Text.ToString();

            Presentor.Tool.MainFormTreeInit.InitDataProject(this.tl_Project, DesignCategory.FullBOM.ToString(), null, targetPrj, 4);
        }

        private void buttonEdit_findPrj_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            findProjectPath();
        }

        private void buttonEdit_findPrj_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;

            findProjectPath();
        }

        /// <summary>
        /// Text that splits into four or more '/'-separated parts, such as "A/B/C/D", is treated as
        /// a tree path; shorter text, such as "AB123" (one part), is treated as a part number. A
        /// null result leaves the combo as it was; otherwise the returned project ID is written
        /// into the combo.
        /// </summary>
        private void findProjectPath()
        {
            DevExpress.XtraEditors.TextEdit tEdit = this.buttonEdit_findPrj;
            string findPath = tEdit.Text;
            string workPrjID = "";

            string[] pStr = findPath.Split('/');
            if (pStr.Count() >= 4)
            {
                workPrjID = Presentor.Helper.FindHelper.setProjectTreeByPrjPath(tl_Project, DesignCategory.FullBOM.ToString(), null, pStr, 4);
                if (workPrjID == null) return;
            }
            else
            {
                workPrjID = Presentor.Helper.FindHelper.setProjectTreeByPartNumber(tl_Project, DesignCategory.FullBOM.ToString(), null, findPath, 4);
                if (workPrjID == null) return;
            }
            // Keeps the combo's SelectedIndexChanged from reloading the tree while its text is set
            // to match the search result.
            this.canChangePrj = false;
            this.btnEditSelProject.Text = workPrjID;
            this.canChangePrj = true;
        }
        
    }
}

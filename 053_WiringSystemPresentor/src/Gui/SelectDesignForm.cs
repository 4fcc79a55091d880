/*
 * Shows a modal picker over the project tree and returns the ID of the design node the user
 * confirms. The constructor binds a caller-supplied tree object and fills the project combo.
 * Choosing a combo entry, or searching by path or part number, rebuilds the same tree for the MFG
 * category. A state-image handler picks each node's icon from its item type. The OK handler
 * accepts only a Design node, storing its ID in _SeleDsnID and setting DialogResult.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;

namespace WiringSystem.Presentor.Gui
{
    public partial class SelectDesignForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Tree data source passed in by the caller; it is bound to tl_Project as given and not
        /// rebuilt here.
        /// </summary>
        private object pTreeList;

        /// <summary>
        /// Holds the chosen design's ID; it is set only when OK is pressed on a Design node and
        /// otherwise stays null.
        /// </summary>
        public string _SeleDsnID;

        public SelectDesignForm(object projectTree, string currPrjCode)
        {
            InitializeComponent();

            // Binding must follow InitializeComponent so tl_Project exists; the combo is then
            // filled and its text set to the caller's current project code.
            pTreeList = projectTree;
            this.InitDataProject();

            Presentor.Tool.MainFormTreeInit.InitDataProject(btnEditSelProject);
            btnEditSelProject.Text = currPrjCode;
        }

        private void InitDataProject()
        {
            tl_Project.DataSource = pTreeList;
            // Focuses the first root node so the OK button has a focused record before the user
            // picks anything.
            tl_Project.FocusedNode = tl_Project.Nodes.FirstNode;
            tl_Project.BestFitColumns();
        }

        /// <summary>
        /// Icon indexes follow the order of keys set on projectImageCollection in the designer,
        /// from 0 for the project image through 7 for the approved drawing image.
        /// </summary>
        private void TlProjectGetStateImage(object sender, DevExpress.XtraTreeList.GetStateImageEventArgs e)
        {
            Presentor.Management.ProjectTreeItem item
                = (Presentor.Management.ProjectTreeItem)tl_Project.GetDataRecordByNode(e.Node);

            // Nodes with no bound record keep their default image.
            if (item == null)
                return;

            switch (item.Type)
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
                    // A Revision whose Category equals the FBD name gets image 5; every other
                    // revision gets 4.
                    e.NodeImageIndex = item.Category == Model.DesignCategory.FBD.ToString() ? 5 : 4;
                    break;
                case "Design":
                    // The design is looked up by node ID on each image request, so an approval
                    // change shows on the next repaint; approved designs get 7, the rest 6.
                    Management.Design check
                        = HarnessAppSettings.ProjectDB.Find<Management.Design>(item.ID);

                    e.NodeImageIndex = (check.SheetInformation.Approval.IsApprove ? e.NodeImageIndex = 7 : 6);
                    break;
                default:
                    break;
            }
        }

        private void tl_Project_KeyDown(object sender, KeyEventArgs e)
        {
            Helper.FindHelper.ProjectTree_KeyDown(sender, e);
        }

        private void btnEditSelProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            string prjCode = btnEditSelProject.Text.ToString();

            // Rebuilds the tree for the selected project code in the MFG category, passing no user
            // object.
            Tool.MainFormTreeInit.InitDataProject(tl_Project, Model.DesignCategory.MFG.ToString(), (Management.UserAuthMgr.UserMgr_M)null, prjCode, 5);
        }

        private void buttonEdit_findPrj_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            findProjectPath();
        }

        private void buttonEdit_findPrj_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter starts a search; other keys just type into the box, which upper-cases its
            // input.
            if (e.KeyCode != Keys.Enter) return;
            findProjectPath();
        }

        /// <summary>
        /// 프로젝트 처음 후 찾기 복붙 문자열 or P/No
        /// </summary>
        private void findProjectPath()
        {
            DevExpress.XtraEditors.TextEdit buttonEdit = buttonEdit_findPrj;

            string pathStr = buttonEdit.Text;
            string findPrjCode = "";

            // Text with four or more slash-separated parts, such as "A/B/C/D", is treated as a
            // full tree path; shorter text, such as "P1234" (one part), is searched as a part
            // number. Both helpers rebuild tl_Project for MFG, and a null result ends the search.
            string[] pathStrArr = pathStr.Split('/');
            if (pathStrArr.Count() >= 4)
            {
                findPrjCode = Helper.FindHelper.setProjectTreeByPrjPath(tl_Project, Model.DesignCategory.MFG.ToString(), null, pathStrArr, 5);
                if (findPrjCode == null) return;
            }
            else
            {
                findPrjCode = Helper.FindHelper.setProjectTreeByPartNumber(tl_Project, Model.DesignCategory.MFG.ToString(), null, pathStr, 5);
                if (findPrjCode == null) return;
            }
        }

        private void simpleButton3_Click(object sender, EventArgs e)
        {
            Presentor.Management.ProjectTreeItem item
                        = (Presentor.Management.ProjectTreeItem)tl_Project.GetDataRecordByNode(tl_Project.FocusedNode);

            // With no focused record the click does nothing and the dialog stays open.
            if (item == null)
            {
                return;
            }

            // Any non-Design node shows a prompt and keeps the dialog open; setting DialogResult
            // on a Design node closes a modally shown form.
            if (item.Type != Management.ProjectCategory.Design.ToString())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("디자인을 선택하세요.");
            }
            else
            {
                _SeleDsnID = item.ID;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

    }
}

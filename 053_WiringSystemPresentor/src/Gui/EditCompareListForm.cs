/*
 * Builds a list of before/after part-number pairs and, for each pair, exports a BOM usage
 * comparison and a SUB comparison as xlsx files into a chosen folder. Pairs come from one of two
 * places. The first is the selection panel: focusing a revision in tl_Project lists its part
 * numbers, and selPtnBtn resolves the chosen one to MFGBomDataPool and MFGSubDataPool ids. The
 * second is an Excel sheet, whose rows are resolved by manufacturing part number alone. isBefore,
 * set by bfrBtn or aftBtn, picks which half of currPrnSet selPtnBtn fills, and addBtn copies
 * currPrnSet into PtnListData, the list bound to the banded grid. Compare handles only rows whose
 * state is "Ready", rendering each result through the hidden resultControl before export.
 */
using DevExpress.XtraEditors;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Microsoft.WindowsAPICodePack.Dialogs;
using MongoDB.Bson;
using MongoDB.Driver.Builders;
using MongoRepository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WiringSystem.Model;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Tool;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.Spreadsheet;

namespace WiringSystem.Presentor.Gui
{
    public class EditCompareListForm : XtraForm
    {
        /// <summary>
        /// Rebuilt by InitControls on every right click in the grid, so it is null until the first
        /// right click and ShownEditor attaches whatever instance is current.
        /// </summary>
        private ContextMenu m_cxtMenu;
        /// <summary>
        /// The list shown in gridControl. addBtn appends to it, btn_openXls replaces it with a new
        /// list, and btn_OK compares only its rows whose state is "Ready".
        /// </summary>
        List<ComparePtnInfo> PtnListData;
        /// <summary>
        /// Set to true by bfrBtn and to false by aftBtn. selPtnBtn reads it to decide whether the
        /// picked part fills the before fields or the after fields.
        /// </summary>
        bool isBefore = false;
        /// <summary>
        /// The pair being assembled from the selection panel. addBtn copies it into a new grid row
        /// and then replaces it with an empty instance, so the next pair starts with no ids or part
        /// numbers.
        /// </summary>
        ComparePtnInfo currPrnSet;

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton btn_OK;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.SimpleButton btn_openXls;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView;
        private DevExpress.XtraEditors.PanelControl addPanelControl;
        private DevExpress.XtraEditors.TextEdit bfrPtn;
        private DevExpress.XtraEditors.TextEdit bfrRev;
        private DevExpress.XtraEditors.TextEdit aftRev;
        private DevExpress.XtraEditors.TextEdit aftPtn;
        private DevExpress.XtraEditors.SimpleButton addBtn;
        private DevExpress.XtraEditors.SimpleButton aftBtn;
        private DevExpress.XtraEditors.SimpleButton bfrBtn;
        private DevExpress.XtraEditors.PanelControl panelControl_selPtn;
        private DevExpress.Utils.ImageCollection projectImageCollection;
        private DevExpress.Utils.ImageCollection ptnimageCollection;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SimpleButton selPtnBtn;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraTreeList.TreeList tl_partnumber;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ptnID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ptnName;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraTreeList.TreeList tl_Project;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ProjectName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn Description;
        private DevExpress.XtraGrid.GridControl resultControl;
        private DevExpress.XtraGrid.Views.Grid.GridView resultView;
        private DevExpress.XtraEditors.SimpleButton hideButton;
        private DevExpress.XtraEditors.PanelControl panelControl_findPrj;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit_findPrj;

        // Revision for selection each compare of Parts
        private Revision cRevision { get; set; }

        /// <summary>
        /// Holds designer components such as the two image collections; Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// tree must be an IEnumerable&lt;ProjectTreeItem&gt;. InitializeComponent runs first
        /// because setGridView and InitDataProject use the controls it creates, and PtnListData
        /// must exist before setGridView binds it.
        /// </summary>
        public EditCompareListForm(object tree)
        {
            InitializeComponent();

            currPrnSet = new ComparePtnInfo();
            PtnListData = new List<ComparePtnInfo>();
            setGridView();
            InitDataProject(tree);


        }

        /// <summary>
        /// Project TreeList 출력
        /// </summary>
        /// <param name="tree"></param>
        private void InitDataProject(object tree)
        {
            // The as cast yields null when tree is not an IEnumerable<ProjectTreeItem>, and the
            // foreach then throws a NullReferenceException.
            IEnumerable<ProjectTreeItem> projList = (tree as IEnumerable<ProjectTreeItem>);
            List<ProjectTreeItem> forShow = new List<ProjectTreeItem>();
            foreach (ProjectTreeItem item in projList)
            {
                // Items whose Type is exactly "Design" (case-sensitive) are left out of the tree.
                // An item with a null Type would throw here.
                if (!item.Type.Equals("Design"))
                    forShow.Add(item);
            }

            tl_Project.DataSource = forShow;
            // Focuses the first root node. When forShow is empty there are no nodes and FirstNode
            // is null.
            tl_Project.FocusedNode = tl_Project.Nodes.FirstNode;
            tl_Project.BestFitColumns();
        }

        /// <summary>
        /// TreeList Project에 노드 이미지 출력 메서드
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TlProjectGetStateImage(object sender, GetStateImageEventArgs e)
        {
            // The indices follow the order of the keys given to projectImageCollection in
            // InitializeComponent, for example 0 for a Project item and 4 or 5 for a Revision. An
            // unknown Type leaves the index as the tree supplied it.
            var item = tl_Project.GetDataRecordByNode(e.Node) as ProjectTreeItem;
            if (item == null) return;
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
                    // Category is compared with the enum member's name, so FBD revisions get index
                    // 5 and every other revision gets index 4.
                    if (item.Category == DesignCategory.FBD.ToString())
                        e.NodeImageIndex = 5;
                    else
                        e.NodeImageIndex = 4;
                    break;
                case "Design":
                    // Queries ProjectDB each time the tree asks for this node's image. Index 7 is
                    // used when the drawing's approval flag is set, and 6 otherwise.
                    Design design = HarnessAppSettings.ProjectDB.Find<Design>(item.ID);
                    if (design.SheetInformation.Approval.IsApprove)
                        e.NodeImageIndex = 7;
                    else
                        e.NodeImageIndex = 6;
                    break;
                default:
                    break;
            }
        }

        private void tl_Project_AfterFocusNode(object sender, NodeEventArgs e)
        {
            // Every focus change reloads the part-number list; the method itself ignores nodes
            // that are not revisions.
            tlpartnumberListUp();
        }

        private void tl_Project_KeyDown(object sender, KeyEventArgs e)
        {
            // Key handling for the project tree is delegated entirely to FindHelper.
            FindHelper.ProjectTree_KeyDown(sender, e);
        }

        private void TlPartNumberGetStateImage(object sender, GetStateImageEventArgs e)
        {
            // Part-number nodes exist only after tlpartnumberListUp has assigned cRevision, so
            // cRevision is already loaded whenever this callback runs.
            var item = tl_partnumber.GetDataRecordByNode(e.Node) as ProjectTreeItem;

            // Index 0 marks a part number listed in the revision's CreatedBomList and 1 marks the
            // rest. For example, with CreatedBomList {"A1"}, node "A1" gets 0 and node "B2" gets
            // 1. A record that is not a ProjectTreeItem also gets 1.
            e.NodeImageIndex = (item != null && cRevision.CreatedBomList.Contains(item.Name)) ? 0 : 1;
        }

        /// <summary>
        /// Revision tl_Project element click시 품번 리스트 출력 메서드
        /// </summary>
        private void tlpartnumberListUp()
        {

            TreeListNode rootNode = tl_Project.FocusedNode;
            var revData = tl_Project.GetDataRecordByNode(rootNode) as ProjectTreeItem;
            // These early returns come before ClearNodes, so focusing a non-revision node keeps
            // the previous revision's part list and cRevision unchanged.
            if (revData == null) return;
            if (!revData.Type.Equals("Revision")) return;

            tl_partnumber.ClearNodes();
            tl_partnumber.Refresh();
            // Reads the Revision from MongoDB at ProjectAddress by the focused item's ID on every
            // revision focus change.
            var service = new MongoRepository<Revision>(HarnessAppSettings.ProjectAddress);
            cRevision = service.GetById(revData.ID);

            ProjectTreeLists ptnNoList = new ProjectTreeLists();
            foreach (PartList item in cRevision.PartList)
            {
                // One node per PartList entry, with the entry's Id as ID and PartNumber as Name.
                // Name is what selPtnBtn and the image callback read later.
                ptnNoList.Add(new ProjectTreeItem(item.Id, item.PartNumber, "", "", cRevision.Id, cRevision.Category, ""));
            }

            // Bound as an array, as the project trees are: bound as ProjectTreeLists the tree
            // takes the list's virtual-tree interface, which gives no nodes.
            tl_partnumber.DataSource = ptnNoList.ToArray();
            tl_partnumber.BestFitColumns();
        }


        //============== Bom Compare Tool 시작

        private void setGridView()
        {
            // Band setting
            bandedGridView.Bands.Clear();
            // Clearing both bands and columns makes each call rebuild the grid from scratch, which
            // is why the method can be called again after each add and after an Excel load.
            bandedGridView.Columns.Clear();

            // Three bands in display order: Before, After, and an untitled band for the state
            // column. Bands appear in the order setGridBandHeader adds them.
            GridBand grdBandbfr = new GridBand() { Caption = "Before" };
            setGridBandHeader(grdBandbfr, bandedGridView);
            GridBand grdBandaft = new GridBand() { Caption = "After" };
            setGridBandHeader(grdBandaft, bandedGridView);
            GridBand grdBandRst = new GridBand() { Caption = "" };
            setGridBandHeader(grdBandRst, bandedGridView);

            // column setting
            BandedGridColumn[] col = new BandedGridColumn[9];
            // Each AddField name must match a ComparePtnInfo property for the binding to fill the
            // cell.
            col[0] = bandedGridView.Columns.AddField("bfrPartNo");
            col[0].Caption = "PartNumber";
            col[0].OwnerBand = grdBandbfr;

            col[1] = bandedGridView.Columns.AddField("bfrRevNo");
            col[1].Caption = "Rev";
            col[1].OwnerBand = grdBandbfr;

            // The four id columns stay bound so that each row carries its ids to btn_OK, but
            // setGridBandColumn hides them, leaving only part, revision and state on screen.
            col[2] = bandedGridView.Columns.AddField("bfrBomID");
            col[2].Caption = "bfrBomID";
            col[2].OwnerBand = grdBandbfr;

            col[3] = bandedGridView.Columns.AddField("bfrSubID");
            col[3].Caption = "bfrSubID";
            col[3].OwnerBand = grdBandbfr;

            col[4] = bandedGridView.Columns.AddField("aftPartNo");
            col[4].Caption = "PartNumber";
            col[4].OwnerBand = grdBandaft;

            col[5] = bandedGridView.Columns.AddField("aftRevNo");
            col[5].Caption = "Rev";
            col[5].OwnerBand = grdBandaft;

            col[6] = bandedGridView.Columns.AddField("aftBomID");
            col[6].Caption = "aftBomID";
            col[6].OwnerBand = grdBandbfr;

            col[7] = bandedGridView.Columns.AddField("aftSubID");
            col[7].Caption = "aftSubID";
            col[7].OwnerBand = grdBandbfr;

            col[8] = bandedGridView.Columns.AddField("state");
            col[8].Caption = "State";
            col[8].OwnerBand = grdBandRst;


            // Every column is made visible, read-only and centre-headed before the id columns are
            // hidden again.
            foreach (BandedGridColumn item in col)
            {
                setGridBandColumn(item);
            }


            // Binds PtnListData itself, so the grid rows are that list's items and not copies.
            gridControl.DataSource = PtnListData;
            bandedGridView.BestFitColumns();
        }


        /// <summary>
        /// Centres and wraps the band caption, then appends the band to the view.
        /// </summary>
        private void setGridBandHeader(GridBand band, BandedGridView bGridView)
        {
            band.Visible = true;
            band.AppearanceHeader.Options.UseTextOptions = true;
            band.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            band.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            bGridView.Bands.Add(band);
        }

        /// <summary>
        /// Columns are both ReadOnly and not editable, so cells cannot be changed in the grid; rows
        /// can be removed only through the context menu.
        /// </summary>
        private void setGridBandColumn(BandedGridColumn column)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            column.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            column.OptionsColumn.ReadOnly = true;
            column.OptionsColumn.AllowEdit = false;
            // Field names are matched case-sensitively. Any field other than the four ids stays
            // visible.
            switch (column.FieldName)
            {
                case "bfrBomID":
                    column.Visible = false;
                    break;
                case "bfrSubID":
                    column.Visible = false;
                    break;
                case "aftBomID":
                    column.Visible = false;
                    break;
                case "aftSubID":
                    column.Visible = false;
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Only setGridView assigns gridControl.DataSource, and it always assigns PtnListData, so
        /// this reads back the same list. If the source were another type, the as cast would give
        /// null.
        /// </summary>
        private void getGridView()
        {
            PtnListData = gridControl.DataSource as List<ComparePtnInfo>;
        }

        private void gridView1_ShownEditor(object sender, EventArgs e)
        {
            BandedGridView view = sender as BandedGridView;
            // Attaches the current menu to the cell editor, so the editor's own right click offers
            // the same delete item. Before any grid right click the value assigned is null.
            view.ActiveEditor.ContextMenu = m_cxtMenu;
        }

        private void gridControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // Creates a new menu before each show and places it at the click point, in the
                // grid's coordinates.
                InitControls();
                m_cxtMenu.Show(gridControl, new Point(e.X, e.Y));
            }
        }

        private void InitControls()
        {
            m_cxtMenu = new ContextMenu();
            // The single item deletes the focused grid row.
            m_cxtMenu.MenuItems.Add("삭제", new EventHandler(CxtMenu_DeleteRow_Click));
        }

        /// <summary>
        /// Adds a row that joins the focused group. It copies the grouped column values from the
        /// group's data row into the new row, commits it, and then focuses the new row. For
        /// example, with the grid grouped by state and the "Ready" group focused, the new row gets
        /// state "Ready". With no grouped columns, values stays null and the row is only added and
        /// focused.
        /// </summary>
        private void addNewRowInGroupMode(GridView View)
        {
            // The data row handle of a focused group.
            int groupRowHandle = View.GetDataRowHandleByGroupRowHandle(View.FocusedRowHandle);
            // An array to store group values.
            object[] values = null;

            // Get group values and write them to the array.
            int groupedColountCount = View.GroupedColumns.Count;
            if (groupedColountCount > 0)
            {
                values = new object[groupedColountCount];
                for (int i = 0; i < groupedColountCount; i++)
                {
                    values[i] = View.GetRowCellValue(groupRowHandle, View.GroupedColumns[i]);
                }
            }

            // After AddNewRow the focus is on the new row, which is why FocusedRowHandle is read
            // next as that row's handle.
            View.AddNewRow();

            // Get the handle of a newly created row.
            int newRowHandle = View.FocusedRowHandle;
            // Get reference to the newly created row object.
            object newRow = View.GetRow(newRowHandle);

            // Assign group values to the corresponding cells.
            if (groupedColountCount > 0)
            {
                for (int i = 0; i < groupedColountCount; i++)
                {
                    View.SetRowCellValue(newRowHandle, View.GroupedColumns[i], values[i]);
                }
            }
            // Commits the new row to the bound collection before the scan below looks for it among
            // the data rows.
            View.UpdateCurrentRow();

            // Focus the last row object in the bound collection
            // to assure that the newly added row is located at the group bottom.
            for (int i = 0; i < View.DataRowCount; i++)
            {
                // Handles 0 to DataRowCount-1 walk the data rows in display order, and the first
                // row equal to the new object receives focus.
                if (View.GetRow(i).Equals(newRow))
                {
                    View.FocusedRowHandle = i;
                    break;
                }
            }
        }

        private void CxtMenu_DeleteRow_Click(object sender, EventArgs e)
        {
            // Acts on the focused row, whichever row that is at click time.
            bandedGridView.DeleteRow(bandedGridView.FocusedRowHandle);
        }

        private void selPtnBtn_Click(object sender, EventArgs e)
        {
            // A null FocusedNode, when no part is listed or none is focused, ends the method
            // before anything changes.
            TreeListNode partName = tl_partnumber.FocusedNode;
            if (partName == null) return;
            var itemPtn = tl_partnumber.GetDataRecordByNode(partName) as ProjectTreeItem;

            TreeListNode rootNode = tl_Project.FocusedNode;
            var revData = tl_Project.GetDataRecordByNode(rootNode) as ProjectTreeItem;
            // The lookup key joins part and revision names, for example part "ABC123" in revision
            // "R02" gives "ABC123-R02".
            string projectPartNumber = itemPtn.Name + "-" + revData.Name;


            string bomid = "";
            string subid = "";
            try
            {
                // Matches on the manufacturing part number and, among those results, on the
                // focused revision's ID. Any exception, including one from reading Id when nothing
                // usable comes back, shows the message and returns before either side of
                // currPrnSet changes.
                MFGBomDataPool forBomID = HarnessAppSettings.BomManagerDB.FindQuery<MFGBomDataPool>(Query.EQ("ManufacturingPartNumber", projectPartNumber)).Find(
                    ((WiringSystem.Presentor.Management.MFGBomDataPool m) => m.RevisionId == revData.ID));
                bomid = forBomID.Id;
            }
            catch (Exception)
            {
                XtraMessageBox.Show("BOM이 생성되지 않은 품번입니다. \n" + projectPartNumber);
                return;
            }

            try
            {
                // The SUB pool is resolved the same way, so a part that has a BOM pool but no SUB
                // pool is also rejected, and the BOM id found above is discarded.
                MFGSubDataPool forSubID = HarnessAppSettings.BomManagerDB.FindQuery<MFGSubDataPool>(Query.EQ("ManufacturingPartNumber", projectPartNumber)).Find(
                    ((WiringSystem.Presentor.Management.MFGSubDataPool m) => m.RevisionId == revData.ID));
                subid = forSubID.Id;
            }
            catch (Exception)
            {
                XtraMessageBox.Show("BOM이 생성되지 않은 품번입니다. \n" + projectPartNumber);
                return;
            }

            // Only one half is written per call, so the before side and the after side can be
            // picked in either order and each can be re-picked to overwrite it.
            if (isBefore)
            {
                bfrPtn.Text = itemPtn.Name;
                bfrRev.Text = revData.Name;
                currPrnSet.bfrBomID = bomid;
                currPrnSet.bfrPartNo = itemPtn.Name;
                currPrnSet.bfrRevNo = revData.Name;
                currPrnSet.bfrSubID = subid;
            }
            else
            {
                aftPtn.Text = itemPtn.Name;
                aftRev.Text = revData.Name;
                currPrnSet.aftBomID = bomid;
                currPrnSet.aftPartNo = itemPtn.Name;
                currPrnSet.aftRevNo = revData.Name;
                currPrnSet.aftSubID = subid;
            }

            // The panel closes only on success; on the error paths above it stays open for another
            // choice.
            panelControl_selPtn.Visible = false;

            // addBtn is enabled once both text boxes are filled. Nothing here disables it again,
            // so addBtn_Click checks currPrnSet itself.
            if (!string.IsNullOrEmpty(bfrPtn.Text) && !string.IsNullOrEmpty(aftPtn.Text))
                addBtn.Enabled = true;
        }

        private void bfrBtn_Click(object sender, EventArgs e)
        {
            isBefore = true;
            // Opens the selection panel over the grid; the panel's OK button fills the before
            // side.
            panelControl_selPtn.Visible = true;
        }

        private void aftBtn_Click(object sender, EventArgs e)
        {
            isBefore = false;
            // Opens the selection panel; the panel's OK button fills the after side.
            panelControl_selPtn.Visible = true;
        }

        private void addBtn_Click(object sender, EventArgs e)
        {
            // Guards the case where addBtn is still enabled after a previous add has cleared the
            // pair.
            if (string.IsNullOrEmpty(currPrnSet.bfrPartNo) || string.IsNullOrEmpty(currPrnSet.aftPartNo))
            {
                XtraMessageBox.Show("비교 품번을 선택하세요");
            }
            else
            {

                // The new row gets state "Ready", which makes it eligible for btn_OK.
                ComparePtnInfo tmp2 = new ComparePtnInfo();
                tmp2.bfrBomID = currPrnSet.bfrBomID;
                tmp2.bfrPartNo = currPrnSet.bfrPartNo;
                tmp2.bfrRevNo = currPrnSet.bfrRevNo;
                tmp2.bfrSubID = currPrnSet.bfrSubID;
                tmp2.aftBomID = currPrnSet.aftBomID;
                tmp2.aftPartNo = currPrnSet.aftPartNo;
                tmp2.aftRevNo = currPrnSet.aftRevNo;
                tmp2.aftSubID = currPrnSet.aftSubID;
                tmp2.state = "Ready";
                PtnListData.Add(tmp2);
                // Rebuilds bands and columns and rebinds the list so the new row shows.
                setGridView();

                // Starts a fresh pair and clears the boxes. The button stays enabled, and the
                // check above handles an empty pair.
                currPrnSet = new ComparePtnInfo();
                bfrPtn.Text = "";
                bfrRev.Text = "";
                aftPtn.Text = "";
                aftRev.Text = "";
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            //Open common file dialog
            CommonOpenFileDialog dialog = new CommonOpenFileDialog();
            // A folder picker; cancelling skips everything below.
            dialog.IsFolderPicker = true;
            dialog.Title = "Select Folder";

            if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                // Closes any splash already open before showing this one.
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm();

                SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
                SplashScreenManager.Default.SetWaitFormDescription(" 자료 비교중...");

                string savePath = dialog.FileName;
                // Re-reads the bound list, which is PtnListData, before iterating.
                getGridView();
                foreach (ComparePtnInfo item in PtnListData)
                {
                    // Rows marked "Before Error" or "After Error" by btn_openXls are skipped, and
                    // no file is written for them. A row whose state is null would throw here.
                    if (!item.state.Equals("Ready")) continue;

                    // Bom 비교 및 파일 생성
                    string xlsName = item.bfrPartNo + "-" + item.bfrRevNo + "_to_" + item.aftPartNo + "-" + item.aftRevNo;
                    string xlsPath = savePath + @"\" + xlsName + "-USG.xlsx";

                    // Loads both pools by the ids stored in the row and compares their usage
                    // lists.
                    List<BOMData> bfrList = HarnessAppSettings.BomManagerDB.Find<MFGBomDataPool>(item.bfrBomID).UsageList;
                    List<BOMData> aftList = HarnessAppSettings.BomManagerDB.Find<MFGBomDataPool>(item.aftBomID).UsageList;

                    List<CompareBOMData> crResultList = CompareTool.compareBOM(bfrList, aftList);

                    // Columns are cleared so the view builds them afresh from the new data
                    // source's fields. resultViewColumnset then styles whatever columns result.
                    resultView.Columns.Clear();
                    resultView.CustomDrawRowIndicator += this.resultView_RowIndicator;
                    int totCnt = crResultList.Count.ToString().Length;
                    // The row indicator widens with the digit count of the row total. For example,
                    // 250 rows give 3 digits, so the width is 25 + 7 × 3 = 46 pixels.
                    resultView.IndicatorWidth = 25 + 7 * totCnt;
                    resultControl.DataSource = crResultList;
                    resultViewColumnset(resultView);
                    resultView.BestFitColumns();
                    // Excel파일로 변경하여 Export 수행
                    resultView.ExportToXlsx(xlsPath);


                    // The same hidden view is reused for the SUB comparison, so the BOM columns
                    // are cleared first.
                    xlsPath = savePath + @"\" + xlsName + "-SUB.xlsx";
                    List<WireSubRecordDX> bfrList_SUB = HarnessAppSettings.BomManagerDB.Find<MFGSubDataPool>(item.bfrSubID).SubList;
                    List<WireSubRecordDX> aftList_SUB = HarnessAppSettings.BomManagerDB.Find<MFGSubDataPool>(item.aftSubID).SubList;

                    List<CompareSUBData> crResultList_SUB = CompareTool.compareSUB(bfrList_SUB, aftList_SUB);

                    resultView.Columns.Clear();
                    resultView.CustomDrawRowIndicator += this.resultView_RowIndicator;
                    int totCntSub = crResultList_SUB.Count.ToString().Length;
                    resultView.IndicatorWidth = 25 + 7 * totCntSub;
                    resultControl.DataSource = crResultList_SUB;
                    resultViewColumnset(resultView);
                    resultView.BestFitColumns();
                    // Excel파일로 변경하여 Export 수행
                    resultView.ExportToXlsx(xlsPath);
                    
                }
                SplashScreenManager.CloseForm();
                // Starting a folder path opens it in the shell, so the user sees the exported
                // files.
                Process.Start(savePath);
                XtraMessageBox.Show("자료비교 완료");
            }
        }


        /// <summary>
        /// Serves both result types: one switch holds the BOM field names and the SUB field names,
        /// and any field not listed keeps its defaults. Matching is case-sensitive, so "Dim" from
        /// the BOM result and "dim" from the SUB result are separate cases. Key columns are pinned
        /// left, numeric columns are right-aligned, and the listed SUB detail fields are hidden
        /// from the export.
        /// </summary>
        private static void resultViewColumnset(ColumnView gridView)
        {
            foreach (DevExpress.XtraGrid.Columns.GridColumn cData in gridView.Columns)
            {
                GridColumn Col = cData as GridColumn;
                // All result columns are read-only, whatever their field.
                Col.OptionsColumn.ReadOnly = true;
                Col.OptionsColumn.AllowEdit = false;
                switch (Col.FieldName)
                {
                    // BOM 컬럼
                    case "Result":
                        Col.Fixed = FixedStyle.Left;
                        break;
                    case "Dim":
                        Col.AppearanceCell.Options.UseTextOptions = true;
                        Col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                    case "Qty":
                        Col.AppearanceCell.Options.UseTextOptions = true;
                        Col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;

                    // SUB 컬럼
                    case "cir_no":
                        Col.Fixed = FixedStyle.Left;
                        break;
                    case "w_name":
                        Col.Fixed = FixedStyle.Left;
                        break;
                    case "sq":
                        Col.Fixed = FixedStyle.Left;
                        Col.AppearanceCell.Options.UseTextOptions = true;
                        Col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                    case "color":
                        Col.Fixed = FixedStyle.Left;
                        break;
                    case "dim":
                        Col.AppearanceCell.Options.UseTextOptions = true;
                        Col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                    case "mdim1":
                        Col.AppearanceCell.Options.UseTextOptions = true;
                        Col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                    case "mdim2":
                        Col.AppearanceCell.Options.UseTextOptions = true;
                        Col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                    case "mdim3":
                        Col.AppearanceCell.Options.UseTextOptions = true;
                        Col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                    case "mdim4":
                        Col.AppearanceCell.Options.UseTextOptions = true;
                        Col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                    case "subno":
                        Col.Visible = false;
                        break;
                    case "ItCode":
                        Col.Visible = false;
                        break;
                    case "crpftml":
                        Col.Visible = false;
                        break;
                    case "crpfstrip":
                        Col.Visible = false;
                        break;
                    case "crpttml":
                        Col.Visible = false;
                        break;
                    case "crptstrip":
                        Col.Visible = false;
                        break;
                    case "fjdim":
                        Col.Visible = false;
                        break;
                    case "tjdim":
                        Col.Visible = false;
                        break;
                    case "fjcd":
                        Col.Visible = false;
                        break;
                    case "tjcd":
                        Col.Visible = false;
                        break;
                    case "ftcnt":
                        Col.Visible = false;
                        break;
                    case "ttcnt":
                        Col.Visible = false;
                        break;
                    case "rf1":
                        Col.Visible = false;
                        break;
                    case "lnk_ind":
                        Col.Visible = false;
                        break;
                    case "Part_no":
                        Col.Visible = false;
                        break;
                    case "Dia":
                        Col.Visible = false;
                        break;
                    case "tw_length":
                        Col.Visible = false;
                        break;
                    case "opt_code":
                        Col.Visible = false;
                        break;
                    case "tw_wind_d":
                        Col.Visible = false;
                        break;
                    case "tw_wind_t":
                        Col.Visible = false;
                        break;
                    case "tw_core":
                        Col.Visible = false;
                        break;
                    case "grpno":
                        Col.Visible = false;
                        break;
                    case "l_c_grp":
                        Col.Visible = false;
                        break;
                    case "r_c_grp":
                        Col.Visible = false;
                        break;
                    default:
                        break;
                }
            }
        }

        private void resultView_RowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            // Skips handles that are not valid rows, so only data rows get a number.
            if (!resultView.IsValidRowHandle(e.RowHandle)) return;
            // Shows 1-based numbers, for example handle 0 as "1" and handle 249 as "250".
            int number = e.RowHandle + 1;

            e.Info.DisplayText = number.ToString();
        }

        private void btn_openXls_Click(object sender, EventArgs e)
        {
            ExcelUtil excelUtil = new ExcelUtil();

            // Reads every sheet of the chosen file, but only the first entry of the returned map
            // is used below. A null or empty map returns before the splash is shown and keeps the
            // current list.
            string openFname = excelUtil.ShowOpenExcelDialog("Select Compare List");
            var dict = FindHelper.GetDataTableMapInExcelAllSheetsByFilename(openFname); // 엑셀 파일 읽기
            if (dict == null || dict.Count == 0)
                return;
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormDescription(" 자료 읽는 중...");
            

            // Replaces the whole list, so pairs added by hand earlier are dropped from the grid
            // once setGridView rebinds it.
            PtnListData = new List<ComparePtnInfo>();
            foreach (DataRow item in dict.First().Value.Rows)
            {
                DataRow dataRow = item as DataRow;
                if (dataRow == null)
                    continue;
                // Columns 1 to 4 hold before part, before revision, after part and after revision;
                // column 0 is never read. Rows whose column 1 is "BEFORE", "PNO" or blank are
                // skipped. The checks trim the value, but the stored values are not trimmed, so
                // surrounding spaces become part of the lookup key.
                if (dataRow[1].ToString().Trim() == "BEFORE")
                    continue; // 타이틀 여백
                if (dataRow[1].ToString().Trim() == "PNO")
                    continue; // 콜럼명
                if (dataRow[1].ToString().Trim() == "")
                    continue;

                ComparePtnInfo ptnset = new ComparePtnInfo()
                {
                    bfrPartNo = dataRow[1].ToString(),
                    bfrRevNo = dataRow[2].ToString(),
                    aftPartNo = dataRow[3].ToString(),
                    aftRevNo = dataRow[4].ToString()
                };

                PtnListData.Add(ptnset);
            }

            // Counts pairs for the progress text, for example " BOM 확인 중... [3  / 10]" while the
            // third of ten is resolved.
            int cnt = 1;
            foreach (ComparePtnInfo item in PtnListData) // Bom 아이디 매치
            {

                SplashScreenManager.Default.SetWaitFormDescription(" BOM 확인 중... [" + cnt.ToString() + "  / "
                    + PtnListData.Count().ToString() + "]");
                // The key is the part number and revision joined by "-", the same form selPtnBtn
                // uses.
                string bfrPN = item.bfrPartNo + "-" + item.bfrRevNo;
                try
                {
                    // This lookup matches on ManufacturingPartNumber only and needs a single hit,
                    // without the revision-id filter used when a part is picked from the tree.
                    // When there is no match or more than one, the exception is swallowed and the
                    // id stays empty, which the state check below reports.
                    MFGBomDataPool forBomID = HarnessAppSettings.BomManagerDB.FindQuery<MFGBomDataPool>(Query.EQ("ManufacturingPartNumber", bfrPN)).Single();
                    item.bfrBomID = forBomID.Id;
                }
                catch { }

                try
                {
                    // The SUB id is looked up with the same key. Each of the four lookups fails on
                    // its own, so one side can get its BOM id but not its SUB id.
                    MFGSubDataPool forSubID = HarnessAppSettings.BomManagerDB.FindQuery<MFGSubDataPool>(Query.EQ("ManufacturingPartNumber", bfrPN)).Single();
                    item.bfrSubID = forSubID.Id;
                }
                catch { }

                // The after side is resolved the same way as the before side.
                string aftPN = item.aftPartNo + "-" + item.aftRevNo;
                try
                {
                    MFGBomDataPool forBomID = HarnessAppSettings.BomManagerDB.FindQuery<MFGBomDataPool>(Query.EQ("ManufacturingPartNumber", aftPN)).Single();
                    item.aftBomID = forBomID.Id;
                }
                catch { }

                try
                {
                    MFGSubDataPool forSubID = HarnessAppSettings.BomManagerDB.FindQuery<MFGSubDataPool>(Query.EQ("ManufacturingPartNumber", aftPN)).Single();
                    item.aftSubID = forSubID.Id;
                }
                catch { }

                // The after check runs last, so when both sides fail the state ends as "After
                // Error". A row becomes "Ready" only when all four ids are set.
                item.state = "Ready";
                if (string.IsNullOrEmpty(item.bfrBomID) || string.IsNullOrEmpty(item.bfrSubID))
                    item.state = "Before Error";
                if (string.IsNullOrEmpty(item.aftBomID) || string.IsNullOrEmpty(item.aftSubID))
                    item.state = "After Error";

                cnt++;
            }
            

            // The grid must be rebound because PtnListData now refers to a new list the grid has
            // not seen.
            setGridView();

            SplashScreenManager.CloseForm();

            XtraMessageBox.Show("리스트 업로드 완료");
        }

        private void hideButton_Click(object sender, EventArgs e)
        {
            // Closes the selection panel without changing the pair.
            panelControl_selPtn.Visible = false;
        }

        private void buttonEdit_findPrj_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Clicking the editor button and pressing Enter both run the same search.
            findProjectPath();
        }

        private void buttonEdit_findPrj_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key other than Enter is ignored.
            if (e.KeyCode != Keys.Enter)
                return;

            findProjectPath();
        }

        /// <summary>
        /// Project Main Tree에서 Project명으로 찾기
        /// </summary>
        private void findProjectPath()
        {
            TextEdit te = buttonEdit_findPrj;
            string text = te.Text;
            string focusNode = "";
            // Input containing three or more "/" separators is treated as a project path and
            // anything else as a part number. For example, "P/2020/S1/ITEM" splits into 4
            // segments, while "ABC123" stays as 1. Input is upper-cased by the editor's
            // CharacterCasing.
            string[] finds = text.Split('/');
            if (finds.Count() >= 4)//경로
            {
                // The search runs inside FindHelper on tl_Project with the MAIN category name;
                // here its result is only checked for null.
                focusNode = FindHelper.setProjectTreeByPrjPath(tl_Project, DesignCategory.MAIN.ToString(), null, finds, 5);
                if (focusNode == null) return;
            }
            else
            {
                // Searches by part number with the whole text, slashes included.
                focusNode = FindHelper.setProjectTreeByPartNumber(tl_Project, DesignCategory.MAIN.ToString(), null, text, 5);
                if (focusNode == null) return;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on explicit disposal; the base class handles the
            // rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the form and wires every event handler used above. The selection panel starts
        /// hidden over the grid, addBtn starts disabled, resultControl stays hidden but is still
        /// used for export, and the part-number and project trees draw their node icons from the
        /// two image collections in key order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditCompareListForm));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btn_openXls = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.resultControl = new DevExpress.XtraGrid.GridControl();
            this.resultView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btn_OK = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl_selPtn = new DevExpress.XtraEditors.PanelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.hideButton = new DevExpress.XtraEditors.SimpleButton();
            this.selPtnBtn = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.tl_partnumber = new DevExpress.XtraTreeList.TreeList();
            this.ptnID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ptnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ptnimageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.tl_Project = new DevExpress.XtraTreeList.TreeList();
            this.ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ProjectName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.Description = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.projectImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.bandedGridView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.addPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.bfrPtn = new DevExpress.XtraEditors.TextEdit();
            this.aftPtn = new DevExpress.XtraEditors.TextEdit();
            this.aftRev = new DevExpress.XtraEditors.TextEdit();
            this.bfrRev = new DevExpress.XtraEditors.TextEdit();
            this.addBtn = new DevExpress.XtraEditors.SimpleButton();
            this.aftBtn = new DevExpress.XtraEditors.SimpleButton();
            this.bfrBtn = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl_findPrj = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.buttonEdit_findPrj = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_selPtn)).BeginInit();
            this.panelControl_selPtn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tl_partnumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptnimageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tl_Project)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addPanelControl)).BeginInit();
            this.addPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bfrPtn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aftPtn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aftRev.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bfrRev.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_findPrj)).BeginInit();
            this.panelControl_findPrj.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit_findPrj.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btn_openXls);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(487, 43);
            this.panelControl1.TabIndex = 0;
            // 
            // btn_openXls
            // 
            this.btn_openXls.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_openXls.Image = ((System.Drawing.Image)(resources.GetObject("btn_openXls.Image")));
            this.btn_openXls.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btn_openXls.Location = new System.Drawing.Point(426, 5);
            this.btn_openXls.Name = "btn_openXls";
            this.btn_openXls.Size = new System.Drawing.Size(56, 33);
            this.btn_openXls.TabIndex = 0;
            this.btn_openXls.Click += new System.EventHandler(this.btn_openXls_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.resultControl);
            this.panelControl2.Controls.Add(this.btn_OK);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(0, 436);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(487, 45);
            this.panelControl2.TabIndex = 1;
            // 
            // resultControl
            // 
            this.resultControl.Location = new System.Drawing.Point(12, 6);
            this.resultControl.MainView = this.resultView;
            this.resultControl.Name = "resultControl";
            this.resultControl.Size = new System.Drawing.Size(378, 34);
            this.resultControl.TabIndex = 1;
            this.resultControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.resultView});
            this.resultControl.Visible = false;
            // 
            // resultView
            // 
            this.resultView.GridControl = this.resultControl;
            this.resultView.Name = "resultView";
            // 
            // btn_OK
            // 
            this.btn_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_OK.Location = new System.Drawing.Point(396, 6);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(86, 34);
            this.btn_OK.TabIndex = 0;
            this.btn_OK.Text = "Compare";
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.panelControl_selPtn);
            this.panelControl3.Controls.Add(this.gridControl);
            this.panelControl3.Controls.Add(this.addPanelControl);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(0, 43);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(487, 393);
            this.panelControl3.TabIndex = 2;
            // 
            // panelControl_selPtn
            // 
            this.panelControl_selPtn.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.panelControl_selPtn.Controls.Add(this.groupControl1);
            this.panelControl_selPtn.Location = new System.Drawing.Point(24, 6);
            this.panelControl_selPtn.Name = "panelControl_selPtn";
            this.panelControl_selPtn.Size = new System.Drawing.Size(441, 342);
            this.panelControl_selPtn.TabIndex = 2;
            this.panelControl_selPtn.Visible = false;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.hideButton);
            this.groupControl1.Controls.Add(this.selPtnBtn);
            this.groupControl1.Controls.Add(this.groupControl2);
            this.groupControl1.Controls.Add(this.groupControl3);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(2, 2);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(437, 338);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Select PartNumber";
            // 
            // hideButton
            // 
            this.hideButton.Appearance.BackColor = System.Drawing.Color.Red;
            this.hideButton.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.hideButton.Appearance.Options.UseBackColor = true;
            this.hideButton.Location = new System.Drawing.Point(416, 3);
            this.hideButton.Name = "hideButton";
            this.hideButton.Size = new System.Drawing.Size(16, 16);
            this.hideButton.TabIndex = 5;
            this.hideButton.Text = "X";
            this.hideButton.Click += new System.EventHandler(this.hideButton_Click);
            // 
            // selPtnBtn
            // 
            this.selPtnBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.selPtnBtn.Location = new System.Drawing.Point(348, 299);
            this.selPtnBtn.Name = "selPtnBtn";
            this.selPtnBtn.Size = new System.Drawing.Size(86, 34);
            this.selPtnBtn.TabIndex = 4;
            this.selPtnBtn.Text = "OK";
            this.selPtnBtn.Click += new System.EventHandler(this.selPtnBtn_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.tl_partnumber);
            this.groupControl2.Location = new System.Drawing.Point(266, 25);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(166, 268);
            this.groupControl2.TabIndex = 3;
            this.groupControl2.Text = "Select PartNumber";
            // 
            // tl_partnumber
            // 
            this.tl_partnumber.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.tl_partnumber.Appearance.FocusedCell.Options.UseBackColor = true;
            this.tl_partnumber.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.tl_partnumber.Appearance.FocusedRow.Options.UseBackColor = true;
            this.tl_partnumber.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.tl_partnumber.Appearance.SelectedRow.Options.UseBackColor = true;
            this.tl_partnumber.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.ptnID,
            this.ptnName});
            this.tl_partnumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tl_partnumber.Location = new System.Drawing.Point(2, 22);
            this.tl_partnumber.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tl_partnumber.Name = "tl_partnumber";
            this.tl_partnumber.OptionsBehavior.Editable = false;
            this.tl_partnumber.OptionsView.ShowColumns = false;
            this.tl_partnumber.OptionsView.ShowHorzLines = false;
            this.tl_partnumber.OptionsView.ShowIndentAsRowStyle = true;
            this.tl_partnumber.OptionsView.ShowIndicator = false;
            this.tl_partnumber.Size = new System.Drawing.Size(162, 244);
            this.tl_partnumber.StateImageList = this.ptnimageCollection;
            this.tl_partnumber.TabIndex = 2;
            this.tl_partnumber.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.TlPartNumberGetStateImage);
            // 
            // ptnID
            // 
            this.ptnID.Caption = "ID";
            this.ptnID.FieldName = "ID";
            this.ptnID.Name = "ptnID";
            // 
            // ptnName
            // 
            this.ptnName.Caption = "Name";
            this.ptnName.FieldName = "Name";
            this.ptnName.MinWidth = 33;
            this.ptnName.Name = "ptnName";
            this.ptnName.Visible = true;
            this.ptnName.VisibleIndex = 0;
            // 
            // ptnimageCollection
            // 
            this.ptnimageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ptnimageCollection.ImageStream")));
            this.ptnimageCollection.Images.SetKeyName(0, "data_ok.png");
            this.ptnimageCollection.Images.SetKeyName(1, "data_none.png");
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.tl_Project);
            this.groupControl3.Controls.Add(this.panelControl_findPrj);
            this.groupControl3.Location = new System.Drawing.Point(5, 25);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(257, 268);
            this.groupControl3.TabIndex = 2;
            this.groupControl3.Text = "Select Revision";
            // 
            // tl_Project
            // 
            this.tl_Project.ActiveFilterEnabled = false;
            this.tl_Project.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.tl_Project.Appearance.FocusedCell.Options.UseBackColor = true;
            this.tl_Project.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.tl_Project.Appearance.FocusedRow.Options.UseBackColor = true;
            this.tl_Project.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.tl_Project.Appearance.SelectedRow.Options.UseBackColor = true;
            this.tl_Project.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.ID,
            this.ProjectName,
            this.Description});
            this.tl_Project.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tl_Project.HtmlImages = this.projectImageCollection;
            this.tl_Project.Location = new System.Drawing.Point(2, 22);
            this.tl_Project.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tl_Project.Name = "tl_Project";
            this.tl_Project.OptionsBehavior.AllowExpandOnDblClick = false;
            this.tl_Project.OptionsBehavior.Editable = false;
            this.tl_Project.OptionsPrint.PrintAllNodes = true;
            this.tl_Project.OptionsView.ShowColumns = false;
            this.tl_Project.OptionsView.ShowHorzLines = false;
            this.tl_Project.OptionsView.ShowIndentAsRowStyle = true;
            this.tl_Project.OptionsView.ShowIndicator = false;
            this.tl_Project.Size = new System.Drawing.Size(253, 214);
            this.tl_Project.StateImageList = this.projectImageCollection;
            this.tl_Project.TabIndex = 1;
            this.tl_Project.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.TlProjectGetStateImage);
            this.tl_Project.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.tl_Project_AfterFocusNode);
            this.tl_Project.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tl_Project_KeyDown);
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
            this.projectImageCollection.Images.SetKeyName(5, "revisionFBD.png");
            this.projectImageCollection.Images.SetKeyName(6, "drawing.png");
            this.projectImageCollection.Images.SetKeyName(7, "AppDrawing.png");
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(2, 2);
            this.gridControl.MainView = this.bandedGridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(483, 352);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridView});
            this.gridControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControl_MouseClick);
            // 
            // bandedGridView
            // 
            this.bandedGridView.GridControl = this.gridControl;
            this.bandedGridView.Name = "bandedGridView";
            this.bandedGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.bandedGridView.OptionsView.ShowGroupPanel = false;
            this.bandedGridView.ShownEditor += new System.EventHandler(this.gridView1_ShownEditor);
            // 
            // addPanelControl
            // 
            this.addPanelControl.Controls.Add(this.bfrPtn);
            this.addPanelControl.Controls.Add(this.aftPtn);
            this.addPanelControl.Controls.Add(this.aftRev);
            this.addPanelControl.Controls.Add(this.bfrRev);
            this.addPanelControl.Controls.Add(this.addBtn);
            this.addPanelControl.Controls.Add(this.aftBtn);
            this.addPanelControl.Controls.Add(this.bfrBtn);
            this.addPanelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.addPanelControl.Location = new System.Drawing.Point(2, 354);
            this.addPanelControl.Name = "addPanelControl";
            this.addPanelControl.Size = new System.Drawing.Size(483, 37);
            this.addPanelControl.TabIndex = 1;
            // 
            // bfrPtn
            // 
            this.bfrPtn.Location = new System.Drawing.Point(40, 8);
            this.bfrPtn.Name = "bfrPtn";
            this.bfrPtn.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.bfrPtn.Properties.ReadOnly = true;
            this.bfrPtn.Size = new System.Drawing.Size(100, 20);
            this.bfrPtn.TabIndex = 4;
            // 
            // aftPtn
            // 
            this.aftPtn.Location = new System.Drawing.Point(253, 8);
            this.aftPtn.Name = "aftPtn";
            this.aftPtn.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.aftPtn.Properties.ReadOnly = true;
            this.aftPtn.Size = new System.Drawing.Size(100, 20);
            this.aftPtn.TabIndex = 4;
            // 
            // aftRev
            // 
            this.aftRev.Location = new System.Drawing.Point(359, 8);
            this.aftRev.Name = "aftRev";
            this.aftRev.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.aftRev.Properties.ReadOnly = true;
            this.aftRev.Size = new System.Drawing.Size(40, 20);
            this.aftRev.TabIndex = 4;
            // 
            // bfrRev
            // 
            this.bfrRev.Location = new System.Drawing.Point(146, 8);
            this.bfrRev.Name = "bfrRev";
            this.bfrRev.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.bfrRev.Properties.ReadOnly = true;
            this.bfrRev.Size = new System.Drawing.Size(40, 20);
            this.bfrRev.TabIndex = 4;
            // 
            // addBtn
            // 
            this.addBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addBtn.Enabled = false;
            this.addBtn.Image = ((System.Drawing.Image)(resources.GetObject("addBtn.Image")));
            this.addBtn.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.addBtn.Location = new System.Drawing.Point(424, 6);
            this.addBtn.Name = "addBtn";
            this.addBtn.Size = new System.Drawing.Size(39, 24);
            this.addBtn.TabIndex = 3;
            this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
            // 
            // aftBtn
            // 
            this.aftBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aftBtn.Image = ((System.Drawing.Image)(resources.GetObject("aftBtn.Image")));
            this.aftBtn.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.aftBtn.Location = new System.Drawing.Point(223, 6);
            this.aftBtn.Name = "aftBtn";
            this.aftBtn.Size = new System.Drawing.Size(24, 24);
            this.aftBtn.TabIndex = 2;
            this.aftBtn.Click += new System.EventHandler(this.aftBtn_Click);
            // 
            // bfrBtn
            // 
            this.bfrBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bfrBtn.Image = ((System.Drawing.Image)(resources.GetObject("bfrBtn.Image")));
            this.bfrBtn.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.bfrBtn.Location = new System.Drawing.Point(10, 6);
            this.bfrBtn.Name = "bfrBtn";
            this.bfrBtn.Size = new System.Drawing.Size(24, 24);
            this.bfrBtn.TabIndex = 1;
            this.bfrBtn.Click += new System.EventHandler(this.bfrBtn_Click);
            // 
            // panelControl_findPrj
            // 
            this.panelControl_findPrj.Controls.Add(this.labelControl1);
            this.panelControl_findPrj.Controls.Add(this.buttonEdit_findPrj);
            this.panelControl_findPrj.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl_findPrj.Location = new System.Drawing.Point(2, 236);
            this.panelControl_findPrj.Name = "panelControl_findPrj";
            this.panelControl_findPrj.Size = new System.Drawing.Size(253, 30);
            this.panelControl_findPrj.TabIndex = 37;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(8, 8);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(27, 14);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "P/No";
            // 
            // buttonEdit_findPrj
            // 
            this.buttonEdit_findPrj.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEdit_findPrj.EditValue = "";
            this.buttonEdit_findPrj.Location = new System.Drawing.Point(41, 5);
            this.buttonEdit_findPrj.Name = "buttonEdit_findPrj";
            this.buttonEdit_findPrj.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Redo)});
            this.buttonEdit_findPrj.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.buttonEdit_findPrj.Properties.NullText = "Find projects by P/No";
            this.buttonEdit_findPrj.Size = new System.Drawing.Size(207, 20);
            this.buttonEdit_findPrj.TabIndex = 32;
            this.buttonEdit_findPrj.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit_findPrj_ButtonClick);
            this.buttonEdit_findPrj.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonEdit_findPrj_KeyDown);
            // 
            // EditCompareListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(487, 481);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EditCompareListForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " 품번 리스트 비교";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resultControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_selPtn)).EndInit();
            this.panelControl_selPtn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tl_partnumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptnimageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tl_Project)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addPanelControl)).EndInit();
            this.addPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bfrPtn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aftPtn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aftRev.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bfrRev.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_findPrj)).EndInit();
            this.panelControl_findPrj.ResumeLayout(false);
            this.panelControl_findPrj.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit_findPrj.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}

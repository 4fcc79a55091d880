/*
 * A user control that lists top-level request groups in a grid and lets the user add, delete and
 * rename them. SetRequestDataList has to be called first: it stores the shared BindingList and
 * fills a DataTable whose hidden "Request" column carries each GroupRequest object. Clicking a row
 * hands that object to the PnlRequest panel, which rebuilds its tree map. A rename unlocks only
 * one row, and the rename is saved through RowUpdated. Adding and deleting change blRequest and
 * the grid, and also pass the changed entities to RequestEntityUpdator. The entities field and
 * SetEntityManager must be set before a rename or a delete.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.Request;
using PanelUI.ProjectMgr;
using CircuitDesignPresentor.Update;
using CircuitDesignPackage;
using LocalizationPackage;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Images;
using DevExpress.XtraEditors;

namespace PanelUI
{
    public class PnlRequestList : UserControl
    {
        /// <summary>
        /// Initialize reads Localizer from this, so the constructor assigns it before calling
        /// Initialize.
        /// </summary>
        private IApp app;
        private ContextMenuStrip unitCtxm;
        private Localization.MenuLocalizer _lcz;
        /// <summary>
        /// Holds every request, child requests included, while the grid shows only those with an
        /// empty ParentId; removals and name checks go through this list.
        /// </summary>
        private BindingList<GroupRequest> blRequest;
        private PnlRequest pnlRequest;
        private List<EntityManager> mgrList;
        public List<EntityManager> entities;
        /// <summary>
        /// -999 means no row is being renamed; otherwise it is the handle of the one row whose
        /// editor may open.
        /// </summary>
        private int editableRowHandle = -999;

        public PnlRequestList(IApp _app, PnlRequest _pnlRequest, IRequestManager _irm)
        {
            InitializeComponent();
            app = _app;
            Initialize();          
            pnlRequest = _pnlRequest;
        }

        public GridView GetGridControl()
        {
            return Gv;
        }

        public void SetEntityManager(List<EntityManager> _mgrList)
        {
            this.mgrList = _mgrList;
        }

        public void Initialize()
        {
            if (app.Localizer != null)
                _lcz = app.Localizer;
            Localize();

            SetContextMenu();
            Gv.RowClick += Gv_RowClick;
            Gv.ShowingEditor += Gv_ShowingEditor;
            Gv.FocusedRowChanged += Gv_FocusedRowChanged;
            Gc.MouseDown += Gc_MouseDown;
            Gv.RowUpdated += Gv_RowUpdated;
            Gv.KeyDown += Gv_KeyDown;
            Gv.CustomDrawCell += Gv_CustomDrawCell;

            ui_groupControlProjectSelect.CustomButtonClick += Ui_groupControlProjectSelect_CustomButtonClick;
            ui_groupControlProjectSelect.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ui_groupControlProjectSelect.BackColor = System.Drawing.Color.White;
            ui_groupControlProjectSelect.Padding = new Padding(0);
        }

        private void Ui_groupControlProjectSelect_CustomButtonClick(object sender, DevExpress.XtraBars.Docking2010.BaseButtonEventArgs e)
        {
            // The header's custom buttons are matched by position: the first one adds a list and
            // the second one deletes the focused list.
            switch (ui_groupControlProjectSelect.CustomHeaderButtons.IndexOf(e.Button))
            {
                case 0:
                    CreateNewList();
                    break;

                case 1:
                    DeleteList();
                    break;
            }
        }

        private void Localize()
        {
            ui_groupControlProjectSelect.Text = _lcz.GetCaption(MenuStrings.Menu_Request_RequestList_0);
        }

        private void Gv_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e) //선택된 행의 셀에 테두리 그림
        {
            var view = sender as GridView;
            if (view.IsRowSelected(e.RowHandle))
            {
                e.DefaultDraw();
                // The rectangle is drawn after the default cell drawing, and Handled stops the
                // grid from painting over it.
                e.Graphics.DrawRectangle(new Pen(Color.LightBlue, 2), e.Bounds);
                e.Handled = true;
            }
        }

        private void Gv_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter does nothing unless a rename is active; otherwise UpdateCurrentRow commits
                // the row, which raises RowUpdated, and that saves the new name.
                if (!Gv.OptionsBehavior.Editable && editableRowHandle == -999)
                    return;

                Gv.UpdateCurrentRow();
                editableRowHandle = -999;

                string requestName = Convert.ToString(Gv.GetRowCellValue(Gv.FocusedRowHandle, "Name"));
                GroupRequest gr = Gv.GetRowCellValue(Gv.FocusedRowHandle, "Request") as GroupRequest;

                Gv.PostEditor(); //edit가 이루어진곳의 포스팅
                Gv.UpdateCurrentRow();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F1)
            {
                // F1 moves focus to the request panel and runs its function there.
                pnlRequest.Focus();
                pnlRequest.ExecuteFucntion();
            }
        }

        private void Gv_RowUpdated(object sender, RowObjectEventArgs e)
        {
            // The grid is bound to a DataTable, so every committed row arrives as a DataRowView.
            var row = e.Row as DataRowView;
            if (row != null)
            {
                Gv.CloseEditor();
                if (Gv.GetRowCellValue(e.RowHandle, "Name")==null)
                {
                    MessageBox.Show("e.RowHandle, Name = null");
                }
                else
                {
                    // The edited name is saved first, then editing is locked again, and then the
                    // tree map is rebuilt for the renamed request.
                    UpdateModuleName(e.RowHandle);
                    Gv.OptionsBehavior.Editable = false;
                    GroupRequest gr = row["Request"] as GroupRequest;

                    pnlRequest.NodeClear();
                    pnlRequest.CreateRequestTreeMap(gr, blRequest);
                }
            }
        }

        private void Gc_MouseDown(object sender, MouseEventArgs e) //그리드 컨트롤에서 마우스 다운
        {
            GridHitInfo hInfo = Gv.CalcHitInfo(e.Location); //hitinfo를 정의하고 그 위치 포착
            // A click that misses every row ends a pending rename by committing the current row.
            if (!hInfo.InRow)
            {
                if (editableRowHandle == -999)
                    return;

                Gv.UpdateCurrentRow();
                editableRowHandle = -999;
            }
        }

        private void Gv_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Moving focus off the row being renamed commits it, so a half-edited name is not
            // carried over to another row.
            if (e.FocusedRowHandle != editableRowHandle) //Gridview의 edit하려는 부분과 화면에서 선택된 Row 핸들부분을 다른부분
            {
                if (editableRowHandle == -999)
                    return;

                Gv.UpdateCurrentRow();
                editableRowHandle = -999;
            }
        }

        private void Gv_ShowingEditor(object sender, CancelEventArgs e)
        {
            var view = sender as GridView;
            if (view.FocusedRowHandle != editableRowHandle) 
            {
                // Editable stays true for the whole view during a rename, so this check keeps the
                // editor closed on every other row.
                e.Cancel = true; //edit시킬수 없는 상태 
            }
        }

        private void Gv_RowClick(object sender, RowClickEventArgs e)
        {
            var view = sender as GridView;
            if (view != null)
            {
                HandleRowClick(view, e.RowHandle);
            }
        }

        private void HandleRowClick(GridView view, int rowHandle)
        {
            // Reads the object from the hidden "Request" column; the pin map is refreshed whether
            // or not the cast succeeds.
            object request = view.GetRowCellValue(rowHandle, "Request");
            GroupRequest gr;
            if ((gr = request as GroupRequest) != null)
            {
                pnlRequest.CreateRequestTreeMap(gr, blRequest);
            }
            else
            {
                MessageBox.Show("RequestValue can't cast to GroupRequest");
            }
            pnlRequest.RefreshPinMapDataSource();           
        }

        private void UpdateModuleName(int index)
        {
            List<ICircuitEntity> l = new List<ICircuitEntity>();
            var requestName = Gv.GetRowCellValue(index, "Name");
            GroupRequest requestValue = Gv.GetRowCellValue(index, "Request") as GroupRequest;//grid컨트롤에 textchanged된걸 request속 module에도 해당되게 설정 

            // Copies the grid text into the GroupRequest, so the same object in blRequest shows
            // the new name.
            requestValue.Name = requestName.ToString(); //blRequest에도 변경 
            EntityManager em = null;
            // Finds the first manager whose Entities hold this request (compared with ==); if no
            // manager matches, em stays null and is passed on as null.
            foreach(EntityManager m in entities) //entityMgr.Entities 속 각 row requestId에 해당하는 obj, request를 찾아줌
            {
                var result = m.Entities.FirstOrDefault(x => x.Value == requestValue);
                if (result.Value != null)
                {
                    em = m;
                    break;
                }
            }//매니저들에서 request를 가져옴

            l.Add(requestValue);
            RequestEntityUpdator.EditUnitRequests(app.ActiveDesign, l, em);
        }

        private void SetContextMenu()
        {

            unitCtxm = new ContextMenuStrip();
            // ContextMenuStrip_ItemClicked tells the items apart by index, so the order Add,
            // Delete, Rename must stay as it is. Rename reuses image 1.
            unitCtxm.Items.Add(new ToolStripMenuItem(_lcz.GetCaption(MenuStrings.Menu_Request_RequestList_Add), this.ImgColl.Images[0], null, Keys.A | Keys.Shift | Keys.Control) { ShowShortcutKeys = true });
            unitCtxm.Items.Add(new ToolStripMenuItem(_lcz.GetCaption(MenuStrings.Menu_Request_RequestList_Delete), this.ImgColl.Images[1], null, Keys.Delete) { ShowShortcutKeys = true });
            unitCtxm.Items.Add(new ToolStripMenuItem(_lcz.GetCaption(MenuStrings.Menu_Request_RequestList_Rename), this.ImgColl.Images[1], null, Keys.F2) { ShowShortcutKeys = true });
            Gc.ContextMenuStrip = unitCtxm;
            Gc.ContextMenuStrip.ItemClicked += ContextMenuStrip_ItemClicked;

        }

        private void ContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if(e.ClickedItem == unitCtxm.Items[0]) // Add버튼 클릭시
            {
                CreateNewList();
            }
            else if (e.ClickedItem == unitCtxm.Items[1]) //Delete버튼 클릭시 
            {
                DeleteList();
            }
            else if (e.ClickedItem == unitCtxm.Items[2]) //Rename버튼 클릭시 
            {
                BindingList<GroupRequest> deletedRequests = new BindingList<GroupRequest>();
                int focusedRowHandle = Gv.FocusedRowHandle;
                // Rename only unlocks the focused row. The edit is committed later by Enter, by a
                // click outside the rows, or by a focus change.
                Gv.OptionsBehavior.Editable = true; //수정가능 
                editableRowHandle = focusedRowHandle;
            }
        }

        private void DeleteList()
        {
            BindingList<GroupRequest> deletedRequests = new BindingList<GroupRequest>();
            int focusedRowHandle = Gv.FocusedRowHandle;
            // An invalid focused handle, for example in an empty grid, makes the delete do
            // nothing.
            if (Gv.IsValidRowHandle(focusedRowHandle))
            {
                object _gr = Gv.GetRowCellValue(focusedRowHandle, "Request");
                if (_gr == null)
                    return;

                string firstMsg
                    = _lcz.GetCaption(MenuStrings.Menu_Request_RequestList_DeleteMsg);
                string secondMsg
                    = _lcz.GetCaption(MenuStrings.Menu_Request_RequestList_DeleteMsg2);
                var result = DevExpress.XtraEditors.XtraMessageBox.Show(firstMsg, "'" + ((_gr as GroupRequest) as UnitRequest).Name + "'" + secondMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question); //사용자에게 delete메세지 보여주기
                // Only the user's Yes answer goes on; nothing is changed before this point.
                if (result == DialogResult.No) { return; }

                EntityManager em = null;

                foreach (EntityManager m in entities)
                {
                    var result2 = m.Entities.FirstOrDefault(x => x.Value == _gr); //entity manager의 entity와 gr을 비교 
                    if (result2.Value != null)
                    {
                        em = m;
                        break;
                    }
                }

                // The root is removed from blRequest before its descendants are collected, and the
                // root comes first in deletedRequests.
                blRequest.Remove(_gr as GroupRequest);
                deletedRequests.Add(_gr as GroupRequest);
                RemoveChildRequest(_gr as GroupRequest, ref deletedRequests); //자식request까지 없앰 
                List<ICircuitEntity> delReqs = deletedRequests.OfType<ICircuitEntity>().ToList(); //update위한 타입 변환 

                // Any manager from the earlier search is replaced by the last manager in mgrList
                // whose Entities contain the root's Id.
                foreach (EntityManager m in mgrList)
                {
                    if (m.Entities.ContainsKey(((_gr as GroupRequest) as UnitRequest).Id))
                        em = m;
                }
                RequestEntityUpdator.RemoveRequest(app.ActiveDesign, delReqs, em);
                // The grid row is removed by handle after the model update; the tree view is
                // cleared because its root no longer exists.
                Gv.DeleteRow(focusedRowHandle);

                pnlRequest.NodeClear();
                pnlRequest.RefreshPinMapDataSource();
            }
        }

        private void CreateNewList()
        {
            List<ICircuitEntity> l = new List<ICircuitEntity>();
            UnitRequest newRequest = new UnitRequest();
            newRequest.Name = "NEW";
            bool check = true;
            // The name goes "NEW", then "NEW(2)", "NEW(3)" and so on. If blRequest holds "NEW" and
            // "NEW(2)", the first pass sets "NEW(2)" and idi becomes 3. The second pass sets
            // "NEW(3)", and the third finds no match and stops.
            int idi = 2; //중복되지않는 name생성; 2부터 시작

            while (check)
            {
                var result = blRequest.FirstOrDefault(x => x.Name == newRequest.Name);
                if (result != null)
                    newRequest.Name = "NEW({0})".Replace("{0}", (idi++).ToString());
                else
                    check = false;
            }

            newRequest.Type = 100;
            // An empty ParentId makes the request top-level, which is the condition RowAdd uses to
            // show a request in the grid.
            newRequest.ParentId = string.Empty;
            GroupRequest _gr = new GroupRequest(newRequest, CircuitDesignPackage.EntityType.REQEUSTGROUP);
            // A new group uses its own request Id as its GroupId.
            _gr.GroupId = newRequest.Id;
            blRequest.Add(_gr);
            l.Add(_gr);

            EntityManager em = null;
            foreach (EntityManager m in mgrList)
            {
                if (m.Entities.ContainsKey(app.ActiveDesign.CDocument.UnitRequestMgr.Id))
                    em = m;
            }

            RequestEntityUpdator.EditUnitRequests(app.ActiveDesign, l, null);
            // The row is added after blRequest and the updater have been given the request, and
            // then it is selected so the panel shows its tree.
            CreateNewRow(_gr);
        }

        public void RemoveChildRequest(GroupRequest gr, ref BindingList<GroupRequest> groups)
        {
            // Each ChildIds value is looked up as a request Id in blRequest, and Ids that are not
            // found are skipped. The walk is depth-first: a child is added to groups before its
            // own children, and it is taken out of blRequest after them.
            foreach (KeyValuePair<string, string> cRequestRowId in gr.ChildIds) //request의 child들을 지움
            {
                var result = blRequest.FirstOrDefault(x => x.Id == cRequestRowId.Value); //값이 찾아지지 않으면 Default(Type)을 반환
                if (result == null)
                {
                    continue;
                }
                else
                {
                    groups.Add(result);
                    if (result.ChildIds.Count != 0)
                        RemoveChildRequest(result, ref groups);
                    blRequest.Remove(result);
                }
            }
        }

        public void SetRequestDataList(BindingList<GroupRequest> _blRequest)
        {
            blRequest = _blRequest;
            // A new table is built on each call, so earlier rows are dropped, and the rows are
            // built from the new list.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Name");
            dataTable.Columns.Add("Request", typeof(GroupRequest));

            Gc.DataSource = dataTable;
            DataTable gridDT = Gc.DataSource as DataTable;

            // The view builds its columns from the data source, so the Request column can only be
            // found after DataSource is set.
            Gv.Columns["Request"].Visible = false;

            RowAdd(gridDT, blRequest);
        }

        private void RowAdd(DataTable dataTable, BindingList<GroupRequest> blRequest)
        {
            DataRow dr;
            foreach (var req in blRequest)
            {
                // Child requests stay in blRequest but get no grid row.
                if (!string.IsNullOrEmpty((req as UnitRequest).ParentId))
                    continue;

                dr = dataTable.NewRow();
                dr["Name"] = (req as UnitRequest).Name;
                dr["Request"] = req;

                dataTable.Rows.Add(dr);
            }
            Gc.RefreshDataSource();
        }

        private void CreateNewRow(GroupRequest _gr)
        {

            DataRow dr = (Gc.DataSource as DataTable).NewRow();
            dr["Name"] = (_gr as UnitRequest).Name;
            dr["Request"] = _gr;

            (Gc.DataSource as DataTable).Rows.Add(dr);
            Gc.RefreshDataSource();
            // The appended row is the last one, so focusing RowCount - 1 selects the new request.
            Gv.FocusedRowHandle = Gv.RowCount - 1;

            Gv.MakeRowVisible(Gv.FocusedRowHandle);

            HandleRowClick(Gv, Gv.FocusedRowHandle);
        }

        #region component

        private DevExpress.XtraGrid.GridControl Gc;
        private DevExpress.XtraGrid.Views.Grid.GridView Gv;
        private DevExpress.Utils.ImageCollection ImgColl;
        private DevExpress.XtraEditors.GroupControl ui_groupControlProjectSelect;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container that owns ImgColl, and then runs the base control's cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion component
        /// <summary>
        /// Builds the grid with editing turned off, so only the rename action unlocks it. It loads
        /// image 0 (add) and image 1 (remove) for the context menu, and adds the two group header
        /// buttons whose order CustomButtonClick relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlRequestList));
            DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions buttonImageOptions1 = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions();
            DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions buttonImageOptions2 = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions();
            this.Gc = new DevExpress.XtraGrid.GridControl();
            this.Gv = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ImgColl = new DevExpress.Utils.ImageCollection(this.components);
            this.ui_groupControlProjectSelect = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.Gc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgColl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ui_groupControlProjectSelect)).BeginInit();
            this.ui_groupControlProjectSelect.SuspendLayout();
            this.SuspendLayout();
            
            resources.ApplyResources(this.Gc, "Gc");
            this.Gc.EmbeddedNavigator.AccessibleDescription = resources.GetString("Gc.EmbeddedNavigator.AccessibleDescription");
            this.Gc.EmbeddedNavigator.AccessibleName = resources.GetString("Gc.EmbeddedNavigator.AccessibleName");
            this.Gc.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("Gc.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.Gc.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Gc.EmbeddedNavigator.Anchor")));
            this.Gc.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Gc.EmbeddedNavigator.BackgroundImage")));
            this.Gc.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("Gc.EmbeddedNavigator.BackgroundImageLayout")));
            this.Gc.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Gc.EmbeddedNavigator.ImeMode")));
            this.Gc.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("Gc.EmbeddedNavigator.MaximumSize")));
            this.Gc.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("Gc.EmbeddedNavigator.TextLocation")));
            this.Gc.EmbeddedNavigator.ToolTip = resources.GetString("Gc.EmbeddedNavigator.ToolTip");
            this.Gc.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("Gc.EmbeddedNavigator.ToolTipIconType")));
            this.Gc.EmbeddedNavigator.ToolTipTitle = resources.GetString("Gc.EmbeddedNavigator.ToolTipTitle");
            this.Gc.MainView = this.Gv;
            this.Gc.Name = "Gc";
            this.Gc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.Gv});

            resources.ApplyResources(this.Gv, "Gv");
            this.Gv.GridControl = this.Gc;
            this.Gv.Name = "Gv";
            this.Gv.OptionsBehavior.Editable = false;
            this.Gv.OptionsCustomization.AllowColumnMoving = false;
            this.Gv.OptionsCustomization.AllowFilter = false;
            this.Gv.OptionsMenu.EnableColumnMenu = false;
            this.Gv.OptionsMenu.EnableFooterMenu = false;
            this.Gv.OptionsMenu.EnableGroupPanelMenu = false;
            this.Gv.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.Gv.OptionsView.ShowGroupPanel = false;
            
            this.ImgColl.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImgColl.ImageStream")));
            this.ImgColl.InsertGalleryImage("add_16x16.png", "images/actions/add_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/add_16x16.png"), 0);
            this.ImgColl.Images.SetKeyName(0, "add_16x16.png");
            this.ImgColl.InsertGalleryImage("remove_16x16.png", "images/actions/remove_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/remove_16x16.png"), 1);
            this.ImgColl.Images.SetKeyName(1, "remove_16x16.png");

            resources.ApplyResources(this.ui_groupControlProjectSelect, "ui_groupControlProjectSelect");
            this.ui_groupControlProjectSelect.Controls.Add(this.Gc);
            resources.ApplyResources(buttonImageOptions1, "buttonImageOptions1");
            buttonImageOptions1.Location = DevExpress.XtraEditors.ButtonPanel.ImageLocation.AfterText;
            resources.ApplyResources(buttonImageOptions2, "buttonImageOptions2");
            buttonImageOptions2.Location = DevExpress.XtraEditors.ButtonPanel.ImageLocation.AfterText;
            this.ui_groupControlProjectSelect.CustomHeaderButtons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] {
            new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton(resources.GetString("ui_groupControlProjectSelect.CustomHeaderButtons"), ((bool)(resources.GetObject("ui_groupControlProjectSelect.CustomHeaderButtons1"))), buttonImageOptions1, ((DevExpress.XtraBars.Docking2010.ButtonStyle)(resources.GetObject("ui_groupControlProjectSelect.CustomHeaderButtons2"))), resources.GetString("ui_groupControlProjectSelect.CustomHeaderButtons3"), ((int)(resources.GetObject("ui_groupControlProjectSelect.CustomHeaderButtons4"))), ((bool)(resources.GetObject("ui_groupControlProjectSelect.CustomHeaderButtons5"))), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ui_groupControlProjectSelect.CustomHeaderButtons6"))), ((bool)(resources.GetObject("ui_groupControlProjectSelect.CustomHeaderButtons7"))), ((bool)(resources.GetObject("ui_groupControlProjectSelect.CustomHeaderButtons8"))), ((bool)(resources.GetObject("ui_groupControlProjectSelect.CustomHeaderButtons9"))), resources.GetObject("ui_groupControlProjectSelect.CustomHeaderButtons10"), ((int)(resources.GetObject("ui_groupControlProjectSelect.CustomHeaderButtons11")))),
            new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton(resources.GetString("ui_groupControlProjectSelect.CustomHeaderButtons12"), ((bool)(resources.GetObject("ui_groupControlProjectSelect.CustomHeaderButtons13"))), buttonImageOptions2, ((DevExpress.XtraBars.Docking2010.ButtonStyle)(resources.GetObject("ui_groupControlProjectSelect.CustomHeaderButtons14"))), resources.GetString("ui_groupControlProjectSelect.CustomHeaderButtons15"), ((int)(resources.GetObject("ui_groupControlProjectSelect.CustomHeaderButtons16"))), ((bool)(resources.GetObject("ui_groupControlProjectSelect.CustomHeaderButtons17"))), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ui_groupControlProjectSelect.CustomHeaderButtons18"))), ((bool)(resources.GetObject("ui_groupControlProjectSelect.CustomHeaderButtons19"))), ((bool)(resources.GetObject("ui_groupControlProjectSelect.CustomHeaderButtons20"))), ((bool)(resources.GetObject("ui_groupControlProjectSelect.CustomHeaderButtons21"))), resources.GetObject("ui_groupControlProjectSelect.CustomHeaderButtons22"), ((int)(resources.GetObject("ui_groupControlProjectSelect.CustomHeaderButtons23"))))});
            this.ui_groupControlProjectSelect.CustomHeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.ui_groupControlProjectSelect.Name = "ui_groupControlProjectSelect";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ui_groupControlProjectSelect);
            this.Name = "PnlRequestList";
            ((System.ComponentModel.ISupportInitialize)(this.Gc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgColl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ui_groupControlProjectSelect)).EndInit();
            this.ui_groupControlProjectSelect.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

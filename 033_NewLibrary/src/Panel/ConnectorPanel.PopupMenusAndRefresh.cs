using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Menu;
using DevExpress.Utils.Menu;
using CircuitDesignPresentor.Helper;
using NetDataPkg;
using NetDataAccess;
using NetDataPkg.NewLibData;
using AccessConfigService;
using LocalizationPackage;
using NewLibrary.Helper;
using NewLibrary.Panel.SubPanel;
using DevExpress.XtraBars;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using CommPackage;
using CADVizorLibrary;
using CADVizorLibrary.Helper;
using CircuitDesignPresentor.Network;
using CircuitDesignPackage;
using AccessConfiguration = AccessConfigService.AccessConfiguration;
using Control = System.Windows.Forms.Control;

namespace NewLibrary.Panel
{
    public partial class ConnectorPanel : UserControl
    {
        #region GridView PopupMenu 처리
        private void gv_cavityList_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            GridView view = sender as GridView;
            if (e.MenuType.Equals(GridMenuType.User) || e.MenuType.Equals(GridMenuType.Column))
            {
                Point pt = view.GridControl.PointToClient(Control.MousePosition);
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = view.CalcHitInfo(pt);
                e.Menu = new GridViewMenu(view);
                DXMenuItem deleteRowItem = new DXMenuItem("&Delete blank", OnDeleteRowClick);
                DXMenuItem btn_cavityEdit = new DXMenuItem("&Bulk Edit", OnCavityEditRowClick);

                // The row handle stored here is the row under the mouse, and the handler acts on
                // that row.
                deleteRowItem.Tag = new RowInfo(view, info.RowHandle);
                if (gv_cavityList.SelectedRowsCount > 0)
                {
                    e.Menu.Items.Add(btn_cavityEdit);
                }
                // Delete blank is offered only when the click lands on a real data row in the
                // Blank column.
                if (info.InRow && info.RowHandle >= 0 && info.Column != null && info.Column.FieldName == "Blank")
                {
                    e.Menu.Items.Add(deleteRowItem);
                }
            }
        }
        private void gv_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            GridView view = sender as GridView;
            if (e.MenuType.Equals(GridMenuType.User) || e.MenuType.Equals(GridMenuType.Column))
            {
                // With no menu supplied (clicking empty grid space) only an "Add row" item is
                // shown; otherwise the existing items are replaced with Add and Delete for the
                // clicked row.
                if (e.Menu == null)
                {
                    e.Menu = new GridViewMenu(view);
                    DXMenuItem newsearchRowItem = new DXMenuItem("&Add row", OnControlAdded);
                    newsearchRowItem.Tag = new RowInfo(view, 0);
                    e.Menu.Items.Add(newsearchRowItem);
                }
                else
                {
                    e.Menu.Items.Clear();
                    int rowHandle = e.HitInfo.RowHandle;
                    DXMenuItem deleteRowItem = CreateMenuItemDeleteRow(view, rowHandle);
                    DXMenuItem searchRowItem = CreateMenuItemAddRow(view, rowHandle);

                    e.Menu.Items.Add(searchRowItem);
                    // The Delete check uses the focused connector row, not the row under the
                    // mouse.
                    LibConnectorDataGrid data = gv_connectorlist.GetFocusedRow() as LibConnectorDataGrid;
                    if (data != null)
                    {
                        // Delete is offered only for connectors whose status is live, matched
                        // without regard to case.
                        if (data.Status.ToLower() == "live")
                            e.Menu.Items.Add(deleteRowItem);
                    }
                }
            }
        }
        private DXMenuItem CreateMenuItemDeleteRow(GridView view, int rowHandle)
        {
            DXMenuItem item = new DXMenuItem("Delete", OnDeleteRowClick);
            item.Tag = new RowInfo(view, rowHandle);
            // Delete is enabled only over a data or group row, so clicking a header or blank area
            // leaves it disabled.
            item.Enabled = view.IsDataRow(rowHandle) || view.IsGroupRow(rowHandle);
            return item;
        }
        private DXMenuItem CreateMenuItemAddRow(GridView view, int rowHandle)
        {
            DXMenuItem item = new DXMenuItem("Add ", OnControlAdded);
            item.Tag = new RowInfo(view, rowHandle);
            item.Enabled = view.IsDataRow(rowHandle) || view.IsGroupRow(rowHandle);
            return item;
        }
        private void OnControlAdded(object sender, EventArgs e)
        {
            DXMenuItem item = sender as DXMenuItem;
            RowInfo row = item.Tag as RowInfo;
            if (row != null)
            {
                // The connector grid opens a dialog to build a new connector and cavity; every
                // other grid just starts a new grid row.
                if (row.View.Name == "gv_connectorlist")
                {
                    NewConnPanel conPanel = new NewConnPanel(_connectorMap, _app);
                    if (NewLibraryHelper.ShowFlyoutDialog(ParentForm as XtraForm, conPanel) == DialogResult.OK)
                    {
                        Connector newConnector = conPanel._newConn;
                        Cavity newcavity = conPanel._newCavity;
                        CreateConnector(newConnector, newcavity);
                    }
                }

                else
                    row.View.AddNewRow();
            }
        }
        private void OnDeleteRowClick(object sender, EventArgs e)
        {
            DXMenuItem item = sender as DXMenuItem;
            RowInfo row = item.Tag as RowInfo;
            if (row != null)
            {
                string str = item.Caption.Replace("&", "");

                // Deleting from the connector list skips this prompt here because DeleteConnector
                // is reached directly after it.
                if (!row.View.Name.Equals("gv_connectorlist"))
                    if (DevExpress.XtraEditors.XtraMessageBox.Show(str + " ?", "Confirm operation", MessageBoxButtons.YesNo) != DialogResult.Yes) return;

                // The focused cavity row index is read for the other grids, while the cavity list
                // uses the clicked row; deletes from the terminal and seal grids edit this same
                // CavityDetail entry, which is null when no cavity row is focused.
                int index = gv_cavityList.GetFocusedDataSourceRowIndex();
                if (row.View.Name.Equals("gv_cavityList"))
                    index = row.View.GetDataSourceRowIndex(row.RowHandle);
                CavityDetail cavityDetail = (_currentCavity != null && index >= 0 && index < _currentCavity.CavityDetails.Count) ? _currentCavity.CavityDetails[index] : null;

                if (row.View.Name.Equals("gv_connectorlist"))
                {
                    DeleteConnector();
                }
                if (row.View.Name.Equals("gv_cavityList"))
                {
                    CavityDataGrid obj = row.View.GetRow(row.RowHandle) as CavityDataGrid;
                    if (obj == null || cavityDetail == null) return;

                    // The blank is cleared on both the stored CavityDetail and the grid row so the
                    // saved data and the display stay in step.
                    cavityDetail.BlankId = "";

                    gv_cavityList.BeginUpdate();
                    // Marks the panel as edited so leaving it asks whether to save.
                    _saveChk = true;
                    obj.Blank = "";
                    obj.BlankId = "";
                    gv_cavityList.RefreshData();
                    gv_cavityList.EndUpdate();
                }
                if (row.View.Name.Equals("gv_terminalList"))
                {
                    TerminalDataGrid obj = row.View.GetRow(row.RowHandle) as TerminalDataGrid;
                    if (obj == null || cavityDetail == null) return;
                    // Removes the id from the cavity's terminal list before the grid row goes,
                    // since the row object is needed to read the id.
                    cavityDetail.TerminalIds.Remove(obj.Id);
                    _saveChk = true;
                    row.View.DeleteRow(row.RowHandle);
                }
                if (row.View.Name.Equals("gv_sealList"))
                {
                    SealDataGrid obj = row.View.GetRow(row.RowHandle) as SealDataGrid;
                    if (obj == null || cavityDetail == null) return;
                    cavityDetail.SealIds.Remove(obj.Id);
                    _saveChk = true;
                    row.View.DeleteRow(row.RowHandle);
                }
            }
        }
        private void OnCavityEditRowClick(object sender, EventArgs e)
        {
            Point pt = new Point(0, 0);
            popupControl.Show(barManager1, gc_cavityList, pt);
        }

        //Status 값 변경시 이벤트를 Call
        private void OnStatusEdit(object sender, EventArgs e)
        {
            StatusEdit();
        }
        private void StatusEdit()
        {
            LibConnectorDataGrid obj = gv_connectorlist.GetFocusedRow() as LibConnectorDataGrid;
            if (obj == null) return;

            string prevStatus = obj.Status;
            // Any status other than "Live" toggles to "Live", so this flips between the two states
            // only.
            string status = prevStatus == "Live" ? "Obsolete" : "Live";
            if (XtraMessageBox.Show("".Insert(0, status == "Obsolete" ? "Disable" : "Enable") + " selected Connector ?", "Confirm operation", MessageBoxButtons.YesNo) != DialogResult.Yes) return;

            Connector connector = _currentConnector;

            // A fresh revision list is built for this change only, replacing whatever _dis held
            // before.
            _dis = new List<DetailInfo>();

            // A null result means no revision detail is produced, so only a non-null entry is
            // recorded.
            DetailInfo DetailInfo = RevisionManager.RevisionSave("Connector", "Status", prevStatus, status);

            if (DetailInfo != null)
                _dis.Add(DetailInfo);
            // The revision is saved while connector still holds the old status; the new status is
            // set and sent to the database just after.
            RevisionManager.TotalRevisionSave(connector, _dis, _dbName, CollectionNames.Connectors);

            connector.Status = status;
            NetMessage netMessage = new NetMessage(AccessConfiguration.User);
            NetObjAdder.AddSaveDoc(netMessage, _dbName, CollectionNames.Connectors, connector);
            // Passed by reference to Send; its value is not read afterwards here.
            bool gg = false;
            NetObjUtil.Send(netMessage, false, out gg);

            gv_connectorlist.RefreshData();

            // The cached map entry and the grid row both get the new status so later menus and
            // saves see the same value.
            _connectorMap[obj.Id].Status = status;
            obj.Status = status;
        }
        #endregion

        public void FrmLibrarySaveBtnClick()
        {
            DevExpress.XtraEditors.XtraMessageBox.AllowHtmlText = true;
           // A changed pairing with a previous pair id means an existing pair will be broken, so
           // the user must confirm before anything is saved.
           if (_pairConnector.IsPairChanged && _pairConnector.PrevPairConnId != "")
            {
                if (XtraMessageBox.Show(@"<size=10><b><color=Red>UnPair Your Connector?</color></b></size>",
                    "<size=10>Paired Connector Exist!</size>", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes) return;
            }
             // Modification checks run first so their revision details are included in the
             // revision save that follows.
             ConnectorModifyCheck();
            RevisionManager.TotalRevisionSave(_currentConnector, _dis, _dbName, CollectionNames.Connectors);
            Save();
        }

        private void ConectorPanel_Leave(object sender, EventArgs e)
        {
            // Only prompts when an edit has been flagged; declining the prompt leaves the changes
            // unsaved.
            if (_saveChk)
            {
                DialogResult dr = MessageBox.Show("The content has been edited. Do you want to save?", "Modify Check!", MessageBoxButtons.YesNo);
                if (dr == System.Windows.Forms.DialogResult.Yes)
                {
                    ConnectorModifyCheck();
                    RevisionManager.TotalRevisionSave(_currentConnector, _dis, _dbName, CollectionNames.Connectors); // 컨넥터&캐비티 디테일 리비전정보 추가시킴.
                    Save();
                }
            }
        }

        public void RefreshETC()
        {
            // The maps are replaced, not cleared, before UpdateCavity and UpdateSubItem refill
            // them, and the blanking panel is then handed the new map.
            _blankingMap = new Dictionary<string, ETC>();
            _subItemMap = new Dictionary<string, ETC>();

            UpdateCavity();
            UpdateSubItem();

            blankPnl.UpdateBlank(_blankingMap);
        }

        public void RefreshTerminalAndSeal()
        {
            _terminalMap = new Dictionary<string, Terminal>();
            _sealMap = new Dictionary<string, Seal>();

            // Only these terminal fields are loaded; seals are fetched with no field limit.
            IMongoFields fields_t = Fields.Include(
             "Id",
             "Manufacturer",
             "PartNumber",
             "InternalNumber",
             "Series",
             "PlatingMaterial",
             "CrossSectionAreaRange",
             "Strip");
            IMongoFields fields_s = Fields.Include(
             "Id",
             "Manufacturer",
             "PartNumber",
             "InternalNumber",
             "Description",
             "OutsideDiameterRange");

            _terminalMap = NetObjGetter.FindDocuments<Terminal>(_dbName, CollectionNames.Terminals, fields_t);
            _sealMap = NetObjGetter.FindDocuments<Seal>(_dbName, CollectionNames.Seals, null);
            terminalExpandPnl.UpdateTerminal(_terminalMap);
            sealExpandPnl.UpdateSeal(_sealMap);

        }

        #region 라이브러리 사용 메세지 박스 사이즈 조절에 필요했던 함수
        /// <summary>
        /// Builds a fixed-size modal box with red bold text and a single OK button, so the result
        /// is OK or the value from closing the window.
        /// </summary>
        public DialogResult CustomMessageBoxShow(string text, string caption)
        {
            XtraForm frmMessageBox = new XtraForm();

            //폼 셋팅
            frmMessageBox.Text = caption;
            frmMessageBox.Appearance.ForeColor = Color.Red;            
            frmMessageBox.Font = new Font("Tahoma", 9, FontStyle.Bold);
            frmMessageBox.Appearance.Options.UseFont = true;
            frmMessageBox.Appearance.Options.UseForeColor = true;

            frmMessageBox.FormBorderStyle = FormBorderStyle.FixedDialog;
            frmMessageBox.MaximizeBox = false;
            frmMessageBox.MinimizeBox = false;

            //라벨셋팅
            LabelControl lblMessage = new LabelControl();
            lblMessage.Location = new Point(20, 20);
            lblMessage.Text = text;
            lblMessage.Appearance.ForeColor = Color.Red;
            lblMessage.Font = new Font("Tahoma", 12, FontStyle.Bold);
            //버튼셋팅
            SimpleButton btnOK = new SimpleButton();
            // The OK button sits inside the 240 by 80 client area set below; long text in the
            // label is not wrapped to fit.
            btnOK.Location = new Point(160, 50);
            btnOK.Text = "OK";
            btnOK.Size = new Size(55, 20);
            btnOK.DialogResult = DialogResult.OK;
            //폼에 컨트롤 추가
            frmMessageBox.ClientSize = new Size(240, 80);
            frmMessageBox.StartPosition = FormStartPosition.CenterScreen;//폼 위치
            frmMessageBox.Controls.Add(lblMessage);
            frmMessageBox.Controls.Add(btnOK);
            return frmMessageBox.ShowDialog();



        }
        #endregion

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {
        }

#if DUPLICATE_COPY // Dispose builds from ConnectorPanel.Designer.cs; the rest of this part builds.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
#endif
    }
}

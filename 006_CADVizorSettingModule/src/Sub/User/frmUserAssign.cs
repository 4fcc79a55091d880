/*
 * Shows the users fetched from the server in a grid with a checkbox column and returns the checked
 * ones to the caller. The constructor builds the controls, binds one row per user, and then
 * configures the grid. SetGridAttr must run after binding because it looks up the bound
 * "Selection" column. The first column's header paints a checkbox that shows whether every row is
 * checked, and a left click on the Selection header toggles all rows. On OK, checked rows are
 * matched by Id back to the fetched users and appended to the list exposed by CheckUsers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using NetDataPkg;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.Utils.Drawing;
using CircuitDesignPresentor.Network;

namespace CADVizorSetting.Module.Sub.User
{
    public class FrmUserAssign : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl mainPnl;
        private DevExpress.XtraGrid.GridControl gcUser;
        private DevExpress.XtraGrid.Views.Grid.GridView gvUser;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.PanelControl bottomPnl;
        private DevExpress.XtraEditors.SimpleButton btnOK;

        /// <summary>
        /// Holds the users returned by the server; btnOK_Click looks up checked rows here by Id.
        /// </summary>
        List<SzUser> _us;
        /// <summary>
        /// Receives the checked users on each OK click; created once in the constructor and not
        /// cleared.
        /// </summary>
        List<SzUser> _cus;
        public FrmUserAssign()
        {
            InitializeComponent();
            _cus = new List<SzUser>();
            // Binding has to come first: SetGridAttr indexes gvUser.Columns["Selection"], which
            // exists only after the data source has created the columns.
            SetUsersInGrid();
            SetGridAttr();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUserAssign));
            this.mainPnl = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gcUser = new DevExpress.XtraGrid.GridControl();
            this.gvUser = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.bottomPnl = new DevExpress.XtraEditors.PanelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.mainPnl)).BeginInit();
            this.mainPnl.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPnl)).BeginInit();
            this.bottomPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPnl
            // 
            this.mainPnl.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.mainPnl, "mainPnl");
            this.mainPnl.Name = "mainPnl";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.gcUser, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.bottomPnl, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // gcUser
            // 
            resources.ApplyResources(this.gcUser, "gcUser");
            this.gcUser.MainView = this.gvUser;
            this.gcUser.Name = "gcUser";
            this.gcUser.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvUser});
            // 
            // gvUser
            // 
            this.gvUser.GridControl = this.gcUser;
            this.gvUser.Name = "gvUser";
            this.gvUser.OptionsView.ShowGroupPanel = false;
            // 
            // bottomPnl
            // 
            this.bottomPnl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPnl.Controls.Add(this.btnOK);
            resources.ApplyResources(this.bottomPnl, "bottomPnl");
            this.bottomPnl.Name = "bottomPnl";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmUserAssign
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPnl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FrmUserAssign";
            ((System.ComponentModel.ISupportInitialize)(this.mainPnl)).EndInit();
            this.mainPnl.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPnl)).EndInit();
            this.bottomPnl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public List<SzUser> CheckUsers
        {
            get { return _cus; }
        }

        private void SetUsersInGrid()
        {
            List<UserViewManager> users = new List<UserViewManager>();
            _us = NetObjGetter.GetSzInfosAsUserAuth<SzUser>(Tables.User, "", null);
            // When the server returns null an empty list is bound, so the "Selection" lookups in
            // SetGridAttr still find their columns.
            if (_us == null) _us = new List<SzUser>();
            UserViewManager user;
            foreach (SzUser item in _us)
            {
                user = new UserViewManager(false, item.Id, item.Domain, item.Name, item.Phone, item.Email);
                users.Add(user);
            }
            users.Sort(delegate(UserViewManager X, UserViewManager Y) { return X.Name.CompareTo(Y.Name); });
            // List.Sort is not stable, so this second sort decides the final order; rows with
            // equal Ids need not keep the name order from the first sort.
            users.Sort(delegate(UserViewManager X, UserViewManager Y) { return X.Id.CompareTo(Y.Id); });
            // Binding through a BindingList lets SetRowCellValue write into the bound row objects.
            BindingList<UserViewManager> bd = new BindingList<UserViewManager>(users);
            gcUser.DataSource = bd;
        }

        private void SetGridAttr()
        {
            // The editor is registered in the grid's repository so the grid owns it, and its
            // checked/unchecked values map to plain booleans.
            int index = gcUser.RepositoryItems.Add(new RepositoryItemCheckEdit());
            RepositoryItemCheckEdit rice = gcUser.RepositoryItems[index] as RepositoryItemCheckEdit;
            rice.ValueChecked = true;
            rice.ValueUnchecked = false;
            gvUser.Columns["Selection"].ColumnEdit = rice;

            gvUser.CustomDrawColumnHeader += new ColumnHeaderCustomDrawEventHandler(gvUser_CustomDrawColumnHeader);
            gvUser.MouseUp += new MouseEventHandler(gvUser_MouseUp);
            // The Selection caption is hidden because a checkbox is painted in its place, and
            // every other column is read-only, so only the checkbox can be edited.
            foreach (GridColumn col in ((ColumnView)gcUser.Views[0]).Columns)
            {
                if (col.FieldName == "Selection")
                {
                    col.OptionsColumn.ShowCaption = false;
                    continue;
                }
                else
                {
                    col.OptionsColumn.AllowEdit = false;
                    col.OptionsColumn.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Null cells are skipped and a cell counts as unchecked only when its text is "False". An
        /// empty grid therefore reports true.
        /// </summary>
        private bool IsAllSelected()
        {
            for (int i = 0; i < gvUser.RowCount; ++i)
            {
                object value = gvUser.GetRowCellValue(i, gvUser.Columns["Selection"]);
                if (value == null)
                    continue;
                if (value.ToString() == "False")
                    return false;
            }
            return true;
        }

        private void SetAllCheckBox(bool IsCheck)
        {
            for (int i = 0; i < gvUser.RowCount; i++)
                gvUser.SetRowCellValue(i, gvUser.Columns["Selection"], IsCheck);
        }

        /// <summary>
        /// Draws a stand-alone check editor: it creates a painter and view info from the repository
        /// item, lays it out in r, paints it, and then disposes the temporary GraphicsCache.
        /// </summary>
        private void DrawCheckBox(Graphics g, System.Drawing.Rectangle r, RepositoryItemCheckEdit rice, bool IsCheck)
        {
            CheckEditViewInfo ViewInfo = null;
            CheckEditPainter Painter = null;
            ControlGraphicsInfoArgs Info = null;
            Painter = (CheckEditPainter)rice.CreatePainter();
            ViewInfo = (CheckEditViewInfo)rice.CreateViewInfo();
            ViewInfo.EditValue = IsCheck;
            ViewInfo.Bounds = r;
            ViewInfo.CalcViewInfo(g);
            Info = new ControlGraphicsInfoArgs(ViewInfo, new GraphicsCache(g), r);
            Painter.Draw(Info);
            Info.Cache.Dispose();
        }

        void gvUser_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            // A null Column marks header area not tied to a column.
            if (e.Column == null) return;
            if (e.Column.AbsoluteIndex != 0) return;
            System.Drawing.Rectangle r = e.Bounds;
            r.Inflate(-1, -1);
            // Clearing the inner elements stops the caption and sort glyph from being drawn; only
            // the header background is painted before the checkbox.
            e.Info.InnerElements.Clear();
            e.Painter.DrawObject(e.Info);
            DrawCheckBox(e.Graphics, r, (e.Column.ColumnEdit as RepositoryItemCheckEdit), IsAllSelected());
            // Handled stops the grid from drawing the default header over the custom one.
            e.Handled = true;
        }

        void gvUser_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                GridView view = sender as GridView;
                GridHitInfo info;
                if (view != null)
                {
                    info = view.CalcHitInfo(e.Location);
                    // A click on the Selection column header (outside any row) toggles every row: all become
                    // unchecked if all were checked, otherwise all become checked.
                    if (!info.InRow && info.InColumn && info.Column != null && info.Column.FieldName == "Selection")
                    {
                        SetAllCheckBox(!IsAllSelected());
                    }
                }
                // Runs after any single left click, so the header checkbox repaints with the new
                // state.
                gvUser.RefreshData();
                DXMouseEventArgs ea = DXMouseEventArgs.GetMouseArgs(e);
                ea.Handled = true;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Row handles 0 to DataRowCount-1 are the data rows; a boxed bool prints as "True"
            // when checked.
            for (int rowHandle = 0; rowHandle < gvUser.DataRowCount; rowHandle++)
            {
                object value = gvUser.GetRowCellValue(rowHandle, gvUser.Columns["Selection"]);
                if (value == null)
                    continue;
                if (value.ToString() == "True")
                {
                    SzUser szuser;
                    object id = gvUser.GetRowCellValue(rowHandle, gvUser.Columns["Id"]);
                    if (id == null) continue;
                    // Rows whose Id matches no fetched user are skipped.
                    szuser = _us.Find(X => X.Id == id.ToString());
                    if (szuser != null)
                        _cus.Add(szuser);
                }
            }
            // Setting DialogResult closes a form shown with ShowDialog.
            this.DialogResult = DialogResult.OK;
        }
    }
}

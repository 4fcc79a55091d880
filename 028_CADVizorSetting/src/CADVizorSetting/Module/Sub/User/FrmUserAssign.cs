/*
 * Lists the users returned by NetObjGetter.GetSzUsers("default") in a grid with a checkbox column,
 * and on OK puts the ticked users into CheckUsers and sets DialogResult to OK. The constructor
 * binds the rows before SetGridAttr, which looks up the Selection column by field name. The
 * Selection column header shows a checkbox that is drawn by hand. Its state is worked out by
 * IsAllSelected on each redraw, and a click on the header ticks or clears every row through
 * SetAllCheckBox.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using NetDataAccess;
using CircuitDesignPresentor.Network;

namespace CADVizorSetting.Module.Sub.User
{
    public partial class FrmUserAssign : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Every fetched user; btnOK maps ticked row Ids back to these objects.
        /// </summary>
        List<SzUser> _us;
        /// <summary>
        /// Filled only in btnOK_Click, so it stays empty until OK is pressed.
        /// </summary>
        List<SzUser> _cus;

        public FrmUserAssign()
        {
            InitializeComponent();
            _cus = new List<SzUser>();
            SetUsersInGrid();
            SetGridAttr();
        }

        public List<SzUser> CheckUsers { get { return _cus; } }

        private void SetUsersInGrid()
        {
            // Each fetched user becomes one grid row that starts unticked.
            _us = NetObjGetter.GetSzUsers("default");
            List<UserViewManager> ups = new List<UserViewManager>();
            foreach (var item in _us)
            {
                UserViewManager u = new UserViewManager(false, item.Id, item.Domain, item.Name, item.Phone, item.Email);
                ups.Add(u);
            }
            /* sort
             * 1. name
             * 2. id
             */
            ups.Sort((X, Y) => X.Name.CompareTo(Y.Name));
            // This sort sets the final row order, by Id with culture-sensitive comparison;
            // List.Sort is not stable, so rows with equal Ids keep no set order.
            ups.Sort((X, Y) => X.Id.CompareTo(Y.Id));
            // The BindingList lets checkbox edits write back to each row's Selection property.
            BindingList<UserViewManager> listSource = new BindingList<UserViewManager>(ups);
            this.gcUser.DataSource = listSource;
        }

        private void SetGridAttr()
        {
            int repositoryItemCheckEditIndex;
            // The editor stores plain true/false, which matches the bool Selection property and
            // the "True"/"False" string checks elsewhere.
            repositoryItemCheckEditIndex = this.gcUser.RepositoryItems.Add(new RepositoryItemCheckEdit());
            RepositoryItemCheckEdit repositoryItemCheckEdit;
            repositoryItemCheckEdit = this.gcUser.RepositoryItems[repositoryItemCheckEditIndex] as RepositoryItemCheckEdit;
            repositoryItemCheckEdit.ValueChecked = true;
            repositoryItemCheckEdit.ValueUnchecked = false;
            gvUser.Columns[UserAttrNames.Selection].ColumnEdit = repositoryItemCheckEdit;
            gvUser.CustomDrawColumnHeader += gvUser_CustomDrawColumnHeader;
            gvUser.MouseUp += gvUser_MouseUp;
            // The Selection header loses its caption so that only the drawn checkbox shows there;
            // every other column is read-only, so ticking is the only edit.
            foreach (GridColumn column in ((DevExpress.XtraGrid.Views.Base.ColumnView)gcUser.Views[0]).Columns)
            {
                if (column.FieldName == UserAttrNames.Selection)
                {
                    column.OptionsColumn.ShowCaption = false;
                }
                else
                {
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Returns false at the first unticked row and skips null cells. With zero rows it returns
        /// true, so the header box is drawn ticked.
        /// </summary>
        private bool IsAllSelected()
        {
            for (int i = 0; i < gvUser.RowCount; i++)
            {
                var value = gvUser.GetRowCellValue(i, gvUser.Columns[UserAttrNames.Selection]);
                if (value == null)
                    continue;
                if (value.ToString() == false.ToString())
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the value into rows 0 to RowCount-1 through the view, so the bound rows'
        /// Selection properties change too.
        /// </summary>
        private void SetAllCheckBox(bool IsCheck)
        {
            for (int i = 0; i < gvUser.RowCount; i++)
            {
                gvUser.SetRowCellValue(i, gvUser.Columns[UserAttrNames.Selection], IsCheck);
            }
        }

        /// <summary>
        /// Builds a painter and view info from the check editor, lays it out inside r and paints it
        /// with the given state. The temporary graphics cache is then disposed.
        /// </summary>
        private void DrawCheckBox(Graphics g, Rectangle r, RepositoryItemCheckEdit rice, bool IsCheck)
        {
            DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo viewInfo = null;
            DevExpress.XtraEditors.Drawing.CheckEditPainter painter = null;
            DevExpress.XtraEditors.Drawing.ControlGraphicsInfoArgs info = null;
            painter = (DevExpress.XtraEditors.Drawing.CheckEditPainter)rice.CreatePainter();
            viewInfo = (DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo)rice.CreateViewInfo();
            viewInfo.EditValue = IsCheck;
            viewInfo.Bounds = r;
            viewInfo.CalcViewInfo(g);
            info = new DevExpress.XtraEditors.Drawing.ControlGraphicsInfoArgs(viewInfo, new DevExpress.Utils.Drawing.GraphicsCache(g), r);
            //绘制
            painter.Draw(info);
            info.Cache.Dispose();
        }

        private void gvUser_CustomDrawColumnHeader(object sender, DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventArgs e)
        {
            if (e.Column == null)
                return;
            // Only the first column's header gets the checkbox; its ColumnEdit is cast to the
            // check editor.
            if (e.Column.AbsoluteIndex != 0)
                return;
            Rectangle r = e.Bounds;
            // Shrinks the box by one pixel on each side so that it sits inside the header border.
            r.Inflate(-1, -1);
            // Clearing the inner elements stops the caption and glyphs from being painted under
            // the checkbox.
            e.Info.InnerElements.Clear();
            e.Painter.DrawObject(e.Info);
            DrawCheckBox(e.Graphics, r, e.Column.ColumnEdit as RepositoryItemCheckEdit, IsAllSelected());
            // Marks the header as handled so the default drawing does not paint over the checkbox.
            e.Handled = true;
        }

        private void gvUser_MouseUp(object sender, MouseEventArgs e)
        {
            // Only single left clicks count; double clicks and other buttons fall through to the
            // grid.
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                if (view != null)
                {
                    DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = view.CalcHitInfo(e.Location);
                    // A click on the Selection column header toggles everything: all ticked becomes
                    // all clear, otherwise all become ticked.
                    if (!info.InRow && info.InColumn && info.Column != null && info.Column.FieldName == UserAttrNames.Selection)
                    {
                        SetAllCheckBox(!IsAllSelected());
                    }
                }
                // Refreshing redraws the grid, so the header checkbox shows the new state.
                this.gvUser.RefreshData();
                DevExpress.Utils.DXMouseEventArgs ex = DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e);
                ex.Handled = true;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only rows whose Selection value reads "True" are taken. Each Id is matched to the
            // first user in _us with that Id, and Ids with no match are skipped.
            for (int i = 0; i < gvUser.DataRowCount; i++)
            {
                var value_s = gvUser.GetRowCellValue(i, gvUser.Columns[UserAttrNames.Selection]);
                if (value_s == null)
                    continue;
                if (value_s.ToString() == true.ToString())
                {
                    var value = gvUser.GetRowCellValue(i, gvUser.Columns[UserAttrNames.Id]);
                    if (value == null)
                        continue;
                    SzUser _uc = _us.Find(c => c.Id == value.ToString());
                    if (_uc != null)
                        _cus.Add(_uc);
                }
            }
            // Setting DialogResult closes the form when it is shown modally.
            this.DialogResult = DialogResult.OK;
        }
    }
}

/*
 * A dialog that builds one SubPart from a chosen type, an optional part number and a description.
 * At construction the popup grid is filled with every cached exterior library entry. Clicking a
 * row, or pressing Return on the focused row, stores it in _selData and copies its part number and
 * description into the edit boxes. The search button copies the box text into the grid's find
 * filter. On OK, _subPart is filled from _selData when the part number still matches it, and from
 * the typed text otherwise.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public partial class FrmAddETC : Form
    {
        /// <summary>
        /// Last row picked from the grid, or null until a pick. Editing the box afterwards does not
        /// clear it, which is why OK compares part numbers.
        /// </summary>
        private NetDataPkg.LibBaseData.LibraryBasis _selData = null;

        /// <summary>
        /// Created once and overwritten field by field on each accepted OK. Every branch sets Qty
        /// to 1 and Opt and UniqueName to empty.
        /// </summary>
        public SubPart _subPart = new SubPart();

        public FrmAddETC()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it uses popUpClip and the grid created
            // there.
            InitPopupEtc();

            this.gridETCView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridETCView_KeyDown);
            this.gridETCView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridETCView_MouseDown);
        }

        /// <summary>
        /// 기타 Popup 설정
        /// </summary>
        private void InitPopupEtc()
        {
            // The designer gives the popup 309x22; this enlarges it before it is first shown.
            this.popUpClip.Size = new System.Drawing.Size(700, 250);

            NetDataPkg.LibBaseData.LibraryBasis[] all = MFGMemCachedLib.LibExterior.Values.ToArray();
            // The column lookups below rely on the grid generating columns from the bound
            // LibraryBasis properties when DataSource is set.
            gridETCControl.DataSource = all;
            gridETCView.Columns["Manufacturer"].Visible = true;
            gridETCView.Columns["SubType"].Visible = true;
            gridETCView.Columns["Id"].Visible = false;
            gridETCView.Columns["Rev"].Visible = false;
            gridETCView.Columns["CustomerNo"].Visible = false;
            gridETCView.Columns["SerialNo"].Visible = false;
            gridETCView.Columns["Obsolete"].Visible = false;
            gridETCView.Columns["Location"].Visible = false;
            gridETCView.Columns["SymbolId"].Visible = false;
            gridETCView.Columns["PARTCode"].Visible = false;
            gridETCView.Columns["PARTName"].Visible = false;
            gridETCView.Columns["SerialName"].Visible = false;
            gridETCView.Columns["Customer"].Visible = false;
            gridETCView.Columns["Alias"].Visible = false;
            gridETCView.Columns["ETC"].Visible = false;
            // Read-only, so a mouse click selects a row instead of opening a cell editor.
            gridETCView.OptionsBehavior.ReadOnly = true;

            gridETCView.RefreshData();
            gridETCView.BestFitColumns();
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // btn_ok carries DialogResult.OK, so setting None here keeps the dialog open. With an
            // empty type, the user sees the message and focus returns to the combo.
            if (string.IsNullOrEmpty(this.cb_type.Text))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Please select a type.");
                this.cb_type.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }
            else if(!string.IsNullOrEmpty(this.tx_InternalNumber.Text))
            {
                // The library data is used only if the box still holds the picked row's part
                // number; a typed or edited number gets no manufacturer or library id. PARTNo is
                // compared ignoring case, because the box forces upper case.
                if (_selData != null && string.Equals(_selData.PARTNo, this.tx_InternalNumber.Text, StringComparison.CurrentCultureIgnoreCase))
                {
                    this._subPart.PartNo = this._selData.PARTNo;
                    this._subPart.SubType = this.cb_type.Text;
                    this._subPart.Manufacturer = this._selData.Manufacturer;
                    this._subPart.Description = this.textEdit_description.Text;
                    this._subPart.Qty = 1;
                    this._subPart.Opt = "";
                    this._subPart.LibraryId = this._selData.Id;
                    this._subPart.UniqueName = string.Empty;
                }
                else
                {
                    this._subPart.PartNo = this.tx_InternalNumber.Text;
                    this._subPart.SubType = this.cb_type.Text;
                    this._subPart.Manufacturer = string.Empty;
                    this._subPart.Description = this.textEdit_description.Text;
                    this._subPart.Qty = 1;
                    this._subPart.Opt = "";
                    this._subPart.LibraryId = string.Empty;
                    this._subPart.UniqueName = string.Empty;
                }
            }
            else
            {
                // An empty part number still yields a SubPart carrying only the type and the
                // description.
                this._subPart.PartNo = string.Empty;
                this._subPart.SubType = this.cb_type.Text;
                this._subPart.Manufacturer = string.Empty;
                this._subPart.Description = this.textEdit_description.Text;
                this._subPart.Qty = 1;
                this._subPart.Opt = "";
                this._subPart.LibraryId = string.Empty;
                this._subPart.UniqueName = string.Empty;
            }
        }

        private void gridETCView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The focused view is used so the row comes from whichever view has focus.
                DevExpress.XtraGrid.Views.Base.ColumnView gridView = (DevExpress.XtraGrid.Views.Base.ColumnView)gridETCControl.FocusedView;
                NetDataPkg.LibBaseData.LibraryBasis row = gridView.GetFocusedRow() as NetDataPkg.LibBaseData.LibraryBasis;
                if (row == null) return;

                this._selData = row;
                this.tx_InternalNumber.Text = row.PARTNo;
                // The popup is closed only after the text is set, so the box shows the picked part
                // number.
                this.tx_InternalNumber.ClosePopup();
                this.textEdit_description.Text = row.Description;
            }
        }

        private void gridETCView_MouseDown(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = this.gridETCView.CalcHitInfo(e.X, e.Y);
            // Clicks on headers, the find panel or empty space are ignored.
            if (!info.InRow) return;

            NetDataPkg.LibBaseData.LibraryBasis row = this.gridETCView.GetRow(info.RowHandle) as NetDataPkg.LibBaseData.LibraryBasis;
            if (row == null) return;

            this._selData = row;
            this.tx_InternalNumber.Text = row.PARTNo;
            this.tx_InternalNumber.ClosePopup();
            this.textEdit_description.Text = row.Description;
        }

        private void tx_InternalNumber_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void tx_InternalNumber_ButtonClick_1(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string txt = tx_InternalNumber.Text;
            // A typed partial number such as "AB" becomes the find text, narrowing the grid to
            // rows matching it.
            gridETCView.FindFilterText = txt;
        }
    }
}

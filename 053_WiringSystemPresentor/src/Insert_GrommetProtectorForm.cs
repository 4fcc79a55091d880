/*
 * Collects the data for one grommet or protector entry in a modal dialog that the caller reads
 * through the public editors and fields once the dialog returns OK. The constructor fills two
 * popup grids from the same map of parts and loads the parent revision's part list for the option
 * editor. Picking a row in the first grid fills the internal number box. Picking a row in the
 * second fills the sub-material box and records that part's id and manufacturer number; the +/-
 * buttons then keep the chosen sub-materials in a list. Enter in most editors presses OK, which
 * validates the input, and Escape disposes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MongoRepository;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Management;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace WiringSystem.Presentor
{
    public partial class Insert_GrommetProtectorForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Used only to find the parent revision whose part list the option editor needs.
        /// </summary>
        readonly IHarnessDesign _mDesign;
        /// <summary>
        /// PartId and ManufactureNo are written only by picks in the sub-material grid, so they
        /// hold the last sub-material picked, not the internal number's part.
        /// </summary>
        public string PartId;
        public string ManufactureNo;
        private readonly string _mType;
        /// <summary>
        /// Loaded once in the constructor and handed to the option editor each time it opens.
        /// </summary>
        readonly IList<PartList> openPartnumberlist;
        Dictionary<string, EtcPart> _etcMap;
        /// <summary>
        /// Set by Option_KeyDown and read by the Option_KeyPress that follows it, since KeyDown is
        /// raised before KeyPress for the same key.
        /// </summary>
        bool TF_Key = false;

        /// <summary>
        /// InitializeComponent must run before any editor is touched, because it creates them. The
        /// type string becomes the window title.
        /// </summary>
        public Insert_GrommetProtectorForm(IHarnessDesign design, string mType, Dictionary<string, EtcPart> etcMap)
        {
            _mDesign = design;
            _mType = mType;
            _etcMap = etcMap;
            InitializeComponent();

            // A protector starts with an empty oil name, so the OK check skips the oil quantity
            // unless the user picks an oil.
            if (_mType.Contains("Protector"))
            {
                tx_grommetName.Text = "";
                tx_grommetQty.Text = "0";
            }

            this.Text = _mType;
            InitPopup();

            // The repository is keyed by the design's parent revision id, and only its part list
            // is kept.
            var repository = new MongoRepository.MongoRepository<Revision>(HarnessAppSettings.ProjectAddress);
            openPartnumberlist = repository.GetById(_mDesign.ParentRevisionId).PartList;
        }

        /// <summary>
        /// Builds a separate list for each grid from the same map, so the two popups never share
        /// rows. It runs again on every sub-material search click, which rebuilds both grids.
        /// </summary>
        private void InitPopup()
        {
            var arrList = new System.Collections.ArrayList();
            foreach (var part in _etcMap.Values)
            {
                arrList.Add(new WiringSystem.Presentor.Library_UI_UserControl.ETCGridMaster(
                    part.Id,
                    part.InternalNumber,
                    part.ManufacturerNumber,
                    part.OEMNumber,
                    part.TypeIdentity,
                    part.Description,
                    part.MaterialType,
                    part.Unit));
            }
            // The column lookups below assume the grid has created columns named after
            // ETCGridMaster's properties once the data source is set.
            this.gridETCControl.DataSource = arrList;

            this.gridETCView.Columns["Id"].Visible = false;
            this.gridETCView.Columns["InternalNumber"].OptionsColumn.ReadOnly = true;
            this.gridETCView.Columns["ManufacturerNumber"].OptionsColumn.ReadOnly = true;
            this.gridETCView.Columns["OEMNumber"].OptionsColumn.ReadOnly = true;
            this.gridETCView.Columns["Type"].OptionsColumn.ReadOnly = true;
            this.gridETCView.Columns["Description"].OptionsColumn.ReadOnly = true;
            this.gridETCView.Columns["MaterialType"].Visible = false;
            this.gridETCView.Columns["Unit"].Visible = false;

            //Sub Matrial
            var arrList1 = new System.Collections.ArrayList();
            foreach (var part in _etcMap.Values)
            {
                arrList1.Add(new WiringSystem.Presentor.Library_UI_UserControl.ETCGridMaster(
                    part.Id,
                    part.InternalNumber,
                    part.ManufacturerNumber,
                    part.OEMNumber,
                    part.TypeIdentity,
                    part.Description,
                    part.MaterialType,
                    part.Unit));
            }
            this.gridETCControl1.DataSource = arrList1;

            this.gridETCView1.Columns["Id"].Visible = false;
            this.gridETCView1.Columns["InternalNumber"].OptionsColumn.ReadOnly = true;
            this.gridETCView1.Columns["ManufacturerNumber"].OptionsColumn.ReadOnly = true;
            this.gridETCView1.Columns["OEMNumber"].OptionsColumn.ReadOnly = true;
            this.gridETCView1.Columns["Type"].OptionsColumn.ReadOnly = true;
            this.gridETCView1.Columns["Description"].OptionsColumn.ReadOnly = true;
            // Unlike the internal number grid, this grid leaves the MaterialType column visible.
            this.gridETCView1.Columns["Unit"].Visible = false;
        }

        /// <summary>
        /// The internal number is always required, and an oil quantity only when an oil name is
        /// set. For example, name "KF96" with an empty quantity shows a message and keeps the
        /// dialog open, while an empty name returns OK whatever the quantity. Setting DialogResult
        /// is what closes the dialog.
        /// </summary>
        private void simpleButton_OK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(tx_InternalNumber.Text))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(" Internal Number를 입력하세요. ");
                tx_InternalNumber.Focus();
            }
            else if (!string.IsNullOrEmpty(tx_grommetName.Text))
            {
                if (string.IsNullOrEmpty(tx_grommetQty.Text))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(" Oil 수량을 입력하세요. ");
                    tx_grommetQty.Focus();
                }
                else
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
            else
            {
                // If parameters are valid, close dialog box.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Suppressing Enter stops the KeyPress that would otherwise open the option editor right
        /// after OK is pressed.
        /// </summary>
        private void Option_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.OKButton.PerformClick();
                e.SuppressKeyPress = true;
            }

            if (e.KeyCode == Keys.Escape)
            {
                Dispose();
            }

            // Holding Ctrl lets the key through as normal input, so shortcuts such as copy and
            // paste still work in the option box. Any other key except Enter opens the option
            // editor instead.
            if (Control.ModifierKeys == Keys.Control)
                TF_Key = false;
            else
                TF_Key = true;
        }

        /// <summary>
        /// With TF_Key set, the typed character is thrown away and the option editor opens at the
        /// box's lower-right corner, seeded with the current text. Converting with the form's
        /// PointToScreen works because the box sits directly on the form. On OK the text is
        /// replaced and the caret moves to its end.
        /// </summary>
        private void Option_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (TF_Key)
            {
                e.Handled = true;

                Point pt = new Point(tx_Option.Right, tx_Option.Bottom);
                Point screenPt = this.PointToScreen(pt);
                Gui.FrmOptionEditor dialog = new Gui.FrmOptionEditor(openPartnumberlist, tx_Option.Text, screenPt);
                dialog.ShowDialog();
                if (dialog.DialogResult == DialogResult.OK)
                {
                    tx_Option.Text = dialog._ValidOption;
                    tx_Option.SelectionStart = tx_Option.Text.Length;
                }
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Empty text is ignored, but the same number can be added more than once.
        /// </summary>
        private void tx_AddRow_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(tx_SubMaterial.Text))
                return;

            AddRow();
            RefreshRow();

            return;
        }
        private void AddRow()
        {
            m_SubMaterialList.Add(tx_SubMaterial.Text);

            tx_SubMaterial.Text = "";
            tx_SubMaterial.Focus();
        }
        /// <summary>
        /// This public list is what the caller reads; the list box is only a copy of it, rebuilt by
        /// RefreshRow after each change.
        /// </summary>
        public List<string> m_SubMaterialList = new List<string>();
        private void RefreshRow()
        {
            SubMaterialListBox.Items.Clear();

            foreach (var row in m_SubMaterialList)
            {
                SubMaterialListBox.Items.Add(row);
            }
        }

        private void tx_RemoveRow_Click(object sender, EventArgs e)
        {
            DeleteRow();
            RefreshRow();
        }
        /// <summary>
        /// Removes the first entry equal to the selected text. With ["A","B","A"], selecting either
        /// "A" removes the one at index 0, which shows the same result.
        /// </summary>
        private void DeleteRow()
        {
            if (SubMaterialListBox.SelectedItem == null)
                return;

            string selecteRowName = SubMaterialListBox.SelectedItem as string;
            for (int i = 0; i < m_SubMaterialList.Count; i++)
            {
                var subMaterial = m_SubMaterialList[i];
                if (selecteRowName != subMaterial) continue;

                m_SubMaterialList.Remove(subMaterial);
                break;
            }
        }

        /// <summary>
        /// Enter on a focused row copies its internal number into the box and closes the popup.
        /// </summary>
        private void gridETCView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)this.gridETCControl.FocusedView;
                WiringSystem.Presentor.Library_UI_UserControl.ETCGridMaster Row = view.GetFocusedRow() as WiringSystem.Presentor.Library_UI_UserControl.ETCGridMaster;

                if (Row == null) return;

                this.tx_InternalNumber.Text = Row.InternalNumber;

                tx_InternalNumber.ClosePopup();
            }
        }
        /// <summary>
        /// InRow makes clicks on headers, the find panel or empty space do nothing.
        /// </summary>
        private void gridETCView_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo info = this.gridETCView.CalcHitInfo(e.X, e.Y);

            if (!info.InRow) return;

            var Row = this.gridETCView.GetRow(info.RowHandle) as WiringSystem.Presentor.Library_UI_UserControl.ETCGridMaster;

            if (Row == null) return;

            this.tx_InternalNumber.Text = Row.InternalNumber;

            tx_InternalNumber.ClosePopup();
        }

        /// <summary>
        /// The search button passes the box's current text to the grid's find panel as its filter.
        /// </summary>
        private void tx_InternalNumber_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string findData = this.tx_InternalNumber.Text;

            this.gridETCView.FindFilterText = findData;
        }

        /// <summary>
        /// Besides the box text, a pick here also records the row's id and manufacturer number.
        /// </summary>
        private void gridETCView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)this.gridETCControl1.FocusedView;
                WiringSystem.Presentor.Library_UI_UserControl.ETCGridMaster Row = view.GetFocusedRow() as WiringSystem.Presentor.Library_UI_UserControl.ETCGridMaster;

                if (Row == null) return;

                this.tx_SubMaterial.Text = Row.InternalNumber;
                this.ManufactureNo = Row.ManufacturerNumber;
                this.PartId = Row.Id;

                tx_SubMaterial.ClosePopup();
            }
        }
        private void gridETCView1_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo info = this.gridETCView1.CalcHitInfo(e.X, e.Y);

            if (!info.InRow) return;

            var Row = this.gridETCView1.GetRow(info.RowHandle) as WiringSystem.Presentor.Library_UI_UserControl.ETCGridMaster;

            if (Row == null) return;

            this.tx_SubMaterial.Text = Row.InternalNumber;
            this.ManufactureNo = Row.ManufacturerNumber;
            this.PartId = Row.Id;

            tx_SubMaterial.ClosePopup();
        }
        /// <summary>
        /// InitPopup rebuilds both grids first, and the filter is then applied to the new rows.
        /// </summary>
        private void tx_SubMaterial_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            InitPopup();

            string findData = this.tx_SubMaterial.Text;

            this.gridETCView1.FindFilterText = findData;
        }

        /// <summary>
        /// Shared by the form and most editors: Enter presses OK, and Escape disposes the form
        /// without setting a DialogResult.
        /// </summary>
        private void form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.OKButton.PerformClick();
            }

            if (e.KeyCode == Keys.Escape)
            {
                Dispose();
            }
        }
    }
}

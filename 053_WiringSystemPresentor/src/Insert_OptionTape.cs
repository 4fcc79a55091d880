/*
 * Runs a modal dialog that collects a tape internal number, an option string, a quantity and, for
 * multi-segment commands, a list of sub material numbers. The constructor builds the controls,
 * enables the sub material group only for "MultiSegmentCmd", fills the tape and etc popup grids,
 * then loads the parent revision's part list for the option editor. Picking a grid row by Enter or
 * click copies its InternalNumber into the linked popup edit and closes it; etc picks also set
 * ManufactureNo. Callers read the results from the public fields and controls after OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Library_UI_UserControl;
using WiringSystem.Presentor.Management;
using System.Collections;

namespace WiringSystem.Presentor
{
    public partial class Insert_OptionTape : XtraForm
    {
        #region 변수

        IHarnessDesign _mDesign;
        /// <summary>
        /// ManufacturerNumber of the latest etc pick only; each pick overwrites it and removing a
        /// row does not change it.
        /// </summary>
        public String ManufactureNo;
        /// <summary>
        /// Sub material numbers in the order added; AddRow does not check for duplicates, and the
        /// list box is always rebuilt from this list.
        /// </summary>
        public List<string> m_SubMaterialList = new List<string>();
        /// <summary>
        /// Part list of the design's parent revision, handed to the option editor as its source.
        /// </summary>
        IList<PartList> openPartnumberlist;
        Dictionary<string, EtcPart> _etcMap;
        /// <summary>
        /// Set by Option_KeyDown and read by the Option_KeyPress that follows it.
        /// </summary>
        bool TF_Key;
        #endregion 변수

        #region 함수

        #region 생성자

        public Insert_OptionTape(IHarnessDesign design, string optType, Dictionary<string, EtcPart> etcMap)
        {
            _mDesign = design;
            _etcMap = etcMap;

            // Must run before the enabling below and InitPopup, which use the controls it creates.
            InitializeComponent();

            // Any other value leaves the sub material controls disabled as the designer set them.
            if (optType == "MultiSegmentCmd")
            {
                SubMaterialListBox.Enabled = true;
                tx_SubMaterial.Enabled = true;
                tx_AddRow.Enabled = true;
                tx_RemoveRow.Enabled = true;
            }

            InitPopup();

            // Runs after the grids are filled, so the dialog opens only after both the part
            // library and the revision have loaded.
            MongoRepository.MongoRepository<Revision> editDB = new MongoRepository.MongoRepository<Revision>(HarnessAppSettings.ProjectAddress);

            openPartnumberlist = editDB.GetById(_mDesign.ParentRevisionId).PartList;
        }

        #endregion 생성자

        #region 서브루틴

        void InitPopup()
        {
            // Placeholder shown in the find box while rows load; cleared once the grid is filled.
            gridTapeView.FindFilterText = "Library Loading...";
            IList<Tape> tapepart = HarnessAppSettings.PartDB.Parts<Tape>();
            ArrayList tapelist = new ArrayList();

            foreach (Tape part in tapepart)
            {
                tapelist.Add(new TapeGridmaster(part.Id, part.InternalNumber, part.ManufacturerNumber, part.MaterialCode, part.Unit, part.Width, part.Length));
            }

            gridTapeControl.DataSource = tapelist;
            // Indexers use TapeGridmaster property names, so renaming a property there breaks this
            // lookup at runtime.
            gridTapeView.Columns["ID"].Visible = false;
            gridTapeView.Columns["InternalNumber"].OptionsColumn.ReadOnly = true;
            gridTapeView.Columns["ManufacturerNumber"].OptionsColumn.ReadOnly = true;
            gridTapeView.Columns["MaterialCode"].Visible = false;
            // Unit is the only tape column left editable; every other tape column is hidden or
            // read-only.
            gridTapeView.Columns["Unit"].OptionsColumn.ReadOnly = false;
            gridTapeView.Columns["Width"].OptionsColumn.ReadOnly = true;
            gridTapeView.Columns["Length"].OptionsColumn.ReadOnly = true;
            gridTapeView.BestFitColumns();

            gridTapeView.FindFilterText = "";

            gridEtcView.FindFilterText = "Library Loading...";
            ArrayList tapelist2 = new ArrayList();

            // Rows follow the dictionary's enumeration order.
            foreach (EtcPart part in _etcMap.Values)
            {
                tapelist2.Add(new ETCGridMaster(part.Id, part.InternalNumber, part.ManufacturerNumber, part.OEMNumber,
                    part.TypeIdentity, part.Description, part.MaterialType, part.Unit));
            }

            gridEtcControl.DataSource = tapelist2;
            // The etc grid uses "Id" and "Type", matching ETCGridMaster rather than the tape
            // grid's "ID".
            gridEtcView.Columns["Id"].Visible = false;
            gridEtcView.Columns["InternalNumber"].OptionsColumn.ReadOnly = true;
            gridEtcView.Columns["ManufacturerNumber"].OptionsColumn.ReadOnly = true;
            gridEtcView.Columns["OEMNumber"].Visible = false;
            gridEtcView.Columns["Type"].OptionsColumn.ReadOnly = true;
            gridEtcView.Columns["Description"].OptionsColumn.ReadOnly = true;
            gridEtcView.Columns["MaterialType"].Visible = false;
            gridEtcView.Columns["Unit"].Visible = false;
            gridEtcView.BestFitColumns();

            gridEtcView.FindFilterText = "";
        }

        #endregion 서브루틴

        #region 서브루틴 - 프로그래밍에서 체크

        #region 팝업 => OK버튼

        void simpleButton_OK_Click(object sender, EventArgs e)
        {
            // Only the internal number is required; option, quantity and sub materials may stay
            // empty.
            if (string.IsNullOrEmpty(tx_InternalNumber.Text))
            {
                XtraMessageBox.Show(" Internal Number를 입력하세요. ");
                return;
            }            
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }

        #endregion 팝업 => OK버튼

        void Option_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)
            {
                OKButton.PerformClick();
                // Suppressing the key press stops Option_KeyPress from opening the option editor
                // on Enter.
                e.SuppressKeyPress = true;
            }

            // Escape disposes the form without setting DialogResult, so the caller does not see
            // OK.
            if (e.KeyCode == Keys.Escape)
                Dispose();

            // Read by the KeyPress that follows this KeyDown. With Control held the key reaches
            // the text box normally, so shortcuts like Ctrl+C and Ctrl+V still work. Any other key
            // except Enter opens the option editor.
            TF_Key = ModifierKeys != Keys.Control;
        }



        void Option_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (TF_Key)
            {
                // Keeps the typed character out of the box; the text changes only through the
                // editor's accepted result.
                e.Handled = true;

                // Anchors the editor at the bottom-right corner of the option box, converted from
                // form to screen coordinates.
                var point = new Point(text_Option.Right, text_Option.Bottom);
                var newPoint = PointToScreen(point);

                // 자동완성을 위한 텍스트 박스
                Gui.FrmOptionEditor frmOption = new Gui.FrmOptionEditor(openPartnumberlist, text_Option.Text, newPoint);
                frmOption.ShowDialog();

                if (frmOption.DialogResult == DialogResult.OK)
                {
                    text_Option.Text = frmOption._ValidOption;
                    // Moves the caret to the end of the accepted option.
                    text_Option.SelectionStart = text_Option.Text.Length;
                }
            }
            else
            {
                e.Handled = false;
            }

        }

        #region 테이프 추가

        private void tx_AddRow_Click(object sender, EventArgs e)
        {
            // Empty sub material text is ignored, so no blank entries reach the list.
            if (string.IsNullOrEmpty(tx_SubMaterial.Text)) { return; }

            AddRow();

            RefreshRow();
        }

        void AddRow()
        {
            m_SubMaterialList.Add(tx_SubMaterial.Text);

            tx_SubMaterial.Text = "";

            // Returns focus so the next sub material can be typed right away.
            tx_SubMaterial.Focus();
        }

        void RefreshRow()
        {
            // A full rebuild keeps the list box identical to m_SubMaterialList, including order.
            SubMaterialListBox.Items.Clear();

            foreach (string Row in m_SubMaterialList)
            {
                SubMaterialListBox.Items.Add(Row);
            }

        }
        #endregion 테이프 추가

        #region 테이프 제거

        private void tx_RemoveRow_Click(object sender, EventArgs e)
        {
            DeleteRow();

            RefreshRow();
        }

        void DeleteRow()
        {
            if (SubMaterialListBox.SelectedItem == null) { return; }

            string strSelectedTape = SubMaterialListBox.SelectedItem as string;

            // Removes only the first entry equal to the selection; with "A" listed twice, one
            // click leaves one "A".
            for (int i = 0; i < m_SubMaterialList.Count; i++)
            {
                string Row = m_SubMaterialList[i];

                if (!Row.Equals(strSelectedTape)) { continue; }

                m_SubMaterialList.Remove(Row);

                return;
            }
        }

        #endregion 테이프 제거

        #region Tape PopUp Edit

        void gridTapeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Takes the row the keyboard has focused, not the one under the mouse.
                DevExpress.XtraGrid.Views.Base.ColumnView tapeView = (DevExpress.XtraGrid.Views.Base.ColumnView)(gridTapeControl.FocusedView);
                TapeGridmaster tape = tapeView.GetFocusedRow() as TapeGridmaster;

                if (tape == null) { return; }

                tx_InternalNumber.Text = tape.InternalNumber;
                tx_InternalNumber.ClosePopup();
            }
        }

        void gridTapeView_MouseDown(object sender, MouseEventArgs e)
        {
            var hi = gridTapeView.CalcHitInfo(e.X, e.Y);

            // Clicks on headers, the find panel or empty space are ignored and the popup stays
            // open.
            if (!hi.InRow) { return; }

            var tape = gridTapeView.GetRow(hi.RowHandle) as TapeGridmaster;

            if (tape == null) { return; }

            tx_InternalNumber.Text = tape.InternalNumber;
            tx_InternalNumber.ClosePopup();
        }

        void tx_InternalNumber_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            String searchword = tx_InternalNumber.Text;
            // Pushes the typed text into the find box so the popup opens already filtered.
            gridTapeView.FindFilterText = searchword;
        }

        #endregion Tape PopUp Edit

        #region ETC PopUp Edit

        void gridEtcView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                DevExpress.XtraGrid.Views.Base.ColumnView etcView = (DevExpress.XtraGrid.Views.Base.ColumnView)(gridEtcControl.FocusedView);
                ETCGridMaster etc = etcView.GetFocusedRow() as ETCGridMaster;

                if (etc == null) { return; }

                tx_SubMaterial.Text = etc.InternalNumber;
                // Keeps the manufacturer number together with the chosen internal number for the
                // caller.
                ManufactureNo = etc.ManufacturerNumber;
                tx_SubMaterial.ClosePopup();
            }
        }

        void gridEtcView_MouseDown(object sender, MouseEventArgs e)
        {
            var hi = gridEtcView.CalcHitInfo(e.X, e.Y);

            if (!hi.InRow) { return; }

            var etc = gridEtcView.GetRow(hi.RowHandle) as ETCGridMaster;

            if (etc == null) { return; }

            tx_SubMaterial.Text = etc.InternalNumber;
            ManufactureNo = etc.ManufacturerNumber;
            tx_SubMaterial.ClosePopup();
        }

        void tx_SubMaterial_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            String searchword = tx_SubMaterial.Text;
            // The designer limits this search to the InternalNumber column.
            gridEtcView.FindFilterText = searchword;
        }

        #endregion

        #endregion 서브루틴 - 프로그래밍에서 체크

        #region 폼 Key 이벤트

        //Escape , Return
        void form_KeyDown(object sender, KeyEventArgs e)
        {

            // Shared by the form and most inputs, so Enter anywhere runs the same check as OK.
            if (e.KeyCode == Keys.Return)
                OKButton.PerformClick();

            if (e.KeyCode == Keys.Escape)
                Dispose();
        }
        #endregion

        #endregion 함수
    }
}

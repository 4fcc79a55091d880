/*
 * Collects a category, an account and one equipment item, and returns DialogResult.OK only when
 * all three are set. The constructor builds the controls and then fills a popup grid from the
 * supplied equipment list, one row per item with a formatted size string. Choosing a row, by Enter
 * or by mouse click, puts the item's name in the search editor and its id in EquipId. The OK
 * handler checks those values, and EquipId and both combo boxes are public so their values can be
 * read after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WiringSystem.Presentor.Management;


namespace WiringSystem.Presentor.Gui
{
    public class EquipsetAddForm : XtraForm
    {
        /// <summary>
        /// Empty until a popup row is chosen; typing in the editor does not change it, so OK is
        /// refused until a row is chosen.
        /// </summary>
        public string EquipId;
        private IList<Equipment_Info> m_EquipInfoData;

        private List<string> _catList;
        private List<string> _accList;

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        public DevExpress.XtraEditors.ComboBoxEdit txCategory;
        public DevExpress.XtraEditors.ComboBoxEdit txAccount;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.PopupContainerEdit comboBoxEdit;
        private DevExpress.XtraEditors.PopupContainerControl popUpEquip;
        private DevExpress.XtraGrid.GridControl gridPopupControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridPopupView;
        private System.ComponentModel.IContainer components = null;

        public EquipsetAddForm(IList<Equipment_Info> mEquipInfoData)
        {
            // Controls must exist before anything touches them, and m_EquipInfoData must be
            // assigned before InitPopup enumerates it.
            InitializeComponent();
            EquipId = "";
            _catList = new List<string>();
            _accList = new List<string>();
            getEquipList();
            m_EquipInfoData = mEquipInfoData;
            InitPopup();
        }

        private void InitPopup()
        {
            gridPopupView.Columns.Clear();
            ArrayList arrayListSource = new ArrayList();

            foreach (Equipment_Info equipInfo in m_EquipInfoData)
            {
                string sSize = "";
                // Example: Horizontal 10, Vertical 20, Height 0 gives "10*20"; Height 5 gives
                // "10*20*5"; a Horizontal of 0 or less leaves the size empty.
                if (equipInfo.Size.Horizontal > 0)
                {
                    if (equipInfo.Size.Height > 0)
                        sSize = equipInfo.Size.Horizontal + "*" + equipInfo.Size.Vertical + "*" + equipInfo.Size.Height;
                    else
                        sSize = equipInfo.Size.Horizontal + "*" + equipInfo.Size.Vertical;
                }
                arrayListSource.Add(new EquipmentGridMaster(equipInfo.Id, equipInfo.Category, equipInfo.ProcName, equipInfo.EquipName,
                                                          equipInfo.Price.ToString(), sSize));
            }
            // Binding creates the columns from the row type, so the name lookups below need
            // properties with these exact names.
            gridPopupControl.DataSource = arrayListSource;

            // ID stays bound but hidden, so each row object still carries the id that the
            // selection handlers copy into EquipId.
            gridPopupView.Columns["ID"].Visible = false;
            gridPopupView.Columns["Category"].OptionsColumn.ReadOnly = true;
            gridPopupView.Columns["ProcName"].OptionsColumn.ReadOnly = true;
            gridPopupView.Columns["EquipName"].OptionsColumn.ReadOnly = true;
            gridPopupView.Columns["Price"].OptionsColumn.ReadOnly = true;
            gridPopupView.Columns["Size"].OptionsColumn.ReadOnly = true;
            gridPopupView.BestFitColumns();
        }

        private void getEquipList()
        {
            foreach (string cat in _catList)
            {
                txCategory.Properties.Items.Add(cat);
            }

            foreach (string acc in _accList)
            {
                txAccount.Properties.Items.Add(acc);
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Checks run in order; the first empty field gets a message and focus, and setting
            // DialogResult closes the modal dialog.
            if (string.IsNullOrEmpty(txCategory.Text))
            {
                XtraMessageBox.Show("대분류를 입력하세요.");
                txCategory.Focus();
            }
            else if (string.IsNullOrEmpty(txAccount.Text))
            {
                XtraMessageBox.Show("계정과목을 입력하세요.");
                txAccount.Focus();
            }
            else if (string.IsNullOrEmpty(EquipId))
            {
                XtraMessageBox.Show("설비를 선택하세요.");
                comboBoxEdit.Focus();
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void comboBoxEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The search button copies the editor text into the grid's find filter, narrowing the
            // popup to matching rows.
            string findTest = comboBoxEdit.Text;
            gridPopupView.FindFilterText = findTest;
        }

        private void gridPopupView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)gridPopupControl.FocusedView;
                // Null when no row has focus, for example when the filter matches nothing, so
                // nothing is chosen.
                EquipmentGridMaster equip = view.GetFocusedRow() as EquipmentGridMaster;
                if (equip == null)
                    return;
                comboBoxEdit.Text = equip.EquipName;
                EquipId = equip.ID;
                comboBoxEdit.ClosePopup();
            }
        }

        private void gridPopupView_MouseDown(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = gridPopupView.CalcHitInfo(e.X, e.Y);
            // Clicks on headers, the find panel or empty space are ignored; a click on a row
            // chooses it at once.
            if (!hitInfo.InRow)
                return;

            EquipmentGridMaster equip = gridPopupView.GetRow(hitInfo.RowHandle) as EquipmentGridMaster;
            if (equip == null)
                return;

            comboBoxEdit.Text = equip.EquipName;
            EquipId = equip.ID;
            comboBoxEdit.ClosePopup();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// popUpEquip is added to the form, but comboBoxEdit shows it as its popup through
        /// PopupControl; the grid's find panel stays visible and filters after a 100 ms delay.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.txCategory = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txAccount = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEdit = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popUpEquip = new DevExpress.XtraEditors.PopupContainerControl();
            this.gridPopupControl = new DevExpress.XtraGrid.GridControl();
            this.gridPopupView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.txCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpEquip)).BeginInit();
            this.popUpEquip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPopupControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPopupView)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 17);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(36, 14);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "대분류";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 43);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(48, 14);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "계정과목";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(69, 94);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 27);
            this.simpleButton1.TabIndex = 4;
            this.simpleButton1.Text = "OK";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // txCategory
            // 
            this.txCategory.Location = new System.Drawing.Point(69, 14);
            this.txCategory.Name = "txCategory";
            this.txCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txCategory.Properties.Sorted = true;
            this.txCategory.Size = new System.Drawing.Size(129, 20);
            this.txCategory.TabIndex = 0;
            // 
            // txAccount
            // 
            this.txAccount.Location = new System.Drawing.Point(69, 40);
            this.txAccount.Name = "txAccount";
            this.txAccount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txAccount.Properties.Sorted = true;
            this.txAccount.Size = new System.Drawing.Size(129, 20);
            this.txAccount.TabIndex = 1;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 69);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(24, 14);
            this.labelControl3.TabIndex = 5;
            this.labelControl3.Text = "설비";
            // 
            // comboBoxEdit
            // 
            this.comboBoxEdit.Location = new System.Drawing.Point(69, 66);
            this.comboBoxEdit.Name = "comboBoxEdit";
            this.comboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Search)});
            this.comboBoxEdit.Properties.PopupControl = this.popUpEquip;
            this.comboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.comboBoxEdit.Size = new System.Drawing.Size(129, 20);
            this.comboBoxEdit.TabIndex = 6;
            this.comboBoxEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.comboBoxEdit_ButtonClick);
            // 
            // popUpEquip
            // 
            this.popUpEquip.Controls.Add(this.gridPopupControl);
            this.popUpEquip.Location = new System.Drawing.Point(69, 127);
            this.popUpEquip.Name = "popUpEquip";
            this.popUpEquip.Size = new System.Drawing.Size(390, 240);
            this.popUpEquip.TabIndex = 82;
            // 
            // gridPopupControl
            // 
            this.gridPopupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPopupControl.Location = new System.Drawing.Point(0, 0);
            this.gridPopupControl.MainView = this.gridPopupView;
            this.gridPopupControl.Name = "gridPopupControl";
            this.gridPopupControl.Size = new System.Drawing.Size(390, 240);
            this.gridPopupControl.TabIndex = 7;
            this.gridPopupControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridPopupView});
            // 
            // gridPopupView
            // 
            this.gridPopupView.AppearancePrint.FilterPanel.BackColor = System.Drawing.Color.White;
            this.gridPopupView.AppearancePrint.FilterPanel.BackColor2 = System.Drawing.Color.White;
            this.gridPopupView.AppearancePrint.FilterPanel.Options.UseBackColor = true;
            this.gridPopupView.GridControl = this.gridPopupControl;
            this.gridPopupView.Name = "gridPopupView";
            this.gridPopupView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridPopupView.OptionsFind.AlwaysVisible = true;
            this.gridPopupView.OptionsFind.FindDelay = 100;
            this.gridPopupView.OptionsFind.ShowClearButton = false;
            this.gridPopupView.OptionsFind.ShowCloseButton = false;
            this.gridPopupView.OptionsFind.ShowFindButton = false;
            this.gridPopupView.OptionsSelection.MultiSelect = true;
            this.gridPopupView.OptionsView.ShowGroupPanel = false;
            this.gridPopupView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridPopupView_KeyDown);
            this.gridPopupView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridPopupView_MouseDown);
            // 
            // EquipsetAddForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(211, 131);
            this.Controls.Add(this.popUpEquip);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txCategory);
            this.Controls.Add(this.txAccount);
            this.Controls.Add(this.comboBoxEdit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "EquipsetAddForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = " 설비셋팅 추가";
            ((System.ComponentModel.ISupportInitialize)(this.txCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpEquip)).EndInit();
            this.popUpEquip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPopupControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPopupView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

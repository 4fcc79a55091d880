/*
 * A WinForms user control for editing a section item: a name combo box, an ERP group code editor
 * with a popup grid, a part number and a description. The constructor builds the controls and
 * loads harness group codes from the project database into the popup grid, sorted by group code.
 * Init then fills the name list from "SectionItem" custom codes and, for an update, loads the
 * stored item. Changing the name looks up its ERP code, and picking a grid row overrides that
 * code. GetNewSectionItem or GetUpdateSectionItem builds the result; when the MD001 flag is set,
 * it also stores an unseen name as a custom code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using WiringSystem.Presentor.Management;
using Lemonade.Core;
using MongoRepository;

namespace WiringSystem.Presentor.Gui.ProjectUI
{
    public class pnlSectionItem : UserControl
    {
        /// <summary>
        /// Every custom code loaded by Init. customCodeCheck appends new names here and then writes
        /// the whole list back.
        /// </summary>
        private IList<ProjectCustomCode> DbInfo;
        /// <summary>
        /// CodeTable entries sorted by GroupCode. This list is both the popup grid's data source
        /// and the lookup table for the name-changed handler.
        /// </summary>
        ArrayList harnessCodeList;
        private bool isMD001;

        /// <summary>
        /// Set by every customCodeCheck call. It is true only when that call added the name as a
        /// new custom code.
        /// </summary>
        public bool isNewCode;
        #region 생성자 및 멤버변수

        /// <summary>
        /// Constructor
        /// </summary>
        public pnlSectionItem()
        {
            InitializeComponent();
            InitPopup();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lb_Name = new DevExpress.XtraEditors.LabelControl();
            this.te_description = new DevExpress.XtraEditors.MemoEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lc_description = new DevExpress.XtraEditors.LabelControl();
            this.m_cbeSectionName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.te_PartNumber = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.popupGrpCode = new DevExpress.XtraEditors.PopupContainerControl();
            this.gridGrpCodeControl = new DevExpress.XtraGrid.GridControl();
            this.gridGrpCodeView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.te_ERPCode = new DevExpress.XtraEditors.PopupContainerEdit();
            ((System.ComponentModel.ISupportInitialize)(this.te_description.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbeSectionName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_ERPCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGrpCode)).BeginInit();
            this.popupGrpCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGrpCodeControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGrpCodeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_PartNumber.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lb_Name
            // 
            this.lb_Name.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_Name.Location = new System.Drawing.Point(3, 2);
            this.lb_Name.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lb_Name.Name = "lb_Name";
            this.lb_Name.Size = new System.Drawing.Size(20, 14);
            this.lb_Name.TabIndex = 2;
            this.lb_Name.Text = "이름";
            // 
            // te_description
            // 
            this.te_description.Dock = System.Windows.Forms.DockStyle.Fill;
            this.te_description.Location = new System.Drawing.Point(83, 86);
            this.te_description.Margin = new System.Windows.Forms.Padding(3, 2, 3, 5);
            this.te_description.Name = "te_description";
            this.te_description.Size = new System.Drawing.Size(264, 160);
            this.te_description.TabIndex = 2;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lb_Name, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lc_description, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.m_cbeSectionName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.te_ERPCode, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.te_PartNumber, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.te_description, 1, 6);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(350, 251);
            this.tableLayoutPanel1.TabIndex = 14;
            // 
            // lc_description
            // 
            this.lc_description.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lc_description.Location = new System.Drawing.Point(3, 86);
            this.lc_description.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lc_description.Name = "lc_description";
            this.lc_description.Size = new System.Drawing.Size(20, 14);
            this.lc_description.TabIndex = 3;
            this.lc_description.Text = "설명";
            // 
            // m_cbeSectionName
            // 
            this.m_cbeSectionName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbeSectionName.Location = new System.Drawing.Point(83, 3);
            this.m_cbeSectionName.Name = "m_cbeSectionName";
            this.m_cbeSectionName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cbeSectionName.Size = new System.Drawing.Size(264, 20);
            this.m_cbeSectionName.TabIndex = 0;
            this.m_cbeSectionName.TextChanged += new System.EventHandler(this.m_cbeSectionName_TextChanged);
            // 
            // te_PartNumber
            // 
            this.te_PartNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.te_PartNumber.Location = new System.Drawing.Point(83, 59);
            this.te_PartNumber.Name = "te_PartNumber";
            this.te_PartNumber.Size = new System.Drawing.Size(264, 20);
            this.te_PartNumber.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(3, 58);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(40, 14);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "대표품번";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(3, 30);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(65, 14);
            this.labelControl2.TabIndex = 5;
            this.labelControl2.Text = "ERP 그룹코드";
            // 
            // popupGrpCode
            // 
            this.popupGrpCode.Controls.Add(this.gridGrpCodeControl);
            this.popupGrpCode.Location = new System.Drawing.Point(16, 214);
            this.popupGrpCode.Name = "popupGrpCode";
            this.popupGrpCode.Size = new System.Drawing.Size(390, 240);
            this.popupGrpCode.TabIndex = 84;
            // 
            // gridGrpCodeControl
            // 
            this.gridGrpCodeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridGrpCodeControl.Location = new System.Drawing.Point(0, 0);
            this.gridGrpCodeControl.MainView = this.gridGrpCodeView;
            this.gridGrpCodeControl.Name = "gridGrpCodeControl";
            this.gridGrpCodeControl.Size = new System.Drawing.Size(390, 240);
            this.gridGrpCodeControl.TabIndex = 7;
            this.gridGrpCodeControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridGrpCodeView});
            // 
            // gridGrpCodeView
            // 
            this.gridGrpCodeView.GridControl = this.gridGrpCodeControl;
            this.gridGrpCodeView.Name = "gridGrpCodeView";
            this.gridGrpCodeView.OptionsBehavior.ReadOnly = true;
            this.gridGrpCodeView.OptionsFind.AlwaysVisible = true;
            this.gridGrpCodeView.OptionsFind.FindDelay = 100;
            this.gridGrpCodeView.OptionsFind.ShowClearButton = false;
            this.gridGrpCodeView.OptionsFind.ShowCloseButton = false;
            this.gridGrpCodeView.OptionsFind.ShowFindButton = false;
            this.gridGrpCodeView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridGrpCodeView.OptionsView.ShowGroupPanel = false;
            this.gridGrpCodeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridGrpCodeView_KeyDown);
            this.gridGrpCodeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridGrpCodeView_MouseDown);
            // 
            // te_ERPCode
            // 
            this.te_ERPCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.te_ERPCode.Location = new System.Drawing.Point(83, 31);
            this.te_ERPCode.Name = "te_ERPCode";
            this.te_ERPCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.te_ERPCode.Properties.MaxLength = 5;
            this.te_ERPCode.Properties.PopupControl = this.popupGrpCode;
            this.te_ERPCode.Size = new System.Drawing.Size(264, 20);
            this.te_ERPCode.TabIndex = 1;
            // 
            // pnlSectionItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.popupGrpCode);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "pnlSectionItem";
            this.Size = new System.Drawing.Size(350, 251);
            ((System.ComponentModel.ISupportInitialize)(this.te_description.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbeSectionName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_ERPCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGrpCode)).EndInit();
            this.popupGrpCode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridGrpCodeControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGrpCodeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_PartNumber.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private LabelControl lb_Name;
        private MemoEdit te_description;
        private TableLayoutPanel tableLayoutPanel1;
        private LabelControl lc_description;
        private ComboBoxEdit m_cbeSectionName;
        private TextEdit te_PartNumber;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private PopupContainerControl popupGrpCode;
        private DevExpress.XtraGrid.GridControl gridGrpCodeControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridGrpCodeView;
        private PopupContainerEdit te_ERPCode;
        private System.ComponentModel.IContainer components = null;
        #endregion

        public void InitPopup()
        {
            gridGrpCodeView.Columns.Clear();
            // The placeholder shows in the find panel while the codes load. It is cleared
            // afterwards so it does not act as a search filter.
            gridGrpCodeView.FindFilterText = "Harness group code loading...";
            harnessCodeList = getHarnessGroupCode();
            gridGrpCodeControl.DataSource = harnessCodeList;
            gridGrpCodeView.BestFitColumns();
            gridGrpCodeView.FindFilterText = "";
        }

        /// <summary>
        /// Projects each HarnessGroupCode to a CodeTable, sorts by GroupCode with codeSort, and
        /// copies the result into an ArrayList for the grid.
        /// </summary>
        private ArrayList getHarnessGroupCode()
        {
            IList<HarnessGroupCode> infos = HarnessAppSettings.ProjectDB.Items<HarnessGroupCode>();
            var list = infos.Select(code => new CodeTable { GroupCode = code.GroupCode, SectionItem = code.SectionItem }).ToList();
            list.Sort(codeSort);

            var arr = new ArrayList();
            foreach (var data in list)
            {
                arr.Add(data);
            }
            return arr;
        }

        private class CodeTable
        {
            public CodeTable()
            {
                GroupCode = "";
                SectionItem = "";
            }
            public string GroupCode { get; set; }
            public string SectionItem { get; set; }

        }

        /// <summary>
        /// Enter copies the focused row's GroupCode into the ERP editor and closes the popup.
        /// Nothing happens if no CodeTable row is focused.
        /// </summary>
        private void gridGrpCodeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ColumnView view = (ColumnView)gridGrpCodeControl.FocusedView;
                CodeTable codeTable = view.GetFocusedRow() as CodeTable;
                if (codeTable == null)
                    return;
                te_ERPCode.Text = codeTable.GroupCode;
                te_ERPCode.ClosePopup();

            }
        }

        /// <summary>
        /// The click is hit-tested, so clicks on the header or find panel (anything but a data row)
        /// are ignored.
        /// </summary>
        private void gridGrpCodeView_MouseDown(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = gridGrpCodeView.CalcHitInfo(e.X, e.Y);

            if (!info.InRow)
                return;
            CodeTable codeTable = gridGrpCodeView.GetRow(info.RowHandle) as CodeTable;
            if (codeTable == null)
                return;
            te_ERPCode.Text = codeTable.GroupCode;
            te_ERPCode.ClosePopup();

        }

        /// <summary>
        /// 초기화
        /// </summary>
        /// <param name="mOpType"> Operation type </param>
        /// <param name="currID"> current section item Id </param>
        /// <param name="_MD001"> is MD001</param>
        public void Init(DbOperationType mOpType, string currID, bool _MD001)
        {
            isMD001 = _MD001;
            DbInfo = HarnessAppSettings.ProjectDB.Items<ProjectCustomCode>();
            List<string> codes = DbInfo.Where(mfInfo => mfInfo.Category == "SectionItem").Select(mfInfo => mfInfo.Name).ToList();


            // Calls GetSectionItems to trim, deduplicate and sort the names before they are added
            // to the combo box.
            IEnumerable<string> items = GetSectionItems(codes);

            foreach (string item in items)
            {
                m_cbeSectionName.Properties.Items.Add(item);
            }

            // Selecting the first name raises TextChanged, which also fills in that name's ERP
            // code.
            if (m_cbeSectionName.Properties.Items.Count > 0)
                m_cbeSectionName.SelectedIndex = 0;
            if (mOpType.Equals(DbOperationType.Update))
            {
                var repos = new MongoRepository<Management.SectionItem>(HarnessAppSettings.ProjectAddress);
                // With no id, the fields keep the defaults set above.
                if (String.IsNullOrEmpty(currID))
                    return;

                var item = repos.GetById(currID);
                // Setting the name raises TextChanged, which overwrites the ERP code. The stored
                // ERPCode must be assigned after the name, or it would be replaced.
                m_cbeSectionName.Text = item.Name;
                te_ERPCode.Text = item.ERPCode;
                te_description.Text = item.Description;
                te_PartNumber.Text = item.PartNumber;
            }

        }

        /// <summary>
        /// The where clause is evaluated lazily per element, so each Contains check sees names
        /// added earlier. For example, [" B", "A", "B "] gives "B", then "A"; "B " trims to a
        /// duplicate and is skipped; the sorted result is ["A", "B"].
        /// </summary>
        private static IEnumerable<string> GetSectionItems(IEnumerable<string> array)
        {
            var tmp = new List<string>();
            foreach (string data in from t in array where !tmp.Contains(t.Trim()) select t)
            {
                tmp.Add(data.Trim());
            }
            tmp.Sort();
            return tmp;
        }

        /// <summary>
        /// Get Sectioniem Instance
        /// </summary>
        /// <returns></returns>
        public Management.SectionItem GetNewSectionItem(string parentId)
        {
            // Only the name is trimmed; the other fields are taken as typed.
            var sectionitem = new Management.SectionItem(parentId)
            {
                Name = m_cbeSectionName.Text.Trim(),
                ERPCode = te_ERPCode.Text,
                Description = te_description.Text,
                PartNumber=te_PartNumber.Text
            };
            customCodeCheck(sectionitem);
            return sectionitem;
        }

        public Management.SectionItem GetUpdateSectionItem(Management.SectionItem olditem)
        {
            // The Id and ParentStepId of the old item are kept, so the result stands for the same
            // stored item.
            var sectionitem = new Management.SectionItem(olditem.ParentStepId)
            {
                Id=olditem.Id,
                Name = m_cbeSectionName.Text.Trim(),
                ERPCode = te_ERPCode.Text,
                Description = te_description.Text, 
                PartNumber=te_PartNumber.Text
            };
            customCodeCheck(sectionitem);
            return sectionitem;
        }

        /// <summary>
        /// isMD001 is only set by Init, so before Init this returns early and never touches the
        /// null DbInfo. Name matching uses case-sensitive Equals. Because the new code is added to
        /// DbInfo, a second call with the same name adds nothing and writes nothing.
        /// </summary>
        private void customCodeCheck(Management.SectionItem si)
        {
            isNewCode = false;
            if (!isMD001)
                return;
            if (!string.IsNullOrEmpty(si.Name))
            {
                if (!DbInfo.Where(code => code.Category.Equals("SectionItem")).Any(code => code.Name.Equals(si.Name)))
                {
                    var saveCode = new ProjectCustomCode
                    {
                        Category = "SectionItem",
                        Name = si.Name
                    };
                    DbInfo.Add(saveCode);
                    isNewCode = true;
                }
            }
            if (!isNewCode)
                return;

            var repos = new MongoRepository<ProjectCustomCode>(HarnessAppSettings.ProjectAddress);
            repos.Update(DbInfo);
        }

        /// <summary>
        /// The ERP code is cleared first, so a name with no match leaves it empty. Since the list
        /// is sorted, the match with the lowest GroupCode wins; for example, entries "B1" and "A2"
        /// for the same section give "A2".
        /// </summary>
        private void m_cbeSectionName_TextChanged(object sender, EventArgs e)
        {
            te_ERPCode.Text = "";
            string sectionItem = m_cbeSectionName.Text.Trim();
            foreach (object o in harnessCodeList)
            {
                CodeTable codeInfo = o as CodeTable;
                if (codeInfo.SectionItem == sectionItem)
                {
                    te_ERPCode.Text = codeInfo.GroupCode;
                    break;
                }

            }
        }

        /// <summary>
        /// Compares two entries by GroupCode with string.CompareTo, which puts the list in
        /// ascending order.
        /// </summary>
        private static int codeSort(CodeTable x, CodeTable y)
        {
            string a = (x).GroupCode;
            string b = (y).GroupCode;

            return a.CompareTo(b); //오름차순
        }
    }
}

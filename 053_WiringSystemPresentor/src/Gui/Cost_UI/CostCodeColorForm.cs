/*
 * Lets the user pick a colour for each cost code and pushes the result to open panels. The
 * constructor turns the caller's code-to-ARGB map into CodeColor rows bound to the grid and keeps
 * a snapshot of the map for Cancel. Each colour pick is posted to its row as soon as it changes.
 * OK writes the rows back into the caller's map and, if the user confirms, hands that map to open
 * panels whose document tags carry [WIRE], [HSG] or [CostReport]. Cancel writes the snapshot
 * values back into the same map.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using WiringSystem.Presentor.OptionBom_CostTeam;

namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public class CostCodeColorForm : DevExpress.XtraEditors.XtraForm
    {
        public DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView m_tabbedView;
        /// <summary>
        /// The caller's own dictionary, not a copy, so every write here changes the caller's map
        /// too.
        /// </summary>
        public Dictionary<string, int> m_codeColor;
        /// <summary>
        /// Snapshot taken at construction. Cancel copies it back key by key; the form adds no new
        /// keys, because rows come only from existing keys.
        /// </summary>
        private Dictionary<string, int> m_originalCodeColor;
        private System.Windows.Forms.Panel panel1;
        public DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        public DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        public DevExpress.XtraGrid.GridControl gridControlCostCodeColor;
        public DevExpress.XtraGrid.Views.Grid.GridView gridViewCostCodeColor;
        private DevExpress.XtraEditors.SimpleButton simpleButtonInitialSetup;
        private System.ComponentModel.IContainer components = null;

        public CostCodeColorForm(DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView, Dictionary<string, int> codeColor)
        {
            InitializeComponent();

            m_tabbedView = tabbedView;
            m_codeColor = codeColor;
            m_originalCodeColor = new Dictionary<string, int>(codeColor);

            var list = new List<CodeColor>();
            foreach (var item in m_codeColor)
            {
                var codeColorItem = new CodeColor();
                codeColorItem.CostCode = item.Key;
                // Stored ints are ARGB values, so 0 loads as fully transparent black.
                codeColorItem.Color = Color.FromArgb(item.Value);
                list.Add(codeColorItem);
            }
            gridControlCostCodeColor.DataSource = list;

            // Digit count of the row total sizes the indicator column. For example, 250 rows gives
            // 3 digits, so the width is 25 + 3 * 7 = 46.
            var count = list.Count.ToString().Length;
            gridViewCostCodeColor.IndicatorWidth = 25 + count * 7;
            gridViewCostCodeColor.CustomDrawRowIndicator += gridViewCostCodeColor_CustomDrawRowIndicator;

            // grid shown, hidden editor event
            gridViewCostCodeColor.Columns["CostCode"].OptionsColumn.AllowEdit = false;
            gridViewCostCodeColor.Columns["Color"].ColumnEdit = new RepositoryItemColorPickEdit();
            gridViewCostCodeColor.ShownEditor += gridViewCostCodeColor_ShownEditor;
            gridViewCostCodeColor.HiddenEditor += gridViewCostCodeColor_HiddenEditor;
        }

        void gridViewCostCodeColor_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // Only data rows get a number. The header and other non-row handles fail this check
            // and keep their default text.
            if (gridViewCostCodeColor.IsValidRowHandle(e.RowHandle))
            {
                // Row handles start at zero, so the first row is shown as 1.
                var No = e.RowHandle + 1;
                e.Info.DisplayText = No.ToString();
            }
        }

        /// <summary>
        /// Unhooks the handler added in ShownEditor, so an editor that is shown again does not fire
        /// PostEditor twice.
        /// </summary>
        void gridViewCostCodeColor_HiddenEditor(object sender, EventArgs e)
        {
            if (gridViewCostCodeColor.ActiveEditor != null)
            {
                gridViewCostCodeColor.ActiveEditor.EditValueChanged -= ActiveEditor_EditValueChanged;
            }
        }

        void gridViewCostCodeColor_ShownEditor(object sender, EventArgs e)
        {
            if (gridViewCostCodeColor.ActiveEditor != null)
            {
                gridViewCostCodeColor.ActiveEditor.EditValueChanged += ActiveEditor_EditValueChanged;
            }
        }

        /// <summary>
        /// Commits each pick straight into the bound CodeColor object. Without this, a value still
        /// in an open editor would be missed when OK reads the list.
        /// </summary>
        private void ActiveEditor_EditValueChanged(object sender, EventArgs e)
        {
            gridViewCostCodeColor.PostEditor();
        }

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            // Every row overwrites its key in the shared map before any panel sees it.
            foreach (var x in gridControlCostCodeColor.DataSource as List<CodeColor>)
            {
                m_codeColor[x.CostCode] = x.Color.ToArgb();
            }

            // Runs after the map update so the panels receive the new colours.
            SetCurrentBomGrids();
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            foreach (var item in m_originalCodeColor)
            {
                m_codeColor[item.Key] = item.Value;
            }
            Close();
        }

        private void simpleButtonInitialSetup_Click(object sender, EventArgs e)
        {
            // Resets every row, not only the selected one.
            foreach (var x in gridControlCostCodeColor.DataSource as List<CodeColor>)
            {
                x.Color = default(Color);
                // Initial Setup writes into the shared map at once; Cancel afterwards restores the
                // colours held when the form opened. Color.Empty stores as 0, which reloads as transparent
                // black.
                m_codeColor[x.CostCode] = x.Color.ToArgb();
            }

            // Repaints the grid, because the rows were changed directly rather than through the
            // view.
            gridViewCostCodeColor.RefreshData();
        }

        private void SetCurrentBomGrids()
        {
            // Docked and floating documents are searched together.
            var docs = new List<DevExpress.XtraBars.Docking2010.Views.BaseDocument>();
            docs.AddRange(m_tabbedView.Documents);
            docs.AddRange(m_tabbedView.FloatDocuments);

            bool warning = false;
            // First pass only checks whether any matching panel is open. If none is, the map is
            // not pushed anywhere and no prompt appears.
            foreach (var doc in docs)
            {
                if (doc.Tag == null) continue;

                if (doc.Tag.ToString().Contains("[WIRE]"))
                {
                    warning = true;
                    break;
                }
                else if (doc.Tag.ToString().Contains("[HSG]"))
                {
                    warning = true;
                    break;
                }
                else if (doc.Tag.ToString().Contains("[CostReport]"))
                {
                    warning = true;
                    break;
                }
            }

            // The prompt asks whether to apply the colours to the open BOM or report pages.
            // Answering No leaves the panels unchanged, though the map itself is already updated.
            if (warning)
            {
                var box = new YesNoBox(" Change BOM Row Color",
                    "열려있는 BOM 또는 REPORT 페이지가 존재합니다.\r색상을 적용하시겠습니까?", false);
                if (box.ShowDialog() == System.Windows.Forms.DialogResult.No) return;

                foreach (var doc in docs)
                {
                    if (doc.Tag == null) continue;

                    // The tests run in this order, so a tag that contains several markers is
                    // handled by its first match.
                    if (doc.Tag.ToString().Contains("[WIRE]"))
                    {
                        var opPanel = doc.Control as OptionWireListPannel;
                        // Panels get the same dictionary reference; Refresh repaints them with it.
                        opPanel.m_codeColorMap = m_codeColor;
                        opPanel.Refresh();
                    }
                    else if (doc.Tag.ToString().Contains("[HSG]"))
                    {
                        var opPanel = doc.Control as OptionHsgListPannel;
                        opPanel.m_codeColorMap = m_codeColor;
                        opPanel.Refresh();
                    }
                    else if (doc.Tag.ToString().Contains("[CostReport]"))
                    {
                        var reportPanel = doc.Control as CostReportPanel;
                        if (reportPanel == null) continue;
                        reportPanel.m_codeColorMap = m_codeColor;
                        reportPanel.Refresh();
                    }
                }
            }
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
        /// Layout of the grid and the bottom button bar. OK and Cancel also carry DialogResult
        /// values.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CostCodeColorForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.simpleButtonInitialSetup = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlCostCodeColor = new DevExpress.XtraGrid.GridControl();
            this.gridViewCostCodeColor = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCostCodeColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCostCodeColor)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.simpleButtonInitialSetup);
            this.panel1.Controls.Add(this.simpleButtonCancel);
            this.panel1.Controls.Add(this.simpleButtonOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 464);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(374, 41);
            this.panel1.TabIndex = 0;
            // 
            // simpleButtonInitialSetup
            // 
            this.simpleButtonInitialSetup.Location = new System.Drawing.Point(12, 9);
            this.simpleButtonInitialSetup.Name = "simpleButtonInitialSetup";
            this.simpleButtonInitialSetup.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonInitialSetup.TabIndex = 2;
            this.simpleButtonInitialSetup.Text = "Initial Setup";
            this.simpleButtonInitialSetup.Click += new System.EventHandler(this.simpleButtonInitialSetup_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Location = new System.Drawing.Point(287, 9);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonCancel.TabIndex = 1;
            this.simpleButtonCancel.Text = "CANCEL";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonOK.Location = new System.Drawing.Point(206, 9);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonOK.TabIndex = 0;
            this.simpleButtonOK.Text = "OK";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // gridControlCostCodeColor
            // 
            this.gridControlCostCodeColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlCostCodeColor.Location = new System.Drawing.Point(0, 0);
            this.gridControlCostCodeColor.MainView = this.gridViewCostCodeColor;
            this.gridControlCostCodeColor.Name = "gridControlCostCodeColor";
            this.gridControlCostCodeColor.Size = new System.Drawing.Size(374, 464);
            this.gridControlCostCodeColor.TabIndex = 1;
            this.gridControlCostCodeColor.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewCostCodeColor});
            // 
            // gridViewCostCodeColor
            // 
            this.gridViewCostCodeColor.GridControl = this.gridControlCostCodeColor;
            this.gridViewCostCodeColor.Name = "gridViewCostCodeColor";
            this.gridViewCostCodeColor.OptionsFind.ShowClearButton = false;
            this.gridViewCostCodeColor.OptionsFind.ShowCloseButton = false;
            this.gridViewCostCodeColor.OptionsFind.ShowFindButton = false;
            this.gridViewCostCodeColor.OptionsView.ShowGroupPanel = false;
            // 
            // CostCodeColorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 505);
            this.Controls.Add(this.gridControlCostCodeColor);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CostCodeColorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Setting CostCode Color";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCostCodeColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCostCodeColor)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Grid row model. Its property names must match the column names "CostCode" and "Color" that
    /// the constructor looks up.
    /// </summary>
    public class CodeColor
    {
        public CodeColor()
        {
            CostCode = "";
            Color = default(Color);
        }
        public string CostCode { get; set; }
        public Color Color { get; set; }
    }
}

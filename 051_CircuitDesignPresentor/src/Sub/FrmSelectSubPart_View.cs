/*
 * Shows the part numbers of the active design in a grid, with an extra "ALL" row, and lets the
 * user pick one before closing with OK. The constructor builds _partMap from the design's part
 * list and binds its keys to the grid. OK_Button_Click maps the focused key back to its part and
 * stores it in _selectPn; "ALL" gives null. Double-click goes through OK as well, and the two
 * public check boxes are left for the caller to read.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Sub
{
    /// <summary>
    /// 選擇壓著剖視圖零件
    /// </summary>
    public class FrmSelectSubPart_View : DevExpress.XtraEditors.XtraForm
    {
        IApp _app;
        ICircuitDesign _design;
        /// <summary>
        /// _partMap.Keys, Key:PN, Value:MFGPartNumberData
        /// </summary>
        Dictionary<string, MFGPartNumberData> _partMap;
        /// <summary>
        /// 選擇的PN
        /// </summary>
        public MFGPartNumberData _selectPn;
        private SimpleButton OKButton;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private GridView gridView1;
        private LabelControl labelControl1;
        public CheckEdit ce_layoutDrawing;
        public CheckEdit ce_qrCode;
        private System.ComponentModel.IContainer components = null;
        public FrmSelectSubPart_View(IApp app)
        {
            InitializeComponent();
            _app = app;
            _design = app.ActiveDesign;

            _partMap = new Dictionary<string, MFGPartNumberData>();
            // "ALL" maps to null, so picking that row leaves _selectPn null.
            _partMap.Add("ALL", null);
            IEnumerable<MFGPartNumberData> pns = SubExClass.PartnumberList(_design);
            foreach (MFGPartNumberData pn in pns)
            {
                // When several parts share a PartNumber, the first one listed is kept.
                if (!_partMap.ContainsKey(pn.PartNumber))
                    _partMap.Add(pn.PartNumber, pn);
            }

            // The grid rows are the key strings themselves, so a focused row's ToString() is a
            // valid _partMap key.
            gridControl1.DataSource = _partMap.Keys.ToList();
        }

        #region event
        private void OK_Button_Click(object sender, EventArgs e)
        {
            object obj = gridView1.GetFocusedRow();
            if (obj != null)
            {

                string pn = obj.ToString();
                _selectPn = _partMap[pn];
            }
            else
            {
                XtraMessageBox.Show("Please select partnumber.");
                // Resetting to None overrides the OK button's DialogResult.OK, which keeps the
                // form open.
                DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }

        private void gridView1_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            // Only valid handles get a number, so special rows keep their default text; handle 0
            // shows "1".
            if (view.IsValidRowHandle(e.RowHandle))
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // Double-click runs the same check and close path as the OK button.
            OKButton.PerformClick();
        }

        private void OKButton_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape is only caught while the OK button has keyboard focus.
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSelectSubPart_View));
            this.OKButton = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.ce_layoutDrawing = new DevExpress.XtraEditors.CheckEdit();
            this.ce_qrCode = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_layoutDrawing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_qrCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("OKButton.Appearance.Font")));
            this.OKButton.Appearance.Options.UseFont = true;
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Name = "OKButton";
            this.OKButton.Click += new System.EventHandler(this.OK_Button_Click);
            this.OKButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OKButton_KeyDown);
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControl1.EmbeddedNavigator.AccessibleDescription");
            this.gridControl1.EmbeddedNavigator.AccessibleName = resources.GetString("gridControl1.EmbeddedNavigator.AccessibleName");
            this.gridControl1.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControl1.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControl1.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControl1.EmbeddedNavigator.Anchor")));
            this.gridControl1.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControl1.EmbeddedNavigator.BackgroundImage")));
            this.gridControl1.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControl1.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControl1.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControl1.EmbeddedNavigator.ImeMode")));
            this.gridControl1.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControl1.EmbeddedNavigator.MaximumSize")));
            this.gridControl1.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControl1.EmbeddedNavigator.TextLocation")));
            this.gridControl1.EmbeddedNavigator.ToolTip = resources.GetString("gridControl1.EmbeddedNavigator.ToolTip");
            this.gridControl1.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControl1.EmbeddedNavigator.ToolTipIconType")));
            this.gridControl1.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControl1.EmbeddedNavigator.ToolTipTitle");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.IndicatorWidth = 50;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsClipboard.CopyColumnHeaders = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsFind.SearchInPreview = true;
            this.gridView1.OptionsFind.ShowClearButton = false;
            this.gridView1.OptionsFind.ShowCloseButton = false;
            this.gridView1.OptionsFind.ShowFindButton = false;
            this.gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView1.OptionsView.ShowColumnHeaders = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gridView1_CustomDrawRowIndicator);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Name = "labelControl1";
            // 
            // ce_layoutDrawing
            // 
            resources.ApplyResources(this.ce_layoutDrawing, "ce_layoutDrawing");
            this.ce_layoutDrawing.Name = "ce_layoutDrawing";
            this.ce_layoutDrawing.Properties.Caption = resources.GetString("ce_layoutDrawing.Properties.Caption");
            this.ce_layoutDrawing.Properties.DisplayValueChecked = resources.GetString("ce_layoutDrawing.Properties.DisplayValueChecked");
            this.ce_layoutDrawing.Properties.DisplayValueGrayed = resources.GetString("ce_layoutDrawing.Properties.DisplayValueGrayed");
            this.ce_layoutDrawing.Properties.DisplayValueUnchecked = resources.GetString("ce_layoutDrawing.Properties.DisplayValueUnchecked");
            this.ce_layoutDrawing.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("ce_layoutDrawing.Properties.GlyphVerticalAlignment")));
            // 
            // ce_qrCode
            // 
            resources.ApplyResources(this.ce_qrCode, "ce_qrCode");
            this.ce_qrCode.Name = "ce_qrCode";
            this.ce_qrCode.Properties.Caption = resources.GetString("ce_qrCode.Properties.Caption");
            this.ce_qrCode.Properties.DisplayValueChecked = resources.GetString("ce_qrCode.Properties.DisplayValueChecked");
            this.ce_qrCode.Properties.DisplayValueGrayed = resources.GetString("ce_qrCode.Properties.DisplayValueGrayed");
            this.ce_qrCode.Properties.DisplayValueUnchecked = resources.GetString("ce_qrCode.Properties.DisplayValueUnchecked");
            this.ce_qrCode.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("ce_qrCode.Properties.GlyphVerticalAlignment")));
            // 
            // FrmSelectSubPart_View
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ce_qrCode);
            this.Controls.Add(this.ce_layoutDrawing);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.OKButton);
            this.Name = "FrmSelectSubPart_View";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_layoutDrawing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_qrCode.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

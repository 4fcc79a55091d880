/*
 * Shows saved sub-group records from the circuit-design database in two grids, one holding every
 * record and one holding only records of the active design, and lets the user pick or delete one.
 * Both grids share one mouse-down handler that stores the clicked row in _result, which the OK and
 * delete handlers then read. OK closes the dialog only after a selection is confirmed. Delete
 * sends a remove request and, on success, drops the record from both grid lists.
 */
using CircuitDesignPackage.Document;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MongoDB.Driver.Builders;
using NetDataPkg;
using NetDataPkg.Sub;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AccessConfigService;
using CircuitDesignPresentor.Network;
using MongoDB.Bson;
using NetDataAccess;
using CommPackage;

namespace CircuitDesignPresentor.Sub
{
    public class FrmLoadGroup : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Row last clicked in either grid. It is null until a row is clicked and is reset after a
        /// successful delete; code that opens the dialog reads it after OK.
        /// </summary>
        public SubGroupData _result;

        private DevExpress.XtraEditors.SimpleButton OKButton;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraGrid.GridControl gridControl_all;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_all;
        private DevExpress.XtraGrid.GridControl gridControl_current;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_current;
        private SimpleButton simpleButton_delete;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private LabelControl labelControl_info;

        private System.ComponentModel.IContainer components = null;

        public FrmLoadGroup(IApp app)
        {
            InitializeComponent();

            // Both loaders run after InitializeComponent because they set grid data sources and
            // then look up the generated columns.
            LoadAll();
            LoadCurrent(app);
            
            // Keeps the grids from adding automatic master-detail views for collection properties
            // of the rows.
            gridControl_all.ShowOnlyPredefinedDetails = true;
            gridControl_current.ShowOnlyPredefinedDetails = true;
        }

        private void LoadAll()
        {
            var str_database = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.CIRCUITDESIGN.ToString());
            bool wasFound;
            // Query.Null applies no filter, so every sub-group document is fetched.
            var list = NetObjGetter.FindDocuments<SubGroupData>(str_database, CollectionNames.SubGroup, Query.Null, out wasFound);
            // Copied into a List so the delete handler can cast DataSource back and remove the
            // deleted item.
            gridControl_all.DataSource = list.Values.ToList();

            // Columns exist by field name only once DataSource is set, so hiding must follow the
            // assignment.
            gridView_all.Columns["Id"].Visible = false;
            gridView_all.Columns["DesignId"].Visible = false;
            // Column widths are fitted to at most the first 100 rows.
            gridView_all.BestFitMaxRowCount = 100;
            gridView_all.BestFitColumns();
            gridControl_all.Refresh();
            gridView_all.MouseDown += gridView_MouseDown;
        }

        private void LoadCurrent(IApp app)
        {
            // With no design, or one without an Id, the current grid stays empty and its MouseDown
            // handler is never attached.
            if (app.ActiveDesign == null) return;
            if (string.IsNullOrEmpty(app.ActiveDesign.Id)) return;

            // For a project named P1 and a design named D1, the label reads "P1 / D1".
            var info = ((CircuitDocument)app.ActiveDesign.Project.PDB).Name + " / " + app.ActiveDesign.Name;
            labelControl_info.Text = info;

            var str_database = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.CIRCUITDESIGN.ToString());
            bool wasFound;
            var list = NetObjGetter.FindDocuments<SubGroupData>(str_database, CollectionNames.SubGroup,
                Query.EQ("DesignId", app.ActiveDesign.Id), out wasFound);
            gridControl_current.DataSource = list.Values.ToList();


 
            // Info stays visible in the all-records grid but is hidden here.
            gridView_current.Columns["Info"].Visible = false;
            gridView_current.Columns["Id"].Visible = false;
            gridView_current.Columns["DesignId"].Visible = false;
            gridView_current.BestFitMaxRowCount = 100;
            gridView_current.BestFitColumns();
            gridControl_current.Refresh();
            gridView_current.MouseDown += gridView_MouseDown;

        }

        /// <summary>
        /// Clicks on headers or empty space return early, so the previous selection is kept.
        /// </summary>
        private void gridView_MouseDown(object sender, MouseEventArgs e)
        {
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            GridHitInfo gridHitInfo = view.CalcHitInfo(e.X, e.Y);
            if (!gridHitInfo.InRow) return;

            var item = view.GetRow(gridHitInfo.RowHandle) as SubGroupData;
            if (item == null) return;

            _result = item;
        }

        private void gridView_current_DoubleClick(object sender, EventArgs e)
        {
            // Goes through OK_Button_Click, so double-click gets the same checks and confirmation.
            OKButton.PerformClick();
        }

        /// <summary>
        /// OKButton has DialogResult.OK, so the form closes unless this handler resets DialogResult
        /// to None.
        /// </summary>
        private void OK_Button_Click(object sender, EventArgs e)
        {
            if (_result == null)
            {
                XtraMessageBox.Show("Please select data.");
                this.DialogResult = DialogResult.None;
                return;
            }
            
            if(XtraMessageBox.Show($"Load Group data? ({_result.Name})\r\nCurrent drawing group is initialized.", "Yes or No", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
        }

        private void simpleButton_delete_Click(object sender, EventArgs e)
        {
            if (_result == null) return;
            // Only the user who owns the record may delete it.
            if(_result.User != AccessConfiguration.User)
            {
                XtraMessageBox.Show("No delete permission.(not your data)");
                return;
            }
            if (XtraMessageBox.Show($"Delete Group data?\r\n({_result.Name})", "Yes or No", MessageBoxButtons.YesNo) != DialogResult.Yes) return;

            var db = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.CIRCUITDESIGN.ToString());
            NetMessage netData = new NetMessage(AccessConfiguration.User);
            // Deletes by _id, so exactly the selected document is targeted.
            NetObjAdder.AddDeleteDoc(netData, db, CollectionNames.SubGroup, Query.EQ("_id", _result.Id));

            bool result;
            NetObjUtil.Send(netData, false, out result);

            if (result)
            {
                XtraMessageBox.Show($"Delete complete.\r\nInfo : {_result.Info}\r\nName : {_result.Name}");
                // A record can appear in both grids, so it is removed from each list by Id before
                // both grids re-read their sources.
                var source_current = gridControl_current.DataSource as List<SubGroupData>;
                var removeItem_current = source_current?.Where(x => x.Id == _result.Id).FirstOrDefault();
                if(removeItem_current != null) source_current.Remove(removeItem_current);

                var source_all = gridControl_all.DataSource as List<SubGroupData>;
                var removeItem_all = source_all?.Where(x => x.Id == _result.Id).FirstOrDefault();
                if (removeItem_all != null) source_all.Remove(removeItem_all);

                gridControl_current.RefreshDataSource();
                gridControl_all.RefreshDataSource();
                // Cleared so OK or delete needs a fresh click.
                _result = null;
            }
        }
        /// <summary>
        /// Escape pressed while OK has focus closes the dialog with Cancel.
        /// </summary>
        private void OKButton_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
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
        /// Puts the current-design grid and its label on the first tab and the all-records grid on
        /// the second, and gives OKButton DialogResult.OK.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLoadGroup));
            this.OKButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.gridControl_all = new DevExpress.XtraGrid.GridControl();
            this.gridView_all = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControl_current = new DevExpress.XtraGrid.GridControl();
            this.gridView_current = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.simpleButton_delete = new DevExpress.XtraEditors.SimpleButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.labelControl_info = new DevExpress.XtraEditors.LabelControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_all)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_all)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_current)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_current)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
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
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Name = "labelControl3";
            // 
            // gridControl_all
            // 
            resources.ApplyResources(this.gridControl_all, "gridControl_all");
            this.gridControl_all.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControl_all.EmbeddedNavigator.AccessibleDescription");
            this.gridControl_all.EmbeddedNavigator.AccessibleName = resources.GetString("gridControl_all.EmbeddedNavigator.AccessibleName");
            this.gridControl_all.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControl_all.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControl_all.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControl_all.EmbeddedNavigator.Anchor")));
            this.gridControl_all.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControl_all.EmbeddedNavigator.BackgroundImage")));
            this.gridControl_all.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControl_all.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControl_all.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControl_all.EmbeddedNavigator.ImeMode")));
            this.gridControl_all.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControl_all.EmbeddedNavigator.MaximumSize")));
            this.gridControl_all.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControl_all.EmbeddedNavigator.TextLocation")));
            this.gridControl_all.EmbeddedNavigator.ToolTip = resources.GetString("gridControl_all.EmbeddedNavigator.ToolTip");
            this.gridControl_all.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControl_all.EmbeddedNavigator.ToolTipIconType")));
            this.gridControl_all.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControl_all.EmbeddedNavigator.ToolTipTitle");
            this.gridControl_all.MainView = this.gridView_all;
            this.gridControl_all.Name = "gridControl_all";
            this.gridControl_all.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_all});
            // 
            // gridView_all
            // 
            resources.ApplyResources(this.gridView_all, "gridView_all");
            this.gridView_all.GridControl = this.gridControl_all;
            this.gridView_all.IndicatorWidth = 50;
            this.gridView_all.Name = "gridView_all";
            this.gridView_all.OptionsBehavior.Editable = false;
            this.gridView_all.OptionsClipboard.CopyColumnHeaders = DevExpress.Utils.DefaultBoolean.False;
            this.gridView_all.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView_all.OptionsView.ShowGroupPanel = false;
            this.gridView_all.OptionsView.ShowIndicator = false;
            // 
            // gridControl_current
            // 
            resources.ApplyResources(this.gridControl_current, "gridControl_current");
            this.gridControl_current.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControl_current.EmbeddedNavigator.AccessibleDescription");
            this.gridControl_current.EmbeddedNavigator.AccessibleName = resources.GetString("gridControl_current.EmbeddedNavigator.AccessibleName");
            this.gridControl_current.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControl_current.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControl_current.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControl_current.EmbeddedNavigator.Anchor")));
            this.gridControl_current.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControl_current.EmbeddedNavigator.BackgroundImage")));
            this.gridControl_current.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControl_current.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControl_current.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControl_current.EmbeddedNavigator.ImeMode")));
            this.gridControl_current.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControl_current.EmbeddedNavigator.MaximumSize")));
            this.gridControl_current.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControl_current.EmbeddedNavigator.TextLocation")));
            this.gridControl_current.EmbeddedNavigator.ToolTip = resources.GetString("gridControl_current.EmbeddedNavigator.ToolTip");
            this.gridControl_current.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControl_current.EmbeddedNavigator.ToolTipIconType")));
            this.gridControl_current.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControl_current.EmbeddedNavigator.ToolTipTitle");
            this.gridControl_current.MainView = this.gridView_current;
            this.gridControl_current.Name = "gridControl_current";
            this.gridControl_current.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_current});
            // 
            // gridView_current
            // 
            resources.ApplyResources(this.gridView_current, "gridView_current");
            this.gridView_current.GridControl = this.gridControl_current;
            this.gridView_current.IndicatorWidth = 50;
            this.gridView_current.Name = "gridView_current";
            this.gridView_current.OptionsBehavior.Editable = false;
            this.gridView_current.OptionsClipboard.CopyColumnHeaders = DevExpress.Utils.DefaultBoolean.False;
            this.gridView_current.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView_current.OptionsView.ShowGroupPanel = false;
            this.gridView_current.OptionsView.ShowIndicator = false;
            this.gridView_current.DoubleClick += new System.EventHandler(this.gridView_current_DoubleClick);
            // 
            // simpleButton_delete
            // 
            resources.ApplyResources(this.simpleButton_delete, "simpleButton_delete");
            this.simpleButton_delete.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("simpleButton_delete.Appearance.Font")));
            this.simpleButton_delete.Appearance.Options.UseFont = true;
            this.simpleButton_delete.Name = "simpleButton_delete";
            this.simpleButton_delete.Click += new System.EventHandler(this.simpleButton_delete_Click);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.labelControl_info);
            this.tabPage1.Controls.Add(this.gridControl_current);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // labelControl_info
            // 
            resources.ApplyResources(this.labelControl_info, "labelControl_info");
            this.labelControl_info.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl_info.Appearance.Font")));
            this.labelControl_info.Appearance.Options.UseFont = true;
            this.labelControl_info.Name = "labelControl_info";
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.gridControl_all);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // FrmLoadGroup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.simpleButton_delete);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FrmLoadGroup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_all)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_all)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_current)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_current)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

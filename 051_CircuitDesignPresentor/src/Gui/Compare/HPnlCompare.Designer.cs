namespace CircuitDesignPresentor.Gui.Compare {
    partial class HPnlCompare {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.tileNavPane1 = new DevExpress.XtraBars.Navigation.TileNavPane();
            this.navButton_Import_Excel = new DevExpress.XtraBars.Navigation.NavButton();
            this.navButton_Clear = new DevExpress.XtraBars.Navigation.NavButton();
            this.navButton_Export_Result = new DevExpress.XtraBars.Navigation.NavButton();
            this.navButton_Download_Form = new DevExpress.XtraBars.Navigation.NavButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.gc_Excel1_Before = new DevExpress.XtraEditors.GroupControl();
            this.gc_excel1 = new DevExpress.XtraGrid.GridControl();
            this.gv_excel1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gc_Excel2_After = new DevExpress.XtraEditors.GroupControl();
            this.gc_excel2 = new DevExpress.XtraGrid.GridControl();
            this.gv_excel2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tp_allCompare = new DevExpress.XtraTab.XtraTabPage();
            this.gc_result = new DevExpress.XtraGrid.GridControl();
            this.gv_result = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tp_partCompare = new DevExpress.XtraTab.XtraTabPage();
            this.gc_result_Part = new DevExpress.XtraGrid.GridControl();
            this.gv_result_Part = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tp_downloadForm = new DevExpress.XtraTab.XtraTabPage();
            this.gc_PartNumber_Form = new DevExpress.XtraGrid.GridControl();
            this.gv_PartNumber_Form = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gc_Connector_Form = new DevExpress.XtraGrid.GridControl();
            this.gv_Connector_Form = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gc_Wire_Form = new DevExpress.XtraGrid.GridControl();
            this.gv_Wire_Form = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_Excel1_Before)).BeginInit();
            this.gc_Excel1_Before.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_excel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_excel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_Excel2_After)).BeginInit();
            this.gc_Excel2_After.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_excel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_excel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tp_allCompare.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_result)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_result)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
            this.tp_partCompare.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_result_Part)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_result_Part)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).BeginInit();
            this.tp_downloadForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_PartNumber_Form)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_PartNumber_Form)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_Connector_Form)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_Connector_Form)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_Wire_Form)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_Wire_Form)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            this.SuspendLayout();
            // 
            // tileNavPane1
            // 
            this.tileNavPane1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.tileNavPane1.Appearance.Options.UseBackColor = true;
            this.tileNavPane1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.tileNavPane1.ButtonPadding = new System.Windows.Forms.Padding(12);
            this.tileNavPane1.Buttons.Add(this.navButton_Import_Excel);
            this.tileNavPane1.Buttons.Add(this.navButton_Clear);
            this.tileNavPane1.Buttons.Add(this.navButton_Export_Result);
            this.tileNavPane1.Buttons.Add(this.navButton_Download_Form);
            // 
            // tileNavCategory1
            // 
            this.tileNavPane1.DefaultCategory.Name = "tileNavCategory1";
            this.tileNavPane1.DefaultCategory.OptionsDropDown.BackColor = System.Drawing.Color.Empty;
            this.tileNavPane1.DefaultCategory.OwnerCollection = null;
            this.tileNavPane1.DefaultCategory.Tile.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            this.tileNavPane1.DefaultCategory.Tile.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Default;
            this.tileNavPane1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tileNavPane1.Location = new System.Drawing.Point(0, 0);
            this.tileNavPane1.Name = "tileNavPane1";
            this.tileNavPane1.OptionsPrimaryDropDown.BackColor = System.Drawing.Color.Empty;
            this.tileNavPane1.OptionsSecondaryDropDown.BackColor = System.Drawing.Color.Empty;
            this.tileNavPane1.Size = new System.Drawing.Size(922, 47);
            this.tileNavPane1.TabIndex = 0;
            this.tileNavPane1.Text = "tileNavPane1";
            // 
            // navButton_Import_Excel
            // 
            this.navButton_Import_Excel.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.navButton_Import_Excel.Caption = "Import Excel";
            this.navButton_Import_Excel.Name = "navButton_Import_Excel";
            this.navButton_Import_Excel.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.navButton_Import_Excel_ElementClick);
            // 
            // navButton_Clear
            // 
            this.navButton_Clear.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.navButton_Clear.Caption = "Clear";
            this.navButton_Clear.Name = "navButton_Clear";
            this.navButton_Clear.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.navButton_Clear_ElementClick);
            // 
            // navButton_Export_Result
            // 
            this.navButton_Export_Result.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.navButton_Export_Result.Caption = "Export Result";
            this.navButton_Export_Result.Name = "navButton_Export_Result";
            this.navButton_Export_Result.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.navButton_Export_Result_ElementClick);
            // 
            // navButton_Download_Form
            // 
            this.navButton_Download_Form.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.navButton_Download_Form.Caption = "Download Form";
            this.navButton_Download_Form.Name = "navButton_Download_Form";
            this.navButton_Download_Form.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.navButton_Download_Form_ElementClick);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.xtraTabControl1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 47);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(922, 582);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.gc_Excel1_Before, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.gc_Excel2_After, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(916, 285);
            this.tableLayoutPanel2.TabIndex = 4;
            // 
            // gc_Excel1_Before
            // 
            this.gc_Excel1_Before.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gc_Excel1_Before.AppearanceCaption.ForeColor = System.Drawing.Color.Blue;
            this.gc_Excel1_Before.AppearanceCaption.Options.UseFont = true;
            this.gc_Excel1_Before.AppearanceCaption.Options.UseForeColor = true;
            this.gc_Excel1_Before.Controls.Add(this.gc_excel1);
            this.gc_Excel1_Before.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_Excel1_Before.Location = new System.Drawing.Point(3, 3);
            this.gc_Excel1_Before.Name = "gc_Excel1_Before";
            this.gc_Excel1_Before.Size = new System.Drawing.Size(452, 279);
            this.gc_Excel1_Before.TabIndex = 11;
            this.gc_Excel1_Before.Text = "Excel 1 (Before)";
            // 
            // gc_excel1
            // 
            this.gc_excel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_excel1.Location = new System.Drawing.Point(2, 22);
            this.gc_excel1.MainView = this.gv_excel1;
            this.gc_excel1.Name = "gc_excel1";
            this.gc_excel1.Size = new System.Drawing.Size(448, 255);
            this.gc_excel1.TabIndex = 10;
            this.gc_excel1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_excel1});
            // 
            // gv_excel1
            // 
            this.gv_excel1.GridControl = this.gc_excel1;
            this.gv_excel1.Name = "gv_excel1";
            this.gv_excel1.OptionsBehavior.Editable = false;
            this.gv_excel1.OptionsSelection.MultiSelect = true;
            this.gv_excel1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gv_excel1.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gv_excel1_CustomDrawRowIndicator);
            // 
            // gc_Excel2_After
            // 
            this.gc_Excel2_After.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gc_Excel2_After.AppearanceCaption.ForeColor = System.Drawing.Color.Red;
            this.gc_Excel2_After.AppearanceCaption.Options.UseFont = true;
            this.gc_Excel2_After.AppearanceCaption.Options.UseForeColor = true;
            this.gc_Excel2_After.Controls.Add(this.gc_excel2);
            this.gc_Excel2_After.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_Excel2_After.Location = new System.Drawing.Point(461, 3);
            this.gc_Excel2_After.Name = "gc_Excel2_After";
            this.gc_Excel2_After.Size = new System.Drawing.Size(452, 279);
            this.gc_Excel2_After.TabIndex = 10;
            this.gc_Excel2_After.Text = "Excel 2 (After)";
            // 
            // gc_excel2
            // 
            this.gc_excel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_excel2.Location = new System.Drawing.Point(2, 22);
            this.gc_excel2.MainView = this.gv_excel2;
            this.gc_excel2.Name = "gc_excel2";
            this.gc_excel2.Size = new System.Drawing.Size(448, 255);
            this.gc_excel2.TabIndex = 9;
            this.gc_excel2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_excel2,
            this.gridView1,
            this.gridView2});
            // 
            // gv_excel2
            // 
            this.gv_excel2.GridControl = this.gc_excel2;
            this.gv_excel2.Name = "gv_excel2";
            this.gv_excel2.OptionsBehavior.Editable = false;
            this.gv_excel2.OptionsSelection.MultiSelect = true;
            this.gv_excel2.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gv_excel2.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gv_excel2_CustomDrawRowIndicator);
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gc_excel2;
            this.gridView1.Name = "gridView1";
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gc_excel2;
            this.gridView2.Name = "gridView2";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(3, 294);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.tp_allCompare;
            this.xtraTabControl1.Size = new System.Drawing.Size(916, 285);
            this.xtraTabControl1.TabIndex = 6;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tp_allCompare,
            this.tp_partCompare,
            this.tp_downloadForm});
            // 
            // tp_allCompare
            // 
            this.tp_allCompare.Controls.Add(this.gc_result);
            this.tp_allCompare.Name = "tp_allCompare";
            this.tp_allCompare.Size = new System.Drawing.Size(910, 256);
            this.tp_allCompare.Text = "전체비교";
            // 
            // gc_result
            // 
            this.gc_result.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_result.Location = new System.Drawing.Point(0, 0);
            this.gc_result.MainView = this.gv_result;
            this.gc_result.Name = "gc_result";
            this.gc_result.Size = new System.Drawing.Size(910, 256);
            this.gc_result.TabIndex = 5;
            this.gc_result.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_result,
            this.gridView7});
            // 
            // gv_result
            // 
            this.gv_result.GridControl = this.gc_result;
            this.gv_result.Name = "gv_result";
            this.gv_result.OptionsBehavior.Editable = false;
            this.gv_result.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gv_result_CustomDrawRowIndicator);
            this.gv_result.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gv_result_FocusedRowChanged);
            // 
            // gridView7
            // 
            this.gridView7.GridControl = this.gc_result;
            this.gridView7.Name = "gridView7";
            // 
            // tp_partCompare
            // 
            this.tp_partCompare.Controls.Add(this.gc_result_Part);
            this.tp_partCompare.Name = "tp_partCompare";
            this.tp_partCompare.Size = new System.Drawing.Size(910, 256);
            this.tp_partCompare.Text = "Add/Delete/Modify";
            // 
            // gc_result_Part
            // 
            this.gc_result_Part.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_result_Part.Location = new System.Drawing.Point(0, 0);
            this.gc_result_Part.MainView = this.gv_result_Part;
            this.gc_result_Part.Name = "gc_result_Part";
            this.gc_result_Part.Size = new System.Drawing.Size(910, 256);
            this.gc_result_Part.TabIndex = 0;
            this.gc_result_Part.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_result_Part,
            this.gridView6});
            // 
            // gv_result_Part
            // 
            this.gv_result_Part.GridControl = this.gc_result_Part;
            this.gv_result_Part.Name = "gv_result_Part";
            this.gv_result_Part.OptionsBehavior.Editable = false;
            this.gv_result_Part.OptionsSelection.MultiSelect = true;
            this.gv_result_Part.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gv_result_Part_CustomDrawRowIndicator_1);
            this.gv_result_Part.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gv_result_Part_FocusedRowChanged);
            // 
            // gridView6
            // 
            this.gridView6.GridControl = this.gc_result_Part;
            this.gridView6.Name = "gridView6";
            // 
            // tp_downloadForm
            // 
            this.tp_downloadForm.Controls.Add(this.gc_PartNumber_Form);
            this.tp_downloadForm.Controls.Add(this.gc_Connector_Form);
            this.tp_downloadForm.Controls.Add(this.gc_Wire_Form);
            this.tp_downloadForm.Name = "tp_downloadForm";
            this.tp_downloadForm.PageVisible = false;
            this.tp_downloadForm.Size = new System.Drawing.Size(910, 256);
            this.tp_downloadForm.Text = "DownloadForm";
            // 
            // gc_PartNumber_Form
            // 
            this.gc_PartNumber_Form.Dock = System.Windows.Forms.DockStyle.Top;
            this.gc_PartNumber_Form.Location = new System.Drawing.Point(0, 352);
            this.gc_PartNumber_Form.MainView = this.gv_PartNumber_Form;
            this.gc_PartNumber_Form.Name = "gc_PartNumber_Form";
            this.gc_PartNumber_Form.Size = new System.Drawing.Size(910, 176);
            this.gc_PartNumber_Form.TabIndex = 2;
            this.gc_PartNumber_Form.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_PartNumber_Form,
            this.gridView5});
            // 
            // gv_PartNumber_Form
            // 
            this.gv_PartNumber_Form.GridControl = this.gc_PartNumber_Form;
            this.gv_PartNumber_Form.Name = "gv_PartNumber_Form";
            // 
            // gridView5
            // 
            this.gridView5.GridControl = this.gc_PartNumber_Form;
            this.gridView5.Name = "gridView5";
            // 
            // gc_Connector_Form
            // 
            this.gc_Connector_Form.Dock = System.Windows.Forms.DockStyle.Top;
            this.gc_Connector_Form.Location = new System.Drawing.Point(0, 176);
            this.gc_Connector_Form.MainView = this.gv_Connector_Form;
            this.gc_Connector_Form.Name = "gc_Connector_Form";
            this.gc_Connector_Form.Size = new System.Drawing.Size(910, 176);
            this.gc_Connector_Form.TabIndex = 1;
            this.gc_Connector_Form.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_Connector_Form,
            this.gridView4});
            // 
            // gv_Connector_Form
            // 
            this.gv_Connector_Form.GridControl = this.gc_Connector_Form;
            this.gv_Connector_Form.Name = "gv_Connector_Form";
            // 
            // gridView4
            // 
            this.gridView4.GridControl = this.gc_Connector_Form;
            this.gridView4.Name = "gridView4";
            // 
            // gc_Wire_Form
            // 
            this.gc_Wire_Form.Dock = System.Windows.Forms.DockStyle.Top;
            this.gc_Wire_Form.EmbeddedNavigator.Padding = new System.Windows.Forms.Padding(50, 0, 0, 0);
            this.gc_Wire_Form.Location = new System.Drawing.Point(0, 0);
            this.gc_Wire_Form.MainView = this.gv_Wire_Form;
            this.gc_Wire_Form.Name = "gc_Wire_Form";
            this.gc_Wire_Form.Size = new System.Drawing.Size(910, 176);
            this.gc_Wire_Form.TabIndex = 0;
            this.gc_Wire_Form.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_Wire_Form,
            this.gridView3});
            // 
            // gv_Wire_Form
            // 
            this.gv_Wire_Form.GridControl = this.gc_Wire_Form;
            this.gv_Wire_Form.Name = "gv_Wire_Form";
            // 
            // gridView3
            // 
            this.gridView3.GridControl = this.gc_Wire_Form;
            this.gridView3.Name = "gridView3";
            // 
            // HPnlCompare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tileNavPane1);
            this.Name = "HPnlCompare";
            this.Size = new System.Drawing.Size(922, 629);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_Excel1_Before)).EndInit();
            this.gc_Excel1_Before.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_excel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_excel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_Excel2_After)).EndInit();
            this.gc_Excel2_After.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_excel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_excel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tp_allCompare.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_result)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_result)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
            this.tp_partCompare.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_result_Part)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_result_Part)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).EndInit();
            this.tp_downloadForm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_PartNumber_Form)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_PartNumber_Form)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_Connector_Form)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_Connector_Form)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_Wire_Form)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_Wire_Form)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Navigation.TileNavPane tileNavPane1;
        private DevExpress.XtraBars.Navigation.NavButton navButton_Import_Excel;
        private DevExpress.XtraBars.Navigation.NavButton navButton_Clear;
        private DevExpress.XtraBars.Navigation.NavButton navButton_Export_Result;
        private DevExpress.XtraBars.Navigation.NavButton navButton_Download_Form;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.GroupControl gc_Excel1_Before;
        public DevExpress.XtraGrid.GridControl gc_excel1;
        public DevExpress.XtraGrid.Views.Grid.GridView gv_excel1;
        private DevExpress.XtraEditors.GroupControl gc_Excel2_After;
        public DevExpress.XtraGrid.GridControl gc_excel2;
        public DevExpress.XtraGrid.Views.Grid.GridView gv_excel2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tp_allCompare;
        public DevExpress.XtraGrid.GridControl gc_result;
        public DevExpress.XtraGrid.Views.Grid.GridView gv_result;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
        private DevExpress.XtraTab.XtraTabPage tp_partCompare;
        public DevExpress.XtraGrid.GridControl gc_result_Part;
        public DevExpress.XtraGrid.Views.Grid.GridView gv_result_Part;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView6;
        private DevExpress.XtraTab.XtraTabPage tp_downloadForm;
        private DevExpress.XtraGrid.GridControl gc_PartNumber_Form;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_PartNumber_Form;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
        private DevExpress.XtraGrid.GridControl gc_Connector_Form;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_Connector_Form;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraGrid.GridControl gc_Wire_Form;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_Wire_Form;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
    }
}

namespace WiringSystem.Presentor.Gui
{
    partial class Mh_ResultForm_Assy
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mh_ResultForm_Assy));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barMenu = new DevExpress.XtraBars.Bar();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem_ToExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonEditmode = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageHome = new DevExpress.XtraTab.XtraTabPage();
            this.text_Ratio = new DevExpress.XtraEditors.TextEdit();
            this.GR_Ratio_Btn = new DevExpress.XtraEditors.SimpleButton();
            this.dataResetBtn = new DevExpress.XtraEditors.SimpleButton();
            this.ModGroupBtn = new DevExpress.XtraEditors.SimpleButton();
            this.vColumnBtn = new DevExpress.XtraEditors.SimpleButton();
            this.editStTimeBtn = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlVarious = new DevExpress.XtraGrid.GridControl();
            this.gridViewVarious = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControlResult = new DevExpress.XtraGrid.GridControl();
            this.bandedGridViewResult = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.xtraTabPageHome.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.text_Ratio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlVarious)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewVarious)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridViewResult)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barMenu});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barSubItem2,
            this.barButtonItem_ToExcel,
            this.barCheckItem1,
            this.barButtonEditmode,
            this.barSubItem3,
            this.barButtonItem1,
            this.barButtonItem2});
            this.barManager1.MainMenu = this.barMenu;
            this.barManager1.MaxItemId = 16;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            // 
            // barMenu
            // 
            this.barMenu.BarName = "Main menu";
            this.barMenu.DockCol = 0;
            this.barMenu.DockRow = 0;
            this.barMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
            this.barMenu.OptionsBar.MultiLine = true;
            this.barMenu.OptionsBar.UseWholeRow = true;
            this.barMenu.Text = "Main menu";
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "Export";
            this.barSubItem2.Id = 2;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_ToExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barButtonItem_ToExcel
            // 
            this.barButtonItem_ToExcel.Caption = "To Excel";
            this.barButtonItem_ToExcel.Id = 3;
            this.barButtonItem_ToExcel.Name = "barButtonItem_ToExcel";
            this.barButtonItem_ToExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ToExcel_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "SAP산출용 4M";
            this.barButtonItem2.Id = 15;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ToSAP_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Save";
            this.barButtonItem1.Id = 14;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1252, 22);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 570);
            this.barDockControlBottom.Size = new System.Drawing.Size(1252, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 22);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 548);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1252, 22);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 548);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "File";
            this.barSubItem1.Id = 0;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barCheckItem1
            // 
            this.barCheckItem1.Caption = "TopMost";
            this.barCheckItem1.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.AfterText;
            this.barCheckItem1.Id = 5;
            this.barCheckItem1.Name = "barCheckItem1";
            // 
            // barButtonEditmode
            // 
            this.barButtonEditmode.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.barButtonEditmode.Caption = "Read Only";
            this.barButtonEditmode.Id = 9;
            this.barButtonEditmode.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Blue;
            this.barButtonEditmode.ItemAppearance.Normal.Options.UseForeColor = true;
            this.barButtonEditmode.Name = "barButtonEditmode";
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "File";
            this.barSubItem3.Id = 10;
            this.barSubItem3.Name = "barSubItem3";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Caption = "Read Only";
            this.repositoryItemCheckEdit1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.repositoryItemCheckEdit1.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.repositoryItemCheckEdit1.ImageIndexChecked = 0;
            this.repositoryItemCheckEdit1.ImageIndexGrayed = 1;
            this.repositoryItemCheckEdit1.ImageIndexUnchecked = 1;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "checked.png");
            this.imageCollection.Images.SetKeyName(1, "unchecked2.png");
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl.Location = new System.Drawing.Point(0, 22);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.xtraTabPageHome;
            this.xtraTabControl.Size = new System.Drawing.Size(1252, 548);
            this.xtraTabControl.TabIndex = 5;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageHome});
            // 
            // xtraTabPageHome
            // 
            this.xtraTabPageHome.Controls.Add(this.text_Ratio);
            this.xtraTabPageHome.Controls.Add(this.GR_Ratio_Btn);
            this.xtraTabPageHome.Controls.Add(this.dataResetBtn);
            this.xtraTabPageHome.Controls.Add(this.ModGroupBtn);
            this.xtraTabPageHome.Controls.Add(this.vColumnBtn);
            this.xtraTabPageHome.Controls.Add(this.editStTimeBtn);
            this.xtraTabPageHome.Controls.Add(this.gridControlVarious);
            this.xtraTabPageHome.Controls.Add(this.gridControlResult);
            this.xtraTabPageHome.Controls.Add(this.labelControl2);
            this.xtraTabPageHome.Name = "xtraTabPageHome";
            this.xtraTabPageHome.Size = new System.Drawing.Size(1246, 519);
            this.xtraTabPageHome.Text = "조립 분석";
            // 
            // text_Ratio
            // 
            this.text_Ratio.EditValue = "";
            this.text_Ratio.Location = new System.Drawing.Point(603, 31);
            this.text_Ratio.Name = "text_Ratio";
            this.text_Ratio.Properties.Mask.EditMask = "n2";
            this.text_Ratio.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.text_Ratio.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.text_Ratio.Size = new System.Drawing.Size(40, 20);
            this.text_Ratio.TabIndex = 52;
            this.text_Ratio.TabStop = false;
            // 
            // GR_Ratio_Btn
            // 
            this.GR_Ratio_Btn.Location = new System.Drawing.Point(649, 29);
            this.GR_Ratio_Btn.Name = "GR_Ratio_Btn";
            this.GR_Ratio_Btn.Size = new System.Drawing.Size(78, 24);
            this.GR_Ratio_Btn.TabIndex = 51;
            this.GR_Ratio_Btn.TabStop = false;
            this.GR_Ratio_Btn.Text = "편성율 적용";
            this.GR_Ratio_Btn.Click += new System.EventHandler(this.GR_Ratio_Btn_Click);
            // 
            // dataResetBtn
            // 
            this.dataResetBtn.Location = new System.Drawing.Point(421, 29);
            this.dataResetBtn.Name = "dataResetBtn";
            this.dataResetBtn.Size = new System.Drawing.Size(78, 24);
            this.dataResetBtn.TabIndex = 50;
            this.dataResetBtn.TabStop = false;
            this.dataResetBtn.Text = "초기화";
            this.dataResetBtn.Visible = false;
            this.dataResetBtn.Click += new System.EventHandler(this.dataReset_Click);
            // 
            // ModGroupBtn
            // 
            this.ModGroupBtn.Location = new System.Drawing.Point(337, 29);
            this.ModGroupBtn.Name = "ModGroupBtn";
            this.ModGroupBtn.Size = new System.Drawing.Size(78, 24);
            this.ModGroupBtn.TabIndex = 49;
            this.ModGroupBtn.TabStop = false;
            this.ModGroupBtn.Text = "합반적용";
            this.ModGroupBtn.Visible = false;
            this.ModGroupBtn.Click += new System.EventHandler(this.ModGroup_Click);
            // 
            // vColumnBtn
            // 
            this.vColumnBtn.Location = new System.Drawing.Point(302, 29);
            this.vColumnBtn.Name = "vColumnBtn";
            this.vColumnBtn.Size = new System.Drawing.Size(29, 24);
            this.vColumnBtn.TabIndex = 48;
            this.vColumnBtn.TabStop = false;
            this.vColumnBtn.Text = ">";
            this.vColumnBtn.Click += new System.EventHandler(this.vColumnBtn_Click);
            // 
            // editStTimeBtn
            // 
            this.editStTimeBtn.Location = new System.Drawing.Point(505, 29);
            this.editStTimeBtn.Name = "editStTimeBtn";
            this.editStTimeBtn.Size = new System.Drawing.Size(83, 24);
            this.editStTimeBtn.TabIndex = 47;
            this.editStTimeBtn.TabStop = false;
            this.editStTimeBtn.Text = "표준시간 수정";
            this.editStTimeBtn.Click += new System.EventHandler(this.editStTime_Click);
            // 
            // gridControlVarious
            // 
            this.gridControlVarious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControlVarious.Location = new System.Drawing.Point(811, 12);
            this.gridControlVarious.MainView = this.gridViewVarious;
            this.gridControlVarious.MenuManager = this.barManager1;
            this.gridControlVarious.Name = "gridControlVarious";
            this.gridControlVarious.Size = new System.Drawing.Size(432, 41);
            this.gridControlVarious.TabIndex = 3;
            this.gridControlVarious.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewVarious});
            // 
            // gridViewVarious
            // 
            this.gridViewVarious.GridControl = this.gridControlVarious;
            this.gridViewVarious.Name = "gridViewVarious";
            this.gridViewVarious.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewVarious.OptionsView.ShowGroupPanel = false;
            this.gridViewVarious.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewVarious.OptionsView.ShowIndicator = false;
            this.gridViewVarious.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gridControlResult
            // 
            this.gridControlResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControlResult.Location = new System.Drawing.Point(3, 59);
            this.gridControlResult.MainView = this.bandedGridViewResult;
            this.gridControlResult.MenuManager = this.barManager1;
            this.gridControlResult.Name = "gridControlResult";
            this.gridControlResult.Size = new System.Drawing.Size(1240, 457);
            this.gridControlResult.TabIndex = 2;
            this.gridControlResult.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridViewResult});
            // 
            // bandedGridViewResult
            // 
            this.bandedGridViewResult.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.bandedGridViewResult.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandedGridViewResult.Appearance.HeaderPanel.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.bandedGridViewResult.Appearance.HeaderPanel.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.bandedGridViewResult.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.bandedGridViewResult.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bandedGridViewResult.Appearance.ViewCaption.Options.UseTextOptions = true;
            this.bandedGridViewResult.Appearance.ViewCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bandedGridViewResult.GridControl = this.gridControlResult;
            this.bandedGridViewResult.Name = "bandedGridViewResult";
            this.bandedGridViewResult.OptionsPrint.AutoWidth = false;
            this.bandedGridViewResult.OptionsView.AllowCellMerge = true;
            this.bandedGridViewResult.OptionsView.AllowHtmlDrawHeaders = true;
            this.bandedGridViewResult.OptionsView.ColumnAutoWidth = false;
            this.bandedGridViewResult.OptionsView.EnableAppearanceEvenRow = true;
            this.bandedGridViewResult.OptionsView.RowAutoHeight = true;
            this.bandedGridViewResult.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.bandedGridViewResult.OptionsView.ShowFooter = true;
            this.bandedGridViewResult.OptionsView.ShowGroupPanel = false;
            this.bandedGridViewResult.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.bandedGridViewResult.OptionsView.ShowIndicator = false;
            this.bandedGridViewResult.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.bandedGridViewResult.CellMerge += new DevExpress.XtraGrid.Views.Grid.CellMergeEventHandler(this.bandedGridViewResult_CellMerge);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl2.Location = new System.Drawing.Point(11, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(107, 19);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "▣ 조립 분석자료";
            // 
            // Mh_ResultForm_Assy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1252, 570);
            this.Controls.Add(this.xtraTabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "Mh_ResultForm_Assy";
            this.ShowIcon = false;
            this.Text = " 조립원수 산출결과";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Mh_ResultForm_Assy_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.xtraTabPageHome.ResumeLayout(false);
            this.xtraTabPageHome.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.text_Ratio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlVarious)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewVarious)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridViewResult)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar barMenu;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_ToExcel;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarCheckItem barCheckItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonEditmode;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageHome;
        private DevExpress.XtraGrid.GridControl gridControlVarious;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewVarious;
        private DevExpress.XtraGrid.GridControl gridControlResult;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridViewResult;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton editStTimeBtn;
        private DevExpress.XtraEditors.SimpleButton ModGroupBtn;
        private DevExpress.XtraEditors.SimpleButton vColumnBtn;
        private DevExpress.XtraEditors.SimpleButton dataResetBtn;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraEditors.SimpleButton GR_Ratio_Btn;
        private DevExpress.XtraEditors.TextEdit text_Ratio;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;

    }
}

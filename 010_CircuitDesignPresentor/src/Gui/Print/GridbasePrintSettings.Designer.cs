namespace CircuitDesignPresentor.Gui.Print
{
    partial class GridbasePrintSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridbasePrintSettings));
            this.labelControl_pageProperty = new DevExpress.XtraEditors.LabelControl();
            this.imageComboBoxEdit_pageDir = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imageComboBoxEdit_pageSize = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imageComboBoxEdit_verticalAlign = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imageComboBoxEdit_pageColor = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imageComboBoxEdit_pageLineThick = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.dropDownButton_printArea = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenu_printArea = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barCheckItem_selectAll = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItem_mouseArea = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItem_fullScreen = new DevExpress.XtraBars.BarCheckItem();
            this.barManager_printArea = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.imageComboBoxEdit_printDriver = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelControl_printProperty = new DevExpress.XtraEditors.LabelControl();
            this.imageCollection_driver = new DevExpress.Utils.ImageCollection(this.components);
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.imageComboBoxEdit_horizontalAlign = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.spinEdit_scaleValue = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit_pageDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit_pageSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit_verticalAlign.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit_pageColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit_pageLineThick.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu_printArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager_printArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit_printDriver.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_driver)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit_horizontalAlign.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_scaleValue.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl_pageProperty
            // 
            this.labelControl_pageProperty.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl_pageProperty.Appearance.Font")));
            this.labelControl_pageProperty.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl_pageProperty.Appearance.ForeColor")));
            this.labelControl_pageProperty.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            resources.ApplyResources(this.labelControl_pageProperty, "labelControl_pageProperty");
            this.labelControl_pageProperty.Name = "labelControl_pageProperty";
            this.labelControl_pageProperty.Click += new System.EventHandler(this.labelControl_pageProperty_Click);
            // 
            // imageComboBoxEdit_pageDir
            // 
            resources.ApplyResources(this.imageComboBoxEdit_pageDir, "imageComboBoxEdit_pageDir");
            this.imageComboBoxEdit_pageDir.Name = "imageComboBoxEdit_pageDir";
            this.imageComboBoxEdit_pageDir.Properties.AutoHeight = ((bool)(resources.GetObject("imageComboBoxEdit_pageDir.Properties.AutoHeight")));
            this.imageComboBoxEdit_pageDir.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.imageComboBoxEdit_pageDir.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageComboBoxEdit_pageDir.Properties.Buttons"))))});
            this.imageComboBoxEdit_pageDir.Tag = "용지 방향";
            this.imageComboBoxEdit_pageDir.EditValueChanged += new System.EventHandler(this.imageComboBoxEdit_pageDir_EditValueChanged);
            // 
            // imageComboBoxEdit_pageSize
            // 
            resources.ApplyResources(this.imageComboBoxEdit_pageSize, "imageComboBoxEdit_pageSize");
            this.imageComboBoxEdit_pageSize.Name = "imageComboBoxEdit_pageSize";
            this.imageComboBoxEdit_pageSize.Properties.AutoHeight = ((bool)(resources.GetObject("imageComboBoxEdit_pageSize.Properties.AutoHeight")));
            this.imageComboBoxEdit_pageSize.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.imageComboBoxEdit_pageSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageComboBoxEdit_pageSize.Properties.Buttons"))))});
            this.imageComboBoxEdit_pageSize.EditValueChanged += new System.EventHandler(this.imageComboBoxEdit_pageSize_EditValueChanged);
            // 
            // imageComboBoxEdit_verticalAlign
            // 
            resources.ApplyResources(this.imageComboBoxEdit_verticalAlign, "imageComboBoxEdit_verticalAlign");
            this.imageComboBoxEdit_verticalAlign.Name = "imageComboBoxEdit_verticalAlign";
            this.imageComboBoxEdit_verticalAlign.Properties.AutoHeight = ((bool)(resources.GetObject("imageComboBoxEdit_verticalAlign.Properties.AutoHeight")));
            this.imageComboBoxEdit_verticalAlign.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.imageComboBoxEdit_verticalAlign.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageComboBoxEdit_verticalAlign.Properties.Buttons"))))});
            this.imageComboBoxEdit_verticalAlign.EditValueChanged += new System.EventHandler(this.imageComboBoxEdit_verticalAlign_EditValueChanged);
            // 
            // imageComboBoxEdit_pageColor
            // 
            resources.ApplyResources(this.imageComboBoxEdit_pageColor, "imageComboBoxEdit_pageColor");
            this.imageComboBoxEdit_pageColor.Name = "imageComboBoxEdit_pageColor";
            this.imageComboBoxEdit_pageColor.Properties.AutoHeight = ((bool)(resources.GetObject("imageComboBoxEdit_pageColor.Properties.AutoHeight")));
            this.imageComboBoxEdit_pageColor.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.imageComboBoxEdit_pageColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageComboBoxEdit_pageColor.Properties.Buttons"))))});
            this.imageComboBoxEdit_pageColor.EditValueChanged += new System.EventHandler(this.imageComboBoxEdit_pageColor_EditValueChanged);
            // 
            // imageComboBoxEdit_pageLineThick
            // 
            resources.ApplyResources(this.imageComboBoxEdit_pageLineThick, "imageComboBoxEdit_pageLineThick");
            this.imageComboBoxEdit_pageLineThick.Name = "imageComboBoxEdit_pageLineThick";
            this.imageComboBoxEdit_pageLineThick.Properties.AutoHeight = ((bool)(resources.GetObject("imageComboBoxEdit_pageLineThick.Properties.AutoHeight")));
            this.imageComboBoxEdit_pageLineThick.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.imageComboBoxEdit_pageLineThick.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageComboBoxEdit_pageLineThick.Properties.Buttons"))))});
            this.imageComboBoxEdit_pageLineThick.EditValueChanged += new System.EventHandler(this.imageComboBoxEdit_pageLineThick_EditValueChanged);
            // 
            // dropDownButton_printArea
            // 
            this.dropDownButton_printArea.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dropDownButton_printArea.DropDownControl = this.popupMenu_printArea;
            this.dropDownButton_printArea.Image = ((System.Drawing.Image)(resources.GetObject("dropDownButton_printArea.Image")));
            resources.ApplyResources(this.dropDownButton_printArea, "dropDownButton_printArea");
            this.dropDownButton_printArea.Name = "dropDownButton_printArea";
            // 
            // popupMenu_printArea
            // 
            this.popupMenu_printArea.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItem_selectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItem_mouseArea),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItem_fullScreen)});
            this.popupMenu_printArea.Manager = this.barManager_printArea;
            this.popupMenu_printArea.Name = "popupMenu_printArea";
            // 
            // barCheckItem_selectAll
            // 
            resources.ApplyResources(this.barCheckItem_selectAll, "barCheckItem_selectAll");
            this.barCheckItem_selectAll.Id = 0;
            this.barCheckItem_selectAll.Name = "barCheckItem_selectAll";
            this.barCheckItem_selectAll.Tag = "SelectAll";
            // 
            // barCheckItem_mouseArea
            // 
            resources.ApplyResources(this.barCheckItem_mouseArea, "barCheckItem_mouseArea");
            this.barCheckItem_mouseArea.Id = 1;
            this.barCheckItem_mouseArea.Name = "barCheckItem_mouseArea";
            this.barCheckItem_mouseArea.Tag = "MouseArea";
            // 
            // barCheckItem_fullScreen
            // 
            resources.ApplyResources(this.barCheckItem_fullScreen, "barCheckItem_fullScreen");
            this.barCheckItem_fullScreen.Id = 2;
            this.barCheckItem_fullScreen.Name = "barCheckItem_fullScreen";
            this.barCheckItem_fullScreen.Tag = "FullScreen";
            // 
            // barManager_printArea
            // 
            this.barManager_printArea.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2,
            this.bar3});
            this.barManager_printArea.DockControls.Add(this.barDockControlTop);
            this.barManager_printArea.DockControls.Add(this.barDockControlBottom);
            this.barManager_printArea.DockControls.Add(this.barDockControlLeft);
            this.barManager_printArea.DockControls.Add(this.barDockControlRight);
            this.barManager_printArea.Form = this;
            this.barManager_printArea.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barCheckItem_selectAll,
            this.barCheckItem_mouseArea,
            this.barCheckItem_fullScreen});
            this.barManager_printArea.MainMenu = this.bar2;
            this.barManager_printArea.MaxItemId = 3;
            this.barManager_printArea.StatusBar = this.bar3;
            this.barManager_printArea.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barManager_printArea_ItemClick);
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 2;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            resources.ApplyResources(this.bar1, "bar1");
            this.bar1.Visible = false;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 1;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            this.bar2.Visible = false;
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar3, "bar3");
            this.bar3.Visible = false;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // checkEdit1
            // 
            resources.ApplyResources(this.checkEdit1, "checkEdit1");
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkEdit1.Properties.Appearance.Font")));
            this.checkEdit1.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("checkEdit1.Properties.Appearance.ForeColor")));
            this.checkEdit1.Properties.Appearance.Options.UseFont = true;
            this.checkEdit1.Properties.Appearance.Options.UseForeColor = true;
            this.checkEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.checkEdit1.Properties.Caption = resources.GetString("checkEdit1.Properties.Caption");
            this.checkEdit1.EditValueChanged += new System.EventHandler(this.checkEdit1_EditValueChanged);
            // 
            // imageComboBoxEdit_printDriver
            // 
            resources.ApplyResources(this.imageComboBoxEdit_printDriver, "imageComboBoxEdit_printDriver");
            this.imageComboBoxEdit_printDriver.Name = "imageComboBoxEdit_printDriver";
            this.imageComboBoxEdit_printDriver.Properties.AutoHeight = ((bool)(resources.GetObject("imageComboBoxEdit_printDriver.Properties.AutoHeight")));
            this.imageComboBoxEdit_printDriver.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.imageComboBoxEdit_printDriver.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageComboBoxEdit_printDriver.Properties.Buttons"))))});
            this.imageComboBoxEdit_printDriver.EditValueChanged += new System.EventHandler(this.imageComboBoxEdit_printDriver_EditValueChanged);
            // 
            // labelControl_printProperty
            // 
            this.labelControl_printProperty.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl_printProperty.Appearance.Font")));
            this.labelControl_printProperty.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl_printProperty.Appearance.ForeColor")));
            this.labelControl_printProperty.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            resources.ApplyResources(this.labelControl_printProperty, "labelControl_printProperty");
            this.labelControl_printProperty.Name = "labelControl_printProperty";
            this.labelControl_printProperty.Click += new System.EventHandler(this.labelControl_printProperty_Click);
            // 
            // imageCollection_driver
            // 
            this.imageCollection_driver.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection_driver.ImageStream")));
            this.imageCollection_driver.InsertGalleryImage("printdialog_16x16.png", "images/print/printdialog_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/print/printdialog_16x16.png"), 0);
            this.imageCollection_driver.Images.SetKeyName(0, "printdialog_16x16.png");
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // imageComboBoxEdit_horizontalAlign
            // 
            resources.ApplyResources(this.imageComboBoxEdit_horizontalAlign, "imageComboBoxEdit_horizontalAlign");
            this.imageComboBoxEdit_horizontalAlign.Name = "imageComboBoxEdit_horizontalAlign";
            this.imageComboBoxEdit_horizontalAlign.Properties.AutoHeight = ((bool)(resources.GetObject("imageComboBoxEdit_horizontalAlign.Properties.AutoHeight")));
            this.imageComboBoxEdit_horizontalAlign.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.imageComboBoxEdit_horizontalAlign.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageComboBoxEdit_horizontalAlign.Properties.Buttons"))))});
            this.imageComboBoxEdit_horizontalAlign.EditValueChanged += new System.EventHandler(this.imageComboBoxEdit_horizontalAlign_EditValueChanged);
            // 
            // spinEdit_scaleValue
            // 
            resources.ApplyResources(this.spinEdit_scaleValue, "spinEdit_scaleValue");
            this.spinEdit_scaleValue.MenuManager = this.barManager_printArea;
            this.spinEdit_scaleValue.Name = "spinEdit_scaleValue";
            this.spinEdit_scaleValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEdit_scaleValue.Properties.Buttons"))))});
            this.spinEdit_scaleValue.EditValueChanged += new System.EventHandler(this.spinEdit_scaleValue_EditValueChanged);
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            // 
            // GridbasePrintSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.spinEdit_scaleValue);
            this.Controls.Add(this.imageComboBoxEdit_horizontalAlign);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.imageComboBoxEdit_printDriver);
            this.Controls.Add(this.labelControl_printProperty);
            this.Controls.Add(this.checkEdit1);
            this.Controls.Add(this.dropDownButton_printArea);
            this.Controls.Add(this.imageComboBoxEdit_pageLineThick);
            this.Controls.Add(this.imageComboBoxEdit_pageColor);
            this.Controls.Add(this.imageComboBoxEdit_verticalAlign);
            this.Controls.Add(this.imageComboBoxEdit_pageSize);
            this.Controls.Add(this.imageComboBoxEdit_pageDir);
            this.Controls.Add(this.labelControl_pageProperty);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "GridbasePrintSettings";
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit_pageDir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit_pageSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit_verticalAlign.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit_pageColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit_pageLineThick.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu_printArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager_printArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit_printDriver.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_driver)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit_horizontalAlign.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_scaleValue.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl_pageProperty;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEdit_pageDir;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEdit_pageSize;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEdit_verticalAlign;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEdit_pageColor;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEdit_pageLineThick;
        private DevExpress.XtraEditors.DropDownButton dropDownButton_printArea;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraBars.BarManager barManager_printArea;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu popupMenu_printArea;
        private DevExpress.XtraBars.BarCheckItem barCheckItem_selectAll;
        private DevExpress.XtraBars.BarCheckItem barCheckItem_mouseArea;
        private DevExpress.XtraBars.BarCheckItem barCheckItem_fullScreen;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEdit_printDriver;
        private DevExpress.XtraEditors.LabelControl labelControl_printProperty;
        private DevExpress.Utils.ImageCollection imageCollection_driver;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEdit_horizontalAlign;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.SpinEdit spinEdit_scaleValue;
    }
}

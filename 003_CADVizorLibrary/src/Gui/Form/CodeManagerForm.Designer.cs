namespace CADVizorLibrary.Gui.Form
{
    partial class CodeManagerForm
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeManagerForm));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.btn_save = new DevExpress.XtraBars.BarButtonItem();
            this.btn_delete = new DevExpress.XtraBars.BarButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.tc_code = new System.Windows.Forms.TabControl();
            this.tp_color = new System.Windows.Forms.TabPage();
            this.ColorMgrGridControl = new DevExpress.XtraGrid.GridControl();
            this.ColorMgrGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemColorPickEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
            this.tp_material = new System.Windows.Forms.TabPage();
            this.MaterialMgrGridControl = new DevExpress.XtraGrid.GridControl();
            this.MaterialMgrGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.tc_code.SuspendLayout();
            this.tp_color.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ColorMgrGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColorMgrGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit1)).BeginInit();
            this.tp_material.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaterialMgrGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaterialMgrGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btn_save,
            this.btn_delete});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 2;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btn_save),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn_delete)});
            this.bar2.OptionsBar.DrawBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // btn_save
            // 
            resources.ApplyResources(this.btn_save, "btn_save");
            this.btn_save.Glyph = ((System.Drawing.Image)(resources.GetObject("btn_save.Glyph")));
            this.btn_save.Id = 0;
            this.btn_save.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btn_save.LargeGlyph")));
            this.btn_save.Name = "btn_save";
            this.btn_save.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_save_ItemClick);
            // 
            // btn_delete
            // 
            resources.ApplyResources(this.btn_delete, "btn_delete");
            this.btn_delete.Glyph = ((System.Drawing.Image)(resources.GetObject("btn_delete.Glyph")));
            this.btn_delete.Id = 1;
            this.btn_delete.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btn_delete.LargeGlyph")));
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_delete_ItemClick);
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
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Appearance.FontSizeDelta = ((int)(resources.GetObject("barDockControlTop.Appearance.FontSizeDelta")));
            this.barDockControlTop.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barDockControlTop.Appearance.FontStyleDelta")));
            this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
            this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
            this.barDockControlTop.CausesValidation = false;
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Appearance.FontSizeDelta = ((int)(resources.GetObject("barDockControlBottom.Appearance.FontSizeDelta")));
            this.barDockControlBottom.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barDockControlBottom.Appearance.FontStyleDelta")));
            this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
            this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
            this.barDockControlBottom.CausesValidation = false;
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Appearance.FontSizeDelta = ((int)(resources.GetObject("barDockControlLeft.Appearance.FontSizeDelta")));
            this.barDockControlLeft.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barDockControlLeft.Appearance.FontStyleDelta")));
            this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
            this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
            this.barDockControlLeft.CausesValidation = false;
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Appearance.FontSizeDelta = ((int)(resources.GetObject("barDockControlRight.Appearance.FontSizeDelta")));
            this.barDockControlRight.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barDockControlRight.Appearance.FontStyleDelta")));
            this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
            this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
            this.barDockControlRight.CausesValidation = false;
            // 
            // tc_code
            // 
            resources.ApplyResources(this.tc_code, "tc_code");
            this.tc_code.Controls.Add(this.tp_color);
            this.tc_code.Controls.Add(this.tp_material);
            this.tc_code.Name = "tc_code";
            this.tc_code.SelectedIndex = 0;
            // 
            // tp_color
            // 
            resources.ApplyResources(this.tp_color, "tp_color");
            this.tp_color.Controls.Add(this.ColorMgrGridControl);
            this.tp_color.Name = "tp_color";
            this.tp_color.UseVisualStyleBackColor = true;
            // 
            // ColorMgrGridControl
            // 
            resources.ApplyResources(this.ColorMgrGridControl, "ColorMgrGridControl");
            this.ColorMgrGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("ColorMgrGridControl.EmbeddedNavigator.AccessibleDescription");
            this.ColorMgrGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("ColorMgrGridControl.EmbeddedNavigator.AccessibleName");
            this.ColorMgrGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("ColorMgrGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.ColorMgrGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ColorMgrGridControl.EmbeddedNavigator.Anchor")));
            this.ColorMgrGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ColorMgrGridControl.EmbeddedNavigator.BackgroundImage")));
            this.ColorMgrGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("ColorMgrGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.ColorMgrGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ColorMgrGridControl.EmbeddedNavigator.ImeMode")));
            this.ColorMgrGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("ColorMgrGridControl.EmbeddedNavigator.MaximumSize")));
            this.ColorMgrGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("ColorMgrGridControl.EmbeddedNavigator.TextLocation")));
            this.ColorMgrGridControl.EmbeddedNavigator.ToolTip = resources.GetString("ColorMgrGridControl.EmbeddedNavigator.ToolTip");
            this.ColorMgrGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("ColorMgrGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.ColorMgrGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("ColorMgrGridControl.EmbeddedNavigator.ToolTipTitle");
            this.ColorMgrGridControl.MainView = this.ColorMgrGridView;
            this.ColorMgrGridControl.MenuManager = this.barManager1;
            this.ColorMgrGridControl.Name = "ColorMgrGridControl";
            this.ColorMgrGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorPickEdit1});
            this.ColorMgrGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ColorMgrGridView});
            this.ColorMgrGridControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ColorMgrGridControl_MouseClick);
            // 
            // ColorMgrGridView
            // 
            resources.ApplyResources(this.ColorMgrGridView, "ColorMgrGridView");
            this.ColorMgrGridView.GridControl = this.ColorMgrGridControl;
            this.ColorMgrGridView.Name = "ColorMgrGridView";
            this.ColorMgrGridView.OptionsFind.ShowClearButton = false;
            this.ColorMgrGridView.OptionsFind.ShowCloseButton = false;
            this.ColorMgrGridView.OptionsFind.ShowFindButton = false;
            this.ColorMgrGridView.OptionsView.ShowGroupPanel = false;
            this.ColorMgrGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.ColorMgrGridView_FocusedRowChanged);
            this.ColorMgrGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.ColorMgrGridView_CellValueChanging);
            // 
            // repositoryItemColorPickEdit1
            // 
            resources.ApplyResources(this.repositoryItemColorPickEdit1, "repositoryItemColorPickEdit1");
            this.repositoryItemColorPickEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorPickEdit1.Buttons"))))});
            this.repositoryItemColorPickEdit1.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemColorPickEdit1.Mask.AutoComplete")));
            this.repositoryItemColorPickEdit1.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemColorPickEdit1.Mask.BeepOnError")));
            this.repositoryItemColorPickEdit1.Mask.EditMask = resources.GetString("repositoryItemColorPickEdit1.Mask.EditMask");
            this.repositoryItemColorPickEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemColorPickEdit1.Mask.IgnoreMaskBlank")));
            this.repositoryItemColorPickEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemColorPickEdit1.Mask.MaskType")));
            this.repositoryItemColorPickEdit1.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemColorPickEdit1.Mask.PlaceHolder")));
            this.repositoryItemColorPickEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemColorPickEdit1.Mask.SaveLiteral")));
            this.repositoryItemColorPickEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemColorPickEdit1.Mask.ShowPlaceHolders")));
            this.repositoryItemColorPickEdit1.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemColorPickEdit1.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemColorPickEdit1.Name = "repositoryItemColorPickEdit1";
            // 
            // tp_material
            // 
            resources.ApplyResources(this.tp_material, "tp_material");
            this.tp_material.Controls.Add(this.MaterialMgrGridControl);
            this.tp_material.Name = "tp_material";
            this.tp_material.UseVisualStyleBackColor = true;
            // 
            // MaterialMgrGridControl
            // 
            resources.ApplyResources(this.MaterialMgrGridControl, "MaterialMgrGridControl");
            this.MaterialMgrGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("MaterialMgrGridControl.EmbeddedNavigator.AccessibleDescription");
            this.MaterialMgrGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("MaterialMgrGridControl.EmbeddedNavigator.AccessibleName");
            this.MaterialMgrGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("MaterialMgrGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.MaterialMgrGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("MaterialMgrGridControl.EmbeddedNavigator.Anchor")));
            this.MaterialMgrGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("MaterialMgrGridControl.EmbeddedNavigator.BackgroundImage")));
            this.MaterialMgrGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("MaterialMgrGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.MaterialMgrGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("MaterialMgrGridControl.EmbeddedNavigator.ImeMode")));
            this.MaterialMgrGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("MaterialMgrGridControl.EmbeddedNavigator.MaximumSize")));
            this.MaterialMgrGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("MaterialMgrGridControl.EmbeddedNavigator.TextLocation")));
            this.MaterialMgrGridControl.EmbeddedNavigator.ToolTip = resources.GetString("MaterialMgrGridControl.EmbeddedNavigator.ToolTip");
            this.MaterialMgrGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("MaterialMgrGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.MaterialMgrGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("MaterialMgrGridControl.EmbeddedNavigator.ToolTipTitle");
            this.MaterialMgrGridControl.MainView = this.MaterialMgrGridView;
            this.MaterialMgrGridControl.MenuManager = this.barManager1;
            this.MaterialMgrGridControl.Name = "MaterialMgrGridControl";
            this.MaterialMgrGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.MaterialMgrGridView});
            this.MaterialMgrGridControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MaterialMgrGridControl_MouseClick);
            // 
            // MaterialMgrGridView
            // 
            resources.ApplyResources(this.MaterialMgrGridView, "MaterialMgrGridView");
            this.MaterialMgrGridView.GridControl = this.MaterialMgrGridControl;
            this.MaterialMgrGridView.Name = "MaterialMgrGridView";
            this.MaterialMgrGridView.OptionsFind.ShowClearButton = false;
            this.MaterialMgrGridView.OptionsFind.ShowCloseButton = false;
            this.MaterialMgrGridView.OptionsFind.ShowFindButton = false;
            this.MaterialMgrGridView.OptionsView.ShowGroupPanel = false;
            this.MaterialMgrGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.MaterialMgrGridView_FocusedRowChanged);
            this.MaterialMgrGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.MaterialMgrGridView_CellValueChanging);
            // 
            // CodeManagerForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tc_code);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "CodeManagerForm";
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.tc_code.ResumeLayout(false);
            this.tp_color.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ColorMgrGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColorMgrGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit1)).EndInit();
            this.tp_material.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MaterialMgrGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaterialMgrGridView)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarButtonItem btn_save;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.TabControl tc_code;
        private System.Windows.Forms.TabPage tp_color;
        private DevExpress.XtraGrid.GridControl ColorMgrGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView ColorMgrGridView;
        private System.Windows.Forms.TabPage tp_material;
        private DevExpress.XtraGrid.GridControl MaterialMgrGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView MaterialMgrGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit repositoryItemColorPickEdit1;
        private DevExpress.XtraBars.BarButtonItem btn_delete;
    }
}

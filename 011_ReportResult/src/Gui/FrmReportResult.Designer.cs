namespace ReportResult.Gui
{
    partial class FrmReportResult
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReportResult));
            this.barMgr = new DevExpress.XtraBars.BarManager(this.components);
            this.bar = new DevExpress.XtraBars.Bar();
            this.barLinkContainerItem_Export = new DevExpress.XtraBars.BarLinkContainerItem();
            this.barBtn_Print = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtn_AllListExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_WireListExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_ConnListExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_OptListExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_BomListExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_WiringTableExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_InsWiringTableExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_ErpWiringTableExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_DxfExport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_Save = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_InsertMesDB = new DevExpress.XtraBars.BarButtonItem();
            this.barLinkContainerItem_Drawing = new DevExpress.XtraBars.BarLinkContainerItem();
            this.barBtn_Line = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_Circle = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_Rectangle = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_Text = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubUtil = new DevExpress.XtraBars.BarSubItem();
            this.barBtn_Find = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.Tab = new DevExpress.XtraTab.XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.barMgr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tab)).BeginInit();
            this.SuspendLayout();
            // 
            // barMgr
            // 
            this.barMgr.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar});
            this.barMgr.DockControls.Add(this.barDockControlTop);
            this.barMgr.DockControls.Add(this.barDockControlBottom);
            this.barMgr.DockControls.Add(this.barDockControlLeft);
            this.barMgr.DockControls.Add(this.barDockControlRight);
            this.barMgr.Form = this;
            this.barMgr.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barLinkContainerItem_Export,
            this.barBtn_Print,
            this.barSubUtil,
            this.barBtn_Find,
            this.barBtn_DxfExport,
            this.barSubItem1,
            this.barBtn_WireListExcel,
            this.barButtonItem2,
            this.barBtn_ConnListExcel,
            this.barBtn_AllListExcel,
            this.barBtn_OptListExcel,
            this.barBtn_Save,
            this.barBtn_BomListExcel,
            this.barBtn_WiringTableExcel,
            this.barBtn_InsertMesDB,
            this.barBtn_InsWiringTableExcel,
            this.barBtn_ErpWiringTableExcel,
            this.barLinkContainerItem_Drawing,
            this.barBtn_Line,
            this.barBtn_Rectangle,
            this.barBtn_Circle,
            this.barBtn_Text});
            this.barMgr.MainMenu = this.bar;
            this.barMgr.MaxItemId = 27;
            // 
            // bar
            // 
            this.bar.BarName = "Main menu";
            this.bar.DockCol = 0;
            this.bar.DockRow = 0;
            this.bar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barLinkContainerItem_Export),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_Save),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_InsertMesDB),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLinkContainerItem_Drawing)});
            this.bar.OptionsBar.MultiLine = true;
            this.bar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar, "bar");
            // 
            // barLinkContainerItem_Export
            // 
            resources.ApplyResources(this.barLinkContainerItem_Export, "barLinkContainerItem_Export");
            this.barLinkContainerItem_Export.Id = 1;
            this.barLinkContainerItem_Export.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_Print),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_DxfExport)});
            this.barLinkContainerItem_Export.MenuAppearance.HeaderItemAppearance.FontSizeDelta = ((int)(resources.GetObject("barLinkContainerItem_Export.MenuAppearance.HeaderItemAppearance.FontSizeDelta")));
            this.barLinkContainerItem_Export.MenuAppearance.HeaderItemAppearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barLinkContainerItem_Export.MenuAppearance.HeaderItemAppearance.FontStyleDelta")));
            this.barLinkContainerItem_Export.MenuAppearance.HeaderItemAppearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barLinkContainerItem_Export.MenuAppearance.HeaderItemAppearance.GradientMode")));
            this.barLinkContainerItem_Export.MenuAppearance.HeaderItemAppearance.Image = ((System.Drawing.Image)(resources.GetObject("barLinkContainerItem_Export.MenuAppearance.HeaderItemAppearance.Image")));
            this.barLinkContainerItem_Export.Name = "barLinkContainerItem_Export";
            // 
            // barBtn_Print
            // 
            resources.ApplyResources(this.barBtn_Print, "barBtn_Print");
            this.barBtn_Print.Glyph = ((System.Drawing.Image)(resources.GetObject("barBtn_Print.Glyph")));
            this.barBtn_Print.Id = 11;
            this.barBtn_Print.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barBtn_Print.LargeGlyph")));
            this.barBtn_Print.Name = "barBtn_Print";
            this.barBtn_Print.Tag = "Print";
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Glyph = ((System.Drawing.Image)(resources.GetObject("barSubItem1.Glyph")));
            this.barSubItem1.Id = 10;
            this.barSubItem1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barSubItem1.LargeGlyph")));
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_AllListExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_WireListExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_ConnListExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_OptListExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_BomListExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_WiringTableExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_InsWiringTableExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_ErpWiringTableExcel)});
            this.barSubItem1.MenuAppearance.HeaderItemAppearance.FontSizeDelta = ((int)(resources.GetObject("barSubItem1.MenuAppearance.HeaderItemAppearance.FontSizeDelta")));
            this.barSubItem1.MenuAppearance.HeaderItemAppearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barSubItem1.MenuAppearance.HeaderItemAppearance.FontStyleDelta")));
            this.barSubItem1.MenuAppearance.HeaderItemAppearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barSubItem1.MenuAppearance.HeaderItemAppearance.GradientMode")));
            this.barSubItem1.MenuAppearance.HeaderItemAppearance.Image = ((System.Drawing.Image)(resources.GetObject("barSubItem1.MenuAppearance.HeaderItemAppearance.Image")));
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtn_AllListExcel
            // 
            resources.ApplyResources(this.barBtn_AllListExcel, "barBtn_AllListExcel");
            this.barBtn_AllListExcel.Id = 14;
            this.barBtn_AllListExcel.Name = "barBtn_AllListExcel";
            // 
            // barBtn_WireListExcel
            // 
            resources.ApplyResources(this.barBtn_WireListExcel, "barBtn_WireListExcel");
            this.barBtn_WireListExcel.Id = 11;
            this.barBtn_WireListExcel.Name = "barBtn_WireListExcel";
            // 
            // barBtn_ConnListExcel
            // 
            resources.ApplyResources(this.barBtn_ConnListExcel, "barBtn_ConnListExcel");
            this.barBtn_ConnListExcel.Id = 13;
            this.barBtn_ConnListExcel.Name = "barBtn_ConnListExcel";
            // 
            // barBtn_OptListExcel
            // 
            resources.ApplyResources(this.barBtn_OptListExcel, "barBtn_OptListExcel");
            this.barBtn_OptListExcel.Id = 15;
            this.barBtn_OptListExcel.Name = "barBtn_OptListExcel";
            // 
            // barBtn_BomListExcel
            // 
            resources.ApplyResources(this.barBtn_BomListExcel, "barBtn_BomListExcel");
            this.barBtn_BomListExcel.Id = 17;
            this.barBtn_BomListExcel.Name = "barBtn_BomListExcel";
            // 
            // barBtn_WiringTableExcel
            // 
            resources.ApplyResources(this.barBtn_WiringTableExcel, "barBtn_WiringTableExcel");
            this.barBtn_WiringTableExcel.Id = 18;
            this.barBtn_WiringTableExcel.Name = "barBtn_WiringTableExcel";
            // 
            // barBtn_InsWiringTableExcel
            // 
            resources.ApplyResources(this.barBtn_InsWiringTableExcel, "barBtn_InsWiringTableExcel");
            this.barBtn_InsWiringTableExcel.Id = 20;
            this.barBtn_InsWiringTableExcel.Name = "barBtn_InsWiringTableExcel";
            // 
            // barBtn_ErpWiringTableExcel
            // 
            resources.ApplyResources(this.barBtn_ErpWiringTableExcel, "barBtn_ErpWiringTableExcel");
            this.barBtn_ErpWiringTableExcel.Id = 21;
            this.barBtn_ErpWiringTableExcel.Name = "barBtn_ErpWiringTableExcel";
            // 
            // barBtn_DxfExport
            // 
            resources.ApplyResources(this.barBtn_DxfExport, "barBtn_DxfExport");
            this.barBtn_DxfExport.Id = 9;
            this.barBtn_DxfExport.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barBtn_DxfExport.LargeGlyph")));
            this.barBtn_DxfExport.Name = "barBtn_DxfExport";
            // 
            // barBtn_Save
            // 
            resources.ApplyResources(this.barBtn_Save, "barBtn_Save");
            this.barBtn_Save.Id = 16;
            this.barBtn_Save.Name = "barBtn_Save";
            // 
            // barBtn_InsertMesDB
            // 
            resources.ApplyResources(this.barBtn_InsertMesDB, "barBtn_InsertMesDB");
            this.barBtn_InsertMesDB.Id = 19;
            this.barBtn_InsertMesDB.Name = "barBtn_InsertMesDB";
            // 
            // barLinkContainerItem_Drawing
            // 
            resources.ApplyResources(this.barLinkContainerItem_Drawing, "barLinkContainerItem_Drawing");
            this.barLinkContainerItem_Drawing.Id = 22;
            this.barLinkContainerItem_Drawing.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_Line),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_Circle),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_Rectangle),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_Text)});
            this.barLinkContainerItem_Drawing.MenuAppearance.HeaderItemAppearance.FontSizeDelta = ((int)(resources.GetObject("barLinkContainerItem_Drawing.MenuAppearance.HeaderItemAppearance.FontSizeDelta")));
            this.barLinkContainerItem_Drawing.MenuAppearance.HeaderItemAppearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barLinkContainerItem_Drawing.MenuAppearance.HeaderItemAppearance.FontStyleDelta")));
            this.barLinkContainerItem_Drawing.MenuAppearance.HeaderItemAppearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barLinkContainerItem_Drawing.MenuAppearance.HeaderItemAppearance.GradientMode")));
            this.barLinkContainerItem_Drawing.MenuAppearance.HeaderItemAppearance.Image = ((System.Drawing.Image)(resources.GetObject("barLinkContainerItem_Drawing.MenuAppearance.HeaderItemAppearance.Image")));
            this.barLinkContainerItem_Drawing.Name = "barLinkContainerItem_Drawing";
            // 
            // barBtn_Line
            // 
            resources.ApplyResources(this.barBtn_Line, "barBtn_Line");
            this.barBtn_Line.Id = 23;
            this.barBtn_Line.Name = "barBtn_Line";
            this.barBtn_Line.Tag = "Line";
            // 
            // barBtn_Circle
            // 
            resources.ApplyResources(this.barBtn_Circle, "barBtn_Circle");
            this.barBtn_Circle.Id = 25;
            this.barBtn_Circle.Name = "barBtn_Circle";
            this.barBtn_Circle.Tag = "Circle";
            // 
            // barBtn_Rectangle
            // 
            resources.ApplyResources(this.barBtn_Rectangle, "barBtn_Rectangle");
            this.barBtn_Rectangle.Id = 24;
            this.barBtn_Rectangle.Name = "barBtn_Rectangle";
            this.barBtn_Rectangle.Tag = "Rectangle";
            // 
            // barBtn_Text
            // 
            resources.ApplyResources(this.barBtn_Text, "barBtn_Text");
            this.barBtn_Text.Id = 26;
            this.barBtn_Text.Name = "barBtn_Text";
            this.barBtn_Text.Tag = "Text";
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
            // barSubUtil
            // 
            resources.ApplyResources(this.barSubUtil, "barSubUtil");
            this.barSubUtil.Id = 7;
            this.barSubUtil.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_Find)});
            this.barSubUtil.MenuAppearance.HeaderItemAppearance.FontSizeDelta = ((int)(resources.GetObject("barSubUtil.MenuAppearance.HeaderItemAppearance.FontSizeDelta")));
            this.barSubUtil.MenuAppearance.HeaderItemAppearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barSubUtil.MenuAppearance.HeaderItemAppearance.FontStyleDelta")));
            this.barSubUtil.MenuAppearance.HeaderItemAppearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barSubUtil.MenuAppearance.HeaderItemAppearance.GradientMode")));
            this.barSubUtil.MenuAppearance.HeaderItemAppearance.Image = ((System.Drawing.Image)(resources.GetObject("barSubUtil.MenuAppearance.HeaderItemAppearance.Image")));
            this.barSubUtil.Name = "barSubUtil";
            // 
            // barBtn_Find
            // 
            resources.ApplyResources(this.barBtn_Find, "barBtn_Find");
            this.barBtn_Find.Glyph = ((System.Drawing.Image)(resources.GetObject("barBtn_Find.Glyph")));
            this.barBtn_Find.Id = 8;
            this.barBtn_Find.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barBtn_Find.LargeGlyph")));
            this.barBtn_Find.Name = "barBtn_Find";
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 12;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // Tab
            // 
            resources.ApplyResources(this.Tab, "Tab");
            this.Tab.Name = "Tab";
            // 
            // FrmReportResult
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Tab);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FrmReportResult";
            this.Tag = "ReportResult";
            ((System.ComponentModel.ISupportInitialize)(this.barMgr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tab)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarManager barMgr;
        private DevExpress.XtraBars.Bar bar;
        private DevExpress.XtraBars.BarSubItem barSubUtil;
        private DevExpress.XtraBars.BarButtonItem barBtn_Find;
        private DevExpress.XtraBars.BarLinkContainerItem barLinkContainerItem_Export;
        private DevExpress.XtraBars.BarButtonItem barBtn_Print;
        private DevExpress.XtraBars.BarButtonItem barBtn_DxfExport;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraTab.XtraTabControl Tab;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barBtn_WireListExcel;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barBtn_ConnListExcel;
        private DevExpress.XtraBars.BarButtonItem barBtn_AllListExcel;
        private DevExpress.XtraBars.BarButtonItem barBtn_OptListExcel;
        private DevExpress.XtraBars.BarButtonItem barBtn_Save;
        private DevExpress.XtraBars.BarButtonItem barBtn_BomListExcel;
        private DevExpress.XtraBars.BarButtonItem barBtn_WiringTableExcel;
        private DevExpress.XtraBars.BarButtonItem barBtn_InsertMesDB;
        private DevExpress.XtraBars.BarButtonItem barBtn_InsWiringTableExcel;
        private DevExpress.XtraBars.BarButtonItem barBtn_ErpWiringTableExcel;
        private DevExpress.XtraBars.BarLinkContainerItem barLinkContainerItem_Drawing;
        private DevExpress.XtraBars.BarButtonItem barBtn_Line;
        private DevExpress.XtraBars.BarButtonItem barBtn_Rectangle;
        private DevExpress.XtraBars.BarButtonItem barBtn_Circle;
        private DevExpress.XtraBars.BarButtonItem barBtn_Text;
    }
}

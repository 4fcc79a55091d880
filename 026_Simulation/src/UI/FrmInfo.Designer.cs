namespace Simulation.UI
{
    partial class FrmInfo
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraBars.BarSubItem bsi_file;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem ba_ReportView;
        private DevExpress.XtraBars.BarButtonItem ba_Restart;
        public UC.PnlDock ucDock1;
        private DevExpress.XtraBars.BarSubItem bsi_View;
        private DevExpress.XtraBars.BarButtonItem ba_ReportExport;
        private DevExpress.XtraBars.BarSubItem bs_BackgroundColor;
        private DevExpress.XtraBars.BarButtonItem ba_Black;
        private DevExpress.XtraBars.BarButtonItem ba_White;
        private DevExpress.XtraBars.BarSubItem bsi_Criteria;
        private DevExpress.XtraBars.BarButtonItem ba_CriteriaView;
        private DevExpress.XtraBars.BarButtonItem bs_CriteriaExport;
        private DevExpress.XtraBars.BarButtonItem ba_CriteriaLoad;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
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
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        public void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInfo));
            this.ba_ReportView = new DevExpress.XtraBars.BarButtonItem();
            this.ba_ReportExport = new DevExpress.XtraBars.BarButtonItem();
            this.ba_Restart = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.bsi_Criteria = new DevExpress.XtraBars.BarSubItem();
            this.ba_CriteriaView = new DevExpress.XtraBars.BarButtonItem();
            this.bs_CriteriaExport = new DevExpress.XtraBars.BarButtonItem();
            this.ba_CriteriaLoad = new DevExpress.XtraBars.BarButtonItem();
            this.bsi_View = new DevExpress.XtraBars.BarSubItem();
            this.bs_BackgroundColor = new DevExpress.XtraBars.BarSubItem();
            this.ba_Black = new DevExpress.XtraBars.BarButtonItem();
            this.ba_White = new DevExpress.XtraBars.BarButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.ucDock1 = new Simulation.UC.PnlDock();
            this.bsi_file = new DevExpress.XtraBars.BarSubItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // ba_ReportView
            // 
            this.ba_ReportView.Caption = "리포트 확인";
            this.ba_ReportView.Glyph = ((System.Drawing.Image)(resources.GetObject("ba_ReportView.Glyph")));
            this.ba_ReportView.Id = 2;
            this.ba_ReportView.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("ba_ReportView.LargeGlyph")));
            this.ba_ReportView.Name = "ba_ReportView";
            this.ba_ReportView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(Simulation.Controls.ReportControl.ba_ReportView_ItemClick);
            // 
            // ba_ReportExport
            // 
            this.ba_ReportExport.Caption = "리포트 출력";
            this.ba_ReportExport.Glyph = ((System.Drawing.Image)(resources.GetObject("ba_ReportExport.Glyph")));
            this.ba_ReportExport.Id = 9;
            this.ba_ReportExport.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("ba_ReportExport.LargeGlyph")));
            this.ba_ReportExport.Name = "ba_ReportExport";
            this.ba_ReportExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(Simulation.Controls.ReportControl.ba_ReportExport_ItemClick);
            // 
            // ba_Restart
            // 
            this.ba_Restart.Caption = "재 실행";
            this.ba_Restart.Glyph = ((System.Drawing.Image)(resources.GetObject("ba_Restart.Glyph")));
            this.ba_Restart.Id = 3;
            this.ba_Restart.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("ba_Restart.LargeGlyph")));
            this.ba_Restart.Name = "ba_Restart";
            this.ba_Restart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(Simulation.Controls.ReportControl.ba_Restart_ItemClick);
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
            this.bsi_file,
            this.barSubItem2,
            this.ba_ReportView,
            this.ba_Restart,
            this.bsi_View,
            this.bs_BackgroundColor,
            this.ba_Black,
            this.ba_White,
            this.ba_ReportExport,
            this.bsi_Criteria,
            this.ba_CriteriaView,
            this.bs_CriteriaExport,
            this.ba_CriteriaLoad});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 19;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.FloatLocation = new System.Drawing.Point(276, 167);
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bsi_file),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsi_Criteria),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsi_View)});
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Tag = this;
            this.bar2.Text = "Main menu";
            // 
            // bsi_Criteria
            // 
            this.bsi_Criteria.Caption = "검증 기준";
            this.bsi_Criteria.Glyph = ((System.Drawing.Image)(resources.GetObject("bsi_Criteria.Glyph")));
            this.bsi_Criteria.Id = 15;
            this.bsi_Criteria.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bsi_Criteria.LargeGlyph")));
            this.bsi_Criteria.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ba_CriteriaView),
            new DevExpress.XtraBars.LinkPersistInfo(this.bs_CriteriaExport),
            new DevExpress.XtraBars.LinkPersistInfo(this.ba_CriteriaLoad)});
            this.bsi_Criteria.Name = "bsi_Criteria";
            this.bsi_Criteria.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // ba_CriteriaView
            // 
            this.ba_CriteriaView.Caption = "기준 확인";
            this.ba_CriteriaView.Glyph = ((System.Drawing.Image)(resources.GetObject("ba_CriteriaView.Glyph")));
            this.ba_CriteriaView.Id = 16;
            this.ba_CriteriaView.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("ba_CriteriaView.LargeGlyph")));
            this.ba_CriteriaView.Name = "ba_CriteriaView";
            this.ba_CriteriaView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(Simulation.Controls.ReportControl.ba_CriteriaView_ItemClick);
            // 
            // bs_CriteriaExport
            // 
            this.bs_CriteriaExport.Caption = "내보내기";
            this.bs_CriteriaExport.Glyph = ((System.Drawing.Image)(resources.GetObject("bs_CriteriaExport.Glyph")));
            this.bs_CriteriaExport.Id = 17;
            this.bs_CriteriaExport.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bs_CriteriaExport.LargeGlyph")));
            this.bs_CriteriaExport.Name = "bs_CriteriaExport";
            this.bs_CriteriaExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(Simulation.Controls.ReportControl.bs_CriteriaExport_ItemClick);
            // 
            // ba_CriteriaLoad
            // 
            this.ba_CriteriaLoad.Caption = "가져오기";
            this.ba_CriteriaLoad.Glyph = ((System.Drawing.Image)(resources.GetObject("ba_CriteriaLoad.Glyph")));
            this.ba_CriteriaLoad.Id = 18;
            this.ba_CriteriaLoad.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("ba_CriteriaLoad.LargeGlyph")));
            this.ba_CriteriaLoad.Name = "ba_CriteriaLoad";
            this.ba_CriteriaLoad.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(Simulation.Controls.ReportControl.ba_CriteriaLoad_ItemClick);
            // 
            // bsi_View
            // 
            this.bsi_View.Caption = "View";
            this.bsi_View.Glyph = ((System.Drawing.Image)(resources.GetObject("bsi_View.Glyph")));
            this.bsi_View.Id = 4;
            this.bsi_View.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bsi_View.LargeGlyph")));
            this.bsi_View.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bs_BackgroundColor)});
            this.bsi_View.Name = "bsi_View";
            this.bsi_View.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bsi_View.Tag = this;
            // 
            // bs_BackgroundColor
            // 
            this.bs_BackgroundColor.Caption = "도면 배경색 변경";
            this.bs_BackgroundColor.Glyph = ((System.Drawing.Image)(resources.GetObject("bs_BackgroundColor.Glyph")));
            this.bs_BackgroundColor.Id = 6;
            this.bs_BackgroundColor.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bs_BackgroundColor.LargeGlyph")));
            this.bs_BackgroundColor.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ba_Black),
            new DevExpress.XtraBars.LinkPersistInfo(this.ba_White)});
            this.bs_BackgroundColor.Name = "bs_BackgroundColor";
            // 
            // ba_Black
            // 
            this.ba_Black.Caption = "검은색";
            this.ba_Black.Id = 7;
            this.ba_Black.Name = "ba_Black";
            this.ba_Black.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(Simulation.Controls.ReportControl.ba_Black_ItemClick);
            // 
            // ba_White
            // 
            this.ba_White.Caption = "하얀색";
            this.ba_White.Id = 8;
            this.ba_White.Name = "ba_White";
            this.ba_White.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(Simulation.Controls.ReportControl.ba_White_ItemClick);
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
            this.bar3.Text = "Status bar";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1246, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 694);
            this.barDockControlBottom.Size = new System.Drawing.Size(1246, 23);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 670);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1246, 24);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 670);
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "barSubItem2";
            this.barSubItem2.Id = 1;
            this.barSubItem2.Name = "barSubItem2";
            // 
            // ucDock1
            // 
            this.ucDock1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDock1.Location = new System.Drawing.Point(0, 24);
            this.ucDock1.Name = "ucDock1";
            this.ucDock1.Size = new System.Drawing.Size(1246, 670);
            this.ucDock1.TabIndex = 16;
            // 
            // bsi_file
            // 
            this.bsi_file.Caption = "파일";
            this.bsi_file.Glyph = ((System.Drawing.Image)(resources.GetObject("bsi_file.Glyph")));
            this.bsi_file.Id = 0;
            this.bsi_file.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bsi_file.LargeGlyph")));
            this.bsi_file.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ba_ReportView),
            new DevExpress.XtraBars.LinkPersistInfo(this.ba_ReportExport),
            new DevExpress.XtraBars.LinkPersistInfo(this.ba_Restart)});
            this.bsi_file.Name = "bsi_file";
            this.bsi_file.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bsi_file.Tag = this;
            // 
            // FrmInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1246, 717);
            this.Controls.Add(this.ucDock1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IsMdiContainer = true;
            this.MinimumSize = new System.Drawing.Size(280, 350);
            this.Name = "FrmInfo";
            this.ShowIcon = false;
            this.Text = "uiInfo";
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

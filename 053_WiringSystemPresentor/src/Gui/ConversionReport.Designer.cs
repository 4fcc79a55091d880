namespace WiringSystem.Presentor.Gui
{
    partial class ConversionReport
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TitleTable = new DevExpress.XtraReports.UI.XRTable();
            this.TitleRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.Celllabel1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.Celllabel2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.Celllabel3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.Celllabel4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.Celllabel5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.Celllabel6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.TitleRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.carModel = new DevExpress.XtraReports.UI.XRTableCell();
            this.carItem = new DevExpress.XtraReports.UI.XRTableCell();
            this.beforePartnumber = new DevExpress.XtraReports.UI.XRTableCell();
            this.afterPartnumber = new DevExpress.XtraReports.UI.XRTableCell();
            this.carQty = new DevExpress.XtraReports.UI.XRTableCell();
            this.description = new DevExpress.XtraReports.UI.XRTableCell();
            this.workDate = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.wireTableHeader = new DevExpress.XtraReports.UI.XRTable();
            this.wireTableHeaderRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.cirNo = new DevExpress.XtraReports.UI.XRTableCell();
            this.Result = new DevExpress.XtraReports.UI.XRTableCell();
            this.material = new DevExpress.XtraReports.UI.XRTableCell();
            this.color = new DevExpress.XtraReports.UI.XRTableCell();
            this.csa = new DevExpress.XtraReports.UI.XRTableCell();
            this.length = new DevExpress.XtraReports.UI.XRTableCell();
            this.fromConnector = new DevExpress.XtraReports.UI.XRTableCell();
            this.toConnector = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail1 = new DevExpress.XtraReports.UI.DetailBand();
            this.ReportHeader1 = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.bomTableHeader = new DevExpress.XtraReports.UI.XRTable();
            this.bomTableHeaderRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.type = new DevExpress.XtraReports.UI.XRTableCell();
            this.before = new DevExpress.XtraReports.UI.XRTableCell();
            this.after = new DevExpress.XtraReports.UI.XRTableCell();
            this.bomTableHeaderRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.typeCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.beforeInternalNumber = new DevExpress.XtraReports.UI.XRTableCell();
            this.beforeQty = new DevExpress.XtraReports.UI.XRTableCell();
            this.beforTotal = new DevExpress.XtraReports.UI.XRTableCell();
            this.beforePrice = new DevExpress.XtraReports.UI.XRTableCell();
            this.afterInternalNumber = new DevExpress.XtraReports.UI.XRTableCell();
            this.afterQty = new DevExpress.XtraReports.UI.XRTableCell();
            this.afterTotal = new DevExpress.XtraReports.UI.XRTableCell();
            this.afterPrice = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.DetailReport2 = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail3 = new DevExpress.XtraReports.UI.DetailBand();
            this.bomTable = new DevExpress.XtraReports.UI.XRTable();
            this.bomTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell12 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell13 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell14 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell15 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell16 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell17 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell18 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell19 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell20 = new DevExpress.XtraReports.UI.XRTableCell();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.GroupHeader2 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrTableCell8 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.wireTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.wireTable = new DevExpress.XtraReports.UI.XRTable();
            ((System.ComponentModel.ISupportInitialize)(this.TitleTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wireTableHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomTableHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wireTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.TitleTable,
            this.xrLabel2,
            this.xrLabel1});
            this.Detail.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.Detail.HeightF = 93.9167F;
            this.Detail.MultiColumn.Mode = DevExpress.XtraReports.UI.MultiColumnMode.UseColumnCount;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.StylePriority.UseFont = false;
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // TitleTable
            // 
            this.TitleTable.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.TitleTable.Font = new System.Drawing.Font("Tahoma", 9F);
            this.TitleTable.LocationFloat = new DevExpress.Utils.PointFloat(27.08336F, 58.50003F);
            this.TitleTable.Name = "TitleTable";
            this.TitleTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.TitleRow1,
            this.TitleRow2});
            this.TitleTable.SizeF = new System.Drawing.SizeF(722.9166F, 35.41667F);
            this.TitleTable.StylePriority.UseBorders = false;
            this.TitleTable.StylePriority.UseFont = false;
            this.TitleTable.StylePriority.UseTextAlignment = false;
            this.TitleTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // TitleRow1
            // 
            this.TitleRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.Celllabel1,
            this.Celllabel2,
            this.Celllabel3,
            this.Celllabel4,
            this.Celllabel5,
            this.Celllabel6});
            this.TitleRow1.Name = "TitleRow1";
            this.TitleRow1.StylePriority.UseTextAlignment = false;
            this.TitleRow1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.TitleRow1.Weight = 1.1294116025086738D;
            // 
            // Celllabel1
            // 
            this.Celllabel1.Name = "Celllabel1";
            this.Celllabel1.StylePriority.UseTextAlignment = false;
            this.Celllabel1.Text = "차종";
            this.Celllabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.Celllabel1.Weight = 0.6041666245254365D;
            // 
            // Celllabel2
            // 
            this.Celllabel2.Name = "Celllabel2";
            this.Celllabel2.StylePriority.UseTextAlignment = false;
            this.Celllabel2.Text = "품명";
            this.Celllabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.Celllabel2.Weight = 0.8854167889861672D;
            // 
            // Celllabel3
            // 
            this.Celllabel3.Name = "Celllabel3";
            this.Celllabel3.StylePriority.UseTextAlignment = false;
            this.Celllabel3.Text = "품   번";
            this.Celllabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.Celllabel3.Weight = 2.2599999862407065D;
            // 
            // Celllabel4
            // 
            this.Celllabel4.Name = "Celllabel4";
            this.Celllabel4.StylePriority.UseTextAlignment = false;
            this.Celllabel4.Text = "수량";
            this.Celllabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.Celllabel4.Weight = 0.6670829936926099D;
            // 
            // Celllabel5
            // 
            this.Celllabel5.Name = "Celllabel5";
            this.Celllabel5.StylePriority.UseTextAlignment = false;
            this.Celllabel5.Text = "변경사유/변경내용";
            this.Celllabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.Celllabel5.Weight = 1.9635422845670332D;
            // 
            // Celllabel6
            // 
            this.Celllabel6.Name = "Celllabel6";
            this.Celllabel6.StylePriority.UseTextAlignment = false;
            this.Celllabel6.Text = "작업일";
            this.Celllabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.Celllabel6.Weight = 0.8489578869294527D;
            // 
            // TitleRow2
            // 
            this.TitleRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.carModel,
            this.carItem,
            this.beforePartnumber,
            this.afterPartnumber,
            this.carQty,
            this.description,
            this.workDate});
            this.TitleRow2.Name = "TitleRow2";
            this.TitleRow2.StylePriority.UseTextAlignment = false;
            this.TitleRow2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.TitleRow2.Weight = 0.8705883974913262D;
            // 
            // carModel
            // 
            this.carModel.Name = "carModel";
            this.carModel.StylePriority.UseTextAlignment = false;
            this.carModel.Text = "carModel";
            this.carModel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.carModel.Weight = 0.6041666245254365D;
            // 
            // carItem
            // 
            this.carItem.Name = "carItem";
            this.carItem.StylePriority.UseTextAlignment = false;
            this.carItem.Text = "carItem";
            this.carItem.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.carItem.Weight = 0.8854167889861672D;
            // 
            // beforePartnumber
            // 
            this.beforePartnumber.Name = "beforePartnumber";
            this.beforePartnumber.StylePriority.UseTextAlignment = false;
            this.beforePartnumber.Text = "beforePartnumber";
            this.beforePartnumber.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.beforePartnumber.Weight = 1.1300000265951473D;
            // 
            // afterPartnumber
            // 
            this.afterPartnumber.Name = "afterPartnumber";
            this.afterPartnumber.StylePriority.UseTextAlignment = false;
            this.afterPartnumber.Text = "afterPartnumber";
            this.afterPartnumber.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.afterPartnumber.Weight = 1.1300000359395077D;
            // 
            // carQty
            // 
            this.carQty.Name = "carQty";
            this.carQty.StylePriority.UseTextAlignment = false;
            this.carQty.Text = "carQty";
            this.carQty.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.carQty.Weight = 0.6670829173986613D;
            // 
            // description
            // 
            this.description.Name = "description";
            this.description.StylePriority.UseTextAlignment = false;
            this.description.Text = "description";
            this.description.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.description.Weight = 1.9635428949186213D;
            // 
            // workDate
            // 
            this.workDate.Name = "workDate";
            this.workDate.StylePriority.UseTextAlignment = false;
            this.workDate.Text = "workDate";
            this.workDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.workDate.Weight = 0.8489572765778645D;
            // 
            // xrLabel2
            // 
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(10.00004F, 35.50002F);
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel2.SizeF = new System.Drawing.SizeF(251.6667F, 23F);
            this.xrLabel2.StylePriority.UseTextAlignment = false;
            this.xrLabel2.Text = "1. 작업 개요";
            this.xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            // 
            // xrLabel1
            // 
            this.xrLabel1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel1.SizeF = new System.Drawing.SizeF(261.6667F, 23F);
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseTextAlignment = false;
            this.xrLabel1.Text = "▣ H/W 전환품 원가 산출 자료";
            this.xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            // 
            // wireTableHeader
            // 
            this.wireTableHeader.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.wireTableHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wireTableHeader.LocationFloat = new DevExpress.Utils.PointFloat(27.08352F, 0F);
            this.wireTableHeader.Name = "wireTableHeader";
            this.wireTableHeader.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.wireTableHeaderRow});
            this.wireTableHeader.SizeF = new System.Drawing.SizeF(722.9165F, 20F);
            this.wireTableHeader.StylePriority.UseBorders = false;
            this.wireTableHeader.StylePriority.UseFont = false;
            this.wireTableHeader.StylePriority.UseTextAlignment = false;
            this.wireTableHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // wireTableHeaderRow
            // 
            this.wireTableHeaderRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cirNo,
            this.Result,
            this.material,
            this.color,
            this.csa,
            this.length,
            this.fromConnector,
            this.toConnector});
            this.wireTableHeaderRow.Name = "wireTableHeaderRow";
            this.wireTableHeaderRow.Weight = 1D;
            // 
            // cirNo
            // 
            this.cirNo.Name = "cirNo";
            this.cirNo.Text = "회로번호";
            this.cirNo.Weight = 0.35590770251191584D;
            // 
            // Result
            // 
            this.Result.Name = "Result";
            this.Result.Text = "구분";
            this.Result.Weight = 0.20605194108271457D;
            // 
            // material
            // 
            this.material.Name = "material";
            this.material.Text = "재질";
            this.material.Weight = 0.29682996502273745D;
            // 
            // color
            // 
            this.color.Name = "color";
            this.color.Text = "선색";
            this.color.Weight = 0.18904894834766453D;
            // 
            // csa
            // 
            this.csa.Name = "csa";
            this.csa.Text = "SQ";
            this.csa.Weight = 0.17982689102473715D;
            // 
            // length
            // 
            this.length.Name = "length";
            this.length.Text = "길이";
            this.length.Weight = 0.31340012437241793D;
            // 
            // fromConnector
            // 
            this.fromConnector.Name = "fromConnector";
            this.fromConnector.Text = "From Connector";
            this.fromConnector.Weight = 0.726224798353904D;
            // 
            // toConnector
            // 
            this.toConnector.Name = "toConnector";
            this.toConnector.Text = "To Connector";
            this.toConnector.Weight = 0.7262249724887976D;
            // 
            // xrLabel3
            // 
            this.xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(9.999974F, 9.791692F);
            this.xrLabel3.Name = "xrLabel3";
            this.xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel3.SizeF = new System.Drawing.SizeF(251.6667F, 23F);
            this.xrLabel3.StylePriority.UseTextAlignment = false;
            this.xrLabel3.Text = "2. 회로 변경 내역";
            this.xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 25F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 9.375F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // DetailReport
            // 
            this.DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail1,
            this.ReportHeader1,
            this.GroupHeader1});
            this.DetailReport.Level = 0;
            this.DetailReport.Name = "DetailReport";
            // 
            // Detail1
            // 
            this.Detail1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.wireTable});
            this.Detail1.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.Detail1.HeightF = 20F;
            this.Detail1.MultiColumn.Mode = DevExpress.XtraReports.UI.MultiColumnMode.UseColumnCount;
            this.Detail1.Name = "Detail1";
            this.Detail1.StylePriority.UseFont = false;
            // 
            // ReportHeader1
            // 
            this.ReportHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel3});
            this.ReportHeader1.HeightF = 32.79169F;
            this.ReportHeader1.Name = "ReportHeader1";
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.wireTableHeader});
            this.GroupHeader1.HeightF = 20F;
            this.GroupHeader1.Name = "GroupHeader1";
            this.GroupHeader1.RepeatEveryPage = true;
            // 
            // bomTableHeader
            // 
            this.bomTableHeader.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.bomTableHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bomTableHeader.LocationFloat = new DevExpress.Utils.PointFloat(27.0833F, 0F);
            this.bomTableHeader.Name = "bomTableHeader";
            this.bomTableHeader.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.bomTableHeaderRow1,
            this.bomTableHeaderRow2});
            this.bomTableHeader.SizeF = new System.Drawing.SizeF(722.9166F, 40F);
            this.bomTableHeader.StylePriority.UseBorders = false;
            this.bomTableHeader.StylePriority.UseFont = false;
            this.bomTableHeader.StylePriority.UseTextAlignment = false;
            this.bomTableHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // bomTableHeaderRow1
            // 
            this.bomTableHeaderRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.type,
            this.before,
            this.after});
            this.bomTableHeaderRow1.Name = "bomTableHeaderRow1";
            this.bomTableHeaderRow1.Weight = 1D;
            // 
            // type
            // 
            this.type.Name = "type";
            this.type.RowSpan = 2;
            this.type.Text = "type";
            this.type.Weight = 0.35590763919013635D;
            // 
            // before
            // 
            this.before.Name = "before";
            this.before.Text = "변경전";
            this.before.Weight = 1.319654305720591D;
            // 
            // after
            // 
            this.after.Name = "after";
            this.after.Text = "변경후";
            this.after.Weight = 1.3196542212915516D;
            // 
            // bomTableHeaderRow2
            // 
            this.bomTableHeaderRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.typeCell2,
            this.beforeInternalNumber,
            this.beforeQty,
            this.beforTotal,
            this.beforePrice,
            this.afterInternalNumber,
            this.afterQty,
            this.afterTotal,
            this.afterPrice});
            this.bomTableHeaderRow2.Name = "bomTableHeaderRow2";
            this.bomTableHeaderRow2.Weight = 1D;
            // 
            // typeCell2
            // 
            this.typeCell2.Name = "typeCell2";
            this.typeCell2.Text = "type";
            this.typeCell2.Weight = 0.35590763919013635D;
            // 
            // beforeInternalNumber
            // 
            this.beforeInternalNumber.Name = "beforeInternalNumber";
            this.beforeInternalNumber.Text = "자재NO";
            this.beforeInternalNumber.Weight = 0.497188656834085D;
            // 
            // beforeQty
            // 
            this.beforeQty.Name = "beforeQty";
            this.beforeQty.Text = "수량";
            this.beforeQty.Weight = 0.25688079798245167D;
            // 
            // beforTotal
            // 
            this.beforTotal.Name = "beforTotal";
            this.beforTotal.Text = "총수량";
            this.beforTotal.Weight = 0.2858834629808141D;
            // 
            // beforePrice
            // 
            this.beforePrice.Name = "beforePrice";
            this.beforePrice.Text = "단가";
            this.beforePrice.Weight = 0.279701211010438D;
            // 
            // afterInternalNumber
            // 
            this.afterInternalNumber.Name = "afterInternalNumber";
            this.afterInternalNumber.Text = "자재NO";
            this.afterInternalNumber.Weight = 0.4971886386044327D;
            // 
            // afterQty
            // 
            this.afterQty.Name = "afterQty";
            this.afterQty.Text = "수량";
            this.afterQty.Weight = 0.25688078886762544D;
            // 
            // afterTotal
            // 
            this.afterTotal.Name = "afterTotal";
            this.afterTotal.Text = "총수량";
            this.afterTotal.Weight = 0.28588348213120324D;
            // 
            // afterPrice
            // 
            this.afterPrice.Name = "afterPrice";
            this.afterPrice.Text = "단가";
            this.afterPrice.Weight = 0.27970148860109234D;
            // 
            // xrLabel4
            // 
            this.xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(9.999974F, 10.00001F);
            this.xrLabel4.Name = "xrLabel4";
            this.xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel4.SizeF = new System.Drawing.SizeF(251.6667F, 23F);
            this.xrLabel4.StylePriority.UseTextAlignment = false;
            this.xrLabel4.Text = " 3. 원자재 및 부자재 변경 내용";
            this.xrLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            // 
            // PageFooter
            // 
            this.PageFooter.HeightF = 34.375F;
            this.PageFooter.Name = "PageFooter";
            // 
            // DetailReport2
            // 
            this.DetailReport2.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail3,
            this.ReportHeader,
            this.GroupHeader2});
            this.DetailReport2.Level = 1;
            this.DetailReport2.Name = "DetailReport2";
            // 
            // Detail3
            // 
            this.Detail3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.bomTable});
            this.Detail3.HeightF = 20F;
            this.Detail3.Name = "Detail3";
            // 
            // bomTable
            // 
            this.bomTable.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.bomTable.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bomTable.LocationFloat = new DevExpress.Utils.PointFloat(27.08333F, 0F);
            this.bomTable.Name = "bomTable";
            this.bomTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.bomTableRow});
            this.bomTable.SizeF = new System.Drawing.SizeF(722.9166F, 20F);
            this.bomTable.StylePriority.UseBorders = false;
            this.bomTable.StylePriority.UseFont = false;
            this.bomTable.StylePriority.UseTextAlignment = false;
            this.bomTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // bomTableRow
            //
            this.bomTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell12,
            this.xrTableCell13,
            this.xrTableCell14,
            this.xrTableCell15,
            this.xrTableCell16,
            this.xrTableCell17,
            this.xrTableCell18,
            this.xrTableCell19,
            this.xrTableCell20});
            this.bomTableRow.Name = "bomTableRow";
            this.bomTableRow.Weight = 1D;
            // 
            // xrTableCell12
            // 
            this.xrTableCell12.Name = "xrTableCell12";
            this.xrTableCell12.Text = "type";
            this.xrTableCell12.Weight = 0.35590763919013635D;
            // 
            // xrTableCell13
            // 
            this.xrTableCell13.Name = "xrTableCell13";
            this.xrTableCell13.Text = "자재NO";
            this.xrTableCell13.Weight = 0.497188656834085D;
            // 
            // xrTableCell14
            // 
            this.xrTableCell14.Name = "xrTableCell14";
            this.xrTableCell14.Text = "수량";
            this.xrTableCell14.Weight = 0.25688079798245167D;
            // 
            // xrTableCell15
            // 
            this.xrTableCell15.Name = "xrTableCell15";
            this.xrTableCell15.Text = "총수량";
            this.xrTableCell15.Weight = 0.2858834629808141D;
            // 
            // xrTableCell16
            // 
            this.xrTableCell16.Name = "xrTableCell16";
            this.xrTableCell16.Text = "단가";
            this.xrTableCell16.Weight = 0.279701211010438D;
            // 
            // xrTableCell17
            // 
            this.xrTableCell17.Name = "xrTableCell17";
            this.xrTableCell17.Text = "자재NO";
            this.xrTableCell17.Weight = 0.4971886386044327D;
            // 
            // xrTableCell18
            // 
            this.xrTableCell18.Name = "xrTableCell18";
            this.xrTableCell18.Text = "수량";
            this.xrTableCell18.Weight = 0.25688078886762544D;
            // 
            // xrTableCell19
            // 
            this.xrTableCell19.Name = "xrTableCell19";
            this.xrTableCell19.Text = "총수량";
            this.xrTableCell19.Weight = 0.28588348213120324D;
            // 
            // xrTableCell20
            // 
            this.xrTableCell20.Name = "xrTableCell20";
            this.xrTableCell20.Text = "단가";
            this.xrTableCell20.Weight = 0.27970148860109234D;
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel4});
            this.ReportHeader.HeightF = 33.00001F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // GroupHeader2
            // 
            this.GroupHeader2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.bomTableHeader});
            this.GroupHeader2.HeightF = 40F;
            this.GroupHeader2.Name = "GroupHeader2";
            this.GroupHeader2.RepeatEveryPage = true;
            // 
            // xrTableCell8
            // 
            this.xrTableCell8.Name = "xrTableCell8";
            this.xrTableCell8.Text = "To Connector";
            this.xrTableCell8.Weight = 0.7262249724887976D;
            // 
            // xrTableCell7
            // 
            this.xrTableCell7.Name = "xrTableCell7";
            this.xrTableCell7.Text = "From Connector";
            this.xrTableCell7.Weight = 0.726224798353904D;
            // 
            // xrTableCell6
            // 
            this.xrTableCell6.Name = "xrTableCell6";
            this.xrTableCell6.Text = "길이";
            this.xrTableCell6.Weight = 0.31340012437241793D;
            // 
            // xrTableCell5
            // 
            this.xrTableCell5.Name = "xrTableCell5";
            this.xrTableCell5.Text = "SQ";
            this.xrTableCell5.Weight = 0.17982689102473715D;
            // 
            // xrTableCell4
            // 
            this.xrTableCell4.Name = "xrTableCell4";
            this.xrTableCell4.Text = "선색";
            this.xrTableCell4.Weight = 0.18904894834766453D;
            // 
            // xrTableCell3
            // 
            this.xrTableCell3.Name = "xrTableCell3";
            this.xrTableCell3.Text = "재질";
            this.xrTableCell3.Weight = 0.29682996502273745D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Text = "구분";
            this.xrTableCell2.Weight = 0.20605194108271457D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Text = "회로번호";
            this.xrTableCell1.Weight = 0.35590770251191584D;
            // 
            // wireTableRow
            // 
            this.wireTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.xrTableCell2,
            this.xrTableCell3,
            this.xrTableCell4,
            this.xrTableCell5,
            this.xrTableCell6,
            this.xrTableCell7,
            this.xrTableCell8});
            this.wireTableRow.Name = "wireTableRow";
            this.wireTableRow.Weight = 1D;
            // 
            // wireTable
            // 
            this.wireTable.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.wireTable.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wireTable.LocationFloat = new DevExpress.Utils.PointFloat(27.0833F, 0F);
            this.wireTable.Name = "wireTable";
            this.wireTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.wireTableRow});
            this.wireTable.SizeF = new System.Drawing.SizeF(722.9165F, 20F);
            this.wireTable.StylePriority.UseBorders = false;
            this.wireTable.StylePriority.UseFont = false;
            this.wireTable.StylePriority.UseTextAlignment = false;
            this.wireTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // ConversionReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.DetailReport,
            this.PageFooter,
            this.DetailReport2});
            this.Margins = new System.Drawing.Printing.Margins(50, 50, 25, 9);
            this.Version = "14.1";
            ((System.ComponentModel.ISupportInitialize)(this.TitleTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wireTableHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomTableHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bomTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wireTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRTable TitleTable;
        private DevExpress.XtraReports.UI.XRTableRow TitleRow1;
        private DevExpress.XtraReports.UI.XRTableCell Celllabel1;
        private DevExpress.XtraReports.UI.XRTableCell Celllabel2;
        private DevExpress.XtraReports.UI.XRTableCell Celllabel3;
        private DevExpress.XtraReports.UI.XRTableCell Celllabel4;
        private DevExpress.XtraReports.UI.XRTableCell Celllabel5;
        private DevExpress.XtraReports.UI.XRTableCell Celllabel6;                
        private DevExpress.XtraReports.UI.XRTableRow TitleRow2;
        private DevExpress.XtraReports.UI.XRTableCell carModel;
        private DevExpress.XtraReports.UI.XRTableCell carItem;
        private DevExpress.XtraReports.UI.XRTableCell beforePartnumber;
        private DevExpress.XtraReports.UI.XRTableCell afterPartnumber;
        private DevExpress.XtraReports.UI.XRTableCell carQty;
        private DevExpress.XtraReports.UI.XRTableCell description;
        private DevExpress.XtraReports.UI.XRTableCell workDate;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRTable wireTableHeader;
        private DevExpress.XtraReports.UI.XRTableRow wireTableHeaderRow;
        private DevExpress.XtraReports.UI.XRTableCell cirNo;
        private DevExpress.XtraReports.UI.XRTableCell material;
        private DevExpress.XtraReports.UI.XRTableCell color;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRTable bomTableHeader;
        private DevExpress.XtraReports.UI.XRTableRow bomTableHeaderRow1;
        private DevExpress.XtraReports.UI.XRTableCell type;
        private DevExpress.XtraReports.UI.XRTableCell before;
        private DevExpress.XtraReports.UI.XRTableCell after;
        private DevExpress.XtraReports.UI.XRTableCell Result;
        private DevExpress.XtraReports.UI.XRTableCell length;
        private DevExpress.XtraReports.UI.XRTableCell fromConnector;
        private DevExpress.XtraReports.UI.XRTableCell toConnector;
        private DevExpress.XtraReports.UI.XRTableCell csa;
        private DevExpress.XtraReports.UI.XRTableRow bomTableHeaderRow2;
        private DevExpress.XtraReports.UI.XRTableCell beforeInternalNumber;
        private DevExpress.XtraReports.UI.XRTableCell beforeQty;
        private DevExpress.XtraReports.UI.XRTableCell beforTotal;
        private DevExpress.XtraReports.UI.XRTableCell beforePrice;
        private DevExpress.XtraReports.UI.XRTableCell afterInternalNumber;
        private DevExpress.XtraReports.UI.XRTableCell afterQty;
        private DevExpress.XtraReports.UI.XRTableCell afterTotal;
        private DevExpress.XtraReports.UI.XRTableCell afterPrice;
        private DevExpress.XtraReports.UI.XRTableCell typeCell2;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader1;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport2;
        private DevExpress.XtraReports.UI.DetailBand Detail3;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader2;
        private DevExpress.XtraReports.UI.XRTable bomTable;
        private DevExpress.XtraReports.UI.XRTableRow bomTableRow;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell12;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell13;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell14;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell15;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell16;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell17;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell18;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell19;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell20;
        private DevExpress.XtraReports.UI.XRTable wireTable;
        private DevExpress.XtraReports.UI.XRTableRow wireTableRow;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
    }
}

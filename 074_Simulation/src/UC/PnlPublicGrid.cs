/*
 * A grid control that fills the whole user control, for showing and exporting a DataTable.
 * FormSetting binds the table and centres every cell, and it must run first so the columns exist.
 * ExcelExport then writes the grid as shown to an .xlsx file named after the tab.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.Utils;


namespace Simulation.UC
{
    public class PnlPublicGrid : XtraUserControl
    {
        public GridControl gc;
        private GridView gridView1;
        private System.ComponentModel.IContainer components = null;

        public PnlPublicGrid()
        {
            InitializeComponent();
        }

        //Datatable을 바인딩하고 셀 정렬을 가운데로 맞춘다.
        public void FormSetting(DataTable dt)
        {
            //datatable을 그리드에 바인딩
            gc.DataSource = dt;
            // Centring applies only to columns present after binding, so columns added later keep
            // the default alignment.
            gc.Refresh();

            //그리드의 글자 위치를 가운데로 정렬되게 셋팅
            foreach (GridColumn item in gridView1.Columns)
            {
                item.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                item.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;
            }
        }

        //엑셀로 익스포트
        public void ExcelExport(string folderpath, string TabName)
        {
            XlsxExportOptions options = new XlsxExportOptions();

            //디자인설정
            options.ShowGridLines = true;
            options.ExportMode = XlsxExportMode.SingleFilePageByPage;
            // Value mode exports the underlying cell values rather than their formatted display
            // text.
            options.TextExportMode = TextExportMode.Value;
            // TabName names both the sheet and the file. For example, folderpath "out" and TabName
            // "Summary" give out\Summary.xlsx.
            options.SheetName = TabName;

            //저장경로 설정
            this.gc.ExportToXlsx(folderpath + @"\" + TabName + ".xlsx", options);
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
        /// The header font is bold and centred here, while cell centring waits for FormSetting
        /// because there are no columns until data is bound.
        /// </summary>
        private void InitializeComponent()
        {
            this.gc = new GridControl();
            this.gridView1 = new GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gc
            // 
            this.gc.Dock = DockStyle.Fill;
            this.gc.Location = new Point(0, 0);
            this.gc.MainView = this.gridView1;
            this.gc.Name = "gc";
            this.gc.Size = new Size(863, 535);
            this.gc.TabIndex = 0;
            this.gc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.HeaderPanel.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.gridView1.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridView1.Appearance.HeaderPanel.TextOptions.VAlignment = VertAlignment.Center;
            this.gridView1.GridControl = this.gc;
            this.gridView1.Name = "gridView1";
            // 
            // PnlPublicGrid
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gc);
            this.Name = "PnlPublicGrid";
            this.Size = new Size(863, 535);
            ((System.ComponentModel.ISupportInitialize)(this.gc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

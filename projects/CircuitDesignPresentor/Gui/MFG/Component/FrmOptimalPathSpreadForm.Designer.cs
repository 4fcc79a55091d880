// Written for this build because the form's designer part is not in the tree: the code part
// (010 Gui/MFG/Component/FrmOptimalPathSpreadForm.cs) calls InitializeComponent, minimizes
// ribbonControl1, fills the workbook of spreadsheetControl1 with the optimal-path report and reads
// the design and application it was opened with from _design and _app.
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    partial class FrmOptimalPathSpreadForm
    {
        private ICircuitDesign _design;
        private IApp _app;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraSpreadsheet.SpreadsheetControl spreadsheetControl1;

        private void InitializeComponent()
        {
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.spreadsheetControl1 = new DevExpress.XtraSpreadsheet.SpreadsheetControl();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            this.SuspendLayout();

            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Dock = System.Windows.Forms.DockStyle.Top;

            this.spreadsheetControl1.Name = "spreadsheetControl1";
            this.spreadsheetControl1.Dock = System.Windows.Forms.DockStyle.Fill;

            this.Controls.Add(this.spreadsheetControl1);
            this.Controls.Add(this.ribbonControl1);

            this.ClientSize = new System.Drawing.Size(1000, 640);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "FrmOptimalPathSpreadForm";
            this.Text = "Optimal path report";
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

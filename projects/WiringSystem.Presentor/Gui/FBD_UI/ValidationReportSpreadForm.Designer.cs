// Written for this build because no file of the tree holds it: the designer part of
// ValidationReportSpreadForm (053 Gui/FBD_UI/ValidationReportSpreadForm*.cs). The other parts read
// the design and its layers, the report header values and one spreadsheet control that loads the
// report template; this part declares them and lays the control out over the whole form.
using ZenbeNex;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    partial class ValidationReportSpreadForm
    {
        private IHarnessDesign _design;
        private string _userNm;
        private int _resolution;
        private int _divide;

        private ILayer _nodelyr;
        private ILayer _seglyr;
        private ILayer _otherlyr;
        private ILayer _annolyr;

        private string _prjName;
        private string _stepName;
        private string _itemName;

        private DevExpress.XtraSpreadsheet.SpreadsheetControl spreadsheetControl1;

        private void InitializeComponent()
        {
            this.spreadsheetControl1 = new DevExpress.XtraSpreadsheet.SpreadsheetControl();
            this.SuspendLayout();
            // 
            // spreadsheetControl1
            // 
            this.spreadsheetControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spreadsheetControl1.Name = "spreadsheetControl1";
            // 
            // ValidationReportSpreadForm
            // 
            this.ClientSize = new System.Drawing.Size(1200, 800);
            this.Controls.Add(this.spreadsheetControl1);
            this.Name = "ValidationReportSpreadForm";
            this.Text = "Drawing Validation Report";
            this.ResumeLayout(false);
        }
    }
}

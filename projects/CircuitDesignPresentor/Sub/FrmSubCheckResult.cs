// Written from its caller (051 Sub/CreateSubCheckData) because no file of the tree held it: shows
// the two result lists of the work drawing group check side by side, one grid each (one column per
// property of GroupDetailData). Layout in code.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPresentor.Helper;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CircuitDesignPresentor.Sub
{
    public class FrmSubCheckResult : XtraForm
    {
        private GridControl gridControl1;
        private GridView gridView1;
        private GridControl gridControl2;
        private GridView gridView2;

        public FrmSubCheckResult(List<GroupDetailData> source1, List<GroupDetailData> source2)
        {
            InitializeComponent();
            gridControl1.DataSource = source1;
            gridControl2.DataSource = source2;
            gridView1.BestFitColumns();
            gridView2.BestFitColumns();
        }

        private void InitializeComponent()
        {
            gridControl1 = new GridControl();
            gridView1 = new GridView();
            gridControl2 = new GridControl();
            gridView2 = new GridView();
            SuspendLayout();

            gridControl1.MainView = gridView1;
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridControl1.Dock = DockStyle.Top;
            gridControl1.Height = 300;

            gridControl2.MainView = gridView2;
            gridView2.GridControl = gridControl2;
            gridView2.OptionsBehavior.Editable = false;
            gridView2.OptionsView.ShowGroupPanel = false;
            gridControl2.Dock = DockStyle.Fill;

            ClientSize = new Size(800, 600);
            Controls.Add(gridControl2);
            Controls.Add(gridControl1);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Group DRC Result";
            ResumeLayout(false);
        }
    }
}

// Written from its caller (Controls/DesignControl.cs) because no file of the tree held this
// window: it lists the simulation values Arrange.GetProperty gives for the object clicked in a
// route drawing. The CircuitDesignPresentor.Gui.Property.FrmProperty of the 010 copy is another
// thing (a property panel taking a bool). Layout in code; captions plain English.
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraEditors;

namespace Simulation.UI
{
    public class FrmProperty : XtraForm
    {
        private DevExpress.XtraGrid.GridControl gc;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        /// <summary>
        /// One row per entry of properties, in its order: the property name and its value.
        /// </summary>
        public FrmProperty(Dictionary<string, string> properties)
        {
            InitializeComponent();

            DataTable dt = new DataTable("Property");
            dt.Columns.Add("Property");
            dt.Columns.Add("Value");
            foreach (KeyValuePair<string, string> p in properties) dt.Rows.Add(p.Key, p.Value);
            gc.DataSource = dt;
            gridView1.BestFitColumns();
        }

        private void InitializeComponent()
        {
            this.gc = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gc
            // 
            this.gc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc.Location = new System.Drawing.Point(0, 0);
            this.gc.MainView = this.gridView1;
            this.gc.Name = "gc";
            this.gc.Size = new System.Drawing.Size(320, 260);
            this.gc.TabIndex = 0;
            this.gc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gc;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // FrmProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 260);
            this.Controls.Add(this.gc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FrmProperty";
            this.Text = "Property";
            ((System.ComponentModel.ISupportInitialize)(this.gc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    partial class FrmAddJig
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAddJig));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.gc_jigList = new DevExpress.XtraGrid.GridControl();
            this.gv_jigList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.pnl_cc = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_jigList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_jigList)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_cc)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.gc_jigList, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // gc_jigList
            // 
            resources.ApplyResources(this.gc_jigList, "gc_jigList");
            this.gc_jigList.EmbeddedNavigator.AccessibleDescription = resources.GetString("gc_jigList.EmbeddedNavigator.AccessibleDescription");
            this.gc_jigList.EmbeddedNavigator.AccessibleName = resources.GetString("gc_jigList.EmbeddedNavigator.AccessibleName");
            this.gc_jigList.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gc_jigList.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gc_jigList.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gc_jigList.EmbeddedNavigator.Anchor")));
            this.gc_jigList.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gc_jigList.EmbeddedNavigator.BackgroundImage")));
            this.gc_jigList.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gc_jigList.EmbeddedNavigator.BackgroundImageLayout")));
            this.gc_jigList.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gc_jigList.EmbeddedNavigator.ImeMode")));
            this.gc_jigList.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gc_jigList.EmbeddedNavigator.MaximumSize")));
            this.gc_jigList.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gc_jigList.EmbeddedNavigator.TextLocation")));
            this.gc_jigList.EmbeddedNavigator.ToolTip = resources.GetString("gc_jigList.EmbeddedNavigator.ToolTip");
            this.gc_jigList.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gc_jigList.EmbeddedNavigator.ToolTipIconType")));
            this.gc_jigList.EmbeddedNavigator.ToolTipTitle = resources.GetString("gc_jigList.EmbeddedNavigator.ToolTipTitle");
            this.gc_jigList.MainView = this.gv_jigList;
            this.gc_jigList.Name = "gc_jigList";
            this.gc_jigList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_jigList});
            // 
            // gv_jigList
            // 
            resources.ApplyResources(this.gv_jigList, "gv_jigList");
            this.gv_jigList.GridControl = this.gc_jigList;
            this.gv_jigList.Name = "gv_jigList";
            this.gv_jigList.OptionsView.ShowGroupPanel = false;
            this.gv_jigList.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gv_jigList_FocusedRowChanged);
            this.gv_jigList.DoubleClick += new System.EventHandler(this.gv_jigList_DoubleClick);
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.pnl_cc, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // pnl_cc
            // 
            resources.ApplyResources(this.pnl_cc, "pnl_cc");
            this.pnl_cc.Name = "pnl_cc";
            // 
            // FrmAddJig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmAddJig";
            this.Load += new System.EventHandler(this.FrmAddJig_Load);
            this.Shown += new System.EventHandler(this.FrmAddJig_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_jigList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_jigList)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnl_cc)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraGrid.GridControl gc_jigList;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_jigList;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.PanelControl pnl_cc;
    }
}

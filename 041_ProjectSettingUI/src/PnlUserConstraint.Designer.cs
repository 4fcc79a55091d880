namespace ProjectSettingUI
{
    partial class PnlUserConstraint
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlUserConstraint));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gc = new DevExpress.XtraGrid.GridControl();
            this.gv = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ceAllowAllUser = new DevExpress.XtraEditors.CheckEdit();
            this.ceSelectAll = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceAllowAllUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceSelectAll.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.gc, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // gc
            // 
            resources.ApplyResources(this.gc, "gc");
            this.gc.MainView = this.gv;
            this.gc.Name = "gc";
            this.gc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv});
            // 
            // gv
            // 
            this.gv.GridControl = this.gc;
            this.gv.Name = "gv";
            this.gv.OptionsView.ShowGroupPanel = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.ceAllowAllUser, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.ceSelectAll, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // ceAllowAllUser
            // 
            resources.ApplyResources(this.ceAllowAllUser, "ceAllowAllUser");
            this.ceAllowAllUser.Name = "ceAllowAllUser";
            this.ceAllowAllUser.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ceAllowAllUser.Properties.Appearance.Font")));
            this.ceAllowAllUser.Properties.Appearance.Options.UseFont = true;
            this.ceAllowAllUser.Properties.Caption = resources.GetString("ceAllowAllUser.Properties.Caption");
            // 
            // ceSelectAll
            // 
            resources.ApplyResources(this.ceSelectAll, "ceSelectAll");
            this.ceSelectAll.Name = "ceSelectAll";
            this.ceSelectAll.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ceSelectAll.Properties.Appearance.Font")));
            this.ceSelectAll.Properties.Appearance.Options.UseFont = true;
            this.ceSelectAll.Properties.Caption = resources.GetString("ceSelectAll.Properties.Caption");
            // 
            // PnlUserConstraint
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "PnlUserConstraint";
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ceAllowAllUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceSelectAll.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.CheckEdit ceSelectAll;
        private DevExpress.XtraEditors.CheckEdit ceAllowAllUser;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        public DevExpress.XtraGrid.GridControl gc;
        public DevExpress.XtraGrid.Views.Grid.GridView gv;
    }
}

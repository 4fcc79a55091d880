namespace ProjectSystem.UI
{
    partial class FrmFind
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFind));
            this.ddbSearchLocation = new DevExpress.XtraEditors.DropDownButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.cePerfectExact = new DevExpress.XtraEditors.CheckEdit();
            this.ceLargeSmallCharSep = new DevExpress.XtraEditors.CheckEdit();
            this.btnFind = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lueSearch = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cePerfectExact.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLargeSmallCharSep.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueSearch.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ddbSearchLocation
            // 
            resources.ApplyResources(this.ddbSearchLocation, "ddbSearchLocation");
            this.ddbSearchLocation.Name = "ddbSearchLocation";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.cePerfectExact);
            this.groupControl1.Controls.Add(this.ceLargeSmallCharSep);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            // 
            // cePerfectExact
            // 
            resources.ApplyResources(this.cePerfectExact, "cePerfectExact");
            this.cePerfectExact.Name = "cePerfectExact";
            this.cePerfectExact.Properties.Caption = resources.GetString("cePerfectExact.Properties.Caption");
            this.cePerfectExact.CheckedChanged += new System.EventHandler(this.cePerfectExact_CheckedChanged);
            // 
            // ceLargeSmallCharSep
            // 
            resources.ApplyResources(this.ceLargeSmallCharSep, "ceLargeSmallCharSep");
            this.ceLargeSmallCharSep.Name = "ceLargeSmallCharSep";
            this.ceLargeSmallCharSep.Properties.Caption = resources.GetString("ceLargeSmallCharSep.Properties.Caption");
            this.ceLargeSmallCharSep.CheckedChanged += new System.EventHandler(this.ceLargeSmallCharSep_CheckedChanged);
            // 
            // btnFind
            // 
            resources.ApplyResources(this.btnFind, "btnFind");
            this.btnFind.Name = "btnFind";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // lueSearch
            // 
            resources.ApplyResources(this.lueSearch, "lueSearch");
            this.lueSearch.Name = "lueSearch";
            this.lueSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lueSearch.Properties.Buttons"))))});
            this.lueSearch.Properties.DisplayMember = "Name";
            this.lueSearch.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // FrmFind
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lueSearch);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.ddbSearchLocation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmFind";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cePerfectExact.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLargeSmallCharSep.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueSearch.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.DropDownButton ddbSearchLocation;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckEdit cePerfectExact;
        private DevExpress.XtraEditors.CheckEdit ceLargeSmallCharSep;
        private DevExpress.XtraEditors.SimpleButton btnFind;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LookUpEdit lueSearch;
    }
}

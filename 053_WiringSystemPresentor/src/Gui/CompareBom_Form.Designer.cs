namespace WiringSystem.Presentor.Gui
{
    partial class CompareBom_Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompareBom_Form));
            this.lb_fenviVoFile = new DevExpress.XtraEditors.LabelControl();
            this.lb_YuracadFile = new DevExpress.XtraEditors.LabelControl();
            this.BTN_TalrimexCad = new DevExpress.XtraEditors.SimpleButton();
            this.TX_YuracadFile = new DevExpress.XtraEditors.TextEdit();
            this.BTN_fenviVo = new DevExpress.XtraEditors.SimpleButton();
            this.TX_fenviVoFile = new DevExpress.XtraEditors.TextEdit();
            this.BTN_Start = new DevExpress.XtraEditors.SimpleButton();
            this.grid_CompareResult = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.BTN_Excel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.TX_YuracadFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TX_fenviVoFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid_CompareResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // lb_fenviVoFile
            // 
            this.lb_fenviVoFile.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lb_fenviVoFile.Location = new System.Drawing.Point(12, 61);
            this.lb_fenviVoFile.Name = "lb_fenviVoFile";
            this.lb_fenviVoFile.Size = new System.Drawing.Size(71, 14);
            this.lb_fenviVoFile.TabIndex = 15;
            this.lb_fenviVoFile.Text = "fenviVo BomFile";
            // 
            // lb_YuracadFile
            // 
            this.lb_YuracadFile.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lb_YuracadFile.Location = new System.Drawing.Point(12, 12);
            this.lb_YuracadFile.Name = "lb_YuracadFile";
            this.lb_YuracadFile.Size = new System.Drawing.Size(90, 14);
            this.lb_YuracadFile.TabIndex = 14;
            this.lb_YuracadFile.Text = "TalrimexCad BomFile";
            // 
            // BTN_TalrimexCad
            // 
            this.BTN_TalrimexCad.Location = new System.Drawing.Point(271, 33);
            this.BTN_TalrimexCad.Name = "BTN_TalrimexCad";
            this.BTN_TalrimexCad.Size = new System.Drawing.Size(32, 23);
            this.BTN_TalrimexCad.TabIndex = 19;
            this.BTN_TalrimexCad.Text = "...";
            this.BTN_TalrimexCad.Click += new System.EventHandler(this.BTN_TalrimexCad_Click);
            // 
            // TX_YuracadFile
            // 
            this.TX_YuracadFile.Location = new System.Drawing.Point(12, 35);
            this.TX_YuracadFile.Name = "TX_YuracadFile";
            this.TX_YuracadFile.Size = new System.Drawing.Size(259, 20);
            this.TX_YuracadFile.TabIndex = 18;
            // 
            // BTN_fenviVo
            // 
            this.BTN_fenviVo.Location = new System.Drawing.Point(271, 79);
            this.BTN_fenviVo.Name = "BTN_fenviVo";
            this.BTN_fenviVo.Size = new System.Drawing.Size(32, 23);
            this.BTN_fenviVo.TabIndex = 21;
            this.BTN_fenviVo.Text = "...";
            this.BTN_fenviVo.Click += new System.EventHandler(this.BTN_fenviVo_Click);
            // 
            // TX_fenviVoFile
            // 
            this.TX_fenviVoFile.Location = new System.Drawing.Point(12, 81);
            this.TX_fenviVoFile.Name = "TX_fenviVoFile";
            this.TX_fenviVoFile.Size = new System.Drawing.Size(259, 20);
            this.TX_fenviVoFile.TabIndex = 20;
            // 
            // BTN_Start
            // 
            this.BTN_Start.Location = new System.Drawing.Point(12, 117);
            this.BTN_Start.Name = "BTN_Start";
            this.BTN_Start.Size = new System.Drawing.Size(75, 28);
            this.BTN_Start.TabIndex = 23;
            this.BTN_Start.Text = "Start";
            this.BTN_Start.Click += new System.EventHandler(this.BTN_Start_Click);
            // 
            // grid_CompareResult
            // 
            this.grid_CompareResult.Cursor = System.Windows.Forms.Cursors.Default;
            this.grid_CompareResult.Location = new System.Drawing.Point(12, 164);
            this.grid_CompareResult.MainView = this.gridView1;
            this.grid_CompareResult.Name = "grid_CompareResult";
            this.grid_CompareResult.Size = new System.Drawing.Size(968, 680);
            this.grid_CompareResult.TabIndex = 24;
            this.grid_CompareResult.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.grid_CompareResult;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsFind.ShowClearButton = false;
            this.gridView1.OptionsFind.ShowCloseButton = false;
            this.gridView1.OptionsFind.ShowFindButton = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // BTN_Excel
            // 
            this.BTN_Excel.Location = new System.Drawing.Point(93, 117);
            this.BTN_Excel.Name = "BTN_Excel";
            this.BTN_Excel.Size = new System.Drawing.Size(75, 28);
            this.BTN_Excel.TabIndex = 25;
            this.BTN_Excel.Text = "Excel";
            this.BTN_Excel.Click += new System.EventHandler(this.BTN_Excel_Click);
            // 
            // CompareBom_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 853);
            this.Controls.Add(this.BTN_Excel);
            this.Controls.Add(this.grid_CompareResult);
            this.Controls.Add(this.BTN_Start);
            this.Controls.Add(this.BTN_fenviVo);
            this.Controls.Add(this.TX_fenviVoFile);
            this.Controls.Add(this.BTN_TalrimexCad);
            this.Controls.Add(this.TX_YuracadFile);
            this.Controls.Add(this.lb_fenviVoFile);
            this.Controls.Add(this.lb_YuracadFile);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CompareBom_Form";
            this.Text = "CompareBom_Form";
            ((System.ComponentModel.ISupportInitialize)(this.TX_YuracadFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TX_fenviVoFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid_CompareResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    
        #endregion

        
        private DevExpress.XtraEditors.LabelControl lb_fenviVoFile;
        private DevExpress.XtraEditors.LabelControl lb_YuracadFile;
        private DevExpress.XtraEditors.SimpleButton BTN_TalrimexCad;
        private DevExpress.XtraEditors.TextEdit TX_YuracadFile;
        private DevExpress.XtraEditors.SimpleButton BTN_fenviVo;
        private DevExpress.XtraEditors.TextEdit TX_fenviVoFile;
        private DevExpress.XtraEditors.SimpleButton BTN_Start;
        private DevExpress.XtraEditors.SimpleButton BTN_Excel;
        public DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        public DevExpress.XtraGrid.GridControl grid_CompareResult;
    }
}

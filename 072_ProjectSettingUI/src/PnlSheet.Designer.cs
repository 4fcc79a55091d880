namespace ProjectSettingUI
{
    partial class PnlSheet
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region component designer generated code

        public DevExpress.XtraEditors.DropDownButton ddbUnit;
        public DevExpress.XtraEditors.DropDownButton ddbHoriSecStartChar;
        public DevExpress.XtraEditors.DropDownButton ddbVertSecStartChar;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        public DevExpress.XtraEditors.DropDownButton ddbPaperSize;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.SpinEdit seHoriSections;
        private DevExpress.XtraEditors.SpinEdit seVertSections;
        public DevExpress.XtraEditors.SpinEdit seFrameThickness;
        public DevExpress.XtraEditors.SpinEdit seGrid;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;        

        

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlSheet));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.ddbUnit = new DevExpress.XtraEditors.DropDownButton();
            this.ddbHoriSecStartChar = new DevExpress.XtraEditors.DropDownButton();
            this.ddbVertSecStartChar = new DevExpress.XtraEditors.DropDownButton();
            this.ddbPaperSize = new DevExpress.XtraEditors.DropDownButton();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.seHoriSections = new DevExpress.XtraEditors.SpinEdit();
            this.seVertSections = new DevExpress.XtraEditors.SpinEdit();
            this.seFrameThickness = new DevExpress.XtraEditors.SpinEdit();
            this.seGrid = new DevExpress.XtraEditors.SpinEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.seHoriSections.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seVertSections.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seFrameThickness.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seGrid.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl4.Appearance.Font")));
            this.labelControl4.Name = "labelControl4";
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl5.Appearance.Font")));
            this.labelControl5.Name = "labelControl5";
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl6.Appearance.Font")));
            this.labelControl6.Name = "labelControl6";
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl7.Appearance.Font")));
            this.labelControl7.Name = "labelControl7";
            // 
            // ddbUnit
            // 
            resources.ApplyResources(this.ddbUnit, "ddbUnit");
            this.ddbUnit.Name = "ddbUnit";
            // 
            // ddbHoriSecStartChar
            // 
            resources.ApplyResources(this.ddbHoriSecStartChar, "ddbHoriSecStartChar");
            this.ddbHoriSecStartChar.Name = "ddbHoriSecStartChar";
            // 
            // ddbVertSecStartChar
            // 
            resources.ApplyResources(this.ddbVertSecStartChar, "ddbVertSecStartChar");
            this.ddbVertSecStartChar.Name = "ddbVertSecStartChar";
            // 
            // ddbPaperSize
            // 
            resources.ApplyResources(this.ddbPaperSize, "ddbPaperSize");
            this.ddbPaperSize.Name = "ddbPaperSize";
            // 
            // labelControl9
            // 
            resources.ApplyResources(this.labelControl9, "labelControl9");
            this.labelControl9.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl9.Appearance.Font")));
            this.labelControl9.Name = "labelControl9";
            // 
            // seHoriSections
            // 
            resources.ApplyResources(this.seHoriSections, "seHoriSections");
            this.seHoriSections.Name = "seHoriSections";
            this.seHoriSections.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("seHoriSections.Properties.Buttons")))),});
            this.seHoriSections.Properties.IsFloatValue = false;
            this.seHoriSections.Properties.Mask.EditMask = resources.GetString("seHoriSections.Properties.Mask.EditMask");
            this.seHoriSections.Properties.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.seHoriSections.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // seVertSections
            // 
            resources.ApplyResources(this.seVertSections, "seVertSections");
            this.seVertSections.Name = "seVertSections";
            this.seVertSections.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("seVertSections.Properties.Buttons")))),});
            this.seVertSections.Properties.IsFloatValue = false;
            this.seVertSections.Properties.Mask.EditMask = resources.GetString("seVertSections.Properties.Mask.EditMask");
            this.seVertSections.Properties.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.seVertSections.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // seFrameThickness
            // 
            resources.ApplyResources(this.seFrameThickness, "seFrameThickness");
            this.seFrameThickness.Name = "seFrameThickness";
            this.seFrameThickness.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("seFrameThickness.Properties.Buttons")))),});
            this.seFrameThickness.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.seFrameThickness.Properties.Mask.EditMask = resources.GetString("seFrameThickness.Properties.Mask.EditMask");
            this.seFrameThickness.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.seFrameThickness.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.seFrameThickness.Properties.NullText = resources.GetString("seFrameThickness.Properties.NullText");
            // 
            // seGrid
            // 
            resources.ApplyResources(this.seGrid, "seGrid");
            this.seGrid.Name = "seGrid";
            this.seGrid.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.seGrid.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("seGrid.Properties.Buttons")))),});
            this.seGrid.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.seGrid.Properties.Mask.EditMask = resources.GetString("seGrid.Properties.Mask.EditMask");
            this.seGrid.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.seGrid.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.seGrid.Properties.NullText = resources.GetString("seGrid.Properties.NullText");
            this.seGrid.Properties.NullValuePrompt = resources.GetString("seGrid.Properties.NullValuePrompt");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.ddbUnit, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.seFrameThickness, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.seGrid, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.seVertSections, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.seHoriSections, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ddbVertSecStartChar, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.ddbPaperSize, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.ddbHoriSecStartChar, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelControl9, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControl5, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelControl6, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelControl7, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.labelControl3, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.labelControl4, 0, 6);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // PnlSheet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "PnlSheet";
            ((System.ComponentModel.ISupportInitialize)(this.seHoriSections.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seVertSections.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seFrameThickness.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seGrid.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion



        #endregion
        
    }
}

namespace WiringSystem.Presentor.Gui.Print
{
    partial class FrmPrint
    {
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.SpinEdit spinEdit_pageCopies;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_print;
        private System.Windows.Forms.PrintPreviewControl myPrintPreviewControl;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_preview;
        private DevExpress.XtraEditors.SimpleButton simpleButton_plus;
        private DevExpress.XtraEditors.SimpleButton simpleButton_minus;
        private DevExpress.XtraEditors.LabelControl labelControl_pageCount;
        private DevExpress.XtraEditors.SimpleButton simpleButton_previousPlot;

        /// <summary>
        /// 필요한 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrint));
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.simpleButton_previousPlot = new DevExpress.XtraEditors.SimpleButton();
            this.spinEdit_pageCopies = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton_print = new DevExpress.XtraEditors.SimpleButton();
            this.myPrintPreviewControl = new System.Windows.Forms.PrintPreviewControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelControl_pageCount = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton_preview = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_plus = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_minus = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_pageCopies.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.IsSplitterFixed = true;
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.simpleButton_previousPlot);
            this.splitContainerControl1.Panel1.Controls.Add(this.spinEdit_pageCopies);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControl1);
            this.splitContainerControl1.Panel1.Controls.Add(this.simpleButton_print);
            resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            // 
            // splitContainerControl1.Panel2
            // 
            resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            this.splitContainerControl1.SplitterPosition = 83;
            // 
            // simpleButton_previousPlot
            // 
            this.simpleButton_previousPlot.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            resources.ApplyResources(this.simpleButton_previousPlot, "simpleButton_previousPlot");
            this.simpleButton_previousPlot.Name = "simpleButton_previousPlot";
            this.simpleButton_previousPlot.Click += new System.EventHandler(this.simpleButton_previousPlot_Click);
            // 
            // spinEdit_pageCopies
            // 
            resources.ApplyResources(this.spinEdit_pageCopies, "spinEdit_pageCopies");
            this.spinEdit_pageCopies.Name = "spinEdit_pageCopies";
            this.spinEdit_pageCopies.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.spinEdit_pageCopies.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEdit_pageCopies.Properties.Buttons"))))});
            this.spinEdit_pageCopies.EditValueChanged += new System.EventHandler(this.spinEdit_pageCopies_EditValueChanged);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // simpleButton_print
            // 
            this.simpleButton_print.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.simpleButton_print.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton_print.Image")));
            this.simpleButton_print.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            resources.ApplyResources(this.simpleButton_print, "simpleButton_print");
            this.simpleButton_print.Name = "simpleButton_print";
            this.simpleButton_print.Click += new System.EventHandler(this.simpleButton_print_Click);
            // 
            // myPrintPreviewControl
            // 
            resources.ApplyResources(this.myPrintPreviewControl, "myPrintPreviewControl");
            this.myPrintPreviewControl.Name = "myPrintPreviewControl";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.labelControl_pageCount);
            this.panel1.Controls.Add(this.simpleButton_preview);
            this.panel1.Controls.Add(this.simpleButton_plus);
            this.panel1.Controls.Add(this.simpleButton_minus);
            this.panel1.Controls.Add(this.myPrintPreviewControl);
            this.panel1.Name = "panel1";
            // 
            // labelControl_pageCount
            // 
            resources.ApplyResources(this.labelControl_pageCount, "labelControl_pageCount");
            this.labelControl_pageCount.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl_pageCount.Appearance.Font")));
            this.labelControl_pageCount.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl_pageCount.Appearance.ForeColor")));
            this.labelControl_pageCount.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl_pageCount.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelControl_pageCount.Name = "labelControl_pageCount";
            // 
            // simpleButton_preview
            // 
            resources.ApplyResources(this.simpleButton_preview, "simpleButton_preview");
            this.simpleButton_preview.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.simpleButton_preview.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton_preview.Image")));
            this.simpleButton_preview.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.simpleButton_preview.Name = "simpleButton_preview";
            this.simpleButton_preview.Click += new System.EventHandler(this.simpleButton_preview_Click);
            // 
            // simpleButton_plus
            // 
            resources.ApplyResources(this.simpleButton_plus, "simpleButton_plus");
            this.simpleButton_plus.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.simpleButton_plus.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton_plus.Image")));
            this.simpleButton_plus.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.simpleButton_plus.Name = "simpleButton_plus";
            this.simpleButton_plus.Click += new System.EventHandler(this.simpleButton_plus_Click);
            // 
            // simpleButton_minus
            // 
            resources.ApplyResources(this.simpleButton_minus, "simpleButton_minus");
            this.simpleButton_minus.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.simpleButton_minus.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton_minus.Image")));
            this.simpleButton_minus.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.simpleButton_minus.Name = "simpleButton_minus";
            this.simpleButton_minus.Click += new System.EventHandler(this.simpleButton_minus_Click);
            // 
            // FrmPrint
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "FrmPrint";
            this.ShowIcon = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmPrint_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_pageCopies.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

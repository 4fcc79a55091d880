using DevExpress.XtraEditors;
using System;

namespace CircuitDesignPresentor.Gui.Print
{
    partial class PnlPrint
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlPrint));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.simpleButton_previousPlot = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_print = new DevExpress.XtraEditors.SimpleButton();
            this.spinEdit_pageCopies = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.myPrintPreviewControl = new System.Windows.Forms.PrintPreviewControl();
            this.labelControl_pageCount = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton_preview = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_plus = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_minus = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_pageCopies.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.simpleButton_previousPlot);
            this.splitContainer1.Panel1.Controls.Add(this.simpleButton_print);
            this.splitContainer1.Panel1.Controls.Add(this.spinEdit_pageCopies);
            this.splitContainer1.Panel1.Controls.Add(this.labelControl1);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            // 
            // simpleButton_previousPlot
            // 
            resources.ApplyResources(this.simpleButton_previousPlot, "simpleButton_previousPlot");
            this.simpleButton_previousPlot.Name = "simpleButton_previousPlot";
            this.simpleButton_previousPlot.Click += new System.EventHandler(this.simpleButton_previousPlot_Click);
            // 
            // simpleButton_print
            // 
            resources.ApplyResources(this.simpleButton_print, "simpleButton_print");
            this.simpleButton_print.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.simpleButton_print.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton_print.ImageOptions.Image")));
            this.simpleButton_print.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButton_print.Name = "simpleButton_print";
            this.simpleButton_print.Click += new System.EventHandler(this.simpleButton_print_Click);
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
            // myPrintPreviewControl
            // 
            resources.ApplyResources(this.myPrintPreviewControl, "myPrintPreviewControl");
            this.myPrintPreviewControl.Name = "myPrintPreviewControl";
            // 
            // labelControl_pageCount
            // 
            resources.ApplyResources(this.labelControl_pageCount, "labelControl_pageCount");
            this.labelControl_pageCount.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl_pageCount.Appearance.Font")));
            this.labelControl_pageCount.Appearance.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.labelControl_pageCount.Appearance.Options.UseFont = true;
            this.labelControl_pageCount.Appearance.Options.UseForeColor = true;
            this.labelControl_pageCount.Appearance.Options.UseTextOptions = true;
            this.labelControl_pageCount.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl_pageCount.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelControl_pageCount.Name = "labelControl_pageCount";
            // 
            // simpleButton_preview
            // 
            resources.ApplyResources(this.simpleButton_preview, "simpleButton_preview");
            this.simpleButton_preview.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.simpleButton_preview.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton_preview.ImageOptions.Image")));
            this.simpleButton_preview.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.simpleButton_preview.Name = "simpleButton_preview";
            this.simpleButton_preview.Click += new System.EventHandler(this.simpleButton_preview_Click);
            // 
            // simpleButton_plus
            // 
            resources.ApplyResources(this.simpleButton_plus, "simpleButton_plus");
            this.simpleButton_plus.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.simpleButton_plus.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton_plus.ImageOptions.Image")));
            this.simpleButton_plus.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.simpleButton_plus.Name = "simpleButton_plus";
            this.simpleButton_plus.Click += new System.EventHandler(this.simpleButton_plus_Click);
            // 
            // simpleButton_minus
            // 
            resources.ApplyResources(this.simpleButton_minus, "simpleButton_minus");
            this.simpleButton_minus.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.simpleButton_minus.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton_minus.ImageOptions.Image")));
            this.simpleButton_minus.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.simpleButton_minus.Name = "simpleButton_minus";
            this.simpleButton_minus.Click += new System.EventHandler(this.simpleButton_minus_Click);
            // 
            // PnlPrint
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl_pageCount);
            this.Controls.Add(this.simpleButton_preview);
            this.Controls.Add(this.simpleButton_plus);
            this.Controls.Add(this.simpleButton_minus);
            this.Controls.Add(this.myPrintPreviewControl);
            this.Controls.Add(this.splitContainer1);
            this.Name = "PnlPrint";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_pageCopies.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_previousPlot;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit spinEdit_pageCopies;
        private DevExpress.XtraEditors.SimpleButton simpleButton_print;
        private System.Windows.Forms.PrintPreviewControl myPrintPreviewControl;
        private LabelControl labelControl_pageCount;
        private SimpleButton simpleButton_preview;
        private SimpleButton simpleButton_plus;
        private SimpleButton simpleButton_minus;
    }
}

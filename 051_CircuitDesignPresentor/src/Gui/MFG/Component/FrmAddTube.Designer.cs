namespace CircuitDesignPresentor.Gui.MFG.Component {
    partial class FrmAddTube {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAddTube));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupControl_tubespec = new DevExpress.XtraEditors.GroupControl();
            this.textEdit_size = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_inTape = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_outTape = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_option = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_length = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton_ok = new DevExpress.XtraEditors.SimpleButton();
            this.xtraScrollableControl = new DevExpress.XtraEditors.XtraScrollableControl();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_tubespec)).BeginInit();
            this.groupControl_tubespec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_size.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_inTape.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_outTape.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_option.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_length.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.groupControl_tubespec, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelControl1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.xtraScrollableControl, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // groupControl_tubespec
            // 
            resources.ApplyResources(this.groupControl_tubespec, "groupControl_tubespec");
            this.groupControl_tubespec.Controls.Add(this.textEdit_size);
            this.groupControl_tubespec.Controls.Add(this.labelControl5);
            this.groupControl_tubespec.Controls.Add(this.textEdit_inTape);
            this.groupControl_tubespec.Controls.Add(this.labelControl6);
            this.groupControl_tubespec.Controls.Add(this.textEdit_outTape);
            this.groupControl_tubespec.Controls.Add(this.textEdit_option);
            this.groupControl_tubespec.Controls.Add(this.labelControl4);
            this.groupControl_tubespec.Controls.Add(this.textEdit_length);
            this.groupControl_tubespec.Controls.Add(this.labelControl3);
            this.groupControl_tubespec.Controls.Add(this.labelControl2);
            this.groupControl_tubespec.Controls.Add(this.labelControl1);
            this.groupControl_tubespec.Name = "groupControl_tubespec";
            // 
            // textEdit_size
            // 
            resources.ApplyResources(this.textEdit_size, "textEdit_size");
            this.textEdit_size.Name = "textEdit_size";
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // textEdit_inTape
            // 
            resources.ApplyResources(this.textEdit_inTape, "textEdit_inTape");
            this.textEdit_inTape.Name = "textEdit_inTape";
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // textEdit_outTape
            // 
            resources.ApplyResources(this.textEdit_outTape, "textEdit_outTape");
            this.textEdit_outTape.Name = "textEdit_outTape";
            // 
            // textEdit_option
            // 
            resources.ApplyResources(this.textEdit_option, "textEdit_option");
            this.textEdit_option.Name = "textEdit_option";
            this.textEdit_option.EditValueChanged += new System.EventHandler(this.textEdit_option_EditValueChanged);
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // textEdit_length
            // 
            resources.ApplyResources(this.textEdit_length, "textEdit_length");
            this.textEdit_length.Name = "textEdit_length";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Controls.Add(this.simpleButton_ok);
            this.panelControl1.Name = "panelControl1";
            // 
            // simpleButton_ok
            // 
            resources.ApplyResources(this.simpleButton_ok, "simpleButton_ok");
            this.simpleButton_ok.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("simpleButton_ok.Appearance.Font")));
            this.simpleButton_ok.Appearance.Options.UseFont = true;
            this.simpleButton_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButton_ok.Name = "simpleButton_ok";
            this.simpleButton_ok.Click += new System.EventHandler(this.simpleButton_ok_Click);
            // 
            // xtraScrollableControl
            // 
            resources.ApplyResources(this.xtraScrollableControl, "xtraScrollableControl");
            this.xtraScrollableControl.Name = "xtraScrollableControl";
            // 
            // FrmAddTube
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmAddTube";
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_tubespec)).EndInit();
            this.groupControl_tubespec.ResumeLayout(false);
            this.groupControl_tubespec.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_size.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_inTape.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_outTape.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_option.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_length.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.GroupControl groupControl_tubespec;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_ok;
        public DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit textEdit_option;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit textEdit_length;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit textEdit_inTape;
        private DevExpress.XtraEditors.TextEdit textEdit_outTape;
        private DevExpress.XtraEditors.TextEdit textEdit_size;
    }
}

// using CircuitDesignPresentor.Forms; (no file declares this namespace)
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CircuitDesignPackage.Data;
using CircuitDesignPackage;
// using Lemonade.CadSystem.Interface; (no file declares this namespace)
// using Lemonade.UI.Interface; (no file declares this namespace)

namespace CircuitDesignPresentor.Gui.MFG
{
    public class frmNodeWithSegmentDraw : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtLength;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtOption;
        private DevExpress.XtraEditors.SimpleButton btnOK;

        private System.ComponentModel.IContainer components = null;
        
        #region "Constuct"

        public frmNodeWithSegmentDraw()
        {
            this.InitializeComponent();
        }
        #endregion

        #region "Private Event"

        private void txtLength_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
        #endregion

        public SegmentInfo GetSegmentInfo()
        {
            SegmentInfo rtn = new SegmentInfo();
            rtn.Length = !string.IsNullOrEmpty(txtLength.Text) ? Convert.ToInt32(txtLength.Text) : 0;
            rtn.Option = txtOption.Text;
            return rtn;
        }

        /// Clean up any resources being used.
        /// true if managed resources should be disposed; otherwise, false.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNodeWithSegmentDraw));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtLength = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtOption = new DevExpress.XtraEditors.TextEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOption.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // txtLength
            // 
            resources.ApplyResources(this.txtLength, "txtLength");
            this.txtLength.Name = "txtLength";
            this.txtLength.Properties.Mask.EditMask = resources.GetString("txtLength.Properties.Mask.EditMask");
            this.txtLength.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtLength.Properties.Mask.MaskType")));
            this.txtLength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLength_KeyDown);
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // txtOption
            // 
            resources.ApplyResources(this.txtOption, "txtOption");
            this.txtOption.Name = "txtOption";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            // 
            // frmNodeWithSegmentDraw
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtOption);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.txtLength);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmNodeWithSegmentDraw";
            ((System.ComponentModel.ISupportInitialize)(this.txtLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOption.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
